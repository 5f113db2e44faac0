/*
 * Parses text of the form name, separator, value into a parameter object: the name part is trimmed
 * and the value part is handed to wcrilq.qimrlk. Setting either property also clears the
 * cachedText field.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    internal sealed class NameValueParameter
    {
        private string name;
        private wcrilq value;
        private string cachedText;

        internal NameValueParameter()
        {
        }

        public static NameValueParameter Parse(string text)
        {
            // Null and empty input are rejected separately, with different exception types, before
            // any searching.
            if (text == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm(@"""ɧȰı"".ɰ ȳųȱųŬŴűĴųİįɩȯıȾǽųǾȷű", 58555), wcrmye.sqfrgc(0x39d)));
            }
            if (text.Length == 0)
            {
                throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm(@"""ɧȰı"".ɰ ȳųȱųŬŴűĴųİįɩȯįȼǼįǼǸ", 62129), wcrmye.sqfrgc(0x39e)));
            }
            NameValueParameter parameter;
            // Only the first occurrence of the separator character is used. A missing separator
            // gives -1 and is rejected below.
            int num = text.IndexOf((char)wcrmye.sqfrgc(181));
            if (num == -1)
            {
                throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm(@"""ɧȰı"".ɰ ĳİǵǾ ļǾ ȷųɰ Ȱ ɵűųİįİı ēį ųȰķİô", 57539), wcrmye.sqfrgc(913)));
            }
            string name = text.Substring(wcrmye.sqfrgc(3), num).Trim();
            // The value text after the separator is not trimmed here and is passed to
            // wcrilq.qimrlk unchanged.
            wcrilq parsedValue = wcrilq.qimrlk(text.Substring(num + wcrmye.sqfrgc(2)));
            parameter = new NameValueParameter();
            parameter.Name = name;
            parameter.Value = parsedValue;
            return parameter;
        }

        /// <summary>
        /// Name has no getter, so the stored name is reachable only through the private field.
        /// </summary>
        public string Name
        {
            set
            {
                this.name = value;
                this.cachedText = null;
            }
        }

        public wcrilq Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
                this.cachedText = null;
            }
        }
    }
}
