/*
 * Holds a managed copy of a page object described by fill and stroke colours, fill mode, a stroke
 * flag, a point list, a bounding box, scale, translate and a matrix, and converts it to and from
 * the native dobuhr struct. One constructor copies every field from an hpl source, and another
 * reads a dobuhr from a native pointer, wrapping each point in dobuhs. GetPointer goes the other
 * way: it calls DeletePointer first, fills a dobuhr, writes the points into a separate unmanaged
 * block, and writes the struct to a new or caller-supplied address. The fields pointer,
 * isExternalPointer and nativeStruct remember that last write so that DeletePointer and Dispose
 * know what to release.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware;
using IronSoftware.Pdfium;
namespace Iron.BarCode.Extensions;
internal class dobuht : dobuhb, dobuhf, hpf, hpl, hvt, hvu, hpx, hpq, IMarshalableStruct, IDisposable
{
	/// <summary>
	/// Address of the struct last written by GetPointer; it is reset to zero by DeletePointer.
	/// </summary>
	private nint pointer = IntPtr.Zero;
	/// <summary>
	/// True when GetPointer wrote into caller-supplied memory; DeletePointer then leaves that block
	/// for the caller to release.
	/// </summary>
	private bool isExternalPointer;
	/// <summary>
	/// Copy of the last struct written; DeletePointer reads its ufwcjt marker and its ufwcjs point
	/// buffer to decide what to free.
	/// </summary>
	private dobuhr nativeStruct;
	public dobujd yimwdz
	{
		get
		{
			return associatedData;
		}
		set
		{
			associatedData = value;
		}
	}
	private dobujd associatedData;
	public hpb DocumentId
	{
		get
		{
			return documentId;
		}
		set
		{
			documentId = value;
		}
	}
	private hpb documentId;
	public hpv FillMode
	{
		get
		{
			return fillMode;
		}
		set
		{
			fillMode = value;
		}
	}
	private hpv fillMode;
	public bool IsStroked
	{
		get
		{
			return isStroked;
		}
		set
		{
			isStroked = value;
		}
	}
	private bool isStroked;
	public uint ObjNum
	{
		get
		{
			return objNum;
		}
		set
		{
			objNum = value;
		}
	}
	private uint objNum;
	public uint PageIndex
	{
		get
		{
			return pageIndex;
		}
		set
		{
			pageIndex = value;
		}
	}
	private uint pageIndex;
	public IReadOnlyCollection<hpw> Points
	{
		get
		{
			return points;
		}
		set
		{
			points = value;
		}
	}
	/// <summary>
	/// Starts as an empty list so that GetPointer can read Points.Count on a fresh instance.
	/// </summary>
	private IReadOnlyCollection<hpw> points = new List<hpw>();
	public RectangleF BoundingBox
	{
		get
		{
			return boundingBox;
		}
		set
		{
			boundingBox = value;
		}
	}
	private RectangleF boundingBox = RectangleF.Empty;
	public PointF Scale
	{
		get
		{
			return scale;
		}
		set
		{
			scale = value;
		}
	}
	private PointF scale = PointF.Empty;
	public PointF Translate
	{
		get
		{
			return translate;
		}
		set
		{
			translate = value;
		}
	}
	private PointF translate = PointF.Empty;
	public hpy Matrix
	{
		get
		{
			return matrix;
		}
		set
		{
			matrix = value;
		}
	}
	private hpy matrix = new hpy();
	public Color FillColor
	{
		get
		{
			return fillColor;
		}
		set
		{
			fillColor = value;
		}
	}
	private Color fillColor = Color.Black;
	public Color StrokeColor
	{
		get
		{
			return strokeColor;
		}
		set
		{
			strokeColor = value;
		}
	}
	private Color strokeColor = Color.Black;
	/// <summary>
	/// Each conversion runs GetPointer, which first calls DeletePointer, so memory from an earlier
	/// conversion of the same instance may be released.
	/// </summary>
	public static implicit operator nint(dobuht settings)
	{
		return settings.GetPointer();
	}
	/// <summary>
	/// The point collection is assigned by reference, so it stays shared with the source object.
	/// </summary>
	internal dobuht(hpl source)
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
	internal dobuht()
	{
	}
	public dobuht(hpb documentId, nint structPointer)
	{
		dobuhr native = Marshal.PtrToStructure<dobuhr>(structPointer);
		PageIndex = native.ufwcir;
		// Color.FromArgb takes alpha, red, green, blue, matching the order in which GetPointer
		// stores the channels.
		FillColor = Color.FromArgb((int)native.ufwcjk, (int)native.ufwcjh, (int)native.ufwcji, (int)native.ufwcjj);
		StrokeColor = Color.FromArgb((int)native.ufwcjp, (int)native.ufwcjm, (int)native.ufwcjn, (int)native.ufwcjo);
		ObjNum = native.ufwcis;
		DocumentId = documentId;
		Scale = new PointF((float)native.ufwcix, (float)native.ufwciy);
		Translate = new PointF((float)native.ufwciz, (float)native.ufwcja);
		// X is the left edge and Y is the top edge; the width is right minus left (left 10, right
		// 50 gives 40), and the height is top minus bottom scaled by the dobuln.cqlxar factor.
		BoundingBox = new RectangleF((float)native.ufwcit, (float)native.ufwciv, (float)native.ufwciu - (float)native.ufwcit, dobuln.cqlxar(16) * ((float)native.ufwciv - (float)native.ufwciw));
		FillMode = (hpv)native.ufwcjl;
		// GetPointer encodes the flag with the same comparison against dobuln.cqlxap(1), so the
		// round trip uses one threshold.
		IsStroked = (uint)native.ufwcjq > (uint)dobuln.cqlxap(1);
		hpy nativeMatrix = new hpy();
		nativeMatrix.A = native.ufwcjb;
		nativeMatrix.B = native.ufwcjc;
		nativeMatrix.C = native.ufwcjd;
		nativeMatrix.D = native.ufwcje;
		nativeMatrix.E = native.ufwcjf;
		nativeMatrix.F = native.ufwcjg;
		Matrix = nativeMatrix;
		// Point i is read at ufwcjs + i * sizeof(dobuhq); with a 16-byte element, index 2 starts
		// 32 bytes into the buffer.
		if (native.ufwcjr > dobuln.cqlxap(1))
		{
			int pointSize = Marshal.SizeOf<dobuhq>();
			List<hpw> pointList = new List<hpw>();
			for (int index = dobuln.cqlxap(1); index < native.ufwcjr; index += dobuln.cqlxap(0))
			{
				nint pointPointer = new IntPtr(((IntPtr)native.ufwcjs).ToInt64() + index * pointSize);
				// Each point reads its own fields from its slot and carries the same document id.
				dobuhs point = new dobuhs(documentId, pointPointer);
				pointList.Add(point);
			}
			Points = pointList;
		}
		// This runs last so that every field and every point has been read before the native
		// struct is handed to PdfiumInterop.FreeStruct.
		if (native.ufwcjt == 0)
		{
			PdfiumInterop.FreeStruct(out structPointer, dobuln.cqlxap(3));
		}
	}
	public void Dispose()
	{
		DeletePointer();
	}
	/// <summary>
	/// Frees the struct block only when GetPointer allocated it itself and the ufwcjt marker is
	/// set. The point buffer is also freed when the marker is set. A second call does not free the
	/// point buffer again, because ufwcjs is cleared and pointer is zeroed.
	/// </summary>
	public void DeletePointer()
	{
		if (pointer != IntPtr.Zero && nativeStruct.ufwcjt != 0 && !isExternalPointer)
		{
			Marshal.FreeHGlobal(pointer);
		}
		if (nativeStruct.ufwcjt != 0 && (IntPtr)nativeStruct.ufwcjs != IntPtr.Zero)
		{
			Marshal.FreeHGlobal((IntPtr)nativeStruct.ufwcjs);
			nativeStruct.ufwcjs = IntPtr.Zero;
		}
		pointer = IntPtr.Zero;
		isExternalPointer = dobuln.cqlxap(1) != 0;
	}
	/// <summary>
	/// The value comes from dobuln alone, so every instance returns the same hash code.
	/// </summary>
	public override int GetHashCode()
	{
		return dobuln.cqlxap(0);
	}
	/// <summary>
	/// If target is given, the struct is written there and DeletePointer will not free it.
	/// Otherwise a block of Marshal.SizeOf(dobuhr) bytes is allocated and freed later by
	/// DeletePointer or Dispose.
	/// </summary>
	public nint GetPointer(nint? target = null)
	{
		DeletePointer();
		dobuhr native = default(dobuhr);
		native.ufwcjh = FillColor.R;
		native.ufwcji = FillColor.G;
		native.ufwcjj = FillColor.B;
		native.ufwcjk = FillColor.A;
		native.ufwcjl = (int)FillMode;
		native.ufwcjm = StrokeColor.R;
		native.ufwcjn = StrokeColor.G;
		native.ufwcjo = StrokeColor.B;
		native.ufwcjp = StrokeColor.A;
		native.ufwcjq = (uint)(IsStroked ? 1 : 0) > (uint)dobuln.cqlxap(1) ? 1 : 0;
		native.ufwcis = ObjNum;
		native.ufwcir = PageIndex;
		native.ufwcix = Scale.X;
		native.ufwciy = Scale.Y;
		native.ufwciz = Translate.X;
		native.ufwcja = Translate.Y;
		native.ufwcit = BoundingBox.Left;
		native.ufwciu = BoundingBox.Right;
		native.ufwciv = BoundingBox.Top;
		native.ufwciw = BoundingBox.Bottom;
		// The count is stored even when no point buffer is allocated, in which case ufwcjs is left
		// at zero.
		native.ufwcjr = Points.Count;
		native.ufwcjb = Matrix.A;
		native.ufwcjc = Matrix.B;
		native.ufwcjd = Matrix.C;
		native.ufwcje = Matrix.D;
		native.ufwcjf = Matrix.E;
		native.ufwcjg = Matrix.F;
		if (Points.Count > dobuln.cqlxap(1))
		{
			int pointSize = Marshal.SizeOf<dobuhq>();
			// The point buffer is allocated separately from the struct itself, and DeletePointer
			// frees it as well.
			native.ufwcjs = Marshal.AllocHGlobal(pointSize * Points.Count);
			hpw[] pointArray = Points.ToArray();
			// Each point writes itself into its own slot of the shared block through
			// dobuhs.GetPointer with an explicit target.
			for (int index = dobuln.cqlxap(1); index < Points.Count; index += dobuln.cqlxap(0))
			{
				nint pointPointer = new IntPtr(((IntPtr)native.ufwcjs).ToInt64() + index * pointSize);
				dobuhs point = new dobuhs(pointArray[index]);
				point.GetPointer(pointPointer);
			}
		}
		else
		{
			native.ufwcjs = IntPtr.Zero;
		}
		// DeletePointer tests this marker for being nonzero before it frees the struct block or
		// the point buffer.
		native.ufwcjt = dobuln.cqlxap(0);
		// Kept so that a later DeletePointer can find the point buffer to release.
		nativeStruct = native;
		isExternalPointer = target.HasValue;
		if (!target.HasValue)
		{
			target = Marshal.AllocHGlobal(Marshal.SizeOf(native));
		}
		pointer = target.Value;
		Marshal.StructureToPtr(native, target.Value, dobuln.cqlxap(1) != 0);
		return target.Value;
	}
}
