namespace DrabeRelCode.Extensions
{
    internal sealed partial class upnmif
    {
        // Current indentation level
        private int gpxbpo;

        // Output buffer
        private System.Text.StringBuilder gpxbpp = new System.Text.StringBuilder();

        // End-of-Line character sequence
        private string gpxbpq;

        // Whether to write line breaks and indentation
        private bool gpxbpr;

        // Number of indent characters per level
        private int gpxbps;
        #region Properties

        // End-of-Line character sequence
        public string xwsols
        {
            get { return gpxbpq; }
            set { gpxbpq = value; }
        }

        // Line breaks and indentation
        public bool xwsolt
        {
            get { return gpxbpr; }
            set { gpxbpr = value; }
        }

        // Indentation size
        public int xwsolu
        {
            get { return gpxbps; }
            set { gpxbps = value; }
        }

        #endregion

        #region Constructors

        public upnmif()
        {
            // Set default indent size
            xwsolu = upnrho.qvqupb(10);

            // Set default EOL to newline
            xwsols = System.Environment.NewLine;
        }

        #endregion

        #region Convert .NET object to string

        public override string ToString()
        {
            return gpxbpp.ToString();
        }

        public void ffnqdp(upnmij obj)
        {
            if (obj.rkpted.Count == 0)
                gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 60968), upnrho.qvqupb(1110)));
            else
            {
                // Add object start element
                gpxbpp.Append((char)upnrho.qvqupb(253));

                // Set indent
                gpxbpo++;

                // Process object members
                for (var i = 0; i < obj.rkpted.Count; i++)
                {
                    var member = obj.rkpted[i];

                    // Add delimiter between each element
                    if (i != 0)
                        gpxbpp.Append((char)upnrho.qvqupb(94));

                    // Apply indent if specified
                    if (xwsolt)
                        ffnqdz();

                    ffnqdr(member);
                }

                // Remove one indent level
                gpxbpo--;

                // Apply indent if specified
                if (xwsolt)
                    ffnqdz();

                // Add object end element
                gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 60816), upnrho.qvqupb(1111)));
            }
        }

        public void ffnqdq(upnmii array)
        {
            ffnqdv(array.npawst);
        }

        public void ffnqdr(upnmih member)
        {
            ffnqds(member.ppqqob, member.ppqqoc);
        }

        #endregion

        #region Private Methods

        public void ffnqds(string name, object value)
        {
            // Add member name
            if (name == null)
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 59865), upnrho.qvqupb(1112)));

            ffnqdw(name);

            gpxbpp.Append((char)upnrho.qvqupb(155));

            if (xwsolt) gpxbpp.Append((char)upnrho.qvqupb(75));
            ffnqdt(value);
        }

        /// <summary>
        /// Recursive void output an IDictionary-implementing object
        /// </summary>
        private void ffnqdu(System.Collections.IDictionary dictionary)
        {
            if (dictionary.Count == 0)
                gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 60595), upnrho.qvqupb(1117)));
            else
            {
                gpxbpp.Append((char)upnrho.qvqupb(253));

                // Set indent
                gpxbpo++;

                var addComma = default(int);
                foreach (System.Collections.DictionaryEntry entry in dictionary)
                {
                    if (entry.Key is string)
                    {
                        // Add comma delimiter is this isn't first entry
                        if (addComma++ != 0)
                            gpxbpp.Append((char)upnrho.qvqupb(94));

                        // Apply indent if specified
                        if (xwsolt)
                            ffnqdz();

                        ffnqds((string)entry.Key, entry.Value);
                    }
                }

                // Remove one indent level
                gpxbpo--;

                // Apply indent if specified
                if (xwsolt)
                    ffnqdz();

                // Add object end element
                gpxbpp.Append((char)upnrho.qvqupb(163));
            }
        }

        /// <summary>
        /// Outputs a object that implements IEnumerable
        /// </summary>
        private void ffnqdv(System.Collections.IEnumerable items)
        {
            // Append first bracket for array
            gpxbpp.Append((char)upnrho.qvqupb(203));

            // Set indent
            gpxbpo++;

            var addComma = default(int);
            foreach (var item in items)
            {
                // Add delimiter between each element
                if (addComma++ != 0)
                    gpxbpp.Append((char)upnrho.qvqupb(94));

                // Apply indent if specified
                if (xwsolt)
                    ffnqdz();

                ffnqdt(item);
            }

            // Remove one indent level
            gpxbpo--;

            // Apply indent if specified and the array has elements
            if (xwsolt && addComma != 0)
                ffnqdz();

            // Add last bracket for array
            gpxbpp.Append((char)upnrho.qvqupb(207));
        }

        /// <summary>
        /// Outputs a string object.
        /// </summary>
        private void ffnqdw(string name)
        {
            // Add delimiter
            gpxbpp.Append((char)upnrho.qvqupb(126));

            // Append escaped string
            ffnqdy(name);

            // Add delimiter
            gpxbpp.Append((char)upnrho.qvqupb(126));
        }

        private void ffnqdx(string text)
        {
            // Add delimiter
            gpxbpp.Append((char)upnrho.qvqupb(126));

            // Append escaped string
            ffnqdy(text);

            // Add delimiter
            gpxbpp.Append((char)upnrho.qvqupb(126));
        }

        /// <summary>
        /// Escapes a string, looking for escape sequences
        /// </summary>
        private void ffnqdy(string text)
        {
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                var offset = c - upnrho.qvqupb(4);
                if (offset == 0)
                    gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 61065), upnrho.qvqupb(1118)));
                else if (offset == 1)
                    gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 62854), upnrho.qvqupb(1119)));
                else if (offset == 2)
                    gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 61096), upnrho.qvqupb(1120)));
                else if (offset == 4)
                    gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 60505), upnrho.qvqupb(1121)));
                else if (offset == 5)
                    gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 60781), upnrho.qvqupb(1122)));
                else if (c == upnrho.qvqupb(126) || c == upnrho.qvqupb(136) || c == upnrho.qvqupb(234))
                {
                    gpxbpp.Append((char)upnrho.qvqupb(234));
                    gpxbpp.Append(c);
                }
                else if (c < upnrho.qvqupb(75))
                {
                    int code = c;
                    gpxbpp.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 62510), upnrho.qvqupb(1123)));
                    gpxbpp.Append(code.ToString(upnmti.vjwmtr(upnrhr.qvqupl("", 63465), upnrho.qvqupb(1124)), System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                    gpxbpp.Append(c);
            }
        }

        /// <summary>
        /// Print a new line
        /// </summary>
        private void ffnqdz()
        {
            ffnqeb();
            ffnqea();
        }

        /// <summary>
        /// Print an indent
        /// </summary>
        private void ffnqea()
        {
            gpxbpp.Append(new string((char)upnrho.qvqupb(75), gpxbpo * xwsolu));
        }

        /// <summary>
        /// Print a [configurable] EOL
        /// </summary>
        private void ffnqeb()
        {
            gpxbpp.Append(xwsols);
        }
        #endregion

        #region Date handling

        public static string ffnqec(System.DateTime dateTime)
        {
            return dateTime.ToUniversalTime().ToString(upnmti.vjwmtr(upnrhr.qvqupl("", 59622), upnrho.qvqupb(1125)));
        }

        internal static string ffnqed(System.TimeSpan timeSpan)
        {
            return timeSpan.ToString();
        }

        #endregion
    }
}
