/*
 * Holds a rectangle as four managed ints and copies them into unmanaged memory as a sixteen-byte
 * struct for native code. FromPointer reads such a block back into an
 * IronSoftware.Drawing.Rectangle. Pointer ownership matches the color wrapper: GetPointer and each
 * implicit conversion free the earlier block before allocating a new one, and Dispose or the
 * finalizer frees the last one.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;
using Drawing = IronSoftware.Drawing;

namespace Iron.BarCode.Extensions;

internal class MarshalableRectangle : IMarshalableStruct, IDisposable
{
  /// <summary>
  /// A null rectangle becomes a zero pointer; otherwise every conversion allocates a new block.
  /// </summary>
  public static implicit operator nint(MarshalableRectangle rectangle)
  {
    if (rectangle == null)
      return IntPtr.Zero;

    return rectangle.GetPointer();
  }

  /// <summary>
  ///     Left coordinate.
  /// </summary>
  public int Left
  {
    get
    {
      return left;
    }
    set
    {
      left = value;
    }
  }

  /// <summary>
  ///     Top coordinate.
  /// </summary>
  public int Top
  {
    get
    {
      return top;
    }
    set
    {
      top = value;
    }
  }

  /// <summary>
  ///     Width of the rectangle.
  /// </summary>
  public int Width
  {
    get
    {
      return width;
    }
    set
    {
      width = value;
    }
  }

  /// <summary>
  ///     Height of the rectangle.
  /// </summary>
  public int Height
  {
    get
    {
      return height;
    }
    set
    {
      height = value;
    }
  }

  private RectanglePointer4 structure;
  private int left;
  private int top;
  private int width;
  private int height;
  /// <summary>
  /// This is zero whenever no unmanaged block is owned.
  /// </summary>
  private nint pointer = IntPtr.Zero;

  /// <summary>
  ///     Filled with default parameters.
  /// </summary>
  internal MarshalableRectangle()
  {
  }

  /// <summary>
  ///     Filled with given parameters.
  /// </summary>
  internal MarshalableRectangle(int left,
                                int top,
                                int width,
                                int height)
  {
    Left = left;
    Top = top;
    Width = width;
    Height = height;
  }

  /// <summary>
  ///     The destructor.
  /// </summary>
  ~MarshalableRectangle()
  {
    Dispose();
  }

  public void Dispose()
  {
    DeletePointer();
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The target parameter is overwritten, so callers cannot choose the destination memory.
  /// </summary>
  public nint GetPointer(nint? target = null)
  {
    DeletePointer();

    var value = new RectanglePointer4()
    {
      Left = Left,
      Top = Top,
      Width = Width,
      Height = Height,
    };
    structure = value;

    target = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
    pointer = target.Value;
    // The fDeleteOld flag comes from lkfscc.gvpath; the block was allocated on the line before.
    Marshal.StructureToPtr(structure, target.Value, lkfscc.gvpath(1) != 0);

    return target.Value;
  }

  /// <summary>
  /// Copies the four ints unchanged, so Left 5, Top 10, Width 100 and Height 50 give Rectangle(5,
  /// 10, 100, 50, unit). The unit is a cast of lkfscc.gvpath(2), not a value read from memory.
  /// </summary>
  internal static IronSoftware.Drawing.Rectangle FromPointer(nint source)
  {
    RectanglePointer4 value =
        Marshal.PtrToStructure<RectanglePointer4>(source);

    return new IronSoftware.Drawing.Rectangle(value.Left,
                                              value.Top,
                                              value.Width,
                                              value.Height,
                                              (Drawing.MeasurementUnits)lkfscc.gvpath(2));
  }

  public void DeletePointer()
  {
    if (pointer != IntPtr.Zero)
      Marshal.FreeHGlobal(pointer);

    // After the reset, a second call or Dispose does nothing.
    pointer = IntPtr.Zero;
  }

  /// <summary>
  /// Four sequential ints make a sixteen-byte block in Left, Top, Width, Height order, and native
  /// readers must use the same order.
  /// </summary>
  internal struct RectanglePointer4
  {
    internal int Left;
    internal int Top;
    internal int Width;
    internal int Height;
  }
}
