/*
 * Builds a font object whose dictionary is filled at construction and whose embedded file stream
 * is produced later by xjbnan. Both populating constructors set the same entries: several values
 * under fixed keys, and a nested shygof holding three entries that is stored under its own key.
 * They also keep the descriptor in urplwk, register it through vqooly.rgqjkx.rbxsls and reference
 * it by its vqoolw. xjbnan must run after such a constructor, since it reads the program bytes
 * through urplwk and writes the new stream's reference back into it. The nested iyeqjo class lists
 * the dictionary key names and, through ysnkof, supplies the cached key descriptor.
 */
using System;

using DrabeRelCode.Extensions;

namespace DrabeRelCode.Extensions {
    internal sealed class shygsq : shygta {
        /// <summary>
        /// Only passes the document to the base; none of the entries, the descriptor or rgqjoc are
        /// set here.
        /// </summary>
        public shygsq(shygog document) : base(document) {
        }
        public shygsq(shygog document, shygtc descriptor, shygyt font) : base(document) {
            qhavnh.rkkelk(shyhme.dpdmfv("ATUWSkJ9cGJJIQ==", 59162), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 61435));
            qhavnh.rkkelk(shyhme.dpdmfv("ATUWSkJ9cGJJIQ==", 59374), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 59885));
            shygof systemInfo = new shygof();
            systemInfo.qhavnh.rkkelq(shyhme.dpdmfv("HH1wN3I=", 58906), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 62444));
            systemInfo.qhavnh.rkkelq(shyhme.dpdmfv("HH1wN3I=", 59329), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 57653));
            systemInfo.qhavnh.rkkeli(shyhme.dpdmfv("GHBLekFMZlI=", 57815), shyhmb.dpdmfl(3));
            // systemInfo is stored only after its three entries are filled, so the stored object
            // is already complete.
            qhavnh.rkkelr(shyhme.dpdmfv("E3FSMw==", 61282), systemInfo);
            qhavnh.rkkelk(shyhme.dpdmfv("ATUWSkJ9cGJJIQ==", 63402), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 62444));
            urplwk = descriptor;
            vqooly.rgqjkx.rbxsls(descriptor);
            qhavnh[shyhme.dpdmfv("H2F8Wkh7bFU=", 59407)] = descriptor.vqoolw;
            // rgqjoc is taken from the font here, whereas the byte-array constructor sets it from
            // a fixed value.
            rgqjoc = font.ltvrxl.xttswr;
        }
        public shygsq(shygog document, shygtc descriptor, byte[] data) : base(document) {
            qhavnh.rkkelk(shyhme.dpdmfv("ATUWSkJ9cGJJIQ==", 57877), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 61533));
            qhavnh.rkkelk(shyhme.dpdmfv("ATUWSkJ9cGJJIQ==", 57498), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 61568));
            shygof systemInfo = new shygof();
            systemInfo.qhavnh.rkkelq(shyhme.dpdmfv("HH1wN3I=", 62289), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 58253));
            systemInfo.qhavnh.rkkelq(shyhme.dpdmfv("HH1wN3I=", 60309), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 58275));
            systemInfo.qhavnh.rkkeli(shyhme.dpdmfv("GHBLekFMZlI=", 57594), shyhmb.dpdmfl(3));
            qhavnh.rkkelr(shyhme.dpdmfv("E3FSMw==", 58384), systemInfo);
            qhavnh.rkkelk(shyhme.dpdmfv("ATUWSkJ9cGJJIQ==", 60265), shyhme.dpdmfv("QFQmd3NTNSAmMQ==", 58253));
            urplwk = descriptor;
            vqooly.rgqjkx.rbxsls(descriptor);
            qhavnh[shyhme.dpdmfv("H2F8Wkh7bFU=", 59840)] = descriptor.vqoolw;
            rgqjoc = (shygno)shyhmb.dpdmfl(2);
        }
        internal override void xjbnan() {
            base.xjbnan();
            shygvs program;
            // When ivokjn is null the descriptor's program is used as it stands; otherwise nqhico
            // derives the program to embed, using rgqjoa.megfih and a flag computed from
            // shyhmb.dpdmfl(2).
            if (this.urplwk.rgqjoe.suxmfp.ivokjn == null) {
                program = this.urplwk.rgqjoe.suxmfp;
            } else {
                program = this.urplwk.rgqjoe.suxmfp.nqhico(rgqjoa.megfih, shyhmb.dpdmfl(2) != 0);
            }
            byte[] data = program.jxmekn.kgrimr;
            shygof fontFile = new shygof(vqooly);
            vqooly.rocaft.pdtgbl(fontFile);
            // The descriptor receives the new stream's vqoolw, so it refers to this stream.
            this.urplwk.qhavnh[shyhme.dpdmfv("", 58728)] = fontFile.vqoolw;
            // This length is taken before any transform, so it keeps the size of the raw program
            // bytes.
            fontFile.qhavnh[shyhme.dpdmfv("", 63742)] = new shygok(data.Length);
            // Unless the rocafx.bosilw option is set, the bytes pass through gssdth with the
            // bosilv setting, and an entry naming the applied transform is added.
            if (!vqooly.rocafx.bosilw) {
                data = shygri.hysbkx.gssdth(data, rgqjln.rocafx.bosilv);
                fontFile.qhavnh[shyhme.dpdmfv("IEFXLWtwWBY=", 62097)] = new shygop(shyhme.dpdmfv("RU99JXhyVQ==", 58124));
            }
            // Recorded after the optional transform, so it equals the raw length when no transform
            // ran and the transformed size otherwise.
            fontFile.qhavnh[shyhme.dpdmfv("GGF8KU1pYlc=", 57495)] = new shygok(data.Length);
            // The content is set last, after every dictionary entry that describes it.
            fontFile.somxbp(data);
        }
        internal override shygnx ysnkof {
            get {
                return shygsq.iyeqjo.shkbxu;
            }
        }
        public string dmhupj {
            set {
                qhavnh.rkkelk(shyhme.dpdmfv("E2ReCE5xZmVfPg==", 61742), value);
            }
            get {
                return qhavnh.rkkekv(shyhme.dpdmfv("HGVTAk5rZVw=", 61161));
            }
        }
        public sealed class iyeqjo : shygta.pavxvf {
            private static shygnx descriptor;
            /// <summary>
            /// Built on first access by shygnv.vlhnvj from iyeqjo's own type, then kept in the
            /// static field and returned on later calls.
            /// </summary>
            internal static shygnx shkbxu {
                get {
                    shygnx shkbxu;
                    if ((shkbxu = descriptor) != null) {
                        shkbxu = descriptor;
                    } else {
                        shkbxu = shygnv.vlhnvj(typeof(iyeqjo));
                        descriptor = shkbxu;
                    }
                    return shkbxu;
                }
            }
            /// <summary>
            /// Each constant is a dictionary key name; its shygni attribute combines shygnh flags
            /// with bitwise or, and for /FontDescriptor, /W and /W2 it also names a type.
            /// </summary>
            [
            shygni(shygnh.nqkqoq | shygnh.nqkqpq)
            ] public const string nlqccd = "/BaseFont";
            [
            shygni(shygnh.nqkqoq | shygnh.nqkqox | shygnh.nqkqpq)
            ] public const string nlqcce = "/CIDSystemInfo";
            [
            shygni(shygnh.nqkqoq | shygnh.nqkqox | shygnh.nqkqpg | shygnh.nqkqpj)
            ] public const string nlqccf = "/CIDToGIDMap";
            [
            shygni(shygnh.nqkqot)
            ] public const string nlqccg = "/DW";
            [
            shygni(shygnh.nqkqox)
            ] public const string nlqcch = "/DW2";
            [
            shygni(shygnh.nqkqoq | shygnh.nqkqox | shygnh.nqkqps, typeof(shygtc))
            ] public const string nlqcci = "/FontDescriptor";
            [
            shygni(shygnh.nqkqoq | shygnh.nqkqpq)
            ] public const string nlqbxe = "/Subtype";
            /// <summary>
            /// Only this key carries a fixed upidrw value in its attribute.
            /// </summary>
            [
            shygni(shygnh.nqkqoq | shygnh.nqkqpq, upidrw = "Font")
            ] public const string nlqbxf = "/Type";
            [
            shygni(shygnh.nqkqox, typeof(shygny))
            ] public const string nlqccj = "/W";
            [
            shygni(shygnh.nqkqox, typeof(shygny))
            ] public const string nlqcck = "/W2";
        }
    }
}
