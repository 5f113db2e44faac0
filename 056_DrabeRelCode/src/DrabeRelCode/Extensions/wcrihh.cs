/*
 * Overrides nrarah so each read returns a string built by wcriuv.qibeqg from two values computed
 * on the fly.
 */
namespace DrabeRelCode.Extensions {
    internal sealed class wcrihh : wcrieg {
        public override string nrarah {
            get {
                return wcriuv.qibeqg(wcrmyh.sqfrgm("HCR", 62199), wcrmye.sqfrgc(546));
            }
        }
    }
}
