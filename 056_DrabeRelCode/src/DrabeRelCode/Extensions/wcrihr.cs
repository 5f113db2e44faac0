/*
 * Builds a fixed array of fourteen keys and records them, through the inherited fqmlam, as one
 * entry in cgbwqw. Each key comes from passing a readable name and a number to wcrmyh.sqfrgm, a
 * second number to wcrmye.sqfrgc, and both results to wcriuv.qibeqg.
 */
using System;
using DrabeRelCode.Extensions;
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrihr : wcrihp
    {
        public wcrihr(wcrijw data) : base(data)
        {
        }
        public override void xjcayz()
        {
            // The keys are built only when xjcayz runs, so each call produces a fresh array in the
            // order listed.
            var keys = new[]
            {
                        wcriuv.qibeqg(wcrmyh.sqfrgm("MachineName", 57537), wcrmye.sqfrgc(605)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("Username", 63322), wcrmye.sqfrgc(606)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("LoggedIn", 60645), wcrmye.sqfrgc(607)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("Now", 59266), wcrmye.sqfrgc(608)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("OSVersion", 61607), wcrmye.sqfrgc(609)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("Platform", 59105), wcrmye.sqfrgc(471)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("SystemDirectory", 61890), wcrmye.sqfrgc(610)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("UserInteractive", 59558), wcrmye.sqfrgc(611)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("WorkingSet", 60005), wcrmye.sqfrgc(612)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("Version", 57444), wcrmye.sqfrgc(299)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("Is64BitOS", 58131), wcrmye.sqfrgc(613)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("Is64BitProcess", 58417), wcrmye.sqfrgc(614)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("ProcessorCount", 60923), wcrmye.sqfrgc(615)),
                        wcriuv.qibeqg(wcrmyh.sqfrgm("TickCount", 61354), wcrmye.sqfrgc(616)),
            };
            // The entry key and the key passed to fqmlam are built separately, with the numbers
            // 59412 and 62638.
            this.cgbwqw.yipeux(wcriuv.qibeqg(wcrmyh.sqfrgm("Environment", 59412), wcrmye.sqfrgc(617)), this.fqmlam(keys, wcriuv.qibeqg(wcrmyh.sqfrgm("Environment", 62638), wcrmye.sqfrgc(618))));
        }
    }
}
