/*
 * Combines a wcrkvc pair with an optional wcrksc and a trailing wcrksc into one wcrksb. yyevjr
 * starts a wcrkrx from the pair, appends the optional part and then the trailing part, and wraps
 * the vector in wcrkua.
 */
using DrabeRelCode;
using DrabeRelCode.Helpers;

namespace DrabeRelCode.Extensions {
    internal sealed class wcrkvd : wcrkrw {
        private  wcrkvc  pair ;
        private  wcrksc  optionalPart ;
        private  wcrksc  trailingPart ;

        public  wcrkvc  wskwic { get {
return pair ;
} }

        public  wcrksc  wskwid { get {
return optionalPart ;
} }

        public  wcrksc  wskwie { get {
return trailingPart ;
} }

        public override  wcrksb yyevjr() {
             wcrkrw[] head = new  wcrkrw [wcrmye.sqfrgc(2)];
            head[wcrmye.sqfrgc(3)] = pair;
             wcrkrx vector = new wcrkrx(head);
            // When optionalPart is null it adds no entry, so the output holds only the pair and
            // the trailing entry.
            if ( optionalPart != null ) {
                 wcrkrw[] optionalItems = new  wcrkrw [wcrmye.sqfrgc(2)];
                optionalItems[wcrmye.sqfrgc(3)] = new wcrkui(wcrmye.sqfrgc(3), optionalPart);
                vector.cpfgwt(optionalItems);
            }
             // This entry is appended whether or not trailingPart is null. Its wcrkui takes
             // sqfrgc(9) rather than the sqfrgc(3) used for the optional part.
             wcrkrw[] trailingItems = new  wcrkrw [wcrmye.sqfrgc(2)];
            trailingItems[wcrmye.sqfrgc(3)] = new wcrkui(wcrmye.sqfrgc(9), trailingPart);
            vector.cpfgwt(trailingItems);
            return new wcrkua( vector);
        }
    } ;
}
