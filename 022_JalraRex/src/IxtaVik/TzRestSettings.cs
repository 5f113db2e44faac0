// The settings that the server hands to its REST server process (over the named pipe): where the
// REST API listens, how it reaches the server, and the server process it belongs to.
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace IxtaVik
{
    public class TzRestSettings
    {
        public string Address;
        public bool USESSL;
        public bool HOST_WEB_APP;
        public string ServerIP;
        public ushort ServerPort;
        /// <summary>The REST API's port.</summary>
        public ushort Port;
        public ushort ServerInternalPort;
        public ushort ServerRestInternalPort;
        public string CertThumbprint;
        public string ServerInstance;
        /// <summary>Milliseconds the REST server waits before it restarts on these settings.</summary>
        public int RestartDelay;
        /// <summary>The server's process ID.</summary>
        public int PID;

        /// <summary>The settings as XML (indented on request).</summary>
        public string Serialize(bool indent)
        {
            using var text = new Utf8StringWriter();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = indent }))
                new XmlSerializer(typeof(TzRestSettings)).Serialize(writer, this);
            return text.ToString();
        }
    }
}
