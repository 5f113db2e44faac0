/*
 * Declares private nested types for shydcb: a four-member enum, a nineteen-member enum, and a
 * struct combining a flag, a qsgvij value and three uints.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class shydcb : shydbp
    {
        /// <summary>
        /// No values are given, so members number 0 to 3 in order.
        /// </summary>
        private enum qsgvij : int
        { ypuxcx, ypuxcy, ypuxcz, ypuxda }
        private enum qsgvik : int
        {
            paongk, paongl, paongm, paongn, paongo, paongp, paongq, paongr,
            paongs, paongt, paongu, paongv, paongw, paongx, paongy, paongz,
            paonha, paonhb, paonhc,
        }

        /// <summary>
        /// Its fields are public, but the struct is private, so only shydcb code can use it.
        /// </summary>
        private struct qsgvil
        {
            public bool bwbyaj;
            public qsgvij bwbyak;
            public uint bwbyal;
            public uint bwbyam;
            public uint bwbyan;
        }
    }
}
