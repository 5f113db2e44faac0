/*
 * Wraps one path segment (its type, close flag and point) and converts it to and from the native
 * aieusk structure. The pointer constructor only reads the structure and never frees it.
 * GetPointer writes a new structure to a new or caller-given buffer and keeps it until
 * DeletePointer, Dispose or the next GetPointer call.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;
namespace Iron.BarCode.Extensions;

#nullable enable
internal class aieusm : IPathSegment, IMarshalableStruct, IDisposable
{
    private bool isExternalPointer;
    private IntPtr pointer = IntPtr.Zero;
    private aieusk marshaled;
    private bool isClose;
    private PointF coordinate = PointF.Empty;
    private PathSegmentTypes type = PathSegmentTypes.Unknown;

    public static implicit operator IntPtr(aieusm settings) => settings.GetPointer();

    public PointF Coordinate
    {
        get => this.coordinate;
        set => this.coordinate = value;
    }

    public bool IsClose
    {
        get => this.isClose;
        set => this.isClose = value;
    }

    public PathSegmentTypes Type
    {
        get => this.type;
        set => this.type = value;
    }

    internal aieusm(IDocumentId documentId, IntPtr structPointer)
    {
        aieusk data = Marshal.PtrToStructure<aieusk>(structPointer);
        // The native integer is cast straight to PathSegmentTypes, so both sides use the same
        // numbering.
        this.Type = (PathSegmentTypes)data.jjpulw;
        this.IsClose = data.jjpulx != 0;
        this.Coordinate = new PointF(data.jjpuly, data.jjpulz);
    }

    internal aieusm(IPathSegment seg)
    {
        this.Type = seg.Type;
        this.IsClose = seg.IsClose;
        this.Coordinate = seg.Coordinate;
    }

    public void DeletePointer()
    {
        // Frees only memory that GetPointer allocated itself, marked by jjpuma 1. Caller-given
        // targets stay with the caller.
        if (this.pointer != IntPtr.Zero && this.marshaled.jjpuma != 0 && !this.isExternalPointer)
            Marshal.FreeHGlobal(this.pointer);
        this.pointer = IntPtr.Zero;
        this.isExternalPointer = false;
    }

    public nint GetPointer(nint? target = null)
    {
        // Releases the buffer from an earlier call before a new one is made.
        this.DeletePointer();
        aieusk structure;
        structure.jjpulw = (int)this.Type;
        structure.jjpulx = this.IsClose ? 1 : 0;
        structure.jjpuly = this.Coordinate.X;
        structure.jjpulz = this.Coordinate.Y;
        // Marks the structure as written here, which DeletePointer checks before freeing.
        structure.jjpuma = 1;
        this.marshaled = structure;
        this.isExternalPointer = target.HasValue;
        if (!target.HasValue)
            target = new IntPtr?(Marshal.AllocHGlobal(Marshal.SizeOf<aieusk>(structure)));
        this.pointer = target.Value;
        Marshal.StructureToPtr<aieusk>(structure, target.Value, false);
        return target.Value;
    }

    public void Dispose() => this.DeletePointer();
}
