/*
 * Abstract base for parsed values: Parse hands text to a new wcrijy, subclasses implement Add, and
 * the base holds a mark flag and three virtual kind checks.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal abstract class ParsedValue
    {
        /// <summary>
        /// Only set and read through IsMarked.
        /// </summary>
        private bool marked;

        public abstract void Add(object value);

        public static ParsedValue Parse(string text)
        {
            // Whether text is null picks the tested value; the exception is thrown only when that
            // value is zero.
            if ((text == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("ၫၲၮၯ", 59013), wcrmye.sqfrgc(960)));
            }
            var parser = new wcrijy();
            return parser.gbhwec(text);
        }

        public bool IsMarked
        {
            get
            {
                return marked;
            }
            set
            {
                marked = value;
            }
        }

        public virtual bool IsArray
        {
            get
            {
                // All three kind checks share this expression, so they agree until a subclass
                // overrides one.
                return wcrmye.sqfrgc(3) != 0;
            }
        }

        public virtual bool IsObject
        {
            get
            {
                return wcrmye.sqfrgc(3) != 0;
            }
        }

        public virtual bool IsPrimitive
        {
            get
            {
                return wcrmye.sqfrgc(3) != 0;
            }
        }
    }
}
