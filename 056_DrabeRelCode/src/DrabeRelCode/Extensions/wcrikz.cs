/*
 * Wraps a numeric status code with optional text, name and exception, and turns it into other
 * result objects. nsrnik and nsrnil are factories: nsrnik picks a code from a kind and copies
 * fields from a source, and nsrnil stores an exception. nsrnim builds a wcrigy from the text and
 * name and gets its exception from nsrnio, which maps statusCode to a wcrilm through GetErrorKind.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrikz
    {
        public string  shgdny
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public string  shgdnz
        {
            set
            {
                rawValue = value;
            }
        }

        public string  shgdoa
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public Exception  shgdob
        {
            get
            {
                return exception;
            }
            set
            {
                exception = value;
            }
        }

        public static wcrikz  nsrnik(wcriiw  source, wcriiv  kind)
        {
            // Whether kind equals its default value only chooses which of two sqfrgc results is
            // tested against zero, and that test decides whether the shared wcrila.qommfh instance
            // is returned in place of a new object.
            int proceed = kind == default(wcriiv) ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2);
            if (proceed == 0)
            {
                return wcrila.qommfh;
            }

            wcrikz result;
            // The kind is shifted by sqfrgc(2), so three consecutive kind values reach cases 0, 1
            // and 2, and each picks its own code; any other kind throws ArgumentException.
            switch ((int)kind - wcrmye.sqfrgc(2))
            {
                case 0:
                    result = new wcrikz(wcrmye.sqfrgc(29));
                    break;
                case 1:
                    result = new wcrikz(wcrmye.sqfrgc(55));
                    break;
                case 2:
                    result = new wcrikz(wcrmye.sqfrgc(47));
                    break;
                default:
                    throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("ᴈᴯᴷᴠᴭᴨᴥᵡᴳᴤᴲᴵᴳᴨᴢᴵᴨᴮᴯᵡᴷᴠᴭᴨᴥᴠᴵᴨᴮᴯᵡᴳᴤᴲᴴᴭᴵᵯ", 60186), wcrmye.sqfrgc(1203)));
            }
            // These copies run after the switch, so every kind that gets past it carries the
            // source's tudxvw and Name.
            result.shgdnz = source.tudxvw;
            result.shgdoa = source.Name;
            return result;
        }

        public static wcrikz  nsrnil(Exception  error)
        {
            return new wcrikz(wcrmye.sqfrgc(3))
            {
                shgdob = error
            };
        }

        public wcrikz(int  code)
        {
            statusCode = code;
        }

        public wcrigy  nsrnim()
        {
            string value = shgdny;
            // The null check picks one of two sqfrgc results, and only a zero result swaps the
            // text for an empty string before it is handed to wcrigy.
            if ((value == null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2)) == 0)
            {
                value = string.Empty;
            }
            // Passing null leaves nsrnio to choose between the stored shgdob and a null inner
            // exception.
            return new wcrigy(value, nsrnio(null))
            {
                viujqk = shgdoa
            };
        }

        internal bool nsrnin()
        {
            return (statusCode == wcrmye.sqfrgc(2));
        }

        public Exception  nsrnio(Exception  innerException = null)
        {
            // The first zero test decides whether the caller's exception is used at once; if not,
            // a second test on shgdob decides whether the stored exception or the caller's
            // argument becomes the inner exception.
            int useOwn = innerException == null ? wcrmye.sqfrgc(2) : wcrmye.sqfrgc(3);
            if (useOwn == 0)
            {
                return new wcriei(GetErrorKind(), innerException);
            }
            int ownCheck = shgdob != null ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2);
            if (ownCheck == 0)
            {
                return new wcriei(GetErrorKind(), shgdob);
            }
            return new wcriei(GetErrorKind(), innerException);
        }

        private wcrilm  GetErrorKind()
        {
            int code = statusCode;
            // statusCode is shifted by sqfrgc(9), so twelve consecutive codes map to offsets 0 to
            // 11; the order of the case labels has no effect, and codes outside that range get the
            // default kind.
            switch (code - wcrmye.sqfrgc(9))
            {
                case 0:
                    return (wcrilm)wcrmye.sqfrgc(29);
                case 1:
                    return (wcrilm)wcrmye.sqfrgc(10);
                case 2:
                    return (wcrilm)wcrmye.sqfrgc(20);
                case 3:
                    return (wcrilm)wcrmye.sqfrgc(15);
                case 4:
                    return (wcrilm)wcrmye.sqfrgc(72);
                case 5:
                    return (wcrilm)wcrmye.sqfrgc(55);
                case 6:
                    return (wcrilm)wcrmye.sqfrgc(71);
                case 7:
                    return (wcrilm)wcrmye.sqfrgc(9);
                case 10:
                    return (wcrilm)wcrmye.sqfrgc(47);
                case 8:
                    return (wcrilm)wcrmye.sqfrgc(4);
                case 9:
                    return (wcrilm)wcrmye.sqfrgc(54);
                case 11:
                    return (wcrilm)wcrmye.sqfrgc(2);
                default:
                    return (wcrilm)wcrmye.sqfrgc(3);
            }
        }

        /// <summary>
        /// Set only by the constructor; read by nsrnin and GetErrorKind.
        /// </summary>
        private int statusCode;

        private string text;

        private string rawValue;

        private string name;

        private Exception exception;
    }
}
