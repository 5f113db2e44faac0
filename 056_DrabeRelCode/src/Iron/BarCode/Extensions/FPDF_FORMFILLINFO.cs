/*
 * Holds a fixed sequence of integer, float and pointer-sized fields, and its constructor gives
 * every field a starting value. Integer and unsigned fields start from dobuln.cqlxap(1), float
 * fields from dobuln.cqlxar(0), and every IntPtr or nint field starts at zero, so no callback or
 * handle is set until a caller assigns one.
 */
using System;

namespace Iron.BarCode.Extensions;

/// <summary>
/// With no layout attribute, a struct's fields are laid out sequentially in declaration order, so
/// inserting, removing or reordering one shifts the offset of every later field for any code that
/// reads this struct as raw memory.
/// </summary>
internal struct FPDF_FORMFILLINFO
{
	internal uint version;

	internal uint releaseCallback;

	internal int Field_FFFI_InvalidRect;

	internal IntPtr callbackInvalidate;

	internal int Field_FFFI_InvalidateRect;

	internal IntPtr callbackOutputSelectedRect;

	internal int Field_FFFI_OutputSelectedRect;

	internal IntPtr callbackSetCursor;

	internal int Field_FFFI_SetCursor;

	internal IntPtr callbackSetTimer;

	internal int Field_FFFI_SetTimer;

	internal IntPtr callbackKillTimer;

	internal int Field_FFFI_KillTimer;

	/// <summary>
	/// From here the same alternation of pointer-sized and integer fields continues, apart from a
	/// block of float fields from value23 to value33 that is broken only by the int value26.
	/// </summary>
	internal nint value14;

	internal int value15;

	internal int value16;

	internal int value17;

	internal nint value18;

	internal int value19;

	internal int value20;

	internal int value21;

	internal int value22;

	internal float value23;

	internal float value24;

	internal float value25;

	internal int value26;

	internal float value27;

	internal float value28;

	internal float value29;

	internal float value30;

	internal float value31;

	internal float value32;

	internal float value33;

	internal int value34;

	internal nint value35;

	internal int value36;

	internal nint value37;

	internal int value38;

	internal nint value39;

	internal int value40;

	internal nint value41;

	internal int value42;

	internal nint value43;

	internal int value44;

	internal nint value45;

	internal int value46;

	internal nint value47;

	internal int value48;

	internal nint value49;

	internal int value50;

	internal nint value51;

	internal int value52;

	internal nint value53;

	internal int value54;

	internal nint value55;

	internal int value56;

	internal nint value57;

	internal int value58;

	internal int value59;

	internal int value60;

	internal nint value61;

	internal int value62;

	internal int value63;

	internal int value64;

	/// <summary>
	/// Runs only for an explicit new FPDF_FORMFILLINFO(); default(FPDF_FORMFILLINFO), array
	/// elements and unassigned fields of this type skip it and leave every member at zero.
	/// </summary>
	public FPDF_FORMFILLINFO()
	{
		// version and releaseCallback are uint, so the int result is cast, while every other
		// integer field takes it unchanged.
		version = (uint)dobuln.cqlxap(1);
		releaseCallback = (uint)dobuln.cqlxap(1);
		Field_FFFI_InvalidRect = dobuln.cqlxap(1);
		// Pointer-sized members are set to zero instead of from the helper, so any member left
		// unassigned is a null pointer.
		callbackInvalidate = default(IntPtr);
		Field_FFFI_InvalidateRect = dobuln.cqlxap(1);
		callbackOutputSelectedRect = default(IntPtr);
		Field_FFFI_OutputSelectedRect = dobuln.cqlxap(1);
		callbackSetCursor = default(IntPtr);
		Field_FFFI_SetCursor = dobuln.cqlxap(1);
		callbackSetTimer = default(IntPtr);
		Field_FFFI_SetTimer = dobuln.cqlxap(1);
		callbackKillTimer = default(IntPtr);
		Field_FFFI_KillTimer = dobuln.cqlxap(1);
		value14 = default(nint);
		value15 = dobuln.cqlxap(1);
		value16 = dobuln.cqlxap(1);
		value17 = dobuln.cqlxap(1);
		value18 = default(nint);
		value19 = dobuln.cqlxap(1);
		value20 = dobuln.cqlxap(1);
		value21 = dobuln.cqlxap(1);
		value22 = dobuln.cqlxap(1);
		value23 = dobuln.cqlxar(0);
		value24 = dobuln.cqlxar(0);
		value25 = dobuln.cqlxar(0);
		value26 = dobuln.cqlxap(1);
		value27 = dobuln.cqlxar(0);
		value28 = dobuln.cqlxar(0);
		value29 = dobuln.cqlxar(0);
		value30 = dobuln.cqlxar(0);
		value31 = dobuln.cqlxar(0);
		value32 = dobuln.cqlxar(0);
		value33 = dobuln.cqlxar(0);
		value34 = dobuln.cqlxap(1);
		value35 = default(nint);
		value36 = dobuln.cqlxap(1);
		value37 = default(nint);
		value38 = dobuln.cqlxap(1);
		value39 = default(nint);
		value40 = dobuln.cqlxap(1);
		value41 = default(nint);
		value42 = dobuln.cqlxap(1);
		value43 = default(nint);
		value44 = dobuln.cqlxap(1);
		value45 = default(nint);
		value46 = dobuln.cqlxap(1);
		value47 = default(nint);
		value48 = dobuln.cqlxap(1);
		value49 = default(nint);
		value50 = dobuln.cqlxap(1);
		value51 = default(nint);
		value52 = dobuln.cqlxap(1);
		value53 = default(nint);
		value54 = dobuln.cqlxap(1);
		value55 = default(nint);
		value56 = dobuln.cqlxap(1);
		value57 = default(nint);
		value58 = dobuln.cqlxap(1);
		value59 = dobuln.cqlxap(1);
		value60 = dobuln.cqlxap(1);
		value61 = default(nint);
		value62 = dobuln.cqlxap(1);
		value63 = dobuln.cqlxap(1);
		value64 = dobuln.cqlxap(1);
	}
}
