/*
 * Wraps one int as a bit set. jorrvv ORs in another instance's bits in place, jorrvw returns the
 * default value's bits ORed with the AND of both, and rgjjdt tests equality with the shared yhibdg
 * value.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrjfl
    {
        internal static readonly wcrjfl yhibdg = new wcrjfl(wcrmye.sqfrgc(2632));
        private int _value;
        internal wcrjfl(int value)
        {
            _value = value;
        }
        internal wcrjfl() : this(wcrmye.sqfrgc(3))
        {
        }
        internal void jorrvv(wcrjfl other)
        {
            _value |= other.rgjjdu.gkhxxv;
        }
        internal bool rgjjdt
        {
            get
            {
                return _value == yhibdg._value;
            }
        }
        internal wcrjfl jorrvw(wcrjfl other)
        {
            wcrjfl result = new wcrjfl();
            result.jorrvv(new wcrjfl(_value & other.rgjjdu.gkhxxv));
            return result;
        }
        internal bool jorrvx(wcrjfl other)
        {
            // Because ^ binds tighter than |, this is _value | (x ^ _value), which equals _value |
            // x. For example, _value 0101 and x 0011 give 0111.
            return (uint)(_value | other.rgjjdu.gkhxxv ^ _value) > (uint)wcrmye.sqfrgc(3);
        }
        public wcrkxd rgjjdu
        {
            get {
                return new wcrkxd(_value);
            }
        }
    }
}
