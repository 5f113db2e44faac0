/*
 * Moves two values of a upnmhn settings object to and from XML: an archive identifier stored as
 * text and an approval certificate stored as Base64 bytes. wdjmjs scans every element of an
 * XmlReader and fills settings.qlmdak and settings.qlmdal from the matching elements. wdjmjt
 * writes each of them as an element only when it holds a value. Both methods do nothing unless the
 * object passed in is the expected reader or writer type.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class ArchiveIdentitySerializer : upnmja, upnmjv
    {
        private readonly upnmhn settings;
        /// <summary>
        /// The settings object is handed to the base constructor and kept here for both directions,
        /// so reading changes it in place.
        /// </summary>
        public ArchiveIdentitySerializer(upnmhn source) : base(source) { settings = source; }
        public void wdjmjs(object source)
        {
            System.Xml.XmlReader reader = source as System.Xml.XmlReader;
            if (reader == null) {
                return;
            }
            // Reads to the end of the stream, so the reader is spent afterwards; element names are
            // compared exactly, with any prefix and case-sensitively.
            while (reader.Read()) {
                if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if ((reader.Name == "ArchiveIdentifier")) {
                        for (int index = 0; (index < reader.AttributeCount); index = (index + 1)) {
                            reader.MoveToAttribute(index);
                            rvgfxl(reader);
                        }
                        settings.qlmdak = rvgfxm(reader);
                    }
                    else if ((reader.Name == "ApprovalCertificate")) {
                        string encoded = rvgfxm(reader);
                        // Convert.FromBase64String throws FormatException on text that is not
                        // valid Base64, so a malformed certificate stops the read; when the check
                        // fails, qlmdal keeps its earlier value.
                        if (!upnmio.cjyfsz(encoded)) {
                            settings.qlmdal = System.Convert.FromBase64String(encoded);
                        }
                    }
                }
            }
        }
        public void wdjmjt(object destination)
        {
            System.Xml.XmlWriter output = destination as System.Xml.XmlWriter;
            // The loop body runs at most once because it ends in return; a destination that is not
            // an XmlWriter writes nothing.
            while ((output != null)) {
                System.Xml.XmlWriter writer = output;
                if (!upnmio.cjyfsz(settings.qlmdak)) {
                    writer.WriteElementString("ArchiveIdentifier", settings.qlmdak);
                }
                // An empty byte array is handled like null, so no empty ApprovalCertificate
                // element is written.
                if (((settings.qlmdal != null) 
                            && (settings.qlmdal.Length > 0))) {
                    writer.WriteElementString("ApprovalCertificate", System.Convert.ToBase64String(settings.qlmdal));
                }
                return;
            }
        }
    }
}
