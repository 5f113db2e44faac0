/*
 * Builds a lookup from string values to descriptor objects. upnqjn reflects over a type's public
 * static fields, and for each field that carries exactly one upnqiy attribute it creates a upnqjm
 * from that attribute's data, keyed by the field's string value. A upnqjm keeps the attribute's
 * strings, flags and optional type. Its bxpqbd method returns that type when one is set, and
 * otherwise chooses a type by masking the flags and matching them against a fixed table.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace DrabeRelCode.Extensions
{
    internal sealed class upnqjm
    {
        /// <summary>
        /// Set once from the attribute's ytacev and only read afterwards, through hamfct.
        /// </summary>
        private readonly string umytfm;
        private upnqix umytfn;
        private string umytfo;
        /// <summary>
        /// When not null, bxpqbd returns this directly and skips the flag-based choice; hamfcw can
        /// replace it at any time.
        /// </summary>
        private Type umytfp;
        private string umytfq;

        public upnqjm(upnqiy airx)
        {
            umytfq = airx.ytacey;
            umytfn = airx.ytacew;
            umytfm = airx.ytacev;
            umytfp = airx.ytacex;
            if (umytfq == string.Empty)
            {
                umytfq = "";
            }
        }

        /// <summary>
        /// The chosen type is not stored back into umytfp, so each call works it out again from the
        /// current flags.
        /// </summary>
        public Type bxpqbd()
        {
            Type TextAlignmentCalculatorClass = umytfp;
            if (TextAlignmentCalculatorClass != null)
            {
                return TextAlignmentCalculatorClass;
            }

            // Only the bits kept by the qvqupb(305) mask take part in the choice; any other bits
            // in umytfn are ignored here.
            upnqix flags = (upnqix)((int)umytfn & upnrho.qvqupb(305));

            if ((int)flags > upnrho.qvqupb(17))
            {
                if ((int)flags == upnrho.qvqupb(226))
                {
                    throw new NotImplementedException("");
                }
                if ((int)flags == upnrho.qvqupb(54))
                {
                    throw new NotImplementedException("");
                }
                return null;
            }

            if ((int)flags == upnrho.qvqupb(17))
            {
                throw new NotImplementedException("");
            }

            // The variable is still null at this point, so any offset from qvqupb(2) without a
            // case (negative, 11 to 13, or above 15) makes the method return null. Offsets 8 and 9
            // both choose upnqjv.
            switch ((int)flags - upnrho.qvqupb(2))
            {
                case 0:
                    TextAlignmentCalculatorClass = typeof(upnqkf);
                    break;
                case 1:
                    TextAlignmentCalculatorClass = typeof(upnqky);
                    break;
                case 2:
                    TextAlignmentCalculatorClass = typeof(upnqjp);
                    break;
                case 3:
                    TextAlignmentCalculatorClass = typeof(upnqka);
                    break;
                case 4:
                    TextAlignmentCalculatorClass = typeof(upnqkt);
                    break;
                case 5:
                    TextAlignmentCalculatorClass = typeof(upnqjt);
                    break;
                case 6:
                    TextAlignmentCalculatorClass = typeof(upnqkv);
                    break;
                case 7:
                    TextAlignmentCalculatorClass = typeof(upnqjo);
                    break;
                case 8:
                    TextAlignmentCalculatorClass = typeof(upnqjv);
                    break;
                case 9:
                    TextAlignmentCalculatorClass = typeof(upnqjv);
                    break;
                case 10:
                    TextAlignmentCalculatorClass = typeof(upnqkm);
                    break;
                case 14:
                    TextAlignmentCalculatorClass = typeof(upnqkh);
                    break;
                case 15:
                    TextAlignmentCalculatorClass = typeof(upnqop);
                    break;
            }

            return TextAlignmentCalculatorClass;
        }

        /// <summary>
        /// This is computed from umytfn on each read, so it follows any later assignment through
        /// hamfcu.
        /// </summary>
        public bool hamfcs => ((int)umytfn & upnrho.qvqupb(79)) == upnrho.qvqupb(3);

        public string hamfct => umytfm;

        public upnqix hamfcu
        {
            get
            {
                return umytfn;
            }
            set
            {
                umytfn = value;
            }
        }

        public string hamfcv
        {
            get
            {
                // The constructor never sets this. It stays null until upnqjn fills it in with the
                // field's value, which also becomes the dictionary key.
                return umytfo;
            }
            set
            {
                umytfo = value;
            }
        }

        public Type hamfcw
        {
            get
            {
                return umytfp;
            }
            set
            {
                umytfp = value;
            }
        }

        public string hamfcx
        {
            get
            {
                return umytfq;
            }
            set
            {
                umytfq = value;
            }
        }
    }

    internal sealed class upnqjn
    {
        /// <summary>
        /// Uses the default string comparer, so keys match only when they are identical, case
        /// included.
        /// </summary>
        private readonly Dictionary<string, upnqjm> qwxmsb;

        public upnqjn(Type airy)
        {
            object[] _attributes = default;
            upnqjm qEnum = default;
            qwxmsb = new Dictionary<string, upnqjm>();

            // Only public static fields are examined; const fields are included, since reflection
            // reports them as static fields.
            FieldInfo[] fieldInfo = airy.GetFields(BindingFlags.Static | BindingFlags.Public);
            for (int i = 0; i < fieldInfo.Length; i++)
            {
                FieldInfo field = fieldInfo[i];
                _attributes = field.GetCustomAttributes(typeof(upnqiy), false);
                // Only attributes declared on the field itself are counted, because inherit is
                // false.
                if (_attributes.Length != 1)
                {
                    continue;
                }
                qEnum = new upnqjm((upnqiy)_attributes[0]);
                // The cast throws InvalidCastException if the field holds a non-string value. A
                // null value makes the dictionary assignment below throw ArgumentNullException.
                qEnum.hamfcv = (string)field.GetValue(null);
                // If two fields share a value, the one visited later replaces the earlier entry.
                qwxmsb[qEnum.hamfcv] = qEnum;
            }
        }

        public upnqjm this[string key]
        {
            get
            {
                upnqjm result;
                // A missing key leaves result null, so the indexer returns null instead of
                // throwing. A null key still throws ArgumentNullException.
                qwxmsb.TryGetValue(key, out result);
                return result;
            }
        }
    }
}
