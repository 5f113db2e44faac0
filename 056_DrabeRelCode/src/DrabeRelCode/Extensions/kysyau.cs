/*
 * Converts a TrialRestriction to and from license XML. Read scans a reader for a LimitByDate
 * element and copies its ExpireDays, RunInstances, RunCount and RunTime attributes into the
 * restriction. It takes the Terms element's value through the inherited pgugbt. Write emits the
 * same values as attributes on the caller's open element, followed by a Terms child.
 */
namespace DrabeRelCode.Extensions
{
    using Torsavex.Licensing;
    using System;
    using System.Xml;

    internal sealed class kysyau : kysyas, ILicenseSerializable
    {
        /// <summary>
        /// Also passed to the base constructor; Read sets its properties and Write reads them.
        /// </summary>
        private readonly TrialRestriction restriction;

        public kysyau(TrialRestriction restriction) : base(restriction)
        {
            this.restriction = restriction;
        }

        public void Read(object obj)
        {
            // Null or any argument that is not an XmlReader makes Read return without touching the
            // restriction.
            XmlReader reader = obj as XmlReader;
            if (reader == null)
            {
                return;
            }
            // Loops to the end of the reader's input, not just one element, so a repeated
            // LimitByDate or Terms element overwrites values set by an earlier one.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                if (reader.Name == "LimitByDate")
                {
                    for (int i = 0; i < reader.AttributeCount; i++)
                    {
                        reader.MoveToAttribute(i);
                        // Attributes for which the inherited pgugbs returns true are skipped
                        // before name matching; names not matched below are ignored.
                        if (pgugbs(reader))
                        {
                            continue;
                        }
                        if (reader.Name == "ExpireDays")
                        {
                            // XmlConvert parses culture-invariantly, so "30" gives 30; non-numeric
                            // or out-of-range text throws, leaving the fields read before it
                            // already set.
                            this.restriction.ExpireDays = new int?(XmlConvert.ToInt32(reader.Value));
                        }
                        else if (reader.Name == "RunInstances")
                        {
                            this.restriction.RunInstances = new int?(XmlConvert.ToInt32(reader.Value));
                        }
                        else if (reader.Name == "RunCount")
                        {
                            this.restriction.RunCount = new int?(XmlConvert.ToInt32(reader.Value));
                        }
                        else if (reader.Name == "RunTime")
                        {
                            // Expects an XML Schema duration, e.g. "PT1H30M" becomes 1 hour 30
                            // minutes.
                            this.restriction.RunTime = new TimeSpan?(XmlConvert.ToTimeSpan(reader.Value));
                        }
                    }
                }
                else if (reader.Name == "Terms")
                {
                    this.restriction.Terms = pgugbt(reader);
                }
            }
        }

        public void Write(object obj)
        {
            // A null or non-XmlWriter argument writes nothing.
            XmlWriter writer = obj as XmlWriter;
            if (writer == null)
            {
                return;
            }
            // Every attribute must be written before the Terms child, because XmlWriter rejects
            // attributes after element content; null properties are omitted, so Read leaves them
            // unset.
            if (this.restriction.ExpireDays != null)
            {
                writer.WriteAttributeString("ExpireDays", XmlConvert.ToString(this.restriction.ExpireDays.Value));
            }
            if (this.restriction.RunInstances != null)
            {
                writer.WriteAttributeString("RunInstances", XmlConvert.ToString(this.restriction.RunInstances.Value));
            }
            if (this.restriction.RunCount != null)
            {
                writer.WriteAttributeString("RunCount", XmlConvert.ToString(this.restriction.RunCount.Value));
            }
            if (this.restriction.RunTime != null)
            {
                writer.WriteAttributeString("RunTime", XmlConvert.ToString(this.restriction.RunTime.Value));
            }
            // Terms is skipped whenever kysyaj.ovssqu returns true for it.
            if (!kysyaj.ovssqu(this.restriction.Terms))
            {
                writer.WriteElementString("Terms", this.restriction.Terms);
            }
        }
    }
}
