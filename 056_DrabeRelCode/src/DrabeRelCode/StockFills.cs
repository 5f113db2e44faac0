/*
 * Builds solid fills from a fixed set of colour-table indices, so callers can ask for a named
 * stock fill instead of repeating an index at every use. Every property has the same shape: it
 * looks up one entry with ColorTable.FromIndex, converts the result to FillColor with an explicit
 * cast, and wraps it in a new SolidFill. The class keeps no fields and no shared state, so its
 * properties need no particular order of calls and may be read in any sequence. The property
 * number and the table index are unrelated, so the code is the only record of which index each
 * fill uses.
 */
namespace DrabeRelCode
{
    namespace Extensions
    {
        /// <summary>
        /// Being internal, the class can be reached only from code in the same assembly, and being
        /// static, it cannot be instantiated. There are 141 properties, Fill000 through Fill140,
        /// and no two of them pass the same index to FromIndex. Because each one is
        /// expression-bodied, its body runs again on every read, so nothing is cached and a lookup
        /// happens per access.
        /// </summary>
        internal static class StockFills
        {
            /// <summary>
            /// Each read of Fill000 makes a new SolidFill, so two reads give two distinct objects,
            /// and reference equality between them is false. For example, Fill000 asks for table
            /// entry 3 while the next property asks for entry 2, which shows the indices are not in
            /// ascending order alongside the property numbers. Any exception thrown by FromIndex or
            /// by the cast surfaces at the point of reading the property, not when the class is
            /// first loaded, because there is no static initialiser here.
            /// </summary>
            public static SolidFill Fill000 => new SolidFill((FillColor)ColorTable.FromIndex(3));
            /// <summary>
            /// Fill001 resolves entry 2, one below the entry used by Fill000. To find the index of
            /// a given fill, read its line directly rather than deriving it from its position in
            /// the list.
            /// </summary>
            public static SolidFill Fill001 => new SolidFill((FillColor)ColorTable.FromIndex(2));
            public static SolidFill Fill002 => new SolidFill((FillColor)ColorTable.FromIndex(9));
            public static SolidFill Fill003 => new SolidFill((FillColor)ColorTable.FromIndex(20));
            public static SolidFill Fill004 => new SolidFill((FillColor)ColorTable.FromIndex(10));
            public static SolidFill Fill005 => new SolidFill((FillColor)ColorTable.FromIndex(29));
            /// <summary>
            /// The explicit FillColor cast is applied to whatever FromIndex returns. Whether it is
            /// a reference conversion or a user-defined one, it runs on each read along with the
            /// lookup.
            /// </summary>
            public static SolidFill Fill006 => new SolidFill((FillColor)ColorTable.FromIndex(99));
            public static SolidFill Fill007 => new SolidFill((FillColor)ColorTable.FromIndex(48));
            public static SolidFill Fill008 => new SolidFill((FillColor)ColorTable.FromIndex(4));
            public static SolidFill Fill009 => new SolidFill((FillColor)ColorTable.FromIndex(98));
            public static SolidFill Fill010 => new SolidFill((FillColor)ColorTable.FromIndex(15));
            public static SolidFill Fill011 => new SolidFill((FillColor)ColorTable.FromIndex(63));
            public static SolidFill Fill012 => new SolidFill((FillColor)ColorTable.FromIndex(81));
            public static SolidFill Fill013 => new SolidFill((FillColor)ColorTable.FromIndex(78));
            public static SolidFill Fill014 => new SolidFill((FillColor)ColorTable.FromIndex(157));
            public static SolidFill Fill015 => new SolidFill((FillColor)ColorTable.FromIndex(110));
            public static SolidFill Fill016 => new SolidFill((FillColor)ColorTable.FromIndex(66));
            /// <summary>
            /// Fill017 passes 1396, the largest index in this class. The index range accepted by
            /// FromIndex is not checked here, so an index outside it fails only when this property
            /// is read.
            /// </summary>
            public static SolidFill Fill017 => new SolidFill((FillColor)ColorTable.FromIndex(1396));
            /// <summary>
            /// Fill018 passes 805, the second largest index. It sits between entries 1396 and 176,
            /// which shows again that the list follows fill numbering, not index size.
            /// </summary>
            public static SolidFill Fill018 => new SolidFill((FillColor)ColorTable.FromIndex(805));
            public static SolidFill Fill019 => new SolidFill((FillColor)ColorTable.FromIndex(176));
            public static SolidFill Fill020 => new SolidFill((FillColor)ColorTable.FromIndex(41));
            public static SolidFill Fill021 => new SolidFill((FillColor)ColorTable.FromIndex(131));
            public static SolidFill Fill022 => new SolidFill((FillColor)ColorTable.FromIndex(133));
            public static SolidFill Fill023 => new SolidFill((FillColor)ColorTable.FromIndex(135));
            public static SolidFill Fill024 => new SolidFill((FillColor)ColorTable.FromIndex(129));
            public static SolidFill Fill025 => new SolidFill((FillColor)ColorTable.FromIndex(40));
            public static SolidFill Fill026 => new SolidFill((FillColor)ColorTable.FromIndex(130));
            public static SolidFill Fill027 => new SolidFill((FillColor)ColorTable.FromIndex(132));
            public static SolidFill Fill028 => new SolidFill((FillColor)ColorTable.FromIndex(125));
            public static SolidFill Fill029 => new SolidFill((FillColor)ColorTable.FromIndex(140));
            public static SolidFill Fill030 => new SolidFill((FillColor)ColorTable.FromIndex(36));
            public static SolidFill Fill031 => new SolidFill((FillColor)ColorTable.FromIndex(124));
            public static SolidFill Fill032 => new SolidFill((FillColor)ColorTable.FromIndex(57));
            public static SolidFill Fill033 => new SolidFill((FillColor)ColorTable.FromIndex(100));
            public static SolidFill Fill034 => new SolidFill((FillColor)ColorTable.FromIndex(151));
            public static SolidFill Fill035 => new SolidFill((FillColor)ColorTable.FromIndex(145));
            public static SolidFill Fill036 => new SolidFill((FillColor)ColorTable.FromIndex(52));
            public static SolidFill Fill037 => new SolidFill((FillColor)ColorTable.FromIndex(53));
            public static SolidFill Fill038 => new SolidFill((FillColor)ColorTable.FromIndex(60));
            public static SolidFill Fill039 => new SolidFill((FillColor)ColorTable.FromIndex(155));
            public static SolidFill Fill040 => new SolidFill((FillColor)ColorTable.FromIndex(31));
            public static SolidFill Fill041 => new SolidFill((FillColor)ColorTable.FromIndex(156));
            public static SolidFill Fill042 => new SolidFill((FillColor)ColorTable.FromIndex(14));
            public static SolidFill Fill043 => new SolidFill((FillColor)ColorTable.FromIndex(51));
            public static SolidFill Fill044 => new SolidFill((FillColor)ColorTable.FromIndex(120));
            public static SolidFill Fill045 => new SolidFill((FillColor)ColorTable.FromIndex(37));
            public static SolidFill Fill046 => new SolidFill((FillColor)ColorTable.FromIndex(116));
            public static SolidFill Fill047 => new SolidFill((FillColor)ColorTable.FromIndex(54));
            public static SolidFill Fill048 => new SolidFill((FillColor)ColorTable.FromIndex(44));
            public static SolidFill Fill049 => new SolidFill((FillColor)ColorTable.FromIndex(175));
            public static SolidFill Fill050 => new SolidFill((FillColor)ColorTable.FromIndex(103));
            public static SolidFill Fill051 => new SolidFill((FillColor)ColorTable.FromIndex(117));
            public static SolidFill Fill052 => new SolidFill((FillColor)ColorTable.FromIndex(161));
            public static SolidFill Fill053 => new SolidFill((FillColor)ColorTable.FromIndex(164));
            public static SolidFill Fill054 => new SolidFill((FillColor)ColorTable.FromIndex(123));
            public static SolidFill Fill055 => new SolidFill((FillColor)ColorTable.FromIndex(166));
            public static SolidFill Fill056 => new SolidFill((FillColor)ColorTable.FromIndex(179));
            public static SolidFill Fill057 => new SolidFill((FillColor)ColorTable.FromIndex(118));
            public static SolidFill Fill058 => new SolidFill((FillColor)ColorTable.FromIndex(74));
            public static SolidFill Fill059 => new SolidFill((FillColor)ColorTable.FromIndex(183));
            public static SolidFill Fill060 => new SolidFill((FillColor)ColorTable.FromIndex(108));
            public static SolidFill Fill061 => new SolidFill((FillColor)ColorTable.FromIndex(119));
            public static SolidFill Fill062 => new SolidFill((FillColor)ColorTable.FromIndex(186));
            public static SolidFill Fill063 => new SolidFill((FillColor)ColorTable.FromIndex(182));
            public static SolidFill Fill064 => new SolidFill((FillColor)ColorTable.FromIndex(58));
            public static SolidFill Fill065 => new SolidFill((FillColor)ColorTable.FromIndex(55));
            /// <summary>
            /// Fill066 uses entry 334, while its neighbours use 55 and 191. Replacing an index on
            /// one line changes only that fill, since no property refers to another.
            /// </summary>
            public static SolidFill Fill066 => new SolidFill((FillColor)ColorTable.FromIndex(334));
            public static SolidFill Fill067 => new SolidFill((FillColor)ColorTable.FromIndex(191));
            public static SolidFill Fill068 => new SolidFill((FillColor)ColorTable.FromIndex(200));
            public static SolidFill Fill069 => new SolidFill((FillColor)ColorTable.FromIndex(59));
            public static SolidFill Fill070 => new SolidFill((FillColor)ColorTable.FromIndex(61));
            public static SolidFill Fill071 => new SolidFill((FillColor)ColorTable.FromIndex(210));
            public static SolidFill Fill072 => new SolidFill((FillColor)ColorTable.FromIndex(195));
            public static SolidFill Fill073 => new SolidFill((FillColor)ColorTable.FromIndex(212));
            public static SolidFill Fill074 => new SolidFill((FillColor)ColorTable.FromIndex(62));
            public static SolidFill Fill075 => new SolidFill((FillColor)ColorTable.FromIndex(64));
            public static SolidFill Fill076 => new SolidFill((FillColor)ColorTable.FromIndex(198));
            public static SolidFill Fill077 => new SolidFill((FillColor)ColorTable.FromIndex(206));
            /// <summary>
            /// Fill078 uses 205 and Fill077 uses 206, so adjacent fills can take adjacent indices
            /// in descending order.
            /// </summary>
            public static SolidFill Fill078 => new SolidFill((FillColor)ColorTable.FromIndex(205));
            public static SolidFill Fill079 => new SolidFill((FillColor)ColorTable.FromIndex(65));
            public static SolidFill Fill080 => new SolidFill((FillColor)ColorTable.FromIndex(67));
            public static SolidFill Fill081 => new SolidFill((FillColor)ColorTable.FromIndex(215));
            public static SolidFill Fill082 => new SolidFill((FillColor)ColorTable.FromIndex(207));
            public static SolidFill Fill083 => new SolidFill((FillColor)ColorTable.FromIndex(199));
            public static SolidFill Fill084 => new SolidFill((FillColor)ColorTable.FromIndex(68));
            public static SolidFill Fill085 => new SolidFill((FillColor)ColorTable.FromIndex(38));
            public static SolidFill Fill086 => new SolidFill((FillColor)ColorTable.FromIndex(69));
            public static SolidFill Fill087 => new SolidFill((FillColor)ColorTable.FromIndex(70));
            public static SolidFill Fill088 => new SolidFill((FillColor)ColorTable.FromIndex(71));
            public static SolidFill Fill089 => new SolidFill((FillColor)ColorTable.FromIndex(72));
            public static SolidFill Fill090 => new SolidFill((FillColor)ColorTable.FromIndex(56));
            public static SolidFill Fill091 => new SolidFill((FillColor)ColorTable.FromIndex(217));
            public static SolidFill Fill092 => new SolidFill((FillColor)ColorTable.FromIndex(243));
            public static SolidFill Fill093 => new SolidFill((FillColor)ColorTable.FromIndex(220));
            public static SolidFill Fill094 => new SolidFill((FillColor)ColorTable.FromIndex(237));
            public static SolidFill Fill095 => new SolidFill((FillColor)ColorTable.FromIndex(216));
            public static SolidFill Fill096 => new SolidFill((FillColor)ColorTable.FromIndex(34));
            public static SolidFill Fill097 => new SolidFill((FillColor)ColorTable.FromIndex(247));
            public static SolidFill Fill098 => new SolidFill((FillColor)ColorTable.FromIndex(239));
            public static SolidFill Fill099 => new SolidFill((FillColor)ColorTable.FromIndex(218));
            /// <summary>
            /// Fill100 uses entry 50, a small index among neighbours in the two-hundreds. Only the
            /// table entry differs between properties, so adding a new fill means copying one line
            /// and changing its name and index.
            /// </summary>
            public static SolidFill Fill100 => new SolidFill((FillColor)ColorTable.FromIndex(50));
            public static SolidFill Fill101 => new SolidFill((FillColor)ColorTable.FromIndex(222));
            public static SolidFill Fill102 => new SolidFill((FillColor)ColorTable.FromIndex(241));
            public static SolidFill Fill103 => new SolidFill((FillColor)ColorTable.FromIndex(246));
            public static SolidFill Fill104 => new SolidFill((FillColor)ColorTable.FromIndex(244));
            public static SolidFill Fill105 => new SolidFill((FillColor)ColorTable.FromIndex(219));
            public static SolidFill Fill106 => new SolidFill((FillColor)ColorTable.FromIndex(221));
            public static SolidFill Fill107 => new SolidFill((FillColor)ColorTable.FromIndex(229));
            public static SolidFill Fill108 => new SolidFill((FillColor)ColorTable.FromIndex(251));
            public static SolidFill Fill109 => new SolidFill((FillColor)ColorTable.FromIndex(233));
            public static SolidFill Fill110 => new SolidFill((FillColor)ColorTable.FromIndex(231));
            public static SolidFill Fill111 => new SolidFill((FillColor)ColorTable.FromIndex(232));
            public static SolidFill Fill112 => new SolidFill((FillColor)ColorTable.FromIndex(193));
            public static SolidFill Fill113 => new SolidFill((FillColor)ColorTable.FromIndex(192));
            public static SolidFill Fill114 => new SolidFill((FillColor)ColorTable.FromIndex(209));
            public static SolidFill Fill115 => new SolidFill((FillColor)ColorTable.FromIndex(234));
            /// <summary>
            /// Fill116 resolves entry 327, and Fill118 resolves 302. Each property hides its index
            /// behind a name, so a caller that needs the raw index cannot get it from here.
            /// </summary>
            public static SolidFill Fill116 => new SolidFill((FillColor)ColorTable.FromIndex(327));
            public static SolidFill Fill117 => new SolidFill((FillColor)ColorTable.FromIndex(197));
            public static SolidFill Fill118 => new SolidFill((FillColor)ColorTable.FromIndex(302));
            public static SolidFill Fill119 => new SolidFill((FillColor)ColorTable.FromIndex(196));
            public static SolidFill Fill120 => new SolidFill((FillColor)ColorTable.FromIndex(180));
            public static SolidFill Fill121 => new SolidFill((FillColor)ColorTable.FromIndex(181));
            public static SolidFill Fill122 => new SolidFill((FillColor)ColorTable.FromIndex(261));
            public static SolidFill Fill123 => new SolidFill((FillColor)ColorTable.FromIndex(262));
            public static SolidFill Fill124 => new SolidFill((FillColor)ColorTable.FromIndex(185));
            public static SolidFill Fill125 => new SolidFill((FillColor)ColorTable.FromIndex(184));
            public static SolidFill Fill126 => new SolidFill((FillColor)ColorTable.FromIndex(202));
            public static SolidFill Fill127 => new SolidFill((FillColor)ColorTable.FromIndex(73));
            public static SolidFill Fill128 => new SolidFill((FillColor)ColorTable.FromIndex(77));
            /// <summary>
            /// Fill129 uses 289, and the next few fills use 264, 286, 263 and 287. These indices
            /// interleave, so sorting the properties by index would reorder their names.
            /// </summary>
            public static SolidFill Fill129 => new SolidFill((FillColor)ColorTable.FromIndex(289));
            public static SolidFill Fill130 => new SolidFill((FillColor)ColorTable.FromIndex(264));
            public static SolidFill Fill131 => new SolidFill((FillColor)ColorTable.FromIndex(286));
            public static SolidFill Fill132 => new SolidFill((FillColor)ColorTable.FromIndex(263));
            public static SolidFill Fill133 => new SolidFill((FillColor)ColorTable.FromIndex(287));
            /// <summary>
            /// Fill134 falls back to a low entry, 11, between indices in the two- and
            /// three-hundreds. This is the last index below 100 in the class.
            /// </summary>
            public static SolidFill Fill134 => new SolidFill((FillColor)ColorTable.FromIndex(11));
            public static SolidFill Fill135 => new SolidFill((FillColor)ColorTable.FromIndex(305));
            public static SolidFill Fill136 => new SolidFill((FillColor)ColorTable.FromIndex(291));
            public static SolidFill Fill137 => new SolidFill((FillColor)ColorTable.FromIndex(292));
            public static SolidFill Fill138 => new SolidFill((FillColor)ColorTable.FromIndex(312));
            public static SolidFill Fill139 => new SolidFill((FillColor)ColorTable.FromIndex(311));
            /// <summary>
            /// Fill140 is the final property and resolves entry 364. Like every other property
            /// here, it builds a fresh SolidFill on each read, so callers that need one shared
            /// instance must keep their own reference.
            /// </summary>
            public static SolidFill Fill140 => new SolidFill((FillColor)ColorTable.FromIndex(364));
        }
    }
}
