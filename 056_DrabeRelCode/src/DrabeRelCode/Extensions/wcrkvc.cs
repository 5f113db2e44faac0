/*
 * Holds a wcrktv and a wcrksc that are fixed at construction. yyevjr places both into a wcrkrw
 * array, and wcrkua turns that array into the returned wcrksb.
 */
using DrabeRelCode;
using DrabeRelCode.Helpers;

namespace DrabeRelCode.Extensions {
    internal sealed class wcrkvc : wcrkrw {
        private  wcrktv  first ;
        private  wcrksc  second ;

        public wcrkvc( wcrktv  firstValue,  wcrksc  secondValue) {
            first = firstValue;
            second = secondValue;
        }

        public  wcrktv  vsjqgu { get {
return first ;
} }

        public  wcrksc  vsjqgv { get {
return second ;
} }

        public override  wcrksb yyevjr() {
             // The array size and both slot positions come from wcrmye.sqfrgc, so the layout
             // depends on what it returns.
             wcrkrw[] items = new  wcrkrw [wcrmye.sqfrgc(9)];
            items[wcrmye.sqfrgc(3)] = first;
            items[wcrmye.sqfrgc(2)] = second;
            return new wcrkua( items);
        }
    } ;
}
