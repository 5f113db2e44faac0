/*
 * Holds an RGBA color in managed byte fields and copies it into unmanaged memory as a four-byte
 * struct, so native code can read it through a pointer. FromPointer reads such a block back into
 * an IronSoftware.Drawing.Color. GetPointer frees this instance's earlier block before it
 * allocates a new one, so an instance owns at most one block at a time, and Dispose or the
 * finalizer frees the last one. The implicit conversion to nint calls GetPointer, so each
 * conversion allocates anew and makes the previous pointer invalid.
 */
using System;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions;

internal class MarshalableColor : IMarshalableStruct, IDisposable
{
  /// <summary>
  /// A null color converts to a zero pointer instead of throwing; a non-null one allocates a fresh
  /// block through GetPointer.
  /// </summary>
  public static implicit operator nint(MarshalableColor color)
  {
    if (color == null)
      return IntPtr.Zero;

    return color.GetPointer();
  }

  /// <summary>
  ///     Red component.
  /// </summary>
  public byte R
  {
    get
    {
      return red;
    }
    set
    {
      red = value;
    }
  }

  /// <summary>
  ///     Green component.
  /// </summary>
  public byte G
  {
    get
    {
      return green;
    }
    set
    {
      green = value;
    }
  }

  /// <summary>
  ///     Blue component.
  /// </summary>
  public byte B
  {
    get
    {
      return blue;
    }
    set
    {
      blue = value;
    }
  }

  /// <summary>
  ///     Alpha component.
  /// </summary>
  public byte A
  {
    get
    {
      return alpha;
    }
    set
    {
      alpha = value;
    }
  }

  /// <summary>
  /// This is the last snapshot written to unmanaged memory, and it is used only as the marshalling
  /// source.
  /// </summary>
  private ColorPointer4 structure;
  private byte red;
  private byte green;
  private byte blue;
  private byte alpha;
  /// <summary>
  /// This is the address of the block this instance owns; it is zero when none is held.
  /// </summary>
  private nint pointer = IntPtr.Zero;

  /// <summary>
  ///     Filled with default parameters.
  /// </summary>
  internal MarshalableColor()
  {
    // The defaults come from lkfscc.gvpath, not from literals; alpha uses a different argument
    // than the three color channels.
    R = (byte)lkfscc.gvpath(1);
    G = (byte)lkfscc.gvpath(1);
    B = (byte)lkfscc.gvpath(1);
    A = (byte)lkfscc.gvpath(19);
  }

  /// <summary>
  ///     Filled with given parameters.
  /// </summary>
  internal MarshalableColor(byte red,
                            byte green,
                            byte blue,
                            byte alpha)
  {
    R = red;
    G = green;
    B = blue;
    A = alpha;
  }

  /// <summary>
  ///     The destructor.
  /// </summary>
  ~MarshalableColor()
  {
    // The finalizer frees the unmanaged block only when Dispose was never called.
    Dispose();
  }

  public void Dispose()
  {
    DeletePointer();
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The target argument is overwritten before it is read, so any value passed in is ignored and a
  /// new block is always allocated.
  /// </summary>
  public nint GetPointer(nint? target = null)
  {
    // The previous block is freed first, so any pointer this instance returned earlier is no
    // longer valid.
    DeletePointer();

    var value = new ColorPointer4()
    {
      R = R,
      G = G,
      B = B,
      A = A,
    };
    structure = value;

    target = Marshal.AllocHGlobal(Marshal.SizeOf(structure));
    pointer = target.Value;
    Marshal.StructureToPtr(structure, target.Value, lkfscc.gvpath(1) != 0);

    return target.Value;
  }

  /// <summary>
  /// Reads four bytes at source in R, G, B, A order and passes them to Color in A, R, G, B order;
  /// for example, bytes 10, 20, 30, 255 give Color(255, 10, 20, 30). The source block is not freed
  /// here.
  /// </summary>
  internal static IronSoftware.Drawing.Color FromPointer(nint source)
  {
    ColorPointer4 value =
        Marshal.PtrToStructure<ColorPointer4>(source);

    return new IronSoftware.Drawing.Color(value.A, value.R, value.G, value.B);
  }

  public void DeletePointer()
  {
    if (pointer != IntPtr.Zero)
      Marshal.FreeHGlobal(pointer);

    // Resetting to zero lets later calls skip the free, so each block is released once.
    pointer = IntPtr.Zero;
  }

  /// <summary>
  /// Subtracts a fixed offset from key and switches on the difference to return a fixed integer;
  /// any difference not listed falls to the default branch.
  /// </summary>
  internal static int SelectValue(int key)
  {
    switch (key - unchecked((753613690 ^ -132469017 ^ 165227705) - -584533776))
    {
      case 4:
        return unchecked(-(1702694172 + -468344548 >> 3) + 154293679);
      case 5:
        return unchecked(((-(135879986) ^ 15268114) >> 1) - -75026939);
      case 0:
        return unchecked(-785862916 - -258173196 + 527689464) >> 3;
      case 13:
        return unchecked(-(-703860721 ^ -703860715));
      case 15:
        return ~unchecked(-(67491502 + -5395641) - -62096724) >> 5;
      case 10:
        return unchecked(-(219843032 - 219842909));
      case 8:
        return (-455147672 ^ 455147880) >> 7;
      case 7:
        return unchecked((-(-192522098) ^ 484751631) + -396173050);
      case 14:
        return ~unchecked(((1810965542 ^ 604130710) >> 4) + -83834397);
      case 12:
        return unchecked(-~(-688428584 ^ 215552804) + 634487943);
      case 21:
        return unchecked(-(233869127) - -233869031) >> 4;
      case 25:
        return ~4;
      case 23:
        return unchecked(551436971 - 551436982);
      case 17:
        return unchecked(-(-(-135260734 - -691485653) + 556224935));
      default:
        return ~(unchecked(456481844 - 456481844) >> 1);
    }
  }

  /// <summary>
  /// The field order sets the unmanaged layout: sequential layout gives four consecutive bytes, R
  /// first.
  /// </summary>
  private struct ColorPointer4
  {
    public byte R;
    public byte G;
    public byte B;
    public byte A;
  }
}
