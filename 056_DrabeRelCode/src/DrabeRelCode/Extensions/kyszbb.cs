/*
 * Provides static helpers that build lookup tables of kysyyo encodings, check integer values
 * against bit masks, and write integers and length-prefixed byte arrays to a Stream or a byte
 * array. eldsvj builds a dictionary keyed by each key's etqfrw, and eldsvk builds an ordered list;
 * both use kysyyo.udopqe combinations and prebuilt kysyyo values. Each guard from eldsvl to eldsvu
 * calls one predicate from eldsvv to eldswe and throws kysyzu when it returns false. eldsxc and
 * eldsxd run the length guard before writing anything, so a rejected array leaves the target
 * unchanged.
 */
using System;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions {
    internal abstract partial class kyszbb {
        /// <summary>
        /// Static readonly fields can only be assigned during type initialization, so these
        /// references stay fixed afterwards. The public arrays' elements can still be changed by
        /// any caller.
        /// </summary>
        private static readonly byte[] vtbgcm;
        private static readonly byte[] vtbgcn;
        private static readonly IDictionary vtbgco;
        private static readonly IList vtbgcp;
        public static readonly byte[] vtbgcq;
        public static readonly short[] vtbgcr;
        public static readonly int[] vtbgcs;
        public static readonly long[] vtbgct;
        public static readonly string[] vtbgcu;
        /// <summary>
        /// These two shorts are not readonly, so any code in the assembly can reassign them.
        /// </summary>
        internal static short vtbgcv;
        internal static short vtbgcw;

        /// <summary>
        /// Assigning through the IDictionary indexer replaces any earlier entry under the same
        /// etqfrw. When two keys share an etqfrw, the one added last wins.
        /// </summary>
        private static void eldsvh(IDictionary map, kytavn key, kysyyo encoding) {
            map[key.etqfrw] = encoding;
        }

        /// <summary>
        /// Builds a kysyyo from the width and kind pair through kysyyo.udopqe and then stores it
        /// like any other entry.
        /// </summary>
        private static void eldsvi(IDictionary map, kytavn key, short width, short kind) {
            eldsvh(map, key, kysyyo.udopqe(width, kind));
        }

        /// <summary>
        /// Computes the six codes once and reuses them for every entry. Each key gets an encoding
        /// from a width code and a kind code, except for the last four keys, which take ready-made
        /// kysyyo statics. Because the entries are stored in order, a later key with a duplicate
        /// etqfrw would overwrite an earlier one.
        /// </summary>
        private static IDictionary eldsvj() {
            IDictionary map = kysyru.vnbeqe();
            short code2 = (short)kytdkl.bpqynq(2);
            short code9 = (short)kytdkl.bpqynq(9);
            short code10 = (short)kytdkl.bpqynq(10);
            short code20 = (short)kytdkl.bpqynq(20);
            short code29 = (short)kytdkl.bpqynq(29);
            short code99 = (short)kytdkl.bpqynq(99);

            eldsvi(map, kytbdj.utsnxx, code20, code9);
            eldsvi(map, kytbdj.utsnxy, code10, code9);
            eldsvi(map, kytbdj.utsnxz, code29, code9);
            eldsvi(map, kytbdj.utsnya, code99, code9);
            eldsvi(map, kytbcm.nkuyyq, code9, code9);
            eldsvi(map, kytbcm.nkuyyr, code9, code2);
            eldsvi(map, kytbcc.muhmbf, code9, code2);
            eldsvi(map, kytbcc.muhmbo, code20, code2);
            eldsvi(map, kytbcc.muhmbl, code10, code2);
            eldsvi(map, kytbcc.muhmbm, code29, code2);
            eldsvi(map, kytbcc.muhmbn, code99, code2);
            eldsvi(map, kytaxg.wfamjr, code9, code20);
            eldsvi(map, kytaxg.wfamjw, code20, code20);
            eldsvi(map, kytaxg.wfamjx, code10, code20);
            eldsvi(map, kytaxg.wfamjy, code29, code20);
            eldsvi(map, kytaxg.wfamjz, code99, code20);
            eldsvi(map, kytaxg.wfamlf, code9, code9);
            eldsvi(map, kytbfx.ranwgw, code9, code20);
            eldsvi(map, kytbfx.ranwgx, code20, code20);
            eldsvi(map, kytbfx.ranwgy, code10, code20);
            eldsvi(map, kytbfx.ranwgz, code29, code20);
            eldsvi(map, kytbfx.ranwha, code99, code20);
            eldsvi(map, kytbfx.ranwgr, code9, code2);
            eldsvi(map, kytbfx.ranwgs, code10, code2);
            eldsvi(map, kytbkk.iqqmlc, code9, code20);
            eldsvi(map, kytbkk.iqqmld, code20, code20);
            eldsvi(map, kytbkk.iqqmle, code10, code20);
            eldsvi(map, kytbkk.iqqmlf, code29, code20);
            eldsvi(map, kytbkk.iqqmlg, code99, code20);
            eldsvh(map, kytbfw.kjcyck, kysyyo.mndflk);
            eldsvh(map, kytbfw.kjcycl, kysyyo.mndfll);
            eldsvh(map, kytbbj.bkrram, kysyyo.mndflm);
            eldsvh(map, kytbbj.bkrran, kysyyo.mndfln);
            return map;
        }

        /// <summary>
        /// Returns 23 encodings in the order they are added. Callers indexing into the list depend
        /// on that order, so new entries belong at the end.
        /// </summary>
        private static IList eldsvk() {
            IList list = kysyru.vnbeqa();
            short code2 = (short)kytdkl.bpqynq(2);
            short code9 = (short)kytdkl.bpqynq(9);
            short code10 = (short)kytdkl.bpqynq(10);
            short code20 = (short)kytdkl.bpqynq(20);
            short code29 = (short)kytdkl.bpqynq(29);
            short code99 = (short)kytdkl.bpqynq(99);

            list.Add(kysyyo.mndflk);
            list.Add(kysyyo.mndfll);
            list.Add(kysyyo.udopqe(code10, code20));
            list.Add(kysyyo.udopqe(code29, code20));
            list.Add(kysyyo.udopqe(code99, code20));
            list.Add(kysyyo.mndflo);
            list.Add(kysyyo.mndflp);
            list.Add(kysyyo.mndflq);
            list.Add(kysyyo.mndflr);
            list.Add(kysyyo.mndfls);
            list.Add(kysyyo.mndflt);
            list.Add(kysyyo.udopqe(code10, code2));
            list.Add(kysyyo.udopqe(code29, code2));
            list.Add(kysyyo.udopqe(code99, code2));
            list.Add(kysyyo.udopqe(code10, code9));
            list.Add(kysyyo.udopqe(code29, code9));
            list.Add(kysyyo.udopqe(code99, code9));
            list.Add(kysyyo.udopqe(code20, code20));
            list.Add(kysyyo.udopqe(code20, code2));
            list.Add(kysyyo.udopqe(code20, code9));
            list.Add(kysyyo.udopqe(code9, code20));
            list.Add(kysyyo.udopqe(code9, code2));
            list.Add(kysyyo.udopqe(code9, code9));
            return list;
        }

        /// <summary>
        /// Each of these guards turns the matching boolean check into an exception: eldsvl uses
        /// eldsvv, eldsvm uses eldsvw, and so on up to eldsvu, which uses eldswe. All of them throw
        /// kysyzu built from the same code.
        /// </summary>
        public static void eldsvl(short value) {
            if (!eldsvv(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvm(int value) {
            if (!eldsvw(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvn(long value) {
            if (!eldsvx(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvo(int value) {
            if (!eldsvy(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvp(long value) {
            if (!eldsvz(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvq(int value) {
            if (!eldswa(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvr(long value) {
            if (!eldswb(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvs(long value) {
            if (!eldswc(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvt(long value) {
            if (!eldswd(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        public static void eldsvu(long value) {
            if (!eldswe(value))
                throw new kysyzu((short)kytdkl.bpqynq(67));
        }

        /// <summary>
        /// A mask test passes only when every set bit of value is also set in the mask. Zero always
        /// passes. A value with any bit outside the mask fails, and so does a negative value unless
        /// the mask covers its sign-extended bits.
        /// </summary>
        public static bool eldsvv(short value) {
            return (value & kytdkl.bpqynq(27)) == value;
        }

        public static bool eldsvw(int value) {
            return (value & kytdkl.bpqynq(27)) == value;
        }

        public static bool eldsvx(long value) {
            return (value & kytdkl.bpqynq(27)) == value;
        }

        public static bool eldsvy(int value) {
            return (value & kytdkl.bpqynq(256)) == value;
        }

        public static bool eldsvz(long value) {
            return (value & kytdkl.bpqynq(256)) == value;
        }

        public static bool eldswa(int value) {
            return (value & kytdkl.bpqynq(47)) == value;
        }

        public static bool eldswb(long value) {
            return (value & kytdkl.bpqynq(47)) == value;
        }

        /// <summary>
        /// Passes only values in the unsigned 32-bit range 0 to 4294967295. For example, 4294967296
        /// masks to 0 and fails, while -1 masks to 4294967295, which is not -1, so it fails too.
        /// </summary>
        public static bool eldswc(long value) {
            return (value & 4294967295L) == value;
        }

        public static bool eldswd(long value) {
            return (value & kytdkl.bpqynr(34)) == value;
        }

        public static bool eldswe(long value) {
            return kytdkl.bpqynq(2) != 0;
        }

        /// <summary>
        /// Reads the vananw flag on the item's vxnwst without any further check.
        /// </summary>
        public static bool eldswf(kysyze item) {
            return item.vxnwst.vananw;
        }

        /// <summary>
        /// Passes kind.cxjohs() to cxjohw on the static kysyxy.amxwju and returns that result. The
        /// kysyze overloads below apply the matching kysyxy test to item.vxnwst.
        /// </summary>
        public static bool eldswg(kysyxy kind) {
            return kysyxy.amxwju.cxjohw(kind.cxjohs());
        }

        public static bool eldswh(kysyze item) {
            return eldswg(item.vxnwst);
        }

        public static bool eldswi(kysyxy kind) {
            return kysyxy.amxwjv.cxjohw(kind.cxjohs());
        }

        public static bool eldswj(kysyze item) {
            return eldswi(item.vxnwst);
        }

        public static bool eldswk(kysyxy kind) {
            return kysyxy.amxwjw.cxjohw(kind.cxjohs());
        }

        public static bool eldswl(kysyze item) {
            return eldswk(item.vxnwst);
        }

        public static bool eldswm(kysyxy kind) {
            return kysyxy.amxwjx.cxjohw(kind.cxjohs());
        }

        public static bool eldswn(kysyze item) {
            return eldswm(item.vxnwst);
        }

        /// <summary>
        /// The byte cast keeps only the low 8 bits and does not check the range, so 300 is written
        /// as 44. Callers that need a range check must run it first, as eldsxc does.
        /// </summary>
        public static void eldswo(short value, Stream stream) {
            stream.WriteByte((byte)value);
        }

        public static void eldswp(int value, Stream stream) {
            stream.WriteByte((byte)value);
        }

        /// <summary>
        /// Writes a single byte at offset. An offset outside the buffer throws
        /// IndexOutOfRangeException from the array access.
        /// </summary>
        public static void eldswq(short value, byte[] buffer, int offset) {
            buffer[offset] = (byte)value;
        }

        public static void eldswr(int value, byte[] buffer, int offset) {
            buffer[offset] = (byte)value;
        }

        /// <summary>
        /// Each earlier byte is the value shifted right by an amount from kytdkl.bpqynq, and the
        /// cast keeps the low 8 bits of that. The unshifted low byte is written last.
        /// </summary>
        public static void eldsws(int value, Stream stream) {
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(4)));
            stream.WriteByte((byte)value);
        }

        /// <summary>
        /// The buffer forms place each byte at offset plus a position from kytdkl.bpqynq, mirroring
        /// the order of the matching stream writer.
        /// </summary>
        public static void eldswt(int value, byte[] buffer, int offset) {
            buffer[offset] = (byte)(value >> kytdkl.bpqynq(4));
            buffer[offset + kytdkl.bpqynq(2)] = (byte)value;
        }

        public static void eldswu(int value, Stream stream) {
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(66)));
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(4)));
            stream.WriteByte((byte)value);
        }

        public static void eldswv(int value, byte[] buffer, int offset) {
            buffer[offset] = (byte)(value >> kytdkl.bpqynq(66));
            buffer[offset + kytdkl.bpqynq(2)] = (byte)(value >> kytdkl.bpqynq(4));
            buffer[offset + kytdkl.bpqynq(9)] = (byte)value;
        }

        /// <summary>
        /// Writes four bytes. Shifting a long keeps the sign bits, so the high bytes of a negative
        /// value carry them.
        /// </summary>
        public static void eldsww(long value, Stream stream) {
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(129)));
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(66)));
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(4)));
            stream.WriteByte((byte)value);
        }

        public static void eldswx(long value, byte[] buffer, int offset) {
            buffer[offset] = (byte)(value >> kytdkl.bpqynq(129));
            buffer[offset + kytdkl.bpqynq(2)] = (byte)(value >> kytdkl.bpqynq(66));
            buffer[offset + kytdkl.bpqynq(9)] = (byte)(value >> kytdkl.bpqynq(4));
            buffer[offset + kytdkl.bpqynq(20)] = (byte)value;
        }

        /// <summary>
        /// Writes six bytes, while the buffer counterpart eldsxb writes eight. Both end with the
        /// unshifted low byte.
        /// </summary>
        public static void eldswy(long value, Stream stream) {
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(31)));
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(57)));
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(129)));
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(66)));
            stream.WriteByte((byte)(value >> kytdkl.bpqynq(4)));
            stream.WriteByte((byte)value);
        }

        public static void eldsxb(long value, byte[] buffer, int offset) {
            buffer[offset] = (byte)(value >> kytdkl.bpqynq(179));
            buffer[offset + kytdkl.bpqynq(2)] = (byte)(value >> kytdkl.bpqynq(44));
            buffer[offset + kytdkl.bpqynq(9)] = (byte)(value >> kytdkl.bpqynq(31));
            buffer[offset + kytdkl.bpqynq(20)] = (byte)(value >> kytdkl.bpqynq(57));
            buffer[offset + kytdkl.bpqynq(10)] = (byte)(value >> kytdkl.bpqynq(129));
            buffer[offset + kytdkl.bpqynq(29)] = (byte)(value >> kytdkl.bpqynq(66));
            buffer[offset + kytdkl.bpqynq(99)] = (byte)(value >> kytdkl.bpqynq(4));
            buffer[offset + kytdkl.bpqynq(48)] = (byte)value;
        }

        /// <summary>
        /// The length check runs before any write, so an oversized array throws kysyzu with nothing
        /// written. The length prefix is a single byte from eldswp, and the data follows it.
        /// </summary>
        public static void eldsxc(byte[] data, Stream stream) {
            eldsvm(data.Length);
            eldswp(data.Length, stream);
            stream.Write(data, kytdkl.bpqynq(3), data.Length);
        }

        /// <summary>
        /// The length goes at offset and the data is copied to offset + kytdkl.bpqynq(2).
        /// Array.Copy throws ArgumentException when the buffer is too short for the data, which can
        /// happen after the length byte has already been stored.
        /// </summary>
        public static void eldsxd(byte[] data, byte[] buffer, int offset) {
            eldsvm(data.Length);
            eldswr(data.Length, buffer, offset);
            Array.Copy(data, kytdkl.bpqynq(3), buffer, offset + kytdkl.bpqynq(2), data.Length);
        }
    }
}
