/*
 * Converts a UsageRestriction to and from license XML. Read takes the CanRunInVirtualEnvironment
 * and Usage attributes from a LimitByComputer element, and the ProcessList element's value through
 * the inherited pgugbt. Write emits those values as attributes on the caller's open element,
 * followed by a ProcessList child.
 */
namespace DrabeRelCode.Extensions
{
    using Torsavex.Licensing;
    using System.Xml;

    internal sealed class kysyav : kysyas, ILicenseSerializable
    {
        private readonly UsageRestriction restriction;

        public kysyav(UsageRestriction restriction) : base(restriction)
        {
            this.restriction = restriction;
        }

        public void Read(object obj)
        {
            XmlReader reader = obj as XmlReader;
            // Null or non-XmlReader input leaves the restriction unchanged.
            if (reader == null)
            {
                return;
            }
            // Reads to the end of input, so a later LimitByComputer or ProcessList element
            // overwrites earlier values.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == "LimitByComputer")
                {
                    for (int i = 0; i < reader.AttributeCount; i++)
                    {
                        reader.MoveToAttribute(i);
                        // Attributes for which pgugbs returns true are skipped, and unknown names
                        // fall through unused.
                        if (pgugbs(reader))
                        {
                            continue;
                        }
                        if (reader.Name == "CanRunInVirtualEnvironment")
                        {
                            // XmlConvert.ToBoolean accepts "true", "false", "1" or "0"; other text
                            // throws.
                            this.restriction.CanRunInVirtualEnvironment = new bool?(XmlConvert.ToBoolean(reader.Value));
                        }
                        else if (reader.Name == "Usage")
                        {
                            // Kept as raw attribute text with no parsing.
                            this.restriction.Usage = reader.Value;
                        }
                    }
                }
                else if (reader.Name == "ProcessList")
                {
                    this.restriction.ProcessList = pgugbt(reader);
                }
            }
        }

        public void Write(object obj)
        {
            XmlWriter writer = obj as XmlWriter;
            if (writer == null)
            {
                return;
            }
            // Both attributes must be written before ProcessList, since XmlWriter refuses
            // attributes after element content; each string is skipped when kysyaj.ovssqu returns
            // true for it.
            if (!kysyaj.ovssqu(this.restriction.Usage))
            {
                writer.WriteAttributeString("Usage", this.restriction.Usage);
            }
            if (this.restriction.CanRunInVirtualEnvironment != null)
            {
                writer.WriteAttributeString("CanRunInVirtualEnvironment", XmlConvert.ToString(this.restriction.CanRunInVirtualEnvironment.Value));
            }
            if (!kysyaj.ovssqu(this.restriction.ProcessList))
            {
                writer.WriteElementString("ProcessList", this.restriction.ProcessList);
            }
        }
    }
}
