/*
 * Event data pairing a wcriio item with an Exception; both are set once in the constructor and
 * read through dstkey and dstkez.
 */
using System;

namespace DrabeRelCode.Extensions {
    internal sealed class wcrihj : EventArgs {
        private readonly wcriio item;
        private readonly Exception error;
        public wcriio dstkey {
            get {
                return item;
            }
        }
        public Exception dstkez {
            get {
                return error;
            }
        }
        public wcrihj(wcriio item, Exception error) {
            this.item = item;
            this.error = error;
        }
    }
}
