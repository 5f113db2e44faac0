/*
 * Moves an output file pattern and an archive manifest file path of a upnmhl settings object to
 * and from XML elements, and also offers a static code mapping. wdjmjs walks every element of an
 * XmlReader, visiting the attributes of OutputFilePattern before taking its content, and fills
 * settings.hslpaz and settings.hslpba. wdjmjt writes each value as an element only when
 * upnmio.cjyfsz returns false for it. A destination that is not an XmlWriter writes nothing.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class OutputFileSettingsSerializer : upnmja, upnmjv
    {
        private readonly upnmhl settings;
        public OutputFileSettingsSerializer(upnmhl source) : base(source) { settings = source; }
        public void wdjmjs(object source)
        {
            System.Xml.XmlReader reader = source as System.Xml.XmlReader;
            if (reader == null) {
                return;
            }
            while (reader.Read()) {
                if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if ((reader.Name == "OutputFilePattern")) {
                        // Each attribute is first offered to rvgfxl, and only those it returns
                        // false for are checked here by name.
                        for (int index = 0; (index < reader.AttributeCount); index = (index + 1)) {
                            reader.MoveToAttribute(index);
                            if (!(rvgfxl(reader))) {
                                if ((reader.Name == "xsi:nil")) {
                                    settings.hslpaz = reader.Value;
                                }
                            }
                        }
                        // This runs after the attribute loop, so the value read here replaces
                        // anything set from an attribute.
                        settings.hslpaz = rvgfxm(reader);
                    }
                    else if ((reader.Name == "ArchiveManifestFilePath")) {
                        // No attributes are visited for this element; its value comes straight
                        // from rvgfxm.
                        settings.hslpba = rvgfxm(reader);
                    }
                }
            }
        }
        public void wdjmjt(object destination)
        {
            System.Xml.XmlWriter output = destination as System.Xml.XmlWriter;
            // Runs at most once, since the body ends in return.
            while ((output != null)) {
                System.Xml.XmlWriter writer = output;
                if (!upnmio.cjyfsz(settings.hslpaz)) {
                    writer.WriteElementString("OutputFilePattern", settings.hslpaz);
                }
                if (!upnmio.cjyfsz(settings.hslpba)) {
                    writer.WriteElementString("ArchiveManifestFilePath", settings.hslpba);
                }
                return;
            }
        }
        /// <summary>
        /// Switches on code minus a constant offset: six listed differences (0, 1, 2, 4, 8 and 10)
        /// each return one fixed value, and every other code shares the default value.
        /// </summary>
        internal static int MapStateCode(int code) { int offset = code; switch ((offset - (-1105 - 18 + 197 + 37))) {
                case 1:
                    return (13 + 7);
                case 2:
                    return ((74 - 0) ^ 59);
                case 0:
                    return (~25 + 41 - 25);
                case 8:
                    return ~((0 + 19) - 6);
                case 4:
                    return (~((86 >> 9)) - 17);
                case 10:
                    return (72 - 4);
                default:
                    return ((2 + 47 ^ 81) + 15);
            } }
    }
}
