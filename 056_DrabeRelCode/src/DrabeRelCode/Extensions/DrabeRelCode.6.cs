/*
 * Converts wildcard patterns into anchored regular expressions and moves three kinds of items to
 * and from XML. Each serializer class keeps the item given to its constructor, which is also
 * passed to base wcrikn. Its reading method scans every remaining element of an XmlReader handed
 * in as an object, and its writing method emits the item's values through an XmlWriter, skipping
 * those for which wcrikb.xbocpe returns true. If the state is not the expected reader or writer,
 * the method returns without doing anything.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrikc : System.Text.RegularExpressions.Regex
    {
        /// <summary>
        /// Escape turns each * into \* and each ? into \?, and those are then replaced with .* and
        /// . so that only the two wildcards keep a meaning. For example, "a*.txt" is escaped to
        /// a\*\.txt and becomes \Aa.*\.txt\z. That pattern matches "abc.txt" but not "abc.txt.bak",
        /// because \A and \z anchor the whole input.
        /// </summary>
        public static string habrbd(string pattern)
        {
            return "\\A"
                + System.Text.RegularExpressions.Regex.Escape(pattern)
                    .Replace("\\*", ".*")
                    .Replace("\\?",".")
                + "\\z";
        }

        /// <summary>
        /// Returns true when the pattern contains neither * nor ?, so it has no wildcard to expand.
        /// </summary>
        public static bool habrbe(string pattern)
        {
            return pattern.IndexOfAny("*?".ToCharArray()) == -1;
        }

        /// <summary>
        /// The pattern is converted before the base Regex is built, so an instance matches in the
        /// wildcard sense rather than as raw regex syntax.
        /// </summary>
        public wcrikc(string pattern)
            : base(habrbd(pattern))
        {
        }

        public wcrikc(string pattern, System.Text.RegularExpressions.RegexOptions options)
            : base(habrbd(pattern), options)
        {
        }

    }
    internal sealed class wcrikd : wcrikn, wcrili
    {
        private readonly wcriiy item;
        public wcrikd(wcriiy value)
            : base(value)
        {
            item = value;
        }
        public void qqrfjk(object state)
        {
            System.Xml.XmlReader reader = state as System.Xml.XmlReader;
            if (reader == null)
            {
                return;
            }

            while (reader.Read())
            {
                if (reader.NodeType != System.Xml.XmlNodeType.Element)
                {
                    continue;
                }

                // Only the depth-0 element supplies the name attribute. A "prefix" element at any
                // deeper level sets tqaeqy, and a later one overwrites an earlier one.
                if (reader.Depth == 0)
                {
                    for (int index = 0; index < reader.AttributeCount; index++)
                    {
                        reader.MoveToAttribute(index);
                        // Attributes for which nwngly returns true are passed over.
                        if (nwngly(reader))
                        {
                            continue;
                        }

                        if (reader.Name == "name")
                        {
                            item.tqaeqx = reader.Value;
                        }
                    }
                }
                else if (reader.Name == "prefix")
                {
                    item.tqaeqy = nwnglz(reader);
                }
            }
        }

        public void qqrfjl(object state)
        {
            System.Xml.XmlWriter writer = state as System.Xml.XmlWriter;
            if (writer == null)
            {
                return;
            }

            // The attribute is written before the element because XmlWriter accepts attributes
            // only while the start tag is still open.
            if (!wcrikb.xbocpe(item.tqaeqx))
            {
                writer.WriteAttributeString("name", item.tqaeqx);
            }

            if (!wcrikb.xbocpe(item.tqaeqy))
            {
                writer.WriteElementString("prefix", item.tqaeqy);
            }
        }
    }

    internal sealed class wcrike : wcrikn, wcrili
    {
        private readonly wcriiz item;
        public wcrike(wcriiz value)
            : base(value)
        {
            item = value;
        }
        public void qqrfjk(object state)
        {
            System.Xml.XmlReader reader = state as System.Xml.XmlReader;
            if (reader == null)
            {
                return;
            }

            while (reader.Read())
            {
                // Every serverVersion element is read, whatever its depth, so values from a later
                // one replace earlier ones.
                if (reader.NodeType != System.Xml.XmlNodeType.Element || reader.Name != "serverVersion")
                {
                    continue;
                }

                for (int index = 0; index < reader.AttributeCount; index++)
                {
                    reader.MoveToAttribute(index);
                    if (nwngly(reader))
                    {
                        continue;
                    }

                    switch (reader.Name)
                    {
                        case "name":
                            item.jivtej = reader.Value;
                            break;
                        case "version":
                            item.jivtek = reader.Value;
                            break;
                        // Any attribute other than name that nwngly does not skip also lands in
                        // jivtek, so attribute order decides which value remains. For example,
                        // version="1" followed by other="x" leaves "x".
                        default:
                            item.jivtek = reader.Value;
                            break;
                    }
                }
            }
        }

        public void qqrfjl(object state)
        {
            System.Xml.XmlWriter writer = state as System.Xml.XmlWriter;
            if (writer == null)
            {
                return;
            }

            if (!wcrikb.xbocpe(item.jivtej))
            {
                writer.WriteAttributeString("name", item.jivtej);
            }

            // Both values are written as attributes, so they go on whatever element the caller has
            // open.
            if (!wcrikb.xbocpe(item.jivtek))
            {
                writer.WriteAttributeString("version", item.jivtek);
            }
        }
    }

    internal sealed class wcrikf : wcrikn, wcrili
    {
        private readonly wcrija item;
        public wcrikf(wcrija value)
            : base(value)
        {
            item = value;
        }
        public void qqrfjk(object state)
        {
            System.Xml.XmlReader reader = state as System.Xml.XmlReader;
            if (reader == null)
            {
                return;
            }

            while (reader.Read())
            {
                if (reader.NodeType != System.Xml.XmlNodeType.Element)
                {
                    continue;
                }

                if (reader.Name == "parameter")
                {
                    for (int index = 0; index < reader.AttributeCount; index++)
                    {
                        reader.MoveToAttribute(index);
                        // The result of nwngly is ignored here, so every attribute of a parameter
                        // element is visited but none is stored.
                        nwngly(reader);
                    }
                }
                else if (reader.Name == "name")
                {
                    item.obgqml = nwnglz(reader);
                }
                else if (reader.Name == "value")
                {
                    string text = nwnglz(reader);
                    // Text for which xbocpe returns true leaves obgqmm as it was. Any other text
                    // must be valid Base64, or FromBase64String throws a FormatException.
                    if (!wcrikb.xbocpe(text))
                    {
                        item.obgqmm = System.Convert.FromBase64String(text);
                    }
                }
            }
        }
        public void qqrfjl(object state)
        {
            System.Xml.XmlWriter writer = state as System.Xml.XmlWriter;
            if (writer == null)
            {
                return;
            }

            if (!wcrikb.xbocpe(item.obgqml))
            {
                writer.WriteElementString("name", item.obgqml);
            }

            byte[] bytes = item.obgqmm;
            // The value element is written only for a non-null, non-empty array, so an empty array
            // produces no element.
            if (bytes != null && item.obgqmm.Length != 0)
            {
                writer.WriteElementString("value", System.Convert.ToBase64String(item.obgqmm));
            }
        }
    }
}
