/*
 * Converts between a managed list of floats plus a flag and a native dobuji structure in unmanaged
 * memory. One constructor copies both values from another dobuhy, and the other reads a dobuji at
 * a pointer and copies its float array at wmnfwg, of length wmnfwe. GetPointer writes a fresh
 * dobuji, with its own unmanaged copy of the floats, to a new or caller-supplied block.
 * DeletePointer, also called by Dispose, frees what the last GetPointer allocated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions;

internal class FsdkNativeFpdfDoc : dobuhy, IMarshalableStruct, IDisposable
{
	private bool isExternalPointer;

	private dobuji nativeStruct;

	private readonly IReadOnlyList<float> sizes;

	private readonly bool withMargins;

	/// <summary>
	/// Each conversion calls GetPointer, which frees the block from the previous call, so a pointer
	/// taken earlier from the same object is no longer valid after another conversion.
	/// </summary>
	public static implicit operator nint(FsdkNativeFpdfDoc settings)
	{
		return settings.GetPointer(null);
	}

	public IReadOnlyList<float> vbnsup => sizes;

	public bool vbnsuq => withMargins;

	private nint pointer = IntPtr.Zero;

	internal FsdkNativeFpdfDoc(dobuhy source)
	{
		sizes = source.vbnsup;
		withMargins = source.vbnsuq;
	}

	internal FsdkNativeFpdfDoc(IronSoftware.hpb host, nint ptr)
	{
		dobuji native = Marshal.PtrToStructure<dobuji>(ptr);
		withMargins = (uint)native.wmnfwf > (uint)dobuln.cqlxap(1);
		if (native.wmnfwe > (uint)dobuln.cqlxap(1) && native.wmnfwg != IntPtr.Zero)
		{
			float[] array = new float[(int)native.wmnfwe];
			Marshal.Copy(native.wmnfwg, array, dobuln.cqlxap(1), (int)native.wmnfwe);
			sizes = array;
		}
		else
		{
			sizes = new List<float>();
		}
	}

	public void Dispose()
	{
		DeletePointer();
	}

	/// <summary>
	/// DeletePointer runs first so repeated calls do not pile up allocations. When existingPointer
	/// is given, the struct is written into the caller's block, and DeletePointer later leaves that
	/// block allocated.
	/// </summary>
	public nint GetPointer(nint? existingPointer = null)
	{
		DeletePointer();
		dobuji native = default(dobuji);
		native.wmnfwh = dobuln.cqlxap(0);
		native.wmnfwf = ((uint)(vbnsuq ? 1 : 0) > (uint)dobuln.cqlxap(1)) ? 1 : 0;
		native.wmnfwe = (uint)vbnsup.Count;
		if (vbnsup.Count > dobuln.cqlxap(1))
		{
			native.wmnfwg = Marshal.AllocHGlobal(Marshal.SizeOf<float>() * vbnsup.Count);
			Marshal.Copy(vbnsup.ToArray(), dobuln.cqlxap(1), native.wmnfwg, vbnsup.Count);
		}
		else
		{
			native.wmnfwg = IntPtr.Zero;
		}
		nativeStruct = native;
		isExternalPointer = existingPointer.HasValue;
		if (!existingPointer.HasValue)
		{
			existingPointer = Marshal.AllocHGlobal(Marshal.SizeOf(native));
		}
		pointer = existingPointer.Value;
		Marshal.StructureToPtr(native, existingPointer.Value, dobuln.cqlxap(1) != 0);
		return existingPointer.Value;
	}

	public void DeletePointer()
	{
		if (nativeStruct.wmnfwg != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(nativeStruct.wmnfwg);
			nativeStruct.wmnfwg = IntPtr.Zero;
		}
		if (pointer != IntPtr.Zero)
		{
			if (!isExternalPointer)
			{
				Marshal.FreeHGlobal(pointer);
			}
			pointer = IntPtr.Zero;
		}
	}

	internal void ReleaseNativeSizes()
	{
		if (nativeStruct.wmnfwh != 0)
		{
			if (nativeStruct.wmnfwg != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(nativeStruct.wmnfwg);
			}
			nativeStruct.wmnfwg = IntPtr.Zero;
		}
	}
}
