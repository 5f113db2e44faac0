/*
 * Converts a path object between managed properties and a native aieusl struct, exchanged by
 * pointer with the Pdfium interop. The pointer constructor copies each struct field into a
 * property, wraps each element of the contiguous segment array in aieusm, and frees the struct
 * when its flag field is 0. GetPointer, also reached through the implicit IntPtr conversion,
 * releases its previous allocation and then writes a fresh struct and segment array. DeletePointer
 * and Dispose free that memory, using the copy kept in nativeStruct.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using IronSoftware.Pdfium;
using IronSoftware;

namespace Iron.BarCode.Extensions
{
    internal class aieusn : aieurv, aieurz, IDocumentObject, IDocumentPathObject, IBounded, IColored, ITransformable, IJsonSerializable, IMarshalableStruct, IDisposable
    {

        /// <summary>
        /// Address of the struct last written by GetPointer; DeletePointer frees it only when
        /// GetPointer allocated it.
        /// </summary>
        private IntPtr pointer = IntPtr.Zero;
        /// <summary>
        /// True when GetPointer wrote into a caller-supplied buffer, which then stays the caller's
        /// to free.
        /// </summary>
        private bool isExternalPointer = false;
        /// <summary>
        /// Copy of the last struct written, set before marshalling, so DeletePointer can read its
        /// flag and segment array address even when the struct went into a caller's buffer.
        /// </summary>
        private aieusl nativeStruct;
        /// <summary>
        /// Points and DocumentId are assigned by reference, so the segment collection is shared
        /// with the source.
        /// </summary>
        internal aieusn(IDocumentPathObject source)
        {
            DocumentId = source.DocumentId;
            ObjNum = source.ObjNum;
            PageIndex = source.PageIndex;
            FillColor = source.FillColor;
            StrokeColor = source.StrokeColor;
            Points = source.Points;
            Scale = source.Scale;
            Translate = source.Translate;
            BoundingBox = source.BoundingBox;
            Matrix = source.Matrix;
            IsStroked = source.IsStroked;
            FillMode = source.FillMode;
        }

        internal aieusn()
        {
        }
        public aieusn(IDocumentId documentId, IntPtr structPointer)
        {
            var data = Marshal.PtrToStructure<aieusl>(structPointer);
            PageIndex = data.maffvx;
            // Color.FromArgb takes alpha first, so maffwq and maffwv hold alpha, matching what
            // GetPointer writes; FromArgb throws on a component outside 0 to 255.
            FillColor = Color.FromArgb((int)data.maffwq, (int)data.maffwn, (int)data.maffwo,(int)data.maffwp);
            StrokeColor = Color.FromArgb((int)data.maffwv, (int)data.maffws, (int)data.maffwt,(int)data.maffwu);
            ObjNum = data.maffvy;
            DocumentId = documentId;
            Scale = new PointF((float)data.maffwd, (float)data.maffwe);
            Translate = new PointF((float)data.maffwf, (float)data.maffwg);
            // Top comes from maffwb and height is maffwc minus maffwb: maffvz 10, maffwa 110,
            // maffwb 50, maffwc 200 give RectangleF(10, 50, 100, 150), whose Left, Right, Top and
            // Bottom GetPointer writes back as the same four numbers.
            BoundingBox = new RectangleF((float)data.maffvz, (float)data.maffwb,(float)data.maffwa-(float)data.maffvz,-1*((float)data.maffwb-(float)data.maffwc));
            FillMode = (PathFillModes)data.maffwr;
            IsStroked = data.maffww != 0;
            Matrix = new MatrixStruct
            {
                A = data.maffwh,
                B = data.maffwi,
                C = data.maffwj,
                D = data.maffwk,
                E = data.maffwl,
                F = data.maffwm
            };

            // With a count of zero or less, Points keeps the empty list from its field
            // initializer.
            if (data.maffwx > 0)
            {
                int segmentSize = Marshal.SizeOf<aieusk>();
                List<IPathSegment> segments = new List<IPathSegment>();
                for (int i = 0; i < data.maffwx; i++)
                {
                    // Element i starts i times the aieusk size past the array address.
                    IntPtr segmentPointer = new IntPtr(data.maffwy.ToInt64() + (i * segmentSize));
                    aieusm segment = new aieusm(documentId, segmentPointer);
                    segments.Add(segment);
                }
                Points = segments;
            }
            // GetPointer sets this flag to 1, so zero marks a struct not built here, released
            // through the interop once its contents are copied.
            if (data.maffwz == 0)
            {
                PdfiumInterop.FreeStruct(out structPointer, 4);
            }
        }

        /// <summary>
        /// Each conversion runs GetPointer, allocating new memory and freeing what the previous
        /// call on this instance allocated.
        /// </summary>
        public static implicit operator IntPtr(aieusn settings)
        {
            return settings.GetPointer();
        }

        public void Dispose()
        {
            DeletePointer();
        }

        /// <summary>
        /// Before any GetPointer call nativeStruct is zeroed, so nothing is freed; afterwards
        /// pointer and the array address are cleared, so a repeated call frees nothing more.
        /// </summary>
        public void DeletePointer()
        {
            if (pointer != IntPtr.Zero && nativeStruct.maffwz != 0 && !isExternalPointer)
            {
                Marshal.FreeHGlobal(pointer);
            }

            // The segment array is always allocated by GetPointer, whoever owns the struct.
            if (nativeStruct.maffwz != 0 && nativeStruct.maffwy != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(nativeStruct.maffwy);
                nativeStruct.maffwy = IntPtr.Zero;
            }

            pointer = IntPtr.Zero;
            isExternalPointer = false;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            return hash;
        }

        public IntPtr GetPointer(IntPtr? target = null)
        {

            // Releasing first keeps only the newest struct and segment array owned by this
            // instance.
            DeletePointer();
            var data = new aieusl
            {
                

            };
            data.maffwn = FillColor.R;
            data.maffwo = FillColor.G;
            data.maffwp = FillColor.B;
            data.maffwq = FillColor.A;
            
            data.maffwr = (int) FillMode;
            
            data.maffws = StrokeColor.R;
            data.maffwt = StrokeColor.G;
            data.maffwu = StrokeColor.B;
            data.maffwv = StrokeColor.A;
            data.maffww = IsStroked ? 1 : 0;
            data.maffvy = ObjNum;
            data.maffvx = PageIndex;
            data.maffwd = Scale.X;
            data.maffwe = Scale.Y;
            data.maffwf = Translate.X;
            data.maffwg = Translate.Y;
            data.maffvz = BoundingBox.Left;
            data.maffwa = BoundingBox.Right;
            data.maffwb = BoundingBox.Top;
            data.maffwc = BoundingBox.Bottom;
            data.maffwx = Points.Count;
            data.maffwh = Matrix.A;
            data.maffwi = Matrix.B;
            data.maffwj = Matrix.C;
            data.maffwk = Matrix.D;
            data.maffwl = Matrix.E;
            data.maffwm = Matrix.F;

            if (Points.Count > 0)
            {
                var segmentSize = Marshal.SizeOf<aieusk>();
                // One block holds all segments; each aieusm writes its struct into its own slot
                // through the target overload of GetPointer.
                data.maffwy = Marshal.AllocHGlobal(segmentSize * Points.Count);
                var segments = Points.ToArray();

                for (var i = 0; i < Points.Count; i++)
                {
                    var segmentPointer = new IntPtr(data.maffwy.ToInt64() + (i * segmentSize));
                    var segment = new aieusm(segments[i]);
                    segment.GetPointer(segmentPointer);
                }
            }
            else
            {
                data.maffwy = IntPtr.Zero;
            }

            // Marks the struct as built here, which both DeletePointer and the pointer constructor
            // check before freeing.
            data.maffwz = 1;

            nativeStruct = data;
            isExternalPointer = target.HasValue;
            // Without a target, a block of the struct's size is allocated and owned here;
            // fDeleteOld false keeps StructureToPtr from freeing anything the target held.
            target ??= Marshal.AllocHGlobal(Marshal.SizeOf(data));
            pointer = target.Value;
            Marshal.StructureToPtr(data, target.Value, false);
            return target.Value;
        }

        private IReadOnlyCollection<IPathSegment> points = new List<IPathSegment>();
        private RectangleF boundingBox = RectangleF.Empty;

        private IronSoftware.IDocumentId documentId;
        private PathFillModes fillMode;
        private bool isStroked;
        private uint objNum;
        private uint pageIndex;
        private PointF scale = PointF.Empty;
        private PointF translate = PointF.Empty;
        private MatrixStruct matrix = new MatrixStruct();
        private Color fillColor = Color.Black;
        private Color strokeColor = Color.Black;
        private aieutx linkedObject;
        public aieutx xckldg
        {
            get => linkedObject;
            set => linkedObject = value;
        }

        public IDocumentId DocumentId
        {
            get => documentId;
            set => documentId = value;
        }

        public PathFillModes FillMode
        {
            get => fillMode;
            set => fillMode = value;
        }

        public bool IsStroked
        {
            get => isStroked;
            set => isStroked = value;
        }

        public uint ObjNum
        {
            get => objNum;
            set => objNum = value;
        }

        public uint PageIndex
        {
            get => pageIndex;
            set => pageIndex = value;
        }

        public IReadOnlyCollection<IPathSegment> Points
        {
            get => points;
            set => points = value;
        }

        public RectangleF BoundingBox
        {
            get => boundingBox;
            set => boundingBox = value;
        }

        public PointF Scale
        {
            get => scale;
            set => scale = value;
        }

        public PointF Translate
        {
            get => translate;
            set => translate = value;
        }

        public MatrixStruct Matrix
        {
            get => matrix;
            set => matrix = value;
        }

        public Color FillColor
        {
            get => fillColor;
            set => fillColor = value;
        }

        public Color StrokeColor
        {
            get => strokeColor;
            set => strokeColor = value;
        }
    }
}
