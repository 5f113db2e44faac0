/*
 * Reads and writes the XML form of a HardwareRestriction held by reference, so Read changes that
 * same object. Read works only with an XmlReader and Write only with an XmlWriter. Any other
 * argument is ignored. Attributes of a HardwareRestriction element are handed one by one to the
 * inherited pgugbs, and Key and Data child elements set the matching properties. Write emits only
 * the Key and Data elements, leaving out the enclosing element and its attributes.
 */
using System;
using System.Xml;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal sealed class HardwareRestrictionSerializer : kysyas, ILicenseSerializable
    {
        private readonly HardwareRestriction restriction;
        public HardwareRestrictionSerializer(HardwareRestriction restriction)
            : base(restriction)
        {
            this.restriction = restriction;
        }
        public void Read(object source)
        {
            XmlReader reader = source as XmlReader;
            if (reader == null)
                return;

            // The loop runs to the end of the reader, not just this element's subtree, so any
            // later Key or Data element is applied too.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                if (reader.Name == "HardwareRestriction")
                {
                    for (int index = 0; index < reader.AttributeCount; index++)
                    {
                        // The reader must sit on the attribute before pgugbs is called.
                        reader.MoveToAttribute(index);
                        pgugbs(reader);
                    }
                }
                else if (reader.Name == "Key")
                {
                    restriction.HardwareKey = pgugbt(reader);
                }
                else if (reader.Name == "Data")
                {
                    string data = pgugbt(reader);
                    // Invalid Base64 makes Convert.FromBase64String throw a FormatException.
                    if (!kysyaj.ovssqu(data))
                        restriction.Data = (Convert.FromBase64String(data));
                }
            }
        }

        public void Write(object target)
        {
            XmlWriter writer = target as XmlWriter;
            if (writer == null)
                return;

            if (!kysyaj.ovssqu(restriction.HardwareKey))
            {
                writer.WriteElementString("Key",
                    restriction.HardwareKey);

            }
            // Null or zero-length Data is left out, and Read then leaves Data unchanged.
            if ((restriction.Data != null) && (restriction.Data.Length > 0))
            {
                writer.WriteElementString("Data",
                    Convert.ToBase64String(restriction.Data));
            }
        }
    }
}
