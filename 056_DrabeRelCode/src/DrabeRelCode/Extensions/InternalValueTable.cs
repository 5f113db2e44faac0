/*
 * Holds a fixed set of upnmqv constants built once, when the type is first used. Each value either
 * wraps one upnmti.vjwmtr result, made from a pair of numbers passed to upnrhr.qvqupl and
 * upnrho.qvqupb, or appends such a result to the ToString text of an earlier value. This gives
 * tree-shaped families, such as Value08 with four children and Value14 with twenty. The same
 * suffix pairs recur under different bases, so a suffix added to one family may also belong in its
 * siblings. Static readonly initializers run in textual order, so a value must be declared after
 * any value it builds on.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Being abstract with only a protected constructor, the class cannot be created directly with
    /// new. Callers reach it through its static read-only fields, so every caller shares the single
    /// instance of each value.
    /// </summary>
    internal abstract class InternalValueTable
    {
        /// <summary>
        /// Value01 through Value08 are roots built directly from one number pair each. Changing
        /// either number changes that field and any field that appends to it, which for Value08
        /// means Value09 to Value12.
        /// </summary>
        public static readonly upnmqv Value01 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 60165), upnrho.qvqupb(2079)));
        public static readonly upnmqv Value02 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 61131), upnrho.qvqupb(2083)));
        public static readonly upnmqv Value03 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 61834), upnrho.qvqupb(2084)));
        /// <summary>
        /// Each child starts with Value08's ToString text. If Value08 were moved below this line,
        /// it would still be null here, the conditional would give null, and string concatenation
        /// treats null as empty. The field would then quietly hold only its suffix instead of
        /// failing.
        /// </summary>
        public static readonly upnmqv Value04 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 61014), upnrho.qvqupb(2080)));
        public static readonly upnmqv Value05 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 61171), upnrho.qvqupb(2082)));
        public static readonly upnmqv Value06 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 57534), upnrho.qvqupb(1886)));
        public static readonly upnmqv Value07 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 62147), upnrho.qvqupb(2081)));
        /// <summary>
        /// Value13 is the base of two separate families: Value14 directly and Value35.
        /// </summary>
        public static readonly upnmqv Value08 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 58356), upnrho.qvqupb(2085)));
        /// <summary>
        /// Value14 is Value13 plus one suffix, so Value15 to Value34 carry two levels of prefix.
        /// For example, Value15 is Value13's text, then Value14's suffix, then the (57411, 1626)
        /// suffix.
        /// </summary>
        public static readonly upnmqv Value09 = new upnmqv((Value08 != null ? Value08.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57411), upnrho.qvqupb(1626)));
        /// <summary>
        /// The first four suffix pairs here (57411/1626, 62963/2086, 61721/1197, 59830/2087) are
        /// the same ones Value09 to Value12 use, so these entries line up position by position with
        /// that family.
        /// </summary>
        public static readonly upnmqv Value10 = new upnmqv((Value08 != null ? Value08.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62963), upnrho.qvqupb(2086)));
        public static readonly upnmqv Value11 = new upnmqv((Value08 != null ? Value08.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 61721), upnrho.qvqupb(1197)));
        public static readonly upnmqv Value12 = new upnmqv((Value08 != null ? Value08.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59830), upnrho.qvqupb(2087)));
        public static readonly upnmqv Value13 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 59291), upnrho.qvqupb(2088)));
        public static readonly upnmqv Value14 = new upnmqv((Value13 != null ? Value13.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 58065), upnrho.qvqupb(2089)));
        public static readonly upnmqv Value15 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57411), upnrho.qvqupb(1626)));
        public static readonly upnmqv Value16 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62963), upnrho.qvqupb(2086)));
        public static readonly upnmqv Value17 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 61721), upnrho.qvqupb(1197)));
        public static readonly upnmqv Value18 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59830), upnrho.qvqupb(2087)));
        /// <summary>
        /// The pairs of Value19 to Value21 recur under Value35 and Value50, Value22's under
        /// Value50, and Value30's under Value45. The remaining pairs of this family appear only
        /// here.
        /// </summary>
        public static readonly upnmqv Value19 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59464), upnrho.qvqupb(2090)));
        public static readonly upnmqv Value20 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62122), upnrho.qvqupb(2091)));
        public static readonly upnmqv Value21 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57561), upnrho.qvqupb(2092)));
        public static readonly upnmqv Value22 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 60276), upnrho.qvqupb(2093)));
        public static readonly upnmqv Value23 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 63348), upnrho.qvqupb(2094)));
        public static readonly upnmqv Value24 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 58837), upnrho.qvqupb(2095)));
        public static readonly upnmqv Value25 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 58380), upnrho.qvqupb(2096)));
        public static readonly upnmqv Value26 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57387), upnrho.qvqupb(2097)));
        public static readonly upnmqv Value27 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 61647), upnrho.qvqupb(2098)));
        public static readonly upnmqv Value28 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57567), upnrho.qvqupb(2099)));
        public static readonly upnmqv Value29 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 63256), upnrho.qvqupb(2100)));
        /// <summary>
        /// Value35 appends to Value13 the same (57411, 1626) suffix that Value15 appends to
        /// Value14. It depends on Value13 only and does not contain Value14's suffix.
        /// </summary>
        public static readonly upnmqv Value30 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 58033), upnrho.qvqupb(2101)));
        /// <summary>
        /// Value36 to Value42 apply, in the same order, the seven suffix pairs of Value15 to
        /// Value21 to the Value35 base.
        /// </summary>
        public static readonly upnmqv Value31 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 60916), upnrho.qvqupb(2102)));
        public static readonly upnmqv Value32 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57422), upnrho.qvqupb(2103)));
        public static readonly upnmqv Value33 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59668), upnrho.qvqupb(2104)));
        public static readonly upnmqv Value34 = new upnmqv((Value14 != null ? Value14.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 58920), upnrho.qvqupb(2105)));
        public static readonly upnmqv Value35 = new upnmqv((Value13 != null ? Value13.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57411), upnrho.qvqupb(1626)));
        public static readonly upnmqv Value36 = new upnmqv((Value35 != null ? Value35.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57411), upnrho.qvqupb(1626)));
        public static readonly upnmqv Value37 = new upnmqv((Value35 != null ? Value35.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62963), upnrho.qvqupb(2086)));
        /// <summary>
        /// Value43, Value44, Value45, Value49 and Value50 are further roots built from a single
        /// pair.
        /// </summary>
        public static readonly upnmqv Value38 = new upnmqv((Value35 != null ? Value35.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 61721), upnrho.qvqupb(1197)));
        /// <summary>
        /// Value44 shares 2086 with the pair used by Value10 and others, but its first number is
        /// 61281. Treat each pair as a unit when copying or comparing entries.
        /// </summary>
        public static readonly upnmqv Value39 = new upnmqv((Value35 != null ? Value35.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59830), upnrho.qvqupb(2087)));
        public static readonly upnmqv Value40 = new upnmqv((Value35 != null ? Value35.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59464), upnrho.qvqupb(2090)));
        /// <summary>
        /// Value46 to Value48 take the second and third shared suffix pairs, then the (58033, 2101)
        /// pair also used by Value30.
        /// </summary>
        public static readonly upnmqv Value41 = new upnmqv((Value35 != null ? Value35.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62122), upnrho.qvqupb(2091)));
        public static readonly upnmqv Value42 = new upnmqv((Value35 != null ? Value35.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57561), upnrho.qvqupb(2092)));
        public static readonly upnmqv Value43 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 58777), upnrho.qvqupb(2106)));
        /// <summary>
        /// No other field in this table builds on Value49.
        /// </summary>
        public static readonly upnmqv Value44 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 61281), upnrho.qvqupb(2086)));
        public static readonly upnmqv Value45 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 59363), upnrho.qvqupb(2107)));
        /// <summary>
        /// Value51 to Value58 apply the eight suffix pairs of Value15 to Value22, in the same
        /// order, to the Value50 base. A pair added to one of these parallel families has a
        /// matching position in the others.
        /// </summary>
        public static readonly upnmqv Value46 = new upnmqv((Value45 != null ? Value45.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62963), upnrho.qvqupb(2086)));
        public static readonly upnmqv Value47 = new upnmqv((Value45 != null ? Value45.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 61721), upnrho.qvqupb(1197)));
        public static readonly upnmqv Value48 = new upnmqv((Value45 != null ? Value45.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 58033), upnrho.qvqupb(2101)));
        public static readonly upnmqv Value49 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 59065), upnrho.qvqupb(1191)));
        public static readonly upnmqv Value50 = new upnmqv(upnmti.vjwmtr(upnrhr.qvqupl("", 61503), upnrho.qvqupb(2015)));
        public static readonly upnmqv Value51 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57411), upnrho.qvqupb(1626)));
        public static readonly upnmqv Value52 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62963), upnrho.qvqupb(2086)));
        public static readonly upnmqv Value53 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 61721), upnrho.qvqupb(1197)));
        public static readonly upnmqv Value54 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59830), upnrho.qvqupb(2087)));
        public static readonly upnmqv Value55 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 59464), upnrho.qvqupb(2090)));
        public static readonly upnmqv Value56 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 62122), upnrho.qvqupb(2091)));
        public static readonly upnmqv Value57 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 57561), upnrho.qvqupb(2092)));
        public static readonly upnmqv Value58 = new upnmqv((Value50 != null ? Value50.ToString() : null) + upnmti.vjwmtr(upnrhr.qvqupl("", 60276), upnrho.qvqupb(2093)));

        /// <summary>
        /// The constructor is empty and protected, so only derived types can call it. All state
        /// lives in the static fields above.
        /// </summary>
        protected InternalValueTable()
        {
        }
    }
}
