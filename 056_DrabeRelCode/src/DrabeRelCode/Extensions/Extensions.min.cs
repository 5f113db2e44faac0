/*
 * Maps two settings objects to and from XML. Each serializer holds the settings instance it was
 * built with. On read, it fills that instance's nullable properties from the attributes of one
 * named element and the text of another. On write, it emits those properties back as attributes
 * plus one child element. Reading changes the instance in place, so properties whose attributes
 * are absent keep their earlier values, and writing leaves unset values out rather than writing
 * defaults. Both serializers follow the same read loop and call the inherited
 * IsNamespaceDeclaration and ReadElementText helpers.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.CodeDom;
    using System.Drawing.Drawing2D;
    using System.Management;
    using System.Resources;
    using System.Xml;
    using System.Xml.Serialization;
    sealed class NumericSettingsXmlSerializer : XmlSerializerBase, IXmlPersistable
    {
        /// <summary>
        /// The same object is handed to the base constructor and kept here with its concrete type,
        /// so its properties can be set without casts.
        /// </summary>
        private readonly NumericSettings settings;
        public NumericSettingsXmlSerializer(NumericSettings source) : base(source)
        {
            settings = source;
        }
        public void ReadXml(object input)
        {
            // Any argument that is not an XmlReader, null included, makes the call a silent no-op
            // rather than an error.
            XmlReader reader = input as XmlReader;
            if (reader == null)
            {
                return;
            }
            // Reads until the reader reports no more nodes, so every matching element in the
            // remaining input is handled, not just the first, and a later match overwrites values
            // set by an earlier one.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == StringDecryptor.Decrypt(StringPool.Get("alg", 63580), OpaqueConstants.Get(516)))
                {
                    // Attributes are visited by index with MoveToAttribute, which leaves the
                    // reader positioned on an attribute; names not matched below are ignored.
                    for (int index = 0; index < reader.AttributeCount; index++)
                    {
                        reader.MoveToAttribute(index);
                        if (IsNamespaceDeclaration(reader))
                        {
                            continue;
                        }
                        string name = reader.Name;
                        if (name == null)
                        {
                            continue;
                        }
                        if (name == StringDecryptor.Decrypt(StringPool.Get("alg", 58848), OpaqueConstants.Get(1171)))
                        {
                            // XmlConvert.ToInt32 throws on text that is not an xs:int or lies
                            // outside the Int32 range, which stops the read with the earlier
                            // properties already assigned.
                            settings.First = new int?(XmlConvert.ToInt32(reader.Value));
                        }
                        else if (name == StringDecryptor.Decrypt(StringPool.Get("alg", 59471), OpaqueConstants.Get(1172)))
                        {
                            settings.Second = new int?(XmlConvert.ToInt32(reader.Value));
                        }
                        else if (name == StringDecryptor.Decrypt(StringPool.Get("alg", 62478), OpaqueConstants.Get(1173)))
                        {
                            settings.Third = new int?(XmlConvert.ToInt32(reader.Value));
                        }
                        else if (name == StringDecryptor.Decrypt(StringPool.Get("alg", 62909), OpaqueConstants.Get(1174)))
                        {
                            // Expects xs:duration text, so "PT1H30M" becomes 90 minutes, while a
                            // plain "01:30:00" is rejected by XmlConvert.
                            settings.Duration = new TimeSpan?(XmlConvert.ToTimeSpan(reader.Value));
                        }
                    }
                }
                else if (reader.Name == StringDecryptor.Decrypt(StringPool.Get("alg", 61328), OpaqueConstants.Get(373)))
                {
                    settings.Text = ReadElementText(reader);
                }
            }
        }

        /// <summary>
        /// Writes only attributes and one child element, so the caller must already have opened the
        /// enclosing start element and must close it afterwards.
        /// </summary>
        public void WriteXml(object output)
        {
            XmlWriter writer = output as XmlWriter;
            if (writer == null)
            {
                return;
            }
            // The attributes come before the child element below because XmlWriter cannot add an
            // attribute once element content has been written.
            if (settings.First.HasValue)
            {
                writer.WriteAttributeString(StringDecryptor.Decrypt(StringPool.Get("alg", 62460), OpaqueConstants.Get(1175)), XmlConvert.ToString(settings.First.Value));
            }
            if (settings.Second.HasValue)
            {
                writer.WriteAttributeString(StringDecryptor.Decrypt(StringPool.Get("alg", 63003), OpaqueConstants.Get(1176)), XmlConvert.ToString(settings.Second.Value));
            }
            if (settings.Third.HasValue)
            {
                writer.WriteAttributeString(StringDecryptor.Decrypt(StringPool.Get("alg", 59815), OpaqueConstants.Get(976)), XmlConvert.ToString(settings.Third.Value));
            }
            if (settings.Duration.HasValue)
            {
                writer.WriteAttributeString(StringDecryptor.Decrypt(StringPool.Get("alg", 61834), OpaqueConstants.Get(1177)), XmlConvert.ToString(settings.Duration.Value));
            }
            // The text child is written last, and only when TextHelper.IsNullOrEmpty reports the
            // text as non-empty.
            if (!TextHelper.IsNullOrEmpty(settings.Text))
            {
                writer.WriteElementString(StringDecryptor.Decrypt(StringPool.Get("alg", 61019), OpaqueConstants.Get(1178)), settings.Text);
            }
        }
    }

    sealed class FlagSettingsXmlSerializer : XmlSerializerBase, IXmlPersistable
    {
        private readonly FlagSettings settings;
        public FlagSettingsXmlSerializer(FlagSettings source) : base(source)
        {
            settings = source;
        }
        public void ReadXml(object input)
        {
            XmlReader reader = input as XmlReader;
            if (reader == null)
            {
                return;
            }
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == StringDecryptor.Decrypt(StringPool.Get("alg", 61439), OpaqueConstants.Get(356)))
                {
                    for (int index = 0; index < reader.AttributeCount; index++)
                    {
                        reader.MoveToAttribute(index);
                        if (IsNamespaceDeclaration(reader))
                        {
                            continue;
                        }
                        string name = reader.Name;
                        if (name == null)
                        {
                            continue;
                        }
                        if (name == StringDecryptor.Decrypt(StringPool.Get("alg", 60018), OpaqueConstants.Get(1179)))
                        {
                            // Two different attribute names both set Flag, and when both are
                            // present the one later in attribute order wins; XmlConvert.ToBoolean
                            // accepts "true", "false", "1" and "0".
                            settings.Flag = new bool?(XmlConvert.ToBoolean(reader.Value));
                        }
                        else if (name == StringDecryptor.Decrypt(StringPool.Get("alg", 58293), OpaqueConstants.Get(292)))
                        {
                            settings.Flag = new bool?(XmlConvert.ToBoolean(reader.Value));
                        }
                        else if (name == StringDecryptor.Decrypt(StringPool.Get("alg", 61881), OpaqueConstants.Get(1180)))
                        {
                            // Stored as raw text with no conversion, unlike the other attributes.
                            settings.Value = reader.Value;
                        }
                    }
                }
                else if (reader.Name == StringDecryptor.Decrypt(StringPool.Get("alg", 59785), OpaqueConstants.Get(1181)))
                {
                    settings.Text = ReadElementText(reader);
                }
            }
        }

        /// <summary>
        /// Has the same shape as the numeric writer: the caller opens the element, attributes are
        /// emitted before the text child, and unset values produce nothing.
        /// </summary>
        public void WriteXml(object output)
        {
            XmlWriter writer = output as XmlWriter;
            if (writer == null)
            {
                return;
            }
            if (!TextHelper.IsNullOrEmpty(settings.Value))
            {
                writer.WriteAttributeString(StringDecryptor.Decrypt(StringPool.Get("alg", 59512), OpaqueConstants.Get(1182)), settings.Value);
            }
            if (settings.Flag.HasValue)
            {
                // XmlConvert.ToString writes lowercase "true" or "false", which the reader's
                // ToBoolean parses back.
                writer.WriteAttributeString(StringDecryptor.Decrypt(StringPool.Get("alg", 60471), OpaqueConstants.Get(1183)), XmlConvert.ToString(settings.Flag.Value));
            }
            if (!TextHelper.IsNullOrEmpty(settings.Text))
            {
                writer.WriteElementString(StringDecryptor.Decrypt(StringPool.Get("alg", 57850), OpaqueConstants.Get(1184)), settings.Text);
            }
        }
    }
}
