/*
 * Holds three output settings as plain properties: an EventHandler taking upnpkk arguments, a
 * TextWriter and an Encoding.
 */
namespace DrabeRelCode.Extensions 
{
    using System;
    using System.IO;
    using System.Text;

    internal sealed class OutputOptions 
    {
        /// <summary>
        /// All three fields stay null until set, and the setters store any value without checking
        /// it.
        /// </summary>
        private EventHandler<upnpkk> handler;
        private TextWriter writer;
        private Encoding encoding;

        public EventHandler<upnpkk> Handler
        {
            get { return handler; }
            set { handler = value; }
        }

        public TextWriter Writer
        {
            get { return writer; }
            set { writer = value; }
        }

        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }
    }
}
