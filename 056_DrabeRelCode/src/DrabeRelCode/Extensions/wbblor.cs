/*
 * Builds a fixed set of shared wbblnc values once, when the type is first touched, and exposes
 * them as static read-only fields. Each value comes from wbblpp.rdcboz applied to the results of
 * wbbqea.ivdtrb and wbbqdx.ivdtqr. Many values are formed by joining an earlier field with a
 * further piece through the + operator, which gives several families that share a common base.
 * Because the derived fields read their base during static initialization, the declaration order
 * inside the class is part of how it works.
 */
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Being abstract with only static members, the class is never instantiated and is used only
    /// through its fields; if any initializer throws, the runtime raises
    /// TypeInitializationException and every field of this class becomes unusable for the rest of
    /// the application domain.
    /// </summary>
    internal abstract class wbblor
    {
        /// <summary>
        /// Each field is built from one argument pair, a literal number for ivdtrb and another for
        /// ivdtqr; changing either number changes the stored value, so keep the pairs as they are
        /// unless the callers are updated too.
        /// </summary>
        public static readonly wbblnc arbxuu = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 58934), wbbqdx.ivdtqr(2079)));

        public static readonly wbblnc arbxux = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 62846), wbbqdx.ivdtqr(2080)));

        public static readonly wbblnc arbxva = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 60837), wbbqdx.ivdtqr(2081)));

        public static readonly wbblnc arbxuy = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 63471), wbbqdx.ivdtqr(2082)));

        public static readonly wbblnc arbxuv = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 62732), wbbqdx.ivdtqr(2083)));

        public static readonly wbblnc arbxuw = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 62674), wbbqdx.ivdtqr(2084)));

        /// <summary>
        /// arbxvb is the base of the four fields that follow; C# runs static initializers in
        /// textual order, so it must stay declared above them or they would read its default value
        /// instead.
        /// </summary>
        public static readonly wbblnc arbxvb = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 57680), wbbqdx.ivdtqr(2085)));

        public static readonly wbblnc arbxuz = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 63205), wbbqdx.ivdtqr(1886)));

        /// <summary>
        /// The second half here uses the argument pair 62491 and 1626; the same pair is appended
        /// again below to arbxvh, arbxwc and arbxwr, so these families end with pieces built from
        /// identical inputs.
        /// </summary>
        public static readonly wbblnc arbxvc = new wbblnc(arbxvb + wbblpp.rdcboz(wbbqea.ivdtrb("", 62491), wbbqdx.ivdtqr(1626)));

        public static readonly wbblnc arbxvd = new wbblnc(arbxvb + wbblpp.rdcboz(wbbqea.ivdtrb("", 60556), wbbqdx.ivdtqr(2086)));

        public static readonly wbblnc arbxve = new wbblnc(arbxvb + wbblpp.rdcboz(wbbqea.ivdtrb("", 59113), wbbqdx.ivdtqr(1197)));

        public static readonly wbblnc arbxvf = new wbblnc(arbxvb + wbblpp.rdcboz(wbbqea.ivdtrb("", 60399), wbbqdx.ivdtqr(2087)));

        /// <summary>
        /// arbxvg is the root of two families: arbxvh directly below and arbxwc further down both
        /// start from it.
        /// </summary>
        public static readonly wbblnc arbxvg = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 58853), wbbqdx.ivdtqr(2088)));

        /// <summary>
        /// arbxvh is itself built on arbxvg, so it depends on arbxvg being declared first, and the
        /// long run of fields after it depends in turn on arbxvh.
        /// </summary>
        public static readonly wbblnc arbxvh = new wbblnc(arbxvg + wbblpp.rdcboz(wbbqea.ivdtrb("", 57752), wbbqdx.ivdtqr(2089)));

        /// <summary>
        /// The first four suffixes of this run reuse the argument pairs from the arbxvb family, in
        /// the same order; the later ones use pairs seen only in this block.
        /// </summary>
        public static readonly wbblnc arbxvi = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 62491), wbbqdx.ivdtqr(1626)));

        public static readonly wbblnc arbxvj = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 60556), wbbqdx.ivdtqr(2086)));

        public static readonly wbblnc arbxvk = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 59113), wbbqdx.ivdtqr(1197)));

        public static readonly wbblnc arbxvl = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 60399), wbbqdx.ivdtqr(2087)));

        public static readonly wbblnc arbxvm = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 58711), wbbqdx.ivdtqr(2090)));

        public static readonly wbblnc arbxvn = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 59278), wbbqdx.ivdtqr(2091)));

        public static readonly wbblnc arbxvo = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 59587), wbbqdx.ivdtqr(2092)));

        public static readonly wbblnc arbxvp = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 60725), wbbqdx.ivdtqr(2093)));

        public static readonly wbblnc arbxvq = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 63404), wbbqdx.ivdtqr(2094)));

        public static readonly wbblnc arbxvr = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 63193), wbbqdx.ivdtqr(2095)));

        public static readonly wbblnc arbxvs = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 63491), wbbqdx.ivdtqr(2096)));

        public static readonly wbblnc arbxvt = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 60206), wbbqdx.ivdtqr(2097)));

        public static readonly wbblnc arbxvu = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 61639), wbbqdx.ivdtqr(2098)));

        public static readonly wbblnc arbxvv = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 60955), wbbqdx.ivdtqr(2099)));

        public static readonly wbblnc arbxvw = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 60794), wbbqdx.ivdtqr(2100)));

        public static readonly wbblnc arbxvx = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 58714), wbbqdx.ivdtqr(2101)));

        public static readonly wbblnc arbxvy = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 63085), wbbqdx.ivdtqr(2102)));

        public static readonly wbblnc arbxvz = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 60306), wbbqdx.ivdtqr(2103)));

        public static readonly wbblnc arbxwa = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 62712), wbbqdx.ivdtqr(2104)));

        public static readonly wbblnc arbxwb = new wbblnc(arbxvh + wbblpp.rdcboz(wbbqea.ivdtrb("", 58090), wbbqdx.ivdtqr(2105)));

        /// <summary>
        /// arbxwc takes arbxvg as its base rather than arbxvh, so its family is a sibling of the
        /// arbxvh family, not part of it.
        /// </summary>
        public static readonly wbblnc arbxwc = new wbblnc(arbxvg + wbblpp.rdcboz(wbbqea.ivdtrb("", 62491), wbbqdx.ivdtqr(1626)));

        /// <summary>
        /// This field joins arbxwc with the 62491 and 1626 pair, and arbxwc itself already ends
        /// with that pair, so the same inputs are used twice in a row.
        /// </summary>
        public static readonly wbblnc arbxwd = new wbblnc(arbxwc + wbblpp.rdcboz(wbbqea.ivdtrb("", 62491), wbbqdx.ivdtqr(1626)));

        public static readonly wbblnc arbxwe = new wbblnc(arbxwc + wbblpp.rdcboz(wbbqea.ivdtrb("", 60556), wbbqdx.ivdtqr(2086)));

        public static readonly wbblnc arbxwf = new wbblnc(arbxwc + wbblpp.rdcboz(wbbqea.ivdtrb("", 59113), wbbqdx.ivdtqr(1197)));

        public static readonly wbblnc arbxwg = new wbblnc(arbxwc + wbblpp.rdcboz(wbbqea.ivdtrb("", 60399), wbbqdx.ivdtqr(2087)));

        public static readonly wbblnc arbxwh = new wbblnc(arbxwc + wbblpp.rdcboz(wbbqea.ivdtrb("", 58711), wbbqdx.ivdtqr(2090)));

        public static readonly wbblnc arbxwi = new wbblnc(arbxwc + wbblpp.rdcboz(wbbqea.ivdtrb("", 59278), wbbqdx.ivdtqr(2091)));

        public static readonly wbblnc arbxwj = new wbblnc(arbxwc + wbblpp.rdcboz(wbbqea.ivdtrb("", 59587), wbbqdx.ivdtqr(2092)));

        /// <summary>
        /// arbxwk, arbxwl and arbxwq stand alone and have no base; arbxwl takes ivdtqr(2086), the
        /// same number used in other suffixes, but its ivdtrb number differs.
        /// </summary>
        public static readonly wbblnc arbxwk = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 63062), wbbqdx.ivdtqr(2106)));

        public static readonly wbblnc arbxwl = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 58643), wbbqdx.ivdtqr(2086)));

        /// <summary>
        /// arbxwm starts a short family of three fields built on it, whose suffix pairs also appear
        /// in the arbxvh run.
        /// </summary>
        public static readonly wbblnc arbxwm = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 60335), wbbqdx.ivdtqr(2107)));

        public static readonly wbblnc arbxwn = new wbblnc(arbxwm + wbblpp.rdcboz(wbbqea.ivdtrb("", 60556), wbbqdx.ivdtqr(2086)));

        public static readonly wbblnc arbxwo = new wbblnc(arbxwm + wbblpp.rdcboz(wbbqea.ivdtrb("", 59113), wbbqdx.ivdtqr(1197)));

        public static readonly wbblnc arbxwp = new wbblnc(arbxwm + wbblpp.rdcboz(wbbqea.ivdtrb("", 58714), wbbqdx.ivdtqr(2101)));

        public static readonly wbblnc arbxwq = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 62882), wbbqdx.ivdtqr(1191)));

        /// <summary>
        /// arbxwr is the base of the last family; every field from here to the end of the class
        /// prefixes it.
        /// </summary>
        public static readonly wbblnc arbxwr = new wbblnc(wbblpp.rdcboz(wbbqea.ivdtrb("", 58356), wbbqdx.ivdtqr(2015)));

        public static readonly wbblnc arbxws = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 62491), wbbqdx.ivdtqr(1626)));

        public static readonly wbblnc arbxwt = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 60556), wbbqdx.ivdtqr(2086)));

        public static readonly wbblnc arbxwu = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 59113), wbbqdx.ivdtqr(1197)));

        public static readonly wbblnc arbxwv = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 60399), wbbqdx.ivdtqr(2087)));

        public static readonly wbblnc arbxww = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 58711), wbbqdx.ivdtqr(2090)));

        public static readonly wbblnc arbxwx = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 59278), wbbqdx.ivdtqr(2091)));

        public static readonly wbblnc arbxwy = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 59587), wbbqdx.ivdtqr(2092)));

        /// <summary>
        /// The last field uses the 60725 and 2093 pair, which the arbxvh run also appends, so these
        /// two families share that suffix as well.
        /// </summary>
        public static readonly wbblnc arbxwz = new wbblnc(arbxwr + wbblpp.rdcboz(wbbqea.ivdtrb("", 60725), wbbqdx.ivdtqr(2093)));
    }
}
