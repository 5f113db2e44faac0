/*
 * Parses a header through a wbbpzd reader into a wbbqcl result, or returns null on any mismatch or
 * exception. wcndxu sets the reader position, checks the header, reads a size segment, then walks
 * the later segments with MoveToNextSegment and offers each to ReadModeSegment and then to
 * ReadIdSegment. A result comes back only if at least one mode segment and one id segment were
 * accepted. The helpers share the reader and its position yiokmc, so the order of calls matters.
 */
using PdfSharp.Drawing.BarCodes;

namespace DrabeRelCode.Extensions
{
    internal sealed class wbbqck : wbbqco, wbbpzc
    {
        /// <summary>
        /// Rejects a segment whose marker byte differs or whose kind is the stop value. Otherwise
        /// it advances yiokmc by a fixed step for one kind or a kind range, and by that step plus
        /// the read length for any other kind.
        /// </summary>
        private bool MoveToNextSegment(wbbpzd reader)
        {
            int length = reader.chiwwj(wbbqdx.ivdtqr(9), true);
            byte marker = reader.chiwwh(wbbqdx.ivdtqr(3));
            int kind = reader.chiwwh(wbbqdx.ivdtqr(2));
            if (marker != wbbqdx.ivdtqr(27))
                return false;
            if (kind == wbbqdx.ivdtqr(2512))
                return false;

            if (kind == wbbqdx.ivdtqr(2) || (kind >= wbbqdx.ivdtqr(2042) && kind <= wbbqdx.ivdtqr(2567)))
            {
                reader.yiokmc += wbbqdx.ivdtqr(9);
            }
            else
            {
                reader.yiokmc += wbbqdx.ivdtqr(9) + length;
            }

            return true;
        }

        private bool ReadModeSegment(wbbpzd reader, wbbpze result)
        {
            if (reader.chiwwj(wbbqdx.ivdtqr(3), true) != wbbqdx.ivdtqr(4113))
                return false;

            int mode = reader.chiwwh(wbbqdx.ivdtqr(10));
            // Modes outside the range are rejected, and so is one excluded value inside it.
            if (mode < wbbqdx.ivdtqr(2) || mode > wbbqdx.ivdtqr(10))
                return false;
            if (mode == wbbqdx.ivdtqr(9))
                return false;

            // The length must equal a base plus a per-mode step times mode, so each accepted mode
            // allows exactly one length.
            if (reader.chiwwj(wbbqdx.ivdtqr(9), true) != wbbqdx.ivdtqr(77) + wbbqdx.ivdtqr(9) * mode)
                return false;

            // Two mode values map to their own piusbm constants, and every other accepted mode
            // maps to a shared third one.
            result.ugdmgl.dbdhsh = (wbbpzf.piusbm)(mode == wbbqdx.ivdtqr(20)
                ? wbbqdx.ivdtqr(3)
                : mode == wbbqdx.ivdtqr(2) ? wbbqdx.ivdtqr(2) : wbbqdx.ivdtqr(9));

            return true;
        }

        private bool HasHeader(wbbpzd reader)
        {
            return reader.chiwwj(wbbqdx.ivdtqr(3), true) == wbbqdx.ivdtqr(4114);
        }

        private bool ReadIdSegment(wbbpzd reader, wbbpze result)
        {
            int code = reader.chiwwj(wbbqdx.ivdtqr(3), true);
            bool inFirstRange = code >= wbbqdx.ivdtqr(4115) && code <= wbbqdx.ivdtqr(4116);
            bool inSecondRange = code >= wbbqdx.ivdtqr(4117) && code <= wbbqdx.ivdtqr(4118);
            // Codes in neither range reject the segment before anything is read into the result.
            if (!inFirstRange && !inSecondRange)
                return false;

            int first = reader.chiwwj(wbbqdx.ivdtqr(29), true);
            int second = reader.chiwwj(wbbqdx.ivdtqr(50), true);
            // The value read second goes to dbdhsl and the one read first to dbdhsd.
            result.ugdmgl.dbdhsl = (uint)second;
            result.ugdmgl.dbdhsd = (uint)first;

            return true;
        }

        private bool ReadSizeSegment(wbbpzd reader, wbbpze result)
        {
            if (reader.chiwwj(wbbqdx.ivdtqr(3), true) != wbbqdx.ivdtqr(4119))
                return false;

            if ((int)reader.chiwwi(wbbqdx.ivdtqr(10), true) != wbbqdx.ivdtqr(4120))
            {
                return false;
            }

            if (reader.chiwwj(wbbqdx.ivdtqr(9), true) < wbbqdx.ivdtqr(78))
            {
                return false;
            }

            reader.chiwwj(wbbqdx.ivdtqr(76), true);

            int unit = reader.chiwwh(wbbqdx.ivdtqr(60));
            int first = reader.chiwwj(wbbqdx.ivdtqr(59), true);
            int second = reader.chiwwj(wbbqdx.ivdtqr(134), true);
            // The unit selects which pair of fields is set. For example, unit 0 with 300 and 200
            // sets dbdhse=300 and dbdhsi=200, and unit 2 scales both values by a factor first. Any
            // other unit sets nothing but still returns true.
            switch (unit)
            {
                case 0:
                    result.ugdmgl.dbdhse = first;
                    result.ugdmgl.dbdhsi = second;
                    break;
                case 1:
                    result.ugdmgl.dbdhsf = first;
                    result.ugdmgl.dbdhsj = second;
                    break;
                case 2:
                    result.ugdmgl.dbdhsg = first * wbbqdx.ivdtqr(45);
                    result.ugdmgl.dbdhsk = second * wbbqdx.ivdtqr(45);
                    break;
            }

            return true;
        }

        public wbbpze wcndxu(wbbpzd reader, wbbpqk options)
        {
            try
            {
                // Parsing starts from a fixed position, wherever the reader was left before.
                reader.yiokmc = wbbqdx.ivdtqr(3);
                if (!HasHeader(reader))
                    return null;

                reader.yiokmc += wbbqdx.ivdtqr(9);

                wbbqcn source = new wbbqcn(reader.yiokmd, reader.yiokme);
                wbbpze result = new wbbqcl(this, source, options);
                if (!ReadSizeSegment(reader, result))
                    return null;

                bool hasMode = false;
                bool hasId = false;
                // The loop stops at the first segment MoveToNextSegment rejects, and segments
                // matching neither mode nor id are passed over.
                while (MoveToNextSegment(reader))
                {
                    if (ReadModeSegment(reader, result))
                        hasMode = true;
                    else if (ReadIdSegment(reader, result))
                        hasId = true;
                }

                // A later mode or id segment overwrites the values of an earlier one, so the last
                // match of each kind wins.
                if (hasMode & hasId)
                    return result;
            }
            catch (System.Exception)
            {
            }

            // Reached after a failed check or after an exception swallowed by the catch, so a
            // caller sees every failure only as null.
            return null;
        }
    }
}
