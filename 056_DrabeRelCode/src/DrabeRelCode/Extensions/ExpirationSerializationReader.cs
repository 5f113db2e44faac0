/*
 * Reads and writes a TrialRestriction's expiry and run limits as XML, holding the same restriction
 * object that is passed to the base class. Read scans an XmlReader for the attributes of a
 * Restriction element and for a Terms element. Write emits the same attribute names plus a Terms
 * element into an element the caller has already opened.
 */
using Torsavex.Licensing;
using System.Xml;

namespace DrabeRelCode.Extensions
{
    internal sealed class ExpirationSerializationReader : LicenseSerializationReader, ILicenseSerializable
    {
        private readonly TrialRestriction restriction;

        public ExpirationSerializationReader(TrialRestriction restriction) : base(restriction)
        {
            this.restriction = restriction;
        }

        /// <summary>
        /// Consumes the reader to its end, and a source that is not an XmlReader leaves the
        /// restriction unchanged. Attributes of every Restriction element are applied in document
        /// order, so a repeated attribute overwrites the earlier value.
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

                        // Attributes the base class handles are skipped here, and names matched by
                        // neither are ignored.
                        if (ReadCommonAttribute(element))
                            continue;

                        if (element.Name == "ExpireDays")
                        {
                            // XmlConvert throws FormatException on text such as "7.5" or an empty
                            // string, which ends the read with earlier properties already set.
                            restriction.ExpireDays = XmlConvert.ToInt32(element.Value);
                        }
                        else if (element.Name == "RunInstances")
                        {
                            restriction.RunInstances = XmlConvert.ToInt32(element.Value);
                        }
                        else if (element.Name == "RunCount")
                        {
                            restriction.RunCount = XmlConvert.ToInt32(element.Value);
                        }
                        else if (element.Name == "RunTime")
                        {
                            // Expects an xs:duration, so "PT1H30M" gives 1 hour 30 minutes, the
                            // same form Write produces.
                            restriction.RunTime = XmlConvert.ToTimeSpan(element.Value);
                        }
                    }
                }
                else if (element.Name == "Terms")
                {
                    restriction.Terms = ReadLine(element);
                }
            }
        }

        /// <summary>
        /// Only properties that have a value are emitted, so an unset limit is absent rather than
        /// written as empty.
        /// </summary>
        public void Write(object source)
        {
            var element = source as XmlWriter;

            if (element == null)
                return;

            if (restriction.ExpireDays.HasValue)
            {
                element.WriteAttributeString("ExpireDays", XmlConvert.ToString(restriction.ExpireDays.Value));
            }

            if (restriction.RunInstances.HasValue)
            {
                element.WriteAttributeString("RunInstances", XmlConvert.ToString(restriction.RunInstances.Value));
            }

            if (restriction.RunCount.HasValue)
            {
                element.WriteAttributeString("RunCount", XmlConvert.ToString(restriction.RunCount.Value));
            }

            if (restriction.RunTime.HasValue)
            {
                element.WriteAttributeString("RunTime", XmlConvert.ToString(restriction.RunTime.Value));
            }

            // All attributes must be written before the Terms child element, because XmlWriter
            // rejects attributes once element content has started.
            if (string.IsNullOrEmpty(restriction.Terms))
                return;

            element.WriteElementString("Terms", restriction.Terms);
        }
    }
}
