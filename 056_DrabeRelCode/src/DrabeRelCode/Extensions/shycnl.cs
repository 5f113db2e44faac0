/*
 * Reads a shyclx model from XML and writes it back. vkilgw fills three nullable integers and one
 * TimeSpan from the attributes of one element, and takes its string field from another element.
 * vkilgx writes those values back through an XmlWriter. The same shyclx instance is passed to the
 * shycnj base and kept here, so both methods act on the caller's object.
 */
using System.Xml;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycnl : shycnj, shycoe
    {
        private readonly shyclx model;

        public shycnl(shyclx value) : base(value) { model = value; }

        public void vkilgw(object source)
        {
            // A source that is not an XmlReader, including null, is ignored and the model is left
            // unchanged.
            XmlReader reader = source as XmlReader;
            if (reader == null)
                return;

            // The loop reads to the end of the input, so every matching element anywhere in the
            // stream updates the model, and a later match overwrites values set by an earlier one.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                if (reader.Name == shycxr.jhdhry(shyhme.dpdmfv("", 59338), shyhmb.dpdmfl(1359)))
                {
                    for (int index = 0; index < reader.AttributeCount; index++)
                    {
                        // Moving to each attribute by index makes reader.Name and reader.Value
                        // refer to that attribute. Attributes for which gebxux returns true are
                        // skipped.
                        reader.MoveToAttribute(index);
                        if (gebxux(reader))
                            continue;

                        string name = reader.Name;
                        // Unrecognised attribute names are ignored. XmlConvert.ToInt32 throws on
                        // non-numeric or out-of-range text, and ToTimeSpan expects an xs:duration
                        // such as PT1H30M (90 minutes), throwing on other formats.
                        if (name == shycxr.jhdhry(shyhme.dpdmfv("", 62838), shyhmb.dpdmfl(1360)))
                            model.vmusdg = XmlConvert.ToInt32(reader.Value);
                        else if (name == shycxr.jhdhry(shyhme.dpdmfv("", 58841), shyhmb.dpdmfl(781)))
                            model.vmusdh = XmlConvert.ToInt32(reader.Value);
                        else if (name == shycxr.jhdhry(shyhme.dpdmfv("", 61711), shyhmb.dpdmfl(1361)))
                            model.vmusdi = XmlConvert.ToInt32(reader.Value);
                        else if (name == shycxr.jhdhry(shyhme.dpdmfv("", 57809), shyhmb.dpdmfl(1362)))
                            model.vmusdk = XmlConvert.ToTimeSpan(reader.Value);
                    }
                }
                else if (reader.Name == shycxr.jhdhry(shyhme.dpdmfv("", 59245), shyhmb.dpdmfl(1363)))
                {
                    // vmusdl takes whatever gebxuy returns for this element.
                    model.vmusdl = gebxuy(reader);
                }
            }
        }

        public void vkilgx(object destination)
        {
            XmlWriter writer = destination as XmlWriter;
            if (writer == null)
                return;

            // Each attribute is written only when its field has a value, so unset fields are left
            // out rather than written empty. Attributes must come before the child element below,
            // because an XmlWriter rejects attributes once element content has started.
            if (model.vmusdg.HasValue)
                writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 62694), shyhmb.dpdmfl(537)), XmlConvert.ToString(model.vmusdg.Value));
            if (model.vmusdh.HasValue)
                writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 61588), shyhmb.dpdmfl(1364)), XmlConvert.ToString(model.vmusdh.Value));
            if (model.vmusdi.HasValue)
                writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 61253), shyhmb.dpdmfl(1365)), XmlConvert.ToString(model.vmusdi.Value));
            if (model.vmusdk.HasValue)
                writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 62966), shyhmb.dpdmfl(1366)), XmlConvert.ToString(model.vmusdk.Value));
            // vmusdl becomes a child element only when shycmx.kmynpx returns false for it.
            if (!shycmx.kmynpx(model.vmusdl))
                writer.WriteElementString(shycxr.jhdhry(shyhme.dpdmfv("", 57451), shyhmb.dpdmfl(1367)), model.vmusdl);
        }
    }
}
