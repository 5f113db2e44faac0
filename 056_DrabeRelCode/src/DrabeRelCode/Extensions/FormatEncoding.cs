/*
 * Builds curve parameter sets: upnmdt's factories map either an upnmdz kind or the length of a
 * byte array to a new instance of one of the upnmds implementations. Each implementation fills all
 * of its fields once in its constructor, storing an encoded byte form, a curve, a parameter bundle
 * and a name, and exposes them through getter-only properties. upnmdu assembles its curve from
 * separately parsed modulus, coefficient and order values. upnmdv, upnmdw and upnmdx take theirs
 * from a named-curve lookup. Every factory call constructs a fresh instance, so that setup work is
 * repeated on each call.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal static class upnmdt
    {
        /// <summary>
        /// Maps each of the five upnmdz members listed to its implementation class. Any other
        /// value, such as an integer cast to upnmdz that matches no case, throws ArgumentException.
        /// </summary>
        public static upnmds laqswr(upnmdz kind)
        {
            switch (kind)
            {
                case upnmdz.pjnjgm:
                    return new upnmdu();
                case upnmdz.pjnjgn:
                    return new upnmdv();
                case upnmdz.pjnjgo:
                    return new upnmdw();
                case upnmdz.pjnjgp:
                    return new upnmdx();
                case upnmdz.pjnjgq:
                    return new upnmdy();
                default: 
                    throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("\x0001", 62885), upnrho.qvqupb(325)));
            } 
        }
        /// <summary>
        /// Chooses an implementation from the array length alone and never reads the array's
        /// contents. Inclusive ranges are tested in a fixed order, and the first match returns, so
        /// if two ranges overlap the earlier class wins. A length outside every range throws
        /// ArgumentException with the length formatted into its message. A null array throws on
        /// data.Length before any range is tested.
        /// </summary>
        public static upnmds laqsws(byte[] data)
        {
            int length = data.Length;
            if (length >= upnrho.qvqupb(100) && length <= upnrho.qvqupb(115))
                return new upnmdu();
            if (length >= upnrho.qvqupb(34) && length <= upnrho.qvqupb(152))
                return new upnmdv();
            if (length >= upnrho.qvqupb(50) && length <= upnrho.qvqupb(154))
                return new upnmdw();
            if (length >= upnrho.qvqupb(83) && length <= upnrho.qvqupb(238))
                return new upnmdx();
            if (length >= upnrho.qvqupb(255) && length <= upnrho.qvqupb(278))
                return new upnmdy();
            throw new ArgumentException(string.Format(upnmti.vjwmtr(upnrhr.qvqupl("\x0001", 58655), upnrho.qvqupb(326)), length));
        }
        /// <summary>
        /// Follows the same first-match scheme as laqsws but checks the length against its own
        /// bounds. The class chosen for a given length therefore depends on which of the two
        /// methods is called.
        /// </summary>
        public static upnmds laqswt(byte[] data)
        {
            int length = data.Length;
            if (length >= upnrho.qvqupb(55) && length <= upnrho.qvqupb(133))
                return new upnmdu();
            if (length >= upnrho.qvqupb(110) && length <= upnrho.qvqupb(40))
                return new upnmdv();
            if (length >= upnrho.qvqupb(75) && length <= upnrho.qvqupb(76))
                return new upnmdw();
            if (length >= upnrho.qvqupb(34) && length <= upnrho.qvqupb(152))
                return new upnmdx();
            if (length >= upnrho.qvqupb(154) && length <= upnrho.qvqupb(327))
                return new upnmdy();
            throw new ArgumentException(string.Format(upnmti.vjwmtr(upnrhr.qvqupl("\x0001", 63460), upnrho.qvqupb(328)), length));
        }
    }

    /// <summary>
    /// Curve set whose values are all parsed here from strings rather than taken from a named-curve
    /// lookup.
    /// </summary>
    sealed class upnmdu : upnmds
    {
        /// <summary>
        /// Filled once in the constructor. The getter returns this array itself, not a copy, so a
        /// write through xthfyw is seen by every later reader of this instance.
        /// </summary>
        byte[] bytes;
        public upnmdz xthfyv
        {
            get
            {
                return (upnmdz)upnrho.qvqupb(3);
            }
        }
        public byte[] xthfyw
        { 
            get
            {
                return bytes;
            }
        }
        upnmkv curve;
        public upnmkv xthfyx
        {
            get
            {
                return curve;
            }
        }

        upnmog parameters;
        public upnmog xthfyy
        {
            get
            {
                return parameters;
            }
        }

        string name;
        public string xthfyz
        {
            get
            {
                return name;
            }
        }

        public upnmdu()
        {
            // The encoded form comes from passing a number parsed from a string to upnmlt.rekyay,
            // and it uses none of the curve values built below.
            bytes = upnmlt.rekyay(new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 60340), upnrho.qvqupb(329))));
            // Modulus, both coefficients and the order are all constructed with the same second
            // argument, so their strings are read the same way.
            upnmkt modulus = new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 62140), upnrho.qvqupb(335)), upnrho.qvqupb(74));
            upnmkt coefficientA = new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 57840), upnrho.qvqupb(334)), upnrho.qvqupb(74));
            upnmkt coefficientB = new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 57743), upnrho.qvqupb(336)), upnrho.qvqupb(74));
            // The curve has to exist before the base point, because the point is decoded by the
            // curve itself from the bytes that upnmmi.imxqen produces.
            curve = new upnmkx(modulus, coefficientA, coefficientB);
            upnmlc basePoint = curve.pyjevb(upnmmi.imxqen(upnmti.vjwmtr(upnrhr.qvqupl("\0", 62631), upnrho.qvqupb(337))));
            upnmkt order = new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 60571), upnrho.qvqupb(333)), upnrho.qvqupb(74));
            // Bundles the curve, base point and order only, whereas the named-curve classes pass a
            // fourth value.
            parameters = new upnmog(curve, basePoint, order);
            name = upnmti.vjwmtr(upnrhr.qvqupl("\0", 60591), upnrho.qvqupb(332));
        }
    }


    sealed class upnmdv : upnmds
    {
        byte[] bytes;
        public upnmdz xthfyv
        {
            get
            {
                return (upnmdz)upnrho.qvqupb(2);
            }
        }
        public byte[] xthfyw
        {
            get
            {
                return bytes;
            }
        }
        upnmkv curve;
        public upnmkv xthfyx
        {
            get
            {
                return curve;
            }
        }

  
        upnmog parameters;
        public upnmog xthfyy
        {
            get
            {
                return parameters;
            }
        }

 
        string name;
        public string xthfyz
        { 
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Encoded form, curve and name are set in the constructor, so no property returns an unset
        /// value once construction succeeds.
        /// </summary>
        public upnmdv()
        {
            bytes = upnmlt.rekyay(new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 58433), upnrho.qvqupb(338))));
            // Takes the curve from the object that upnmsu.tdhsbs returns for a string key instead
            // of building it. Curve and parameters therefore come from one lookup result.
            upnmse namedCurve = upnmsu.tdhsbs(upnmti.vjwmtr(upnrhr.qvqupl("\0", 63042), upnrho.qvqupb(339)));
            curve = namedCurve.rjsnfo;
            // The bundle receives all four fields of the lookup result, and xthfyx above was read
            // from the same rjsnfo field.
            parameters = new upnmog(namedCurve.rjsnfo, namedCurve.rjsnfp, namedCurve.rjsnfq, namedCurve.rjsnfr);
            name = upnmti.vjwmtr(upnrhr.qvqupl("\0", 62096), upnrho.qvqupb(340));
        }


    }

  
    /// <summary>
    /// Built the same way as upnmdv. It differs only in the strings passed to the decoder and to
    /// the lookup, and in the number its kind is cast from.
    /// </summary>
    sealed class upnmdw : upnmds
    {
        byte[] bytes;

        public upnmdz xthfyv
        {
            get
            {
                return (upnmdz)upnrho.qvqupb(9);
            }
        }
        public byte[] xthfyw
        { 
            get
            {
                return bytes;
            }
        }

        upnmkv curve;
        public upnmkv xthfyx
        {
            get
            {
                return curve;
            }
        }
 
        upnmog parameters;
        public upnmog xthfyy
        {
            get
            {
                return parameters;
            }
        }

        string name;
        public string xthfyz
        {
            get
            {
                return name;
            }
        }

        public upnmdw()
        {
            bytes = upnmlt.rekyay(new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 61543), upnrho.qvqupb(341))));
            // The lookup result supplies both xthfyx and all four values of the parameter bundle.
            upnmse namedCurve = upnmsu.tdhsbs(upnmti.vjwmtr(upnrhr.qvqupl("\0", 63585), upnrho.qvqupb(343)));
            curve = namedCurve.rjsnfo;
            parameters = new upnmog(namedCurve.rjsnfo, namedCurve.rjsnfp, namedCurve.rjsnfq, namedCurve.rjsnfr);
            name = upnmti.vjwmtr(upnrhr.qvqupl("\0", 61032), upnrho.qvqupb(342));
        }
    }

    sealed class upnmdx : upnmds
    {
        byte[] bytes;
        public upnmdz xthfyv
        { 
            get
            {
                return (upnmdz)upnrho.qvqupb(20);
            }
        }
        public byte[] xthfyw
        { 
            get
            {
                return bytes;
            }
        }

        upnmkv curve;
        public upnmkv xthfyx
        { 
            get
            {
                return curve;
            }
        }

        upnmog parameters;
        public upnmog xthfyy
        { 
            get
            {
                return parameters;
            }
        }

        string name;
        public string xthfyz
        { 
            get
            {
                return name;
            }
        }

        public upnmdx()
        {
            // Unlike upnmdv and upnmdw, the number behind the encoded form is constructed with the
            // same second argument used for upnmdu's curve values, so its string is read in that
            // form.
            bytes = upnmlt.rekyay(new upnmkt(upnmti.vjwmtr(upnrhr.qvqupl("\0", 61098), upnrho.qvqupb(344)), upnrho.qvqupb(74)));
            // As in the other named-curve classes, the curve and the four bundle values all come
            // from this single lookup result.
            upnmse namedCurve = upnmsu.tdhsbs(upnmti.vjwmtr(upnrhr.qvqupl("\0", 63008), upnrho.qvqupb(345)));
            curve = namedCurve.rjsnfo;
            parameters = new upnmog(namedCurve.rjsnfo, namedCurve.rjsnfp, namedCurve.rjsnfq, namedCurve.rjsnfr);
            name = upnmti.vjwmtr(upnrhr.qvqupl("\0", 57766), upnrho.qvqupb(346));
        }
    }
}
