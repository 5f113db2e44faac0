/*
 * Holds twenty-one wcrisi values as static readonly fields, each created once in the static
 * constructor from the result of wcriuv.qibeqg. That call is given the outputs of wcrmyh.sqfrgm (a
 * literal and an integer key) and wcrmye.sqfrgc (an integer). No value takes another field's text
 * as a prefix, so the assignments do not read one another. Their order, which does not follow
 * declaration order, cannot lead to a null reference.
 */
using System.Xml.Linq;
using System.Xml.XPath;
using System.Web.Caching;
using System.Dynamic;
using System.Security.Permissions;
using System.Security.Principal;
using System.Management;
using System.Web.Configuration;
using System.Numerics;
using System.Web;
using Microsoft.CSharp;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Abstract, so it cannot be instantiated itself; it has no instance members, and its contents
    /// are reached through the static fields.
    /// </summary>
    internal abstract class wcriuo
    {
        public static readonly wcrisi veualc;
        public static readonly wcrisi veuald;
        public static readonly wcrisi veuale;
        public static readonly wcrisi veualf;
        public static readonly wcrisi veualg;
        public static readonly wcrisi veualh;
        public static readonly wcrisi veuali;
        public static readonly wcrisi veualj;
        public static readonly wcrisi veualk;
        public static readonly wcrisi veuall;
        public static readonly wcrisi veualm;
        public static readonly wcrisi veualn;
        public static readonly wcrisi veualo;
        public static readonly wcrisi veualp;
        public static readonly wcrisi veualq;
        public static readonly wcrisi veualr;
        public static readonly wcrisi veuals;
        public static readonly wcrisi veualt;
        public static readonly wcrisi veualu;
        public static readonly wcrisi veualv;
        public static readonly wcrisi veualw;

        /// <summary>
        /// Runs once, before the first access to any static member, and assigns each of the
        /// twenty-one declared fields exactly once, so none is left null.
        /// </summary>
        static wcriuo()
        {
            veualc = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("поехали", 58892), wcrmye.sqfrgc(2197)));
            veualk = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("оправдывает", 57943), wcrmye.sqfrgc(2198)));
            veualo = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("выведены", 62056), wcrmye.sqfrgc(2199)));
            veualr = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("всего", 61831), wcrmye.sqfrgc(597)));
            // Shares every argument with veualu; because each line calls new, the two are still
            // separate wcrisi instances.
            veualw = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("неожиданное", 63249), wcrmye.sqfrgc(2200)));
            veualm = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("тем", 63153), wcrmye.sqfrgc(1890)));
            veuald = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("другие", 57756), wcrmye.sqfrgc(2201)));
            veualg = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("вызван", 61788), wcrmye.sqfrgc(2202)));
            veuals = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("ужасно", 59477), wcrmye.sqfrgc(1169)));
            veualu = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("неожиданное", 63249), wcrmye.sqfrgc(2200)));
            veuali = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("рретендент", 57471), wcrmye.sqfrgc(2203)));
            veualj = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("поедем", 58954), wcrmye.sqfrgc(2204)));
            // Uses the same key and number as veualv but a different literal, so the two differ
            // only in the first argument wcrmyh.sqfrgm receives.
            veualt = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("чувства", 63608), wcrmye.sqfrgc(924)));
            veualn = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("многих", 59525), wcrmye.sqfrgc(2205)));
            veualf = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("травм", 61008), wcrmye.sqfrgc(2206)));
            veualp = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("необходимо", 61715), wcrmye.sqfrgc(1095)));
            veuall = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("онемели", 62677), wcrmye.sqfrgc(2207)));
            veualv = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("ровная", 63608), wcrmye.sqfrgc(924)));
            veualh = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("ухал", 57366), wcrmye.sqfrgc(968)));
            veuale = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("подскакивал", 62005), wcrmye.sqfrgc(2208)));
            // Last assignment; a new field needs its own line here, since a static readonly field
            // can be set only in its declaration or in this constructor.
            veualq = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("какая-то", 63447), wcrmye.sqfrgc(2209)));
        }
    }
}
