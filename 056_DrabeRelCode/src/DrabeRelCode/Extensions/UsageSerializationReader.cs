/*
 * Reads and writes a UsageRestriction's usage text, virtual-environment flag and process list as
 * XML, using attributes on a Restriction element plus one child element. Read walks an XmlReader
 * to its end. Write adds attributes and then a ProcessList element to an element the caller has
 * opened.
 */
using Torsavex.Licensing;
using System.Xml;

namespace DrabeRelCode.Extensions
{
    internal sealed class UsageSerializationReader : LicenseSerializationReader, ILicenseSerializable
    {
        private readonly UsageRestriction restriction;

        public UsageSerializationReader(UsageRestriction restriction) : base(restriction)
        {
            this.restriction = restriction;
        }

        /// <summary>
        /// Returns with no change when source is not an XmlReader. Otherwise it reads to the end of
        /// the stream, and later Restriction elements overwrite values from earlier ones.
        /// </summary>
        public void Read(object source)
        {
            var element = source as XmlReader;

            if (element == null)
                return;

            while (element.Read())
            {
                if (element.NodeType != XmlNodeType.Element)
                    continue;

                if (element.Name == "Restriction")
                {
                    for (int index = 0; index < element.AttributeCount; index++)
                    {
                        element.MoveToAttribute(index);

                        if (ReadCommonAttribute(element))
                            continue;

                        if (element.Name == "CanRunInVirtualEnvironment")
                        {
                            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", and other
                            // text throws FormatException.
                            restriction.CanRunInVirtualEnvironment = XmlConvert.ToBoolean(element.Value);
                        }
                        else if (element.Name == "CanRunInVirtualEnvironment")
                        {
                            restriction.CanRunInVirtualEnvironment = XmlConvert.ToBoolean(element.Value);
                        }
                        else if (element.Name == "Usage")
                        {
                            // Usage is stored as raw text, with no conversion.
                            restriction.Usage = element.Value;
                        }
                    }
                }
                else if (element.Name == "ProcessList")
                {
                    // Matched wherever a ProcessList element appears in the stream, not only
                    // inside Restriction.
                    restriction.ProcessList = ReadLine(element);
                }
            }
        }

        /// <summary>
        /// Null or empty Usage and ProcessList are omitted, as is an unset flag. Reading such
        /// output back leaves those properties at whatever they already held.
        /// </summary>
        public void Write(object source)
        {
            var element = source as XmlWriter;

            if (element == null)
                return;

            if (!string.IsNullOrEmpty(restriction.Usage))
            {
                element.WriteAttributeString("Usage", restriction.Usage);
            }

            if (restriction.CanRunInVirtualEnvironment.HasValue)
            {
                // Written as "true" or "false", which Read converts back.
                element.WriteAttributeString("CanRunInVirtualEnvironment", XmlConvert.ToString(restriction.CanRunInVirtualEnvironment.Value));
            }

            // Returning here keeps the attributes ahead of the child element, as XmlWriter
            // requires.
            if (string.IsNullOrEmpty(restriction.ProcessList))
                return;

            element.WriteElementString("ProcessList", restriction.ProcessList);
        }
    }
}
