/*
 * Wraps a shygof stream and adjusts its bytes and dictionary in place. Creating it from an
 * existing shygof runs DecodeData, which replaces the stored bytes with the output of
 * shygri.dlvswn and drops the parameters entry that drove the conversion. bcxqci puts a fixed
 * header and trailer around the bytes. whdeop and xmhaml can each run the gssdth transform, each
 * guarded by a marker entry so that it is applied only once. Every path that replaces the bytes
 * then refreshes an entry from qhavni.bnrhmd, so the dictionary matches the current data.
 */
using System;

using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions {
    internal sealed class shygsr: shygof {
        internal shygzy rgqjnq;
        /// <summary>
        /// A null owner gives the base a null document instead of failing on the member access.
        /// </summary>
        internal shygsr(shygpb owner) : base(owner != null ? owner.vqooly : null) {
        }
        public shygsr(shygog document) : base(document) {
        }
        public shygsr(shygof source) : base(source) {
            DecodeData();
        }
        /// <summary>
        /// Each early return leaves the stream exactly as received: no data object, no bytes, no
        /// parameters entry, or a null result from dlvswn.
        /// </summary>
        private void DecodeData() {
            if (this.qhavni == null) {
                return;
            }
            if (this.qhavni.bnrhmf == null) {
                return;
            }
            shygom parameters = this.qhavnh[shyhme.dpdmfv("HW9URkhjbF0mej4P", 62523)];
            if (parameters == null) {
                return;
            }
            byte[] array = shygri.dlvswn(this.qhavni.bnrhmf, parameters, shygrg.wfacsn(this.qhavni));
            if (array == null) {
                return;
            }
            // The parameters entry is removed only after a successful decode, so the dictionary no
            // longer describes a conversion the bytes have already been through.
            this.qhavnh.Remove(shyhme.dpdmfv("HW9URkhjbF0mej4P", 62523));
            this.qhavni.bnrhmf = array;
            this.qhavnh.rkkeli(shyhme.dpdmfv("G29DSUJZb1k7", 59804), this.qhavni.bnrhmd);
        }
        internal void bcxqci() {
            if (this.qhavni == null) {
                return;
            }
            byte[] bnrhmf = this.qhavni.bnrhmf;
            int num = bnrhmf.Length;
            // Empty data is left alone, and data already starting with the two header bytes
            // written below is not wrapped again, so repeated calls change nothing.
            if (num == 0 || (bnrhmf[shyhmb.dpdmfl(3)] == shyhmb.dpdmfl(173) && bnrhmf[shyhmb.dpdmfl(2)] == shyhmb.dpdmfl(15))) {
                return;
            }
            // The new buffer holds the original bytes plus room for the header and trailer, and
            // the copy places the original bytes right after the header.
            byte[] array = new byte[num + shyhmb.dpdmfl(9) + shyhmb.dpdmfl(20)];
            array[shyhmb.dpdmfl(3)] = (byte)shyhmb.dpdmfl(173);
            array[shyhmb.dpdmfl(2)] = (byte)shyhmb.dpdmfl(15);
            Array.Copy(bnrhmf, shyhmb.dpdmfl(3), array, shyhmb.dpdmfl(9), num);
            array[num + shyhmb.dpdmfl(9)] = (byte)shyhmb.dpdmfl(75);
            array[num + shyhmb.dpdmfl(20)] = (byte)shyhmb.dpdmfl(202);
            array[num + shyhmb.dpdmfl(10)] = (byte)shyhmb.dpdmfl(15);
            this.qhavni.bnrhmf = array;
            this.qhavnh.rkkeli(shyhme.dpdmfv("GW5VSUZ7aF9PbyA=", 62217), this.qhavni.bnrhmd);
        }
        internal override void xmhaml(shygqu writer) {
            // rgqjnq gets its xpgjfx call first, before the data adjustments and the base write.
            if (this.rgqjnq != null) {
                this.rgqjnq.xpgjfx();
            }
            if (this.qhavni != null) {
                // The transform runs only when the bosilt option is on and the marker entry still
                // reads back empty; setting the marker afterwards keeps a later write from
                // transforming the bytes a second time.
                if (vqooly.rocafx.bosilt && this.qhavnh.rkkekv(shyhme.dpdmfv("GWoNCkNpYE4rejYu", 60786)).Length == 0) {
                    this.qhavni.bnrhmf = shygri.hysbkx.gssdth(this.qhavni.bnrhmf, rgqjln.rocafx.bosilv);
                    this.qhavnh.rkkelk(shyhme.dpdmfv("GWoNCkNpYE4rejYu", 60786), shyhme.dpdmfv("UQ1gCllrcEguNTk=", 60626));
                }
                this.qhavnh.rkkeli(shyhme.dpdmfv("G29DSUJZb1k7", 63098), this.qhavni.bnrhmd);
            }
            // Entries are updated before the base write so that they are written out with the
            // current bytes.
            base.xmhaml(writer);
        }
        internal override shygnx ysnkof {
            get {
                return shygsr.sdujml.hplhcb;
            }
        }
        public bool whdeop {
            set {
                // Assigning false does nothing, and assigning true does nothing when the marker
                // entry already exists.
                if (!value) {
                    return;
                }
                if (this.qhavnh[shyhme.dpdmfv("G29URkhjbF0tai4P", 63145)] != null) {
                    return;
                }
                byte[] array = shygri.hysbkx.gssdth(this.qhavni.bnrhmf, rgqjln.rocafx.bosilv);
                this.qhavni.bnrhmf = array;
                this.qhavnh.rkkeli(shyhme.dpdmfv("G29DSUJZb1k7", 62336), this.qhavni.bnrhmd);
                this.qhavnh.rkkelk(shyhme.dpdmfv("G29URkhjbF0tai4P", 63145), shyhme.dpdmfv("UQ1gCUlrZVk3ez4z", 58763));
            }
        }
        internal sealed class sdujml : shygof.ifvygc.vunupq {
            private static shygnx descriptor;
            /// <summary>
            /// Created once from sdujml's type and cached in the static field, following the same
            /// pattern as shygsq.iyeqjo.
            /// </summary>
            public static shygnx hplhcb {
                get {
                    shygnx hplhcb;
                    if ((hplhcb = descriptor) != null) {
                        hplhcb = descriptor;
                    } else {
                        hplhcb = shygnv.vlhnvj(typeof(sdujml));
                        descriptor = hplhcb;
                    }
                    return hplhcb;
                }
            }
        }
    }
}
