/*
 * Gives a fixed set of 141 static read-only properties, and each one produces a shygyp value from
 * a single integer constant. Every getter takes the same path: it calls shyhmb.dpdmfl with its own
 * constant, casts the result explicitly to shygxo, and passes that to the shygyp constructor. The
 * class declares no fields, so its properties share no state and can be read in any order. Each
 * read repeats the call and the construction, and no result is kept between reads. No two
 * properties pass the same constant.
 */
using System.Drawing.Imaging;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Being static and internal, the class can't be instantiated and is reachable only inside its
    /// own assembly. Callers read values directly, as in shygyr.xindtw, and get a freshly built
    /// shygyp each time.
    /// </summary>
    internal static class shygyr
    {
        /// <summary>
        /// Every property here has only a get accessor, so callers can read these values but never
        /// assign them. Changing what a property yields means changing the constant in its getter.
        /// </summary>
        public static shygyp xindtw
        {
            // Worked trace for xindtw: shyhmb.dpdmfl(3) runs, its result is cast to shygxo, and
            // new shygyp(...) wraps it. A second read of xindtw runs all three steps again rather
            // than reusing the first result.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(3)); }
        }
        public static shygyp xindtx
        {
            // Passes 2, the smallest constant in the class. The constants follow no numeric order
            // across the alphabetical property names, so a property's position does not predict
            // its argument.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(2)); }
        }
        public static shygyp xindty
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(9)); }
        }
        public static shygyp xindtz
        {
            // Passes 20. Because each getter calls shyhmb.dpdmfl on every access, any cost or
            // exception from that call recurs on every read and is not absorbed here.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(20)); }
        }
        public static shygyp xindua
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(10)); }
        }
        public static shygyp xindub
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(29)); }
        }
        public static shygyp xinduc
        {
            // Passes 73. The explicit cast is applied to each result before construction, so the
            // shygyp constructor always receives a shygxo and never the raw return value.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(73)); }
        }

        public static shygyp xindud
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(48)); }
        }
        public static shygyp xindue
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(4)); }
        }
        public static shygyp xinduf
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(72)); }
        }
        public static shygyp xindug
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(15)); }
        }
        public static shygyp xinduh
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(56)); }
        }
        public static shygyp xindui
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(55)); }
        }
        public static shygyp xinduj
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(52)); }
        }
        public static shygyp xinduk
        {
            // Passes 134, one of the numbers near the middle of the range used here. Reordering or
            // renaming properties leaves every result unchanged, since each value depends only on
            // the constant inside its own getter.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(134)); }
        }
        public static shygyp xindul
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(85)); }
        }
        public static shygyp xindum
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(74)); }
        }
        public static shygyp xindun
        {
            // Passes 1389, one of only a few constants above 357; the others are 798, 1565, 1566,
            // 1567 and 1655.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(1389)); }
        }
        public static shygyp xinduo
        {
            // Passes 798. Like every getter here it builds a new shygyp on each read, so a caller
            // that needs one value several times can read the property once and keep the result.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(798)); }
        }
        public static shygyp xindup
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(154)); }
        }
        public static shygyp xinduq
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(41)); }
        }

        public static shygyp xindur
        {
            // Passes 107. The group xindur through xindux uses 107, 109, 111, 105, 106 and 108, so
            // neighbouring properties use nearby but unordered numbers.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(107)); }
        }
        public static shygyp xindus
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(109)); }
        }

        public static shygyp xindut
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(111)); }
        }
        public static shygyp xinduu
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(105)); }
        }
        public static shygyp xinduv
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(40)); }
        }
        public static shygyp xinduw
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(106)); }
        }
        public static shygyp xindux
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(108)); }
        }
        public static shygyp xinduy
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(101)); }
        }
        public static shygyp xinduz
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(116)); }
        }
        public static shygyp xindva
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(36)); }
        }
        public static shygyp xindvb
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(100)); }
        }
        public static shygyp xindvc
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(75)); }
        }
        public static shygyp xindvd
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(76)); }
        }
        public static shygyp xindve
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(127)); }
        }
        public static shygyp xindvf
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(121)); }
        }
        public static shygyp xindvg
        {
            // Passes 1565. This property and the next two, xindvh and xindvi, use the consecutive
            // constants 1565, 1566 and 1567, the only run of three consecutive constants in
            // adjacent properties.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(1565)); }
        }
        public static shygyp xindvh
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(1566)); }
        }
        public static shygyp xindvi
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(1567)); }
        }
        public static shygyp xindvj
        {
            // Passes 132. Its neighbours xindvl and xindvn use 133 and 131, another small cluster
            // of nearby constants.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(132)); }
        }
        public static shygyp xindvk
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(31)); }
        }
        public static shygyp xindvl
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(133)); }
        }
        public static shygyp xindvm
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(14)); }
        }
        public static shygyp xindvn
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(131)); }
        }
        public static shygyp xindvo
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(95)); }
        }
        public static shygyp xindvp
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(37)); }
        }
        public static shygyp xindvq
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(91)); }
        }
        public static shygyp xindvr
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(137)); }
        }
        public static shygyp xindvs
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(34)); }
        }
        public static shygyp xindvt
        {
            // Passes 153. The getter for xinduk passes 134 and the one for xindup passes 154, so
            // this range is spread across non-adjacent properties.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(153)); }
        }
        public static shygyp xindvu
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(97)); }
        }
        public static shygyp xindvv
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(92)); }
        }
        public static shygyp xindvw
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(139)); }
        }
        public static shygyp xindvx
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(142)); }
        }
        public static shygyp xindvy
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(99)); }
        }
        public static shygyp xindvz
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(144)); }
        }
        public static shygyp xindwa
        {
            // Passes 159. The constants from here to the end mostly lie between 150 and 360, with
            // exceptions such as 93, 82, 94, 50, 38, 83, 45, 51 and 11.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(159)); }
        }
        public static shygyp xindwb
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(93)); }
        }
        public static shygyp xindwc
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(156)); }
        }
        public static shygyp xindwd
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(163)); }
        }
        public static shygyp xindwe
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(82)); }
        }
        public static shygyp xindwf
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(94)); }
        }
        public static shygyp xindwg
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(166)); }
        }
        public static shygyp xindwh
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(162)); }
        }
        public static shygyp xindwi
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(50)); }
        }
        public static shygyp xindwj
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(155)); }
        }
        public static shygyp xindwk
        {
            // Passes 327, one of the larger values among the later properties, which mostly pass
            // numbers in the 150s to 300s.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(327)); }
        }
        public static shygyp xindwl
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(172)); }
        }
        public static shygyp xindwm
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(182)); }
        }
        public static shygyp xindwn
        {
            // Passes 1655, the largest constant in the class. Nothing here checks any range, so
            // every constant goes to shyhmb.dpdmfl unchanged.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(1655)); }
        }
        public static shygyp xindwo
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(179)); }
        }
        public static shygyp xindwp
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(197)); }
        }
        public static shygyp xindwq
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(176)); }
        }
        public static shygyp xindwr
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(199)); }
        }
        public static shygyp xindws
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(193)); }
        }
        public static shygyp xindwt
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(171)); }
        }
        public static shygyp xindwu
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(180)); }
        }
        public static shygyp xindwv
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(189)); }
        }
        public static shygyp xindww
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(188)); }
        }
        public static shygyp xindwx
        {
            // Passes 227. Its neighbour xindwy passes 228, one of several adjacent pairs whose
            // constants differ by one, such as xindvc and xindvd with 75 and 76.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(227)); }
        }
        public static shygyp xindwy
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(228)); }
        }
        public static shygyp xindwz
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(202)); }
        }
        public static shygyp xindxa
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(194)); }
        }
        public static shygyp xindxb
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(181)); }
        }
        public static shygyp xindxc
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(187)); }
        }
        public static shygyp xindxd
        {
            // Passes 38, one of the low values placed among properties whose neighbours pass
            // numbers near 190.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(38)); }
        }
        public static shygyp xindxe
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(191)); }
        }
        public static shygyp xindxf
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(190)); }
        }
        public static shygyp xindxg
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(208)); }
        }
        public static shygyp xindxh
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(192)); }
        }
        public static shygyp xindxi
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(230)); }
        }
        public static shygyp xindxj
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(204)); }
        }
        public static shygyp xindxk
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(234)); }
        }
        public static shygyp xindxl
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(207)); }
        }
        public static shygyp xindxm
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(225)); }
        }
        public static shygyp xindxn
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(203)); }
        }
        public static shygyp xindxo
        {
            // Passes 83. Neighbouring properties such as xindwe also pass low values, 82 there, so
            // position gives no guide to the size of a constant.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(83)); }
        }
        public static shygyp xindxp
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(238)); }
        }
        public static shygyp xindxq
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(229)); }
        }
        public static shygyp xindxr
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(205)); }
        }
        public static shygyp xindxs
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(45)); }
        }
        public static shygyp xindxt
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(210)); }
        }
        public static shygyp xindxu
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(232)); }
        }
        public static shygyp xindxv
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(237)); }
        }
        public static shygyp xindxw
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(235)); }
        }
        public static shygyp xindxx
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(206)); }
        }
        public static shygyp xindxy
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(209)); }
        }
        public static shygyp xindxz
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(217)); }
        }
        public static shygyp xindya
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(242)); }
        }
        public static shygyp xindyb
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(221)); }
        }
        public static shygyp xindyc
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(219)); }
        }
        public static shygyp xindyd
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(220)); }
        }
        public static shygyp xindye
        {
            // Passes 174, and the next property, xindyf, passes 173, so adjacent properties may
            // count downward as well as upward.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(174)); }
        }
        public static shygyp xindyf
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(173)); }
        }
        public static shygyp xindyg
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(196)); }
        }
        public static shygyp xindyh
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(222)); }
        }
        public static shygyp xindyi
        {
            // Passes 320. Because the getter has no parameters, the only way to get a shygyp for
            // another constant is to add a new property with that number.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(320)); }
        }
        public static shygyp xindyj
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(178)); }
        }
        public static shygyp xindyk
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(294)); }
        }
        public static shygyp xindyl
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(177)); }
        }
        public static shygyp xindym
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(160)); }
        }
        public static shygyp xindyn
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(161)); }
        }
        public static shygyp xindyo
        {
            // Passes 252. The run xindyo and xindyp uses 252 and 253, and xindyw and xindyy later
            // use 255 and 254.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(252)); }
        }
        public static shygyp xindyp
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(253)); }
        }
        public static shygyp xindyq
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(165)); }
        }
        public static shygyp xindyr
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(164)); }
        }
        public static shygyp xindys
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(184)); }
        }
        public static shygyp xindyt
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(279)); }
        }
        public static shygyp xindyu
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(51)); }
        }
        public static shygyp xindyv
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(281)); }
        }
        public static shygyp xindyw
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(255)); }
        }
        public static shygyp xindyx
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(277)); }
        }
        public static shygyp xindyy
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(254)); }
        }
        public static shygyp xindyz
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(278)); }
        }
        public static shygyp xindza
        {
            // Passes 11, the lowest constant among the last group, where the others lie between
            // 277 and 357.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(11)); }
        }
        public static shygyp xindzb
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(297)); }
        }
        public static shygyp xindzc
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(283)); }
        }
        public static shygyp xindzd
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(284)); }
        }
        public static shygyp xindze
        {
            // Passes 304. The next property, xindzf, passes 303, another adjacent pair in
            // descending order.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(304)); }
        }
        public static shygyp xindzf
        {
            get { return new shygyp((shygxo)shyhmb.dpdmfl(303)); }
        }
        public static shygyp xindzg
        {
            // Passes 357, the last property in the class. A new property added after it follows
            // the same pattern of a get-only accessor with one constant.
            get { return new shygyp((shygxo)shyhmb.dpdmfl(357)); }
        }
    }
}
