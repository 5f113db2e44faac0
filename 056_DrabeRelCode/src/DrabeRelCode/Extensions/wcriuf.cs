/*
 * Holds a fixed set of static read-only wcrisi values arranged as a tree: kcbrig is built on its
 * own, and every other field is built by combining an earlier field with the result of
 * wcriuv.qibeqg applied to a wcrmyh.sqfrgm result and a wcrmye.sqfrgc result. Fields therefore
 * depend on the fields above them, so their textual order matters: C# runs static field
 * initializers top to bottom, and reading a field that sits lower down would give its default
 * value rather than the built one. The class cannot be instantiated and is used only through its
 * fields.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class @wcriuf {
        /// <summary>
        /// Root of the tree. It is the only field that does not start from another field, so every
        /// value below builds on it, directly or through a chain.
        /// </summary>
        public static readonly wcrisi kcbrig = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("1685914999365726473557262743428626586700793929276147393033719136807695704291786527554073302801083713665635283394572872783532448856399949952895663134151320933963344988048215204538452380066", 57792), wcrmye.sqfrgc(1988)));
        /// <summary>
        /// Same pattern for each field from here on: the base field on the left of the plus, a new
        /// part on the right. kcbrih, kcbrii, kcbrij, kcbrik, kcbrio and kcbrir build directly on
        /// kcbrig.
        /// </summary>
        public static readonly wcrisi kcbrih = new wcrisi(kcbrig + wcriuv.qibeqg(wcrmyh.sqfrgm("50396889001666237428266665129572737552236301401007443967", 63045), wcrmye.sqfrgc(1989)));
        public static readonly wcrisi kcbrii = new wcrisi(kcbrig + wcriuv.qibeqg(wcrmyh.sqfrgm("3677113423839795341712281350955967666321289485203632", 59540), wcrmye.sqfrgc(1990)));
        public static readonly wcrisi kcbrij = new wcrisi(kcbrig + wcriuv.qibeqg(wcrmyh.sqfrgm("24175364325754950584282361913236318783190299165227545960", 59876), wcrmye.sqfrgc(1991)));
        public static readonly wcrisi kcbrik = new wcrisi(kcbrig + wcriuv.qibeqg(wcrmyh.sqfrgm("6215999677215560519964182224268234901", 61144), wcrmye.sqfrgc(488)));
        /// <summary>
        /// kcbril, kcbriq and kcbriv pass identical arguments to the call, so each adds the same
        /// part to a different base (kcbrik, kcbrio and kcbrit).
        /// </summary>
        public static readonly wcrisi kcbril = new wcrisi(kcbrik + wcriuv.qibeqg(wcrmyh.sqfrgm("", 58313), wcrmye.sqfrgc(1545)));
        /// <summary>
        /// kcbrim and kcbriw pass identical arguments, as do kcbrin and kcbrix, so each pair adds
        /// one shared part to kcbrik or kcbrit.
        /// </summary>
        public static readonly wcrisi kcbrim = new wcrisi(kcbrik + wcriuv.qibeqg(wcrmyh.sqfrgm("321579785036130557799233734441697529687654567057050534780643643", 57896), wcrmye.sqfrgc(1992)));
        public static readonly wcrisi kcbrin = new wcrisi(kcbrik + wcriuv.qibeqg(wcrmyh.sqfrgm("3149563368557193837", 61743), wcrmye.sqfrgc(1993)));
        public static readonly wcrisi kcbrio = new wcrisi(kcbrig + wcriuv.qibeqg(wcrmyh.sqfrgm("79974297693051221416665784176170234819", 59941), wcrmye.sqfrgc(1994)));
        /// <summary>
        /// The part built from 8434985309841324350, 60595 and 1995 appears four times. It adds one
        /// step to kcbrio here and forms the chain kcbrir, kcbris, kcbrit, kcbriu below.
        /// </summary>
        public static readonly wcrisi kcbrip = new wcrisi(kcbrio + wcriuv.qibeqg(wcrmyh.sqfrgm("8434985309841324350", 60595), wcrmye.sqfrgc(1995)));
        public static readonly wcrisi kcbriq = new wcrisi(kcbrio + wcriuv.qibeqg(wcrmyh.sqfrgm("", 58313), wcrmye.sqfrgc(1545)));
        public static readonly wcrisi kcbrir = new wcrisi(kcbrig + wcriuv.qibeqg(wcrmyh.sqfrgm("7879964402774827899477351610603919517022626894981507361489409", 58729), wcrmye.sqfrgc(1996)));
        public static readonly wcrisi kcbris = new wcrisi(kcbrir + wcriuv.qibeqg(wcrmyh.sqfrgm("8434985309841324350", 60595), wcrmye.sqfrgc(1995)));
        /// <summary>
        /// kcbrit is two of those steps below kcbrir and is the base for every remaining field. Any
        /// change to it, or to anything above it, changes all of them.
        /// </summary>
        public static readonly wcrisi kcbrit = new wcrisi(kcbris + wcriuv.qibeqg(wcrmyh.sqfrgm("8434985309841324350", 60595), wcrmye.sqfrgc(1995)));
        public static readonly wcrisi kcbriu = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("8434985309841324350", 60595), wcrmye.sqfrgc(1995)));
        public static readonly wcrisi kcbriv = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("", 58313), wcrmye.sqfrgc(1545)));
        public static readonly wcrisi kcbriw = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("321579785036130557799233734441697529687654567057050534780643643", 57896), wcrmye.sqfrgc(1992)));
        public static readonly wcrisi kcbrix = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("3149563368557193837", 61743), wcrmye.sqfrgc(1993)));
        public static readonly wcrisi kcbriy = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("158013385043276098267814120017022845740644596391986443769894", 57973), wcrmye.sqfrgc(1997)));
        public static readonly wcrisi kcbriz = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("260131102885986661016861681569", 58741), wcrmye.sqfrgc(1998)));
        public static readonly wcrisi kcbrja = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("20831323327960596505", 59252), wcrmye.sqfrgc(1277)));
        public static readonly wcrisi kcbrjb = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("3884233664254028917081655889833946574044212", 62414), wcrmye.sqfrgc(1999)));
        public static readonly wcrisi kcbrjc = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("52396793673891552319927510534", 57543), wcrmye.sqfrgc(1206)));
        public static readonly wcrisi kcbrjd = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("37861533480624259479524346633", 60600), wcrmye.sqfrgc(2000)));
        public static readonly wcrisi kcbrje = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("9283103550916925970", 57488), wcrmye.sqfrgc(518)));
        public static readonly wcrisi kcbrjf = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("264536475600651097742801457674338325980", 63541), wcrmye.sqfrgc(2001)));
        public static readonly wcrisi kcbrjg = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("2666655046569364582041501414869612768604768", 60181), wcrmye.sqfrgc(2002)));
        public static readonly wcrisi kcbrjh = new wcrisi(kcbrit + wcriuv.qibeqg(wcrmyh.sqfrgm("19952009801123469125312020690291261483648257497", 58466), wcrmye.sqfrgc(2003)));

        /// <summary>
        /// The private constructor prevents instances from being created.
        /// </summary>
        private @wcriuf() {
        }
    }
}
