namespace DrabeRelCode.Extensions
{
    using System;
    using System.Text;
    using System.Xml;

    internal class shycnj
    {

        private readonly shycls target;

        public static shycoe gebxuw(shycls item)
        {
            shyclu first = item as shyclu;
            if (first != null) return new shycmz(first);
            shyclv second = item as shyclv;
            if (second != null) return new shycna(second);
            shyclw third = item as shyclw;
            if (third != null) return new shycnb(third);
            if (item is shyclx) return new shycnl((shyclx)item);
            if (item is shycly) return new shycnm((shycly)item);
            return null;
        }

        public shycnj(shycls item)
        {
            this.target = item;
        }

        public bool gebxux(XmlReader reader)
        {
            string name = reader.Name;
            if (name == shycxr.jhdhry(shyhme.dpdmfv("", 60720), shyhmb.dpdmfl(1353)))
            {
                this.target.wxumyv = reader.Value;
                return true;
            }
            if (name == shycxr.jhdhry(shyhme.dpdmfv("", 61846), shyhmb.dpdmfl(1354)))
            {
                this.target.wxumyw = new DateTime?(XmlConvert.ToDateTimeOffset(reader.Value).DateTime);
                return true;
            }
            return false;
        }

        public string gebxuy(XmlReader reader)
        {
            reader.MoveToElement();
            if (reader.NodeType == XmlNodeType.Element)
            {
                if (reader.IsEmptyElement) return string.Empty;
                if (!reader.Read()) throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 59703), shyhmb.dpdmfl(1355)));
                if (reader.NodeType == XmlNodeType.EndElement) return string.Empty;
            }
            StringBuilder stringBuilder = new StringBuilder();
            while (reader.NodeType == XmlNodeType.Text
                || reader.NodeType == XmlNodeType.CDATA
                || reader.NodeType == XmlNodeType.Whitespace
                || reader.NodeType == XmlNodeType.SignificantWhitespace)
            {
                stringBuilder.Append(reader.Value);
                if (!reader.Read()) break;
            }
            return stringBuilder.ToString();
        }
    }
}
