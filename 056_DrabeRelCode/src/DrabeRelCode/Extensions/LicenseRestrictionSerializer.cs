using Torsavex.Licensing;
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides XML serialization services for license restrictions.
    /// </summary>
    internal class LicenseRestrictionSerializer
    {
        /// <summary>
        /// Gets an object that can serialize the specified restriction object.
        /// </summary>
        /// <param name="restriction">Restriction object to serialize.</param>
        /// <returns>
        /// An object capable of serializing <paramref name="restriction"/>;
        /// otherwise null.
        /// </returns>
        public static ILicenseSerializable Create(Restriction restriction)
        {
            if (restriction is BetaRestriction) return new BetaRestrictionSerializer((BetaRestriction)restriction);
            else if (restriction is DomainRestriction) return new DomainRestrictionSerializer((DomainRestriction)restriction);
            else if (restriction is HardwareRestriction) return new HardwareRestrictionSerializer((HardwareRestriction)restriction);
            else if (restriction is TrialRestriction) return new TrialRestrictionSerializer((TrialRestriction)restriction);
            else if (restriction is UsageRestriction) return new UsageRestrictionSerializer((UsageRestriction)restriction);

            else return null;
        }

        /// <summary>Initializes a new instance of the LicenseRestrictionSerializer class.</summary>
        /// <param name="restriction">Restriction object.</param>
        public LicenseRestrictionSerializer(Restriction restriction)
        {
            this._restriction = restriction;
        }

        #region Private Members
        /// <summary>Object that deserialized the restriction information.</summary>
        private readonly Restriction _restriction;
        #endregion

        #region IXmlSerializable Members

        public bool ReadXml(XmlReader reader)
        {
            string elementName = reader.Name;

            if (elementName == "Id")
            {
                _restriction.Id = reader.Value;
                return true;
            }
            else if (elementName == "ExpireDate")
            {
                _restriction.ExpireDate = XmlConvert.ToDateTimeOffset(reader.Value).DateTime;
                return true;
            }

            return false;
        }
        #endregion


        /// <summary>Gets the inner XML of the current node.</summary>
        /// <param name="reader">
        /// Reader positioned at the start tag of the element or attribute for 
        /// which to return the inner XML.
        /// </param>
        public string GetInnerXml(XmlReader reader)
        {
            // Confirm reader is positioned at a start tag

            reader.MoveToElement();

            switch (reader.NodeType)
            {
                case System.Xml.XmlNodeType.Element:
                    if (reader.IsEmptyElement) return String.Empty;
                    if (!reader.Read()) throw new InvalidOperationException("Could not find inner XML because there were no more nodes available in the stream.");
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement) return String.Empty;
                    break;
            }

            // Read inner XML

            System.Text.StringBuilder innerXml = new System.Text.StringBuilder();

            do
            {
                switch (reader.NodeType)
                {
                    case System.Xml.XmlNodeType.Text:
                        innerXml.Append(reader.Value);
                        break;

                    case System.Xml.XmlNodeType.Whitespace:
                        innerXml.Append(reader.Value);
                        break;

                    case System.Xml.XmlNodeType.SignificantWhitespace:
                        innerXml.Append(reader.Value);
                        break;

                    case System.Xml.XmlNodeType.CDATA:
                        innerXml.Append(reader.Value);
                        break;

                    case System.Xml.XmlNodeType.EndElement:
                        return innerXml.ToString();
                }
            }
            while (reader.Read());

            return innerXml.ToString();
        }
    }
}
