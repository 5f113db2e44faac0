/*
 * Builds a fixed set of wcrisi values once, the first time the class is touched, and exposes them
 * as static readonly fields. Each value is made from the result of wcriuv.qibeqg, which is given
 * the outputs of wcrmyh.sqfrgm (a literal and an integer key) and wcrmye.sqfrgc (an integer). Most
 * values put the ToString text of an earlier value in front of that result. The fields therefore
 * form a three-level tree rooted at orxxuz, with orxxve and orxxwa as the inner nodes, and the
 * static constructor must assign each parent before its children.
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
    /// Sealed, with a private constructor and only static members, so it acts purely as a holder
    /// for the fields below and cannot be instantiated or subclassed from outside.
    /// </summary>
    internal sealed class wcriun
    {
        /// <summary>
        /// Root of the tree and the only field here built without a prefix; every other field's
        /// text starts, directly or through orxxve or orxxwa, with what this field's ToString
        /// returns.
        /// </summary>
        public static readonly wcrisi orxxuz;
        public static readonly wcrisi orxxva;
        public static readonly wcrisi orxxvb;
        public static readonly wcrisi orxxvc;
        public static readonly wcrisi orxxvd;
        /// <summary>
        /// Second-level node: orxxvf through orxxvz all take its ToString text as their prefix, so
        /// it must be assigned before any of them.
        /// </summary>
        public static readonly wcrisi orxxve;
        public static readonly wcrisi orxxvf;
        public static readonly wcrisi orxxvg;
        public static readonly wcrisi orxxvh;
        public static readonly wcrisi orxxvi;
        public static readonly wcrisi orxxvj;
        public static readonly wcrisi orxxvk;
        public static readonly wcrisi orxxvl;
        public static readonly wcrisi orxxvm;
        public static readonly wcrisi orxxvn;
        public static readonly wcrisi orxxvo;
        public static readonly wcrisi orxxvp;
        public static readonly wcrisi orxxvq;
        public static readonly wcrisi orxxvr;
        public static readonly wcrisi orxxvs;
        public static readonly wcrisi orxxvt;
        public static readonly wcrisi orxxvu;
        public static readonly wcrisi orxxvv;
        public static readonly wcrisi orxxvw;
        public static readonly wcrisi orxxvx;
        public static readonly wcrisi orxxvy;
        public static readonly wcrisi orxxvz;
        /// <summary>
        /// Second-level node whose piece uses the same arguments as orxxvh's, but placed after
        /// orxxuz's text rather than orxxve's; orxxwb through orxxwe sit under it.
        /// </summary>
        public static readonly wcrisi orxxwa;
        public static readonly wcrisi orxxwb;
        public static readonly wcrisi orxxwc;
        public static readonly wcrisi orxxwd;
        public static readonly wcrisi orxxwe;

        /// <summary>
        /// Private, so no instance can be created outside the class; every field is static anyway.
        /// </summary>
        private wcriun()
        {
        }

        /// <summary>
        /// Runs once, before the first access to any static member. Assignments run top to bottom,
        /// and that order matters: a parent read through ToString before its own assignment would
        /// still be null and throw a NullReferenceException.
        /// </summary>
        static wcriun()
        {
            // Here the result of wcriuv.qibeqg alone is the constructor argument, with nothing
            // placed in front of it.
            orxxuz = new wcrisi(wcriuv.qibeqg(wcrmyh.sqfrgm("данные", 62525), wcrmye.sqfrgc(1735)));
            // Pattern for every child: the parent's ToString text is joined with a new piece, and
            // because one operand is a string, the + yields a string that goes to the wcrisi
            // constructor. If wcrisi.ToString changes what it returns, every child's text changes
            // with it.
            orxxva = new wcrisi(orxxuz.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("данное", 63149), wcrmye.sqfrgc(2178)));
            orxxvb = new wcrisi(orxxuz.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("опаленных", 57896), wcrmye.sqfrgc(2179)));
            orxxvc = new wcrisi(orxxuz.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("подобной", 61118), wcrmye.sqfrgc(2180)));
            orxxvd = new wcrisi(orxxuz.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("ученая", 60395), wcrmye.sqfrgc(367)));
            orxxve = new wcrisi(orxxuz.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("сведения", 62622), wcrmye.sqfrgc(2181)));
            // Repeats exactly the arguments orxxve used for its own piece, so its text is orxxve's
            // text followed by the result of a call with those same arguments.
            orxxvf = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("сведения", 62622), wcrmye.sqfrgc(2181)));
            orxxvg = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("должны", 58797), wcrmye.sqfrgc(835)));
            // Same piece arguments as orxxwa and orxxwd; only the prefix differs (orxxve here,
            // orxxuz for orxxwa, orxxwa for orxxwd).
            orxxvh = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("доносился", 62909), wcrmye.sqfrgc(597)));
            orxxvi = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("одно", 62610), wcrmye.sqfrgc(2182)));
            orxxvj = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("подоконника", 58165), wcrmye.sqfrgc(2183)));
            orxxvk = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("трудностей", 61622), wcrmye.sqfrgc(2184)));
            orxxvl = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("тяжелых", 59260), wcrmye.sqfrgc(2185)));
            orxxvm = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("крайне", 60527), wcrmye.sqfrgc(2186)));
            orxxvn = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("нужно", 60207), wcrmye.sqfrgc(2187)));
            orxxvo = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("знаем", 57972), wcrmye.sqfrgc(2099)));
            orxxvp = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("аккуратно", 57623), wcrmye.sqfrgc(2188)));
            orxxvq = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("нельзя", 62270), wcrmye.sqfrgc(2189)));
            orxxvr = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("очень", 59438), wcrmye.sqfrgc(2190)));
            orxxvs = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("всей", 63065), wcrmye.sqfrgc(1867)));
            orxxvt = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("важно", 60143), wcrmye.sqfrgc(2191)));
            orxxvu = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("сложных", 61545), wcrmye.sqfrgc(2192)));
            orxxvv = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("паранормальных", 60042), wcrmye.sqfrgc(2193)));
            orxxvw = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("бедствий", 62291), wcrmye.sqfrgc(2194)));
            orxxvx = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("оправданным", 59748), wcrmye.sqfrgc(503)));
            orxxvy = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("сложными", 62102), wcrmye.sqfrgc(2195)));
            orxxvz = new wcrisi(orxxve.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("фальсификатор", 60009), wcrmye.sqfrgc(2196)));
            // Must stay after orxxuz and before orxxwb through orxxwe, which read its ToString.
            orxxwa = new wcrisi(orxxuz.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("доносился", 62909), wcrmye.sqfrgc(597)));
            // These four reuse, in order, the piece arguments of orxxve, orxxvg, orxxvh and
            // orxxvi, but with orxxwa's text as the prefix.
            orxxwb = new wcrisi(orxxwa.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("сведения", 62622), wcrmye.sqfrgc(2181)));
            orxxwc = new wcrisi(orxxwa.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("должны", 58797), wcrmye.sqfrgc(835)));
            orxxwd = new wcrisi(orxxwa.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("доносился", 62909), wcrmye.sqfrgc(597)));
            orxxwe = new wcrisi(orxxwa.ToString() + wcriuv.qibeqg(wcrmyh.sqfrgm("одно", 62610), wcrmye.sqfrgc(2182)));
        }
    }
}
