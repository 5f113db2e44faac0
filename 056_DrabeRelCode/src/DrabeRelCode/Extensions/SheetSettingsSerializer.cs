/*
 * Reads and writes two attribute values of a upnmhm settings object, settings.kwwyhn and
 * settings.kwwyho. wdjmjs scans every element of an XmlReader. For each IgnoreEmptySheets element
 * it copies the xsi:nil and Metadata attributes into the settings, skipping any attribute that
 * rvgfxl returns true for. wdjmjt writes the two values back as the nil and Metadata attributes on
 * the element the writer has open, leaving out each one that upnmio.cjyfsz returns true for.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class SheetSettingsSerializer : upnmja, upnmjv
    {
        private readonly upnmhm settings;
        public SheetSettingsSerializer(upnmhm source) : base(source) { settings = source; }
        public void wdjmjs(object source)
        {
            System.Xml.XmlReader reader = source as System.Xml.XmlReader;
            if (reader == null) {
                return;
            }
            while (reader.Read()) {
                if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Only attributes are taken from this element and its content is not read;
                    // elements with other names are passed over.
                    if ((reader.Name == "IgnoreEmptySheets")) {
                        for (int index = 0; (index < reader.AttributeCount); index = (index + 1)) {
                            reader.MoveToAttribute(index);
                            if (!(rvgfxl(reader))) {
                                // Attribute names are matched with their prefix, so a nil
                                // attribute under another prefix is not picked up.
                                string attributeName = reader.Name;
                                if ((attributeName == "xsi:nil")) {
                                    settings.kwwyhn = reader.Value;
                                }
                                else if ((attributeName == "Metadata")) {
                                    settings.kwwyho = reader.Value;
                                }
                                else if ((attributeName == "xsi:nil")) {
                                    settings.kwwyho = reader.Value;
                                }
                            }
                        }
                    }
                }
            }
        }
        public void wdjmjt(object destination)
        {
            System.Xml.XmlWriter output = destination as System.Xml.XmlWriter;
            // WriteAttributeString needs an open start element, so the writer must already be
            // positioned inside one; the loop runs at most once.
            while ((output != null)) {
                System.Xml.XmlWriter writer = output;
                if (!upnmio.cjyfsz(settings.kwwyhn)) {
                    writer.WriteAttributeString("nil", settings.kwwyhn);
                }
                if (!upnmio.cjyfsz(settings.kwwyho)) {
                    writer.WriteAttributeString("Metadata", settings.kwwyho);
                }
                return;
            }
        }
    }
}
