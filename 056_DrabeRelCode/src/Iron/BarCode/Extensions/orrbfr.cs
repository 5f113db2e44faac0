using IronSoftware.Abstractions;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Pdfium;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using IronSoftware.Logger;
namespace Iron.BarCode.Extensions
{
    /// <summary>Path segment settings instance</summary>
    internal class orrbfr : IPdfPathSegment, IMarshalableStruct, IDisposable
    {
        /// <summary>Whether the unmanaged memory was supplied by the caller and is not freed here</summary>
        private bool isExternalPointer;

        /// <summary>Unmanaged struct of the path segment</summary>
        private orrbfp nativeStruct = default(orrbfp);

        /// <summary>Whether the path should be closed</summary>
        private bool isClose;

        /// <summary>Whether the segment is separated from the previous one</summary>
        private bool separateFromPrevious;

        
        /// <summary>
        /// Every conversion allocates a new native block that must later be released through
        /// Dispose or DeletePointer.
        /// </summary>
        public static implicit operator IntPtr(orrbfr settings) 
            => settings.GetPointer(null);

        /// <summary>X/Y coordinate of the path element</summary>
        public PointF Coordinate {
            get => coordinate; 

            set => coordinate = value;
        }

        /// <summary>Whether the path should be closed</summary>
        public bool IsClose {
            get => isClose; 

            set => isClose = value;
        }

        /// <summary>Whether the segment is separated from the previous one</summary>
        public bool SeparateFromPrevious {
            get => separateFromPrevious; 

            set => separateFromPrevious = value;
        }

        /// <summary>Path element type</summary>
        public PathSegmentTypes Type {
            get => type; 

            set => type = value;
        }

        /// <summary>Unmanaged pointer to the struct instance</summary>
        private IntPtr unmanagedPointer = IntPtr.Zero;

        /// <summary>X/Y coordinate of the path element</summary>
        private PointF coordinate = PointF.Empty;

        /// <summary>Path element type</summary>
        private PathSegmentTypes type = (PathSegmentTypes)(-1);

        /// <summary>marshal structure constructor</summary>
        internal orrbfr(IDocumentId documentId, IntPtr pointer) {
            // Only type, close flag and coordinate are read, so SeparateFromPrevious keeps its
            // default. Unlike the other readers, this one never frees the native record, so the
            // caller keeps ownership.
            orrbfp data
                = Marshal.PtrToStructure<orrbfp>(pointer);
            Type
                = (PathSegmentTypes)data.rgmkns;
            IsClose
                = (uint)data.rgmknt
                  > (uint)orrbkn.jcomog(1);
            Coordinate
                    = new PointF(data.rgmknu, data.rgmknv);
        }

        /// <summary>Constructor which copies a path segment</summary>
        /// <param name="source">IPdfPathSegment</param>
        internal orrbfr(IPdfPathSegment source) {
            IsClose       = source.IsClose;
            Coordinate     = source.Coordinate;
            SeparateFromPrevious = source.SeparateFromPrevious;
            Type          = source.Type;
        }

        /// <summary>Deletes the unmanaged pointer</summary>
        public void DeletePointer() {
            // Frees only blocks this object allocated and marked through rgmknw. Caller-supplied
            // blocks are only forgotten.
            if(unmanagedPointer != IntPtr.Zero
               && nativeStruct.rgmknw != 0
               && !isExternalPointer)
                Marshal.FreeHGlobal(unmanagedPointer);
            unmanagedPointer    = IntPtr.Zero;
            isExternalPointer = orrbkn.jcomog(1) != 0;
        }

        /// <summary>Gets the unmanaged pointer to the struct object</summary>
        /// <returns>pointer of the path segment</returns>
        public IntPtr GetPointer(
            IntPtr? pointer = null) {
            DeletePointer();
            orrbfp data;
            // The enum is written as its int value, so native code must use the same numbering as
            // PathSegmentTypes.
            data.rgmkns
                = (int)Type;
            // The flag is stored as 0 or 1 through the same unsigned threshold used when reading.
            data.rgmknt
                = (uint)(IsClose ? 1 : 0)
                  > (uint)orrbkn.jcomog(1)
                      ? 1
                      : 0;
            data.rgmknu = Coordinate.X;
            data.rgmknv = Coordinate.Y;
            // rgmknw marks the record as allocated here, which DeletePointer checks before
            // freeing.
            data.rgmknw   = orrbkn.jcomog(2);
            nativeStruct    = data;
            // A null pointer means this object owns the new block, and a given pointer stays the
            // caller's.
            isExternalPointer = pointer == null
                          ? false
                          : true;
            if(pointer == null)
                pointer = Marshal.AllocHGlobal(
                             Marshal.SizeOf(data));
            unmanagedPointer       = (IntPtr) pointer;
            Marshal.StructureToPtr(data,
                                   (IntPtr) pointer,
                                   false);
            return (IntPtr) pointer;
        }

        /// <summary>Free the unmanaged resources</summary>
        public void Dispose() 
            => DeletePointer();
    }
}
