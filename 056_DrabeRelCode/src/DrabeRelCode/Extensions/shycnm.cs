/*
 * Reads a shycly model from XML and writes it back. vkilgw takes a nullable boolean and a string
 * from one element's attributes and a second string from another element. vkilgx writes them back
 * through an XmlWriter, putting attributes before the child element. The model passed to the
 * constructor is shared with the shycnj base.
 */
using System.Xml;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycnm : shycnj, shycoe
    {
        private readonly shycly model;

        public shycnm(shycly value) : base(value) { model = value; }

        public void vkilgw(object source)
        {
            // Any source that is not an XmlReader is ignored without changing the model.
            XmlReader reader = source as XmlReader;
            if (reader == null)
                return;

            // Every element in the stream is examined, so repeated matches overwrite earlier
            // values.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                if (reader.Name == shycxr.jhdhry(shyhme.dpdmfv("", 58616), shyhmb.dpdmfl(1368)))
                {
                    for (int index = 0; index < reader.AttributeCount; index++)
                    {
                        // Attributes for which gebxux returns true are skipped.
                        reader.MoveToAttribute(index);
                        if (gebxux(reader))
                            continue;

                        string name = reader.Name;
                        // Either of the first two names sets xweyte, and if both appear, the later
                        // one in attribute order wins. XmlConvert.ToBoolean accepts true, false, 1
                        // or 0 and throws on anything else.
                        if (name == shycxr.jhdhry(shyhme.dpdmfv("", 57902), shyhmb.dpdmfl(1339)))
                            model.xweyte = XmlConvert.ToBoolean(reader.Value);
                        else if (name == shycxr.jhdhry(shyhme.dpdmfv("", 58022), shyhmb.dpdmfl(1369)))
                            model.xweyte = XmlConvert.ToBoolean(reader.Value);
                        else if (name == shycxr.jhdhry(shyhme.dpdmfv("", 60212), shyhmb.dpdmfl(1370)))
                            model.xweytc = reader.Value;
                    }
                }
                else if (reader.Name == shycxr.jhdhry(shyhme.dpdmfv("", 62712), shyhmb.dpdmfl(808)))
                {
                    // xweytd is set from gebxuy's result for this element.
                    model.xweytd = gebxuy(reader);
                }
            }
        }

        public void vkilgx(object destination)
        {
            XmlWriter writer = destination as XmlWriter;
            if (writer == null)
                return;

            // xweytc is written only when shycmx.kmynpx returns false for it.
            if (!shycmx.kmynpx(model.xweytc))
                writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 61841), shyhmb.dpdmfl(1371)), model.xweytc);
            // A value read as 1 is written back as true, since XmlConvert.ToString for a bool
            // emits only true or false.
            if (model.xweyte.HasValue)
                writer.WriteAttributeString(shycxr.jhdhry(shyhme.dpdmfv("", 61521), shyhmb.dpdmfl(348)), XmlConvert.ToString(model.xweyte.Value));
            // The child element comes last, because no attribute can follow element content on the
            // same writer.
            if (!shycmx.kmynpx(model.xweytd))
                writer.WriteElementString(shycxr.jhdhry(shyhme.dpdmfv("", 61307), shyhmb.dpdmfl(1141)), model.xweytd);
        }
    }
}
