/*
 * Validates a two-part file header read through a wbbpzd reader and, if it passes, returns a
 * wbbpze decoding object whose later qhxwrh call yields a filled wbbqci. wcndxu resets the reader
 * position, runs ReadFileHeader to get the pixel offset, and only then builds the shared wbbqcj
 * state from reader.yiokmd and reader.yiokme. It wraps that state in a wbbqch, and ReadInfoHeader
 * fills both the state and decoding.ugdmgl. Any rejected field or thrown exception makes wcndxu
 * return null instead of a partly filled object.
 */
using System;

namespace DrabeRelCode.Extensions {
    /// <summary>
    /// Acts as the wbbpzc decoder, and wcndxu is its entry point; the two private readers must run
    /// in order because the second needs the pixel offset from the first.
    /// </summary>
    internal sealed class wbbqcg: wbbqco, wbbpzc {
        /// <summary>
        /// pixelOffset is assigned before any check so the out parameter is set on every early
        /// return; a 16-bit field must match a constant, and a 32-bit field cast to int must be at
        /// least reader.yiokme.
        /// </summary>
        private bool ReadFileHeader(wbbpzd reader, out int pixelOffset) {
            pixelOffset = wbbqdx.ivdtqr(3);

            if (reader.chiwwj(wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(2) != 0) != wbbqdx.ivdtqr(4112)) {
                return wbbqdx.ivdtqr(3) != 0;
            }

            if ((int)reader.chiwwi(wbbqdx.ivdtqr(9), wbbqdx.ivdtqr(3) != 0) < reader.yiokme) {
                return wbbqdx.ivdtqr(3) != 0;
            }

            pixelOffset = (int)reader.chiwwi(wbbqdx.ivdtqr(15), wbbqdx.ivdtqr(3) != 0);
            // Moves yiokmc forward by a further fixed amount before ReadInfoHeader reads the
            // header length.
            reader.yiokmc += wbbqdx.ivdtqr(134);
            return wbbqdx.ivdtqr(2) != 0;
        }

        /// <summary>
        /// Only three header lengths are accepted, and all fields are read before most checks run.
        /// </summary>
        private bool ReadInfoHeader(wbbpzd reader, wbbpze decoding, int pixelOffset) {
            uint headerSize = reader.chiwwi(wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(3) != 0);
            int headerLength = (int)headerSize;
            if (headerLength != wbbqdx.ivdtqr(31) && headerLength != wbbqdx.ivdtqr(242) && headerLength != wbbqdx.ivdtqr(165)) {
                return wbbqdx.ivdtqr(3) != 0;
            }

            uint width = reader.chiwwi(wbbqdx.ivdtqr(10), wbbqdx.ivdtqr(3) != 0);
            int height = (int)reader.chiwwi(wbbqdx.ivdtqr(4), wbbqdx.ivdtqr(3) != 0);
            int planes = reader.chiwwj(wbbqdx.ivdtqr(59), wbbqdx.ivdtqr(3) != 0);
            int bitCount = reader.chiwwj(wbbqdx.ivdtqr(134), wbbqdx.ivdtqr(3) != 0);
            int compression = (int)reader.chiwwi(wbbqdx.ivdtqr(78), wbbqdx.ivdtqr(3) != 0);
            int imageSize = (int)reader.chiwwi(wbbqdx.ivdtqr(41), wbbqdx.ivdtqr(3) != 0);
            int horizontalResolution = (int)reader.chiwwi(wbbqdx.ivdtqr(105), wbbqdx.ivdtqr(3) != 0);
            int verticalResolution = (int)reader.chiwwi(wbbqdx.ivdtqr(101), wbbqdx.ivdtqr(3) != 0);
            uint colorsUsed = reader.chiwwi(wbbqdx.ivdtqr(79), wbbqdx.ivdtqr(3) != 0);
            // The value read here is not kept.
            reader.chiwwi(wbbqdx.ivdtqr(1565), wbbqdx.ivdtqr(3) != 0);

            // A zero imageSize skips this bound; otherwise, with pixelOffset 54 and imageSize 100,
            // yiokme must be at least 154.
            if (imageSize != 0 && imageSize + pixelOffset > reader.yiokme) {
                return wbbqdx.ivdtqr(3) != 0;
            }

            // This cast throws if kkvkyd is not a wbbqcj, and the catch in wcndxu then turns that
            // into null.
            wbbqcj state = (wbbqcj)decoding.kkvkyd;
            if (compression != 0 && compression != wbbqdx.ivdtqr(20)) {
                return wbbqdx.ivdtqr(3) != 0;
            }

            // These state and ugdmgl writes happen before the planes and bitCount checks, so a
            // later rejection leaves them set; the caller then discards the object.
            state.ukglnu = pixelOffset;
            state.ukglns = reader.yiokmc + headerLength;
            // The sign of the raw height is kept here because only its absolute value is stored
            // below; for example, a height of -4 stores 4.
            state.ukglnt = height < wbbqdx.ivdtqr(3);
            decoding.ugdmgl.dbdhsl = width;
            // Math.Abs throws OverflowException for int.MinValue, which wcndxu catches and reports
            // as null.
            decoding.ugdmgl.dbdhsd = (uint)Math.Abs(height);
            decoding.ugdmgl.dbdhsg = horizontalResolution;
            decoding.ugdmgl.dbdhsk = verticalResolution;

            if (planes != wbbqdx.ivdtqr(2)) {
                return wbbqdx.ivdtqr(3) != 0;
            }

            // Each recognised bitCount sets the dbdhsh format and succeeds, and any other value
            // fails.
            if (bitCount == wbbqdx.ivdtqr(105)) {
                decoding.ugdmgl.dbdhsh = (wbbpzf.piusbm)wbbqdx.ivdtqr(50);
                return wbbqdx.ivdtqr(2) != 0;
            }

            if (bitCount == wbbqdx.ivdtqr(79)) {
                // For this bit count the format also depends on whether compression is zero.
                decoding.ugdmgl.dbdhsh = (wbbpzf.piusbm)((compression == 0) ? wbbqdx.ivdtqr(50) : wbbqdx.ivdtqr(4));
                return wbbqdx.ivdtqr(2) != 0;
            }

            // This branch and the next two also copy colorsUsed into dbdhsc.
            if (bitCount == wbbqdx.ivdtqr(4)) {
                decoding.ugdmgl.dbdhsh = (wbbpzf.piusbm)wbbqdx.ivdtqr(77);
                decoding.ugdmgl.dbdhsc = colorsUsed;
                return wbbqdx.ivdtqr(2) != 0;
            }

            if (bitCount == wbbqdx.ivdtqr(10)) {
                decoding.ugdmgl.dbdhsh = (wbbpzf.piusbm)wbbqdx.ivdtqr(29);
                decoding.ugdmgl.dbdhsc = colorsUsed;
                return wbbqdx.ivdtqr(2) != 0;
            }

            if (bitCount == wbbqdx.ivdtqr(2)) {
                decoding.ugdmgl.dbdhsh = (wbbpzf.piusbm)wbbqdx.ivdtqr(10);
                decoding.ugdmgl.dbdhsc = colorsUsed;
                return wbbqdx.ivdtqr(2) != 0;
            }

            return wbbqdx.ivdtqr(3) != 0;
        }

        /// <summary>
        /// The catch-all means any reader or cast failure yields null rather than an exception.
        /// </summary>
        public wbbpze wcndxu(wbbpzd reader, wbbpqk options) {
            try {
                reader.yiokmc = wbbqdx.ivdtqr(3);

                int pixelOffset;
                if (!ReadFileHeader(reader, out pixelOffset)) {
                    return null;
                }

                // The state is only created once the file header has passed.
                wbbqcj state = new wbbqcj(reader.yiokmd, reader.yiokme);
                wbbpze decoding = new wbbqch(this, state, options);
                if (!ReadInfoHeader(reader, decoding, pixelOffset)) {
                    return null;
                }

                return decoding;
            } catch (Exception) {
            }

            return null;
        }
    }

    /// <summary>
    /// qhxwrh creates a result from kkvkyc and lets the shared wbbqcj state fill it through rwxkcm.
    /// </summary>
    internal sealed class wbbqch: wbbpze {
        public wbbqch(wbbpzc decoder, wbbqcj state, wbbpqk options): base(decoder, state, options) {
        }

        internal override wbbpzh qhxwrh() {
            wbbqcj state = (wbbqcj)kkvkyd;

            wbbqci result = new wbbqci(kkvkyc);
            state.rwxkcm(result);
            return result;
        }
    }

    /// <summary>
    /// Carries buffers and counts that rwxkcm fills through the internal setters. Only xnpqiw and
    /// xnpqix have public setters, and sxirum is assigned only by the options constructor.
    /// </summary>
    internal sealed class wbbqci: wbbpzh {
        private byte[] buffer1;
        private int value1;
        private byte[] buffer2;
        private int value2;
        private byte[] buffer3;
        private byte[] buffer4;
        private int value3;
        private int value4;
        private byte[] buffer5;
        private int value5;
        internal readonly wbbpqk sxirum;
        public int sxirun;
        public bool sxiruo;
        public int sxirup;
        public bool sxiruq;
        private wbbqci() {
        }

        internal wbbqci(wbbpqk options) {
            sxirum = options;
        }

        public byte[] xnpqio {
            get {
                return buffer1;
            }

            internal set {
                buffer1 = value;
            }
        }

        public int xnpqip {
            get {
                return value1;
            }

            internal set {
                value1 = value;
            }
        }

        public byte[] xnpqiq {
            get {
                return buffer2;
            }

            internal set {
                buffer2 = value;
            }
        }

        public int xnpqir {
            get {
                return value2;
            }

            internal set {
                value2 = value;
            }
        }

        public byte[] xnpqis {
            get {
                return buffer3;
            }

            internal set {
                buffer3 = value;
            }
        }

        public byte[] xnpqit {
            get {
                return buffer4;
            }

            internal set {
                buffer4 = value;
            }
        }

        public int xnpqiu {
            get {
                return value3;
            }

            internal set {
                value3 = value;
            }
        }

        public int xnpqiv {
            get {
                return value4;
            }

            internal set {
                value4 = value;
            }
        }

        public byte[] xnpqiw {
            get {
                return buffer5;
            }

            set {
                buffer5 = value;
            }
        }

        public int xnpqix {
            get {
                return value5;
            }

            set {
                value5 = value;
            }
        }
    }
}
