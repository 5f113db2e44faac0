/*
 * Keeps a managed copy of a native text object and can write it back to unmanaged memory. One
 * constructor reads a MarshalableTextObject from a native pointer and decodes its Contents.
 * GetPointer goes the other way, allocating the record (or filling a caller's buffer) plus a wide
 * string for Contents. The last pointer handed out is remembered in _pointer and _data so that
 * DeletePointer, Dispose or the next GetPointer can free it. The implicit IntPtr conversion calls
 * GetPointer, so each conversion frees the record from the previous one.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class TextObject : IronSoftware.hoy, IMarshalableStruct, IDisposable
    {
        /// <summary>
        /// True when GetPointer wrote into a caller's buffer. DeletePointer then frees only
        /// Contents and leaves the buffer to its owner.
        /// </summary>
        private bool _externalBuffer;
        /// <summary>
        /// Copy of the last record written by GetPointer, kept so DeletePointer can find the
        /// Contents allocation.
        /// </summary>
        private MarshalableTextObject _data;
        private IronSoftware.hpb _documentId;
        private uint _objNum;
        private double _left;
        private double _right;
        private double _top;
        private double _bottom;
        private double _looseLeft;
        private double _looseRight;
        private double _looseTop;
        private double _looseBottom;
        private double _angle;
        private string _contents;
        private uint _pageIndex;
        private IntPtr _pointer = IntPtr.Zero;

        public static implicit operator IntPtr(TextObject settings)
        {
            return settings.GetPointer();
        }

        public IronSoftware.hpb DocumentId { get => _documentId; set => _documentId = value; }
        public uint ObjNum { get => _objNum; set => _objNum = value; }
        public double Left { get => _left; set => _left = value; }
        public double Right { get => _right; set => _right = value; }
        public double Top { get => _top; set => _top = value; }
        public double Bottom { get => _bottom; set => _bottom = value; }
        public double LooseLeft { get => _looseLeft; set => _looseLeft = value; }
        public double LooseRight { get => _looseRight; set => _looseRight = value; }
        public double LooseTop { get => _looseTop; set => _looseTop = value; }
        public double LooseBottom { get => _looseBottom; set => _looseBottom = value; }
        public double Angle { get => _angle; set => _angle = value; }
        public string Contents { get => _contents; set => _contents = value; }
        public uint PageIndex { get => _pageIndex; set => _pageIndex = value; }


        /// <summary>
        /// Copies values from another text object without touching native memory. _pointer stays
        /// zero until GetPointer is called.
        /// </summary>
        internal TextObject(IronSoftware.hoy source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            Bottom = source.Bottom;
            Left = source.Left;
            Right = source.Right;
            Top = source.Top;
            LooseLeft = source.LooseLeft;
            LooseRight = source.LooseRight;
            LooseTop = source.LooseTop;
            LooseBottom = source.LooseBottom;
            Angle = source.Angle;
            Contents = source.Contents;
        }

        internal TextObject()
        {

        }

        public TextObject(IronSoftware.hpb documentId, IntPtr pointer)
        {
            // Every field, including Contents decoded with ContentsLength, is copied out before
            // the record can be freed below.
            MarshalableTextObject data = Marshal.PtrToStructure<MarshalableTextObject>(pointer);
            Left = data.Left;
            Right = data.Right;
            Top = data.Top;
            Bottom = data.Bottom;
            LooseLeft = data.LooseLeft;
            LooseRight = data.LooseRight;
            LooseTop = data.LooseTop;
            LooseBottom = data.LooseBottom;
            Angle = data.Angle;
            Contents = StringMarshaler.PointerToString(data.Contents, data.ContentsLength);
            ObjNum = data.ObjNum;
            DocumentId = documentId;
            // A record whose IsManaged is 0 is released through PdfiumInterop.FreeStruct once its
            // values are copied.
            if (data.IsManaged == 0)
            {
                PdfiumInterop.FreeStruct(out pointer, dobuln.cqlxap(46));
            }
        }

        public void Dispose()
        {
            DeletePointer();
        }

        public void DeletePointer()
        {
            // Frees memory only when a pointer is held and the stored record carries the same
            // IsManaged value that GetPointer writes. The Contents string is freed even when the
            // record sits in an external buffer.
            if (_pointer != IntPtr.Zero && _data.IsManaged == dobuln.cqlxap(0))
            {
                if (_data.Contents != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_data.Contents);
                }

                if (!_externalBuffer)
                {
                    Marshal.FreeHGlobal(_pointer);
                }
            }

            // Resetting this state means a second call frees nothing, so Dispose may be called
            // more than once.
            _pointer = IntPtr.Zero;
            _data.Contents = IntPtr.Zero;
            _externalBuffer = dobuln.cqlxap(1) != 0;
        }

        public override int GetHashCode() => dobuln.cqlxap(0);

        public IntPtr GetPointer(IntPtr? buffer = null)
        {
            // Frees the previous record first, so any pointer returned earlier is no longer valid.
            DeletePointer();
            MarshalableTextObject data = default(MarshalableTextObject);
            data.Left = Left;
            data.Right = Right;
            data.Bottom = Bottom;
            data.Top = Top;
            data.LooseLeft = LooseLeft;
            data.LooseRight = LooseRight;
            data.LooseBottom = LooseBottom;
            data.LooseTop = LooseTop;
            data.Angle = Angle;
            data.ObjNum = ObjNum;
            // Allocates a new wide-character copy of Contents and stores its length in the record.
            data.Contents = StringMarshaler.StringToWidePointer(Contents, out data.ContentsLength);
            data.IsManaged = dobuln.cqlxap(0);
            _data = data;
            _externalBuffer = buffer.HasValue;
            // A caller-supplied buffer must hold at least Marshal.SizeOf of the record. Without
            // one, unmanaged memory is allocated here and later freed by DeletePointer.
            if (!buffer.HasValue)
            {
                buffer = Marshal.AllocHGlobal(Marshal.SizeOf(data));
            }

            _pointer = buffer.Value;
            // The returned pointer stays owned by this object until DeletePointer, Dispose or the
            // next GetPointer call runs.
            Marshal.StructureToPtr(data, buffer.Value, dobuln.cqlxap(1) != 0);
            return buffer.Value;
        }
    }
}
