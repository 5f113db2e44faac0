/*
 * Parses tagged blocks from a TextReader one at a time. fcadkw scans to a marker character and
 * checks for an opening keyword, then reads a name, optional key/value attributes and a body, and
 * finally requires a closing marker plus a closing prefix joined to the same name. Every helper
 * reads through Read and gives characters back through Unread, so the shared pushback list
 * provides lookahead, and the shared current field holds the last character a helper saw. Name,
 * key, value and body text collect in a MemoryStream through a StreamWriter, and TakeBuffer takes
 * each piece out and clears the stream.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.IO;
    using System.Collections;

    internal class kysyta
    {
        private readonly TextReader reader;
        private readonly MemoryStream buffer;
        private readonly StreamWriter writer;
        /// <summary>
        /// Scratch holding the last character read; every helper overwrites it, so its value is
        /// only meaningful right after a call.
        /// </summary>
        private int current;
        /// <summary>
        /// Characters handed back by Unread, front first; Read drains this list before touching the
        /// reader.
        /// </summary>
        private readonly IList pushedBack = kysyru.vnbeqa();

        public kysyta(TextReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException(kytdko.bpqyoa("", 60668));
            }
            this.buffer = new MemoryStream();
            this.writer = new StreamWriter(this.buffer);
            this.reader = reader;
        }

        public TextReader wscenb
        {
            get
            {
                return this.reader;
            }
        }

        /// <summary>
        /// Returns null when no marker remains before end of input; a marker not followed by the
        /// opening keyword is skipped and the search repeats.
        /// </summary>
        public kysysx fcadkw()
        {
            while (true)
            {
                if (!this.SkipToMarker())
                {
                    return null;
                }
                if (!this.SkipMarkers())
                {
                    throw new IOException(kytdko.bpqyoa("", 60476));
                }
                this.SkipSeparators();
                if (this.Matches(kytdko.bpqyoa("", 58154)))
                {
                    break;
                }
            }
            this.SkipSeparators();
            // The name runs up to the next marker character, which ReadUntil leaves unread for
            // SkipMarkers.
            if (!this.ReadUntil((char)kytdkl.bpqynq(37), false))
            {
                throw new IOException(kytdko.bpqyoa("", 57362));
            }
            string name = this.TakeBuffer().Trim();
            if (!this.SkipMarkers())
            {
                throw new IOException(kytdko.bpqyoa("", 63461));
            }
            this.SkipSeparators();
            IList attributes = kysyru.vnbeqa();
            // An attribute exists only if the key/value delimiter appears within the next
            // kytdkl.bpqynq(58)+1 characters; LookAhead restores all of them, so the key is read
            // from the start.
            while (this.LookAhead(kytdkl.bpqynq(58)))
            {
                if (!this.ReadUntil((char)kytdkl.bpqynq(74), false))
                {
                    throw new IOException(kytdko.bpqyoa("", 62004));
                }
                string key = this.TakeBuffer().Trim();
                // ReadUntil left the delimiter pushed back; this consumes it before reading the
                // value.
                this.current = this.Read();
                if (this.current != kytdkl.bpqynq(74))
                {
                    throw new IOException(kytdko.bpqyoa("", 57930));
                }
                if (!this.ReadUntil((char)kytdkl.bpqynq(15), false))
                {
                    throw new IOException(kytdko.bpqyoa("", 62153));
                }
                this.SkipSeparators();
                string value = this.TakeBuffer().Trim();
                attributes.Add(new kysysw(key, value));
            }
            this.SkipSeparators();
            // The body is read with separator characters dropped rather than kept, up to the
            // closing marker.
            if (!this.ReadUntil((char)kytdkl.bpqynq(37), true))
            {
                throw new IOException(kytdko.bpqyoa("", 58883));
            }
            string body = this.TakeBuffer();
            if (!this.SkipToMarker())
            {
                throw new IOException(kytdko.bpqyoa("", 58149));
            }
            if (!this.SkipMarkers())
            {
                throw new IOException(kytdko.bpqyoa("", 60886));
            }
            // The closing tag must be the closing prefix followed by exactly the opening name,
            // e.g. name "x" requires prefix+"x".
            if (!this.Matches(kytdko.bpqyoa("", 62666) + name))
            {
                throw new IOException(kytdko.bpqyoa("", 62666) + name + kytdko.bpqyoa("", 61371));
            }
            if (!this.SkipToMarker())
            {
                throw new IOException(kytdko.bpqyoa("", 59155));
            }
            this.SkipMarkers();
            // The trailing marker run is consumed, but end of input here is not an error.
            return new kysysx(name, attributes, kysytc.ocfpfb(body));
        }

        /// <summary>
        /// Flushes pending characters, decodes the accumulated bytes with kysyrv.oqhmul, and
        /// empties the stream so the next piece starts fresh.
        /// </summary>
        private string TakeBuffer()
        {
            this.writer.Flush();
            string text = kysyrv.oqhmul(this.buffer.ToArray());
            this.buffer.Position = 0;
            this.buffer.SetLength(0);
            return text;
        }

        /// <summary>
        /// Leaves the found marker, or -1 at end of input, pushed back for the next reader.
        /// </summary>
        private bool SkipToMarker()
        {
            this.current = 0;
            do
            {
                this.current = this.Read();
            }
            while (this.current >= 0 && this.current != kytdkl.bpqynq(37));
            this.Unread(this.current);
            return this.current == kytdkl.bpqynq(37);
        }

        /// <summary>
        /// Reads at most limit+1 characters, then unreads them last-first so the original order is
        /// restored: reading a, b, delimiter pushes back delimiter, then b, then a.
        /// </summary>
        private bool LookAhead(int limit)
        {
            this.current = 0;
            bool found = false;
            IList read = kysyru.vnbeqa();
            while (limit >= 0 && this.current >= 0)
            {
                this.current = this.Read();
                read.Add(this.current);
                if (this.current == kytdkl.bpqynq(74))
                {
                    found = true;
                    break;
                }
                limit--;
            }
            while (read.Count > 0)
            {
                this.Unread((int)read[read.Count - 1]);
                read.RemoveAt(read.Count - 1);
            }
            return found;
        }

        /// <summary>
        /// Returns true unless end of input follows the marker run; the first non-marker character
        /// is left unread.
        /// </summary>
        private bool SkipMarkers()
        {
            this.current = 0;
            do
            {
                this.current = this.Read();
            }
            while (this.current >= 0 && this.current == kytdkl.bpqynq(37));
            this.Unread(this.current);
            return this.current != -1;
        }

        /// <summary>
        /// Treats every character whose code is at or below kytdkl.bpqynq(57) as a separator.
        /// </summary>
        private void SkipSeparators()
        {
            do
            {
                this.current = this.Read();
            }
            while (this.current >= 0 && this.current <= kytdkl.bpqynq(57));
            this.Unread(this.current);
        }

        /// <summary>
        /// Each compared character is consumed, including a mismatching one.
        /// </summary>
        private bool Matches(string text)
        {
            for (int index = 0; index < text.Length; index++)
            {
                this.current = this.Read();
                if (this.current != text[index])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the stop character was reached, leaving it unread; returns false at
        /// end of input.
        /// </summary>
        private bool ReadUntil(char stop, bool skipSeparators)
        {
            while (true)
            {
                this.current = this.Read();
                if (this.current < 0)
                {
                    break;
                }
                if (skipSeparators && this.current <= kytdkl.bpqynq(57))
                {
                    continue;
                }
                if (this.current == stop)
                {
                    this.Unread(this.current);
                    break;
                }
                this.writer.Write((char)this.current);
                this.writer.Flush();
            }
            return this.current > -1;
        }

        /// <summary>
        /// Inserting at the front makes pushback last-in first-out; pushing -1 makes the next Read
        /// report end of input again.
        /// </summary>
        private void Unread(int value)
        {
            if (this.pushedBack.Count == 0)
            {
                this.pushedBack.Add(value);
            }
            else
            {
                this.pushedBack.Insert(0, value);
            }
        }

        private int Read()
        {
            if (this.pushedBack.Count > 0)
            {
                int value = (int)this.pushedBack[0];
                this.pushedBack.RemoveAt(0);
                return value;
            }
            return this.reader.Read();
        }
    }
}
