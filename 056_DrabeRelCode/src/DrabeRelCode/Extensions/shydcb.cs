/*
 * Adapts the shydbp contract to a read-only implementation: the three row-reading overrides all go
 * to DecodeRows, the six writing overrides all go to RejectEncoding, and vxluzl restores
 * vokiym.jqmkrf and shuts down any active state. Before rows are read, vxluzb runs PrepareDecode.
 * It reads the header when needed, readies the reader and the segment's table entry, and moves the
 * input position when the buffered position doesn't match the segment start. It then skips lines
 * until it reaches a limit taken from vokiym. All of these steps share this instance's position,
 * buffer and line-progress fields, so calls for one segment depend on the state left by earlier
 * calls.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class shydcb : shydbp
    {
        /// <summary>
        /// Seven consecutive constants, 66 through 72, with CodecFieldCount matching that count of
        /// seven.
        /// </summary>
        internal const int CodecField0 = 66;
        internal const int CodecField1 = 67;
        internal const int CodecField2 = 68;
        internal const int CodecField3 = 69;
        internal const int CodecField4 = 70;
        internal const int CodecField5 = 71;
        internal const int CodecField6 = 72;
        internal const int CodecFieldCount = 7;
        private const int BufferSize = 2048;

        private static readonly shydbr[] fieldInfo;

        internal uint formatOffset;
        internal uint formatLength;
        internal byte processKind;
        internal bool headerRead;
        internal bool headerFlag;
        internal byte settingA;
        internal byte unitsPerBlock;
        internal byte settingB;
        internal byte settingC;
        internal byte settingD;
        internal ushort intervalLength;
        internal shycyq decoderState;
        private shydbu handlers;
        private shydbu parentHandlers;
        private uint dimensionA;
        private uint dimensionB;
        private uint dimensionC;
        private uint dimensionD;
        private uint dimensionE;
        private uint dimensionF;
        private byte componentCount;
        private byte currentComponent;
        private byte componentIndex;
        private bool optionA;
        private bool optionB;
        private byte modeA;
        private bool modeFlag;
        private byte modeB;
        private uint countA;
        private uint countB;
        private bool readerReady;
        private bool decoding;
        /// <summary>
        /// decodingSegment is the segment PrepareDecode last started. linesDone counts lines
        /// already passed; for segment 2 with jqmkqs.ybpxde of 16 it starts at 32.
        /// </summary>
        private short decodingSegment;
        private uint linesDone;
        private bool decoderActive;
        /// <summary>
        /// Selects the reading path: zero means SkipLines and vxluxm, and any other value means
        /// SkipLinesBuffered and vxluxn.
        /// </summary>
        private byte bufferedSkip;
        private shycyn errorHandler;
        private shyczp sourceHandler;
        private bool handlersReady;
        private uint lineCountA;
        private uint lineCountB;
        private uint lineCountC;
        /// <summary>
        /// linesPerUnit is the line count of one vxluyy read. lineInUnit records how far SkipLines
        /// has got into a partly consumed unit, so the next skip finishes that unit first.
        /// </summary>
        private uint linesPerUnit;
        private byte[][] rowsA;
        private byte[][] rowsB;
        private byte[][] rowsC;
        private byte[][][] rowPlanes;
        private uint lineCountD;
        private uint lineInUnit;
        /// <summary>
        /// lineLength sets the size of skipBuffer when it is first created, and each call in
        /// SkipLinesBuffered fills that buffer.
        /// </summary>
        private uint lineLength;
        private uint linesPerRow;
        /// <summary>
        /// Input position taken from a segment entry. PrepareDecode compares filePosition minus
        /// bufferRemaining with the segment's bwbyam to decide whether it must move the input.
        /// </summary>
        private qsgvij bufferSource;
        private uint nextSegment;
        private uint positionMark;
        private uint filePosition;
        private bool filePositionKnown;
        private uint fileRemaining;
        private ushort bufferRemaining;
        private int bufferCursor;
        private qsgvik markerState;
        private byte[] skipBuffer;
        private bool alternateMode;

        /// <summary>
        /// These arrays are allocated by field initializers, which run before the base constructor.
        /// ResetState swaps in new arrays made by the same calls, so any reference to the old
        /// arrays keeps the old contents.
        /// </summary>
        internal uint[] tableOffsetsA = new uint[shyhmb.dpdmfl(20)];
        internal uint[] tableOffsetsB = new uint[shyhmb.dpdmfl(20)];
        internal uint[] tableOffsetsC = new uint[shyhmb.dpdmfl(20)];
        private byte[][] tablesA = new byte[shyhmb.dpdmfl(10)][];
        private byte[][] tablesB = new byte[shyhmb.dpdmfl(10)][];
        private byte[][] tablesC = new byte[shyhmb.dpdmfl(10)][];
        private byte[] componentBytesA = new byte[shyhmb.dpdmfl(20)];
        private byte[] componentBytesB = new byte[shyhmb.dpdmfl(20)];
        private byte[] componentBytesC = new byte[shyhmb.dpdmfl(20)];
        private byte[] componentBytesD = new byte[shyhmb.dpdmfl(20)];
        private byte[] componentBytesE = new byte[shyhmb.dpdmfl(20)];
        /// <summary>
        /// PrepareDecode indexes this directly by its segment argument, so a segment outside the
        /// array length throws IndexOutOfRangeException.
        /// </summary>
        private qsgvil[] segments = new qsgvil[shyhmb.dpdmfl(20)];
        private byte[] inputBuffer = new byte[shyhmb.dpdmfl(60)];
        private byte[] markerBuffer = new byte[shyhmb.dpdmfl(60)];

        /// <summary>
        /// Only handlers is assigned here, to a new shydcv; all other state is left as the field
        /// initializers and defaults set it.
        /// </summary>
        public shydcb(shydbo owner, shydar kind, string name)
            : base(owner, kind, name)
        {
            handlers = new shydcv();
        }

        /// <summary>
        /// Reassigns every instance field except handlers and parentHandlers, using shyhmb.dpdmfl
        /// results, nulls and newly allocated arrays.
        /// </summary>
        private void ResetState()
        {
            formatOffset = (uint)shyhmb.dpdmfl(3);
            formatLength = (uint)shyhmb.dpdmfl(3);
            processKind = (byte)shyhmb.dpdmfl(3);
            headerRead = shyhmb.dpdmfl(3) != 0;
            headerFlag = shyhmb.dpdmfl(3) != 0;
            settingA = (byte)shyhmb.dpdmfl(3);
            unitsPerBlock = (byte)shyhmb.dpdmfl(3);
            settingB = (byte)shyhmb.dpdmfl(3);
            settingC = (byte)shyhmb.dpdmfl(3);
            settingD = (byte)shyhmb.dpdmfl(3);
            tableOffsetsA = new uint[shyhmb.dpdmfl(20)];
            tableOffsetsB = new uint[shyhmb.dpdmfl(20)];
            tableOffsetsC = new uint[shyhmb.dpdmfl(20)];
            intervalLength = (ushort)shyhmb.dpdmfl(3);
            decoderState = null;
            dimensionA = (uint)shyhmb.dpdmfl(3);
            dimensionB = (uint)shyhmb.dpdmfl(3);
            dimensionC = (uint)shyhmb.dpdmfl(3);
            dimensionD = (uint)shyhmb.dpdmfl(3);
            dimensionE = (uint)shyhmb.dpdmfl(3);
            dimensionF = (uint)shyhmb.dpdmfl(3);
            componentCount = (byte)shyhmb.dpdmfl(3);
            currentComponent = (byte)shyhmb.dpdmfl(3);
            componentIndex = (byte)shyhmb.dpdmfl(3);
            optionA = shyhmb.dpdmfl(3) != 0;
            optionB = shyhmb.dpdmfl(3) != 0;
            tablesA = new byte[shyhmb.dpdmfl(10)][];
            tablesB = new byte[shyhmb.dpdmfl(10)][];
            tablesC = new byte[shyhmb.dpdmfl(10)][];
            modeA = (byte)shyhmb.dpdmfl(3);
            modeFlag = shyhmb.dpdmfl(3) != 0;
            modeB = (byte)shyhmb.dpdmfl(3);
            countA = (uint)shyhmb.dpdmfl(3);
            countB = (uint)shyhmb.dpdmfl(3);
            componentBytesA = new byte[shyhmb.dpdmfl(20)];
            componentBytesB = new byte[shyhmb.dpdmfl(20)];
            componentBytesC = new byte[shyhmb.dpdmfl(20)];
            componentBytesD = new byte[shyhmb.dpdmfl(20)];
            componentBytesE = new byte[shyhmb.dpdmfl(20)];
            segments = new qsgvil[shyhmb.dpdmfl(20)];
            readerReady = shyhmb.dpdmfl(3) != 0;
            decoding = shyhmb.dpdmfl(3) != 0;
            decodingSegment = (short)shyhmb.dpdmfl(3);
            linesDone = (uint)shyhmb.dpdmfl(3);
            decoderActive = shyhmb.dpdmfl(3) != 0;
            bufferedSkip = (byte)shyhmb.dpdmfl(3);
            errorHandler = null;
            sourceHandler = null;
            handlersReady = shyhmb.dpdmfl(3) != 0;
            lineCountA = (uint)shyhmb.dpdmfl(3);
            lineCountB = (uint)shyhmb.dpdmfl(3);
            lineCountC = (uint)shyhmb.dpdmfl(3);
            linesPerUnit = (uint)shyhmb.dpdmfl(3);
            rowsA = null;
            rowsB = null;
            rowsC = null;
            rowPlanes = null;
            lineCountD = (uint)shyhmb.dpdmfl(3);
            lineInUnit = (uint)shyhmb.dpdmfl(3);
            lineLength = (uint)shyhmb.dpdmfl(3);
            linesPerRow = (uint)shyhmb.dpdmfl(3);
            bufferSource = (qsgvij)shyhmb.dpdmfl(3);
            nextSegment = (uint)shyhmb.dpdmfl(3);
            positionMark = (uint)shyhmb.dpdmfl(3);
            filePosition = (uint)shyhmb.dpdmfl(3);
            filePositionKnown = shyhmb.dpdmfl(3) != 0;
            fileRemaining = (uint)shyhmb.dpdmfl(3);
            bufferRemaining = (ushort)shyhmb.dpdmfl(3);
            bufferCursor = shyhmb.dpdmfl(3);
            inputBuffer = new byte[shyhmb.dpdmfl(60)];
            markerState = (qsgvik)shyhmb.dpdmfl(3);
            markerBuffer = new byte[shyhmb.dpdmfl(60)];
            skipBuffer = null;
            alternateMode = shyhmb.dpdmfl(3) != 0;
        }

        /// <summary>
        /// Both properties return a comparison of a fixed shyhmb.dpdmfl call, so their results do
        /// not depend on instance state.
        /// </summary>
        public override bool xadogl
        {
            get { return shyhmb.dpdmfl(3) != 0; }
        }

        public override bool xadogm
        {
            get { return shyhmb.dpdmfl(2) != 0; }
        }

        /// <summary>
        /// Returns the inherited vokiym, the object whose line limits, segment sizes and handler
        /// slot the methods below read and write.
        /// </summary>
        public shydbo vxluxd()
        {
            return vokiym;
        }

        public override bool vxluza()
        {
            return ReportSetup();
        }

        public override bool vxluzb(short segment)
        {
            return PrepareDecode(segment);
        }

        /// <summary>
        /// vxluzc, vxluzd and vxluze take the same path; DecodeRows receives buffer, offset and
        /// count, and plane is not used.
        /// </summary>
        public override bool vxluzc(byte[] buffer, int offset, int count, short plane)
        {
            return DecodeRows(buffer, offset, count, plane);
        }

        public override bool vxluzd(byte[] buffer, int offset, int count, short plane)
        {
            return DecodeRows(buffer, offset, count, plane);
        }

        public override bool vxluze(byte[] buffer, int offset, int count, short plane)
        {
            return DecodeRows(buffer, offset, count, plane);
        }

        /// <summary>
        /// Each of the six writing overrides reports through RejectEncoding and ignores its
        /// arguments.
        /// </summary>
        public override bool vxluzf()
        {
            return RejectEncoding();
        }

        public override bool vxluzg(short segment)
        {
            return RejectEncoding();
        }

        public override bool vxluzh()
        {
            return RejectEncoding();
        }

        public override bool vxluzi(byte[] buffer, int offset, int count, short plane)
        {
            return RejectEncoding();
        }

        public override bool vxluzj(byte[] buffer, int offset, int count, short plane)
        {
            return RejectEncoding();
        }

        public override bool vxluzk(byte[] buffer, int offset, int count, short plane)
        {
            return RejectEncoding();
        }

        public override void vxluzl()
        {
            Cleanup();
        }

        /// <summary>
        /// Also reassigns headerRead, which PrepareDecode checks to decide whether to call vxluxo
        /// before anything else.
        /// </summary>
        internal void SetAlternateMode(bool enabled)
        {
            alternateMode = enabled;
            headerRead = shyhmb.dpdmfl(3) != 0;
        }

        /// <summary>
        /// Sends a message through shydbo.iuduuq with vokiym, its jqmkrd and two strings from
        /// shyhme.dpdmfv. The return value is fixed and does not depend on how the report went.
        /// </summary>
        private bool ReportSetup()
        {
            shydbo.iuduuq(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 61200), shyhme.dpdmfv("", 62221), new object[shyhmb.dpdmfl(3)]);
            return shyhmb.dpdmfl(2) != 0;
        }

        /// <summary>
        /// The steps run in order: header, reader readiness, the segment entry, restarting or
        /// moving the input, and finally skipping lines up to the limit. A failure in any step
        /// returns at once, and the state changed up to that point is kept.
        /// </summary>
        private bool PrepareDecode(short segment)
        {
            if (!headerRead)
                vxluxo();

            // Short-circuit evaluation calls vxluxp only while readerReady is unset, and a failing
            // vxluxp stops the preparation.
            if (!readerReady && !vxluxp())
                return shyhmb.dpdmfl(3) != 0;

            // The segment's table entry is loaded through vxluxq only when its bwbyaj flag is
            // unset.
            if (!segments[segment].bwbyaj && !vxluxq(segment))
                return shyhmb.dpdmfl(3) != 0;

            // vokiym.iudust() chooses the limit: jqmkqv when it returns true, jqmkqu otherwise.
            uint lineLimit;
            if (vokiym.iudust())
                lineLimit = (uint)vokiym.jqmkqv;
            else
                lineLimit = (uint)vokiym.jqmkqu;

            // Lines are only ever skipped forward. So a request for a different segment, or a
            // linesDone already past the limit, ends the current pass, calling vxluxs only if
            // decoderActive is set.
            if (decoding && (decodingSegment != segment || linesDone > lineLimit))
            {
                if (decoderActive)
                    vxluxs();
                decoding = shyhmb.dpdmfl(3) != 0;
            }

            if (!decoding)
            {
                currentComponent = (byte)segment;
                decodingSegment = segment;
                linesDone = (uint)(segment * vokiym.jqmkqs.ybpxde);

                // The input is moved only when no position is known or the start of the unread
                // buffered data differs from the segment start. For example, filePosition 5000
                // with 200 bytes buffered gives 4800, which is compared with bwbyam. Otherwise the
                // buffered bytes are reused.
                if (!filePositionKnown || filePosition - bufferRemaining != segments[segment].bwbyam)
                {
                    bufferSource = segments[segment].bwbyak;
                    nextSegment = segments[segment].bwbyal;
                    filePosition = segments[segment].bwbyam;
                    filePositionKnown = shyhmb.dpdmfl(3) != 0;
                    fileRemaining = segments[segment].bwbyan;
                    bufferRemaining = (ushort)shyhmb.dpdmfl(3);
                    bufferCursor = shyhmb.dpdmfl(3);
                }

                // vxluxr runs after any move, so it sees the segment's source, position and
                // remaining length.
                if (!vxluxr())
                    return shyhmb.dpdmfl(3) != 0;
            }

            // Each pass calls one skip helper and then advances linesDone by a fixed step. If the
            // helper fails, the method returns before that step is added.
            while (linesDone < lineLimit)
            {
                if (bufferedSkip == 0)
                {
                    if (!SkipLines())
                        return shyhmb.dpdmfl(3) != 0;
                }
                else
                {
                    if (!SkipLinesBuffered())
                        return shyhmb.dpdmfl(3) != 0;
                }
                linesDone += (uint)shyhmb.dpdmfl(2);
            }

            return shyhmb.dpdmfl(2) != 0;
        }

        /// <summary>
        /// The bufferedSkip value chooses between vxluxm and vxluxn, the same switch PrepareDecode
        /// uses for skipping, so both phases read the input the same way.
        /// </summary>
        private bool DecodeRows(byte[] buffer, int offset, int count, short plane)
        {
            if (bufferedSkip == 0)
            {
                if (!vxluxm(buffer, offset, count))
                    return shyhmb.dpdmfl(3) != 0;
            }
            else
            {
                if (!vxluxn(buffer, offset, count))
                    return shyhmb.dpdmfl(3) != 0;
            }
            return shyhmb.dpdmfl(2) != 0;
        }

        /// <summary>
        /// Reports through shydbo.iuduum with vokiym, jqmkrd and two shyhme.dpdmfv strings, then
        /// returns a fixed comparison result.
        /// </summary>
        private bool RejectEncoding()
        {
            shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 61056), shyhme.dpdmfv("", 62715), new object[shyhmb.dpdmfl(3)]);
            return shyhmb.dpdmfl(3) != 0;
        }

        /// <summary>
        /// Writes parentHandlers back into vokiym.jqmkrf before tearing down, so the slot is
        /// restored even when vxluxs is not called.
        /// </summary>
        private void Cleanup()
        {
            vokiym.jqmkrf = parentHandlers;
            if (decoderActive)
                vxluxs();
        }

        /// <summary>
        /// Skips linesPerRow lines in units of linesPerUnit. With linesPerUnit 8, lineInUnit 5 and
        /// linesPerRow 10, three lines finish the current unit and seven remain. With linesPerRow 2
        /// instead, lineInUnit becomes 7 and vxluyy is not called.
        /// </summary>
        private bool SkipLines()
        {
            uint remaining = linesPerRow;

            if (lineInUnit != 0)
            {
                if (linesPerUnit - lineInUnit < remaining)
                {
                    remaining -= linesPerUnit - lineInUnit;
                    lineInUnit = (uint)shyhmb.dpdmfl(3);
                }
                else
                {
                    lineInUnit += remaining;
                    if (lineInUnit == linesPerUnit)
                        lineInUnit = (uint)shyhmb.dpdmfl(3);
                    return shyhmb.dpdmfl(2) != 0;
                }
            }

            // Each whole unit costs one vxluyy call sized unitsPerBlock times a fixed factor, and
            // a zero return is treated as failure.
            while (remaining >= linesPerUnit)
            {
                if (vxluyy(unitsPerBlock * shyhmb.dpdmfl(4)) == 0)
                    return shyhmb.dpdmfl(3) != 0;
                remaining -= linesPerUnit;
            }

            // A leftover part of a unit still reads the whole unit, and lineInUnit records how
            // many of its lines count as used.
            if (remaining > (uint)shyhmb.dpdmfl(3))
            {
                if (vxluyy(unitsPerBlock * shyhmb.dpdmfl(4)) == 0)
                    return shyhmb.dpdmfl(3) != 0;
                lineInUnit = remaining;
            }

            return shyhmb.dpdmfl(2) != 0;
        }

        /// <summary>
        /// skipBuffer is created on first use and reused afterwards. One vxluyx call per line reads
        /// into it, and the first zero return fails the skip.
        /// </summary>
        private bool SkipLinesBuffered()
        {
            if (skipBuffer == null)
                skipBuffer = new byte[(int)lineLength];

            for (uint line = (uint)shyhmb.dpdmfl(3); line < linesPerRow; line += (uint)shyhmb.dpdmfl(2))
            {
                if (vxluyx(skipBuffer, shyhmb.dpdmfl(2)) == 0)
                    return shyhmb.dpdmfl(3) != 0;
            }

            return shyhmb.dpdmfl(2) != 0;
        }
    }
}
