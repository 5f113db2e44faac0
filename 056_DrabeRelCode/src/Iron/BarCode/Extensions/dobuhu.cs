/*
 * Defines a struct whose fields are sent to or received from native code in declaration order. Its
 * parameterless constructor sets every field to a starting value, with zero pointers and all other
 * values taken from dobuln. No field is computed from another.
 */
using System;
using System.Runtime.InteropServices;
namespace Iron.BarCode.Extensions;
/// <summary>
/// Sequential layout ties the native layout to field order, so reordering, adding or removing
/// fields changes the offsets native code sees.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct dobuhu
{
	internal uint xsnohx;
	internal uint xsnohy;
	internal int xsnohz;
	internal nint xsnoia;
	internal double xsnoib;
	internal double xsnoic;
	internal double xsnoid;
	internal double xsnoie;
	internal double xsnoif;
	internal double xsnoig;
	internal double xsnoih;
	internal double xsnoii;
	internal double xsnoij;
	internal double xsnoik;
	internal double xsnoil;
	internal double xsnoim;
	internal double xsnoin;
	internal double xsnoio;
	internal uint xsnoip;
	internal uint xsnoiq;
	internal uint xsnoir;
	internal uint xsnois;
	internal uint xsnoit;
	internal uint xsnoiu;
	internal uint xsnoiv;
	internal uint xsnoiw;
	internal int xsnoix;
	internal float xsnoiy;
	internal nint xsnoiz;
	internal int xsnoja;
	/// <summary>
	/// A parameterless struct constructor runs only for new dobuhu(); default(dobuhu) and array
	/// elements skip it and leave every field zeroed.
	/// </summary>
	public dobuhu()
	{
		xsnohx = (uint)dobuln.cqlxap(1);
		xsnohy = (uint)dobuln.cqlxap(1);
		xsnohz = dobuln.cqlxap(1);
		xsnoia = IntPtr.Zero;
		xsnoib = dobuln.cqlxas(11);
		xsnoic = dobuln.cqlxas(11);
		xsnoid = dobuln.cqlxas(11);
		xsnoie = dobuln.cqlxas(11);
		xsnoif = dobuln.cqlxas(0);
		xsnoig = dobuln.cqlxas(0);
		xsnoih = dobuln.cqlxas(11);
		xsnoii = dobuln.cqlxas(11);
		xsnoij = dobuln.cqlxas(11);
		xsnoik = dobuln.cqlxas(11);
		xsnoil = dobuln.cqlxas(11);
		xsnoim = dobuln.cqlxas(11);
		xsnoin = dobuln.cqlxas(11);
		xsnoio = dobuln.cqlxas(11);
		xsnoip = (uint)dobuln.cqlxap(1);
		xsnoiq = (uint)dobuln.cqlxap(1);
		xsnoir = (uint)dobuln.cqlxap(1);
		xsnois = (uint)dobuln.cqlxap(18);
		xsnoit = (uint)dobuln.cqlxap(1);
		xsnoiu = (uint)dobuln.cqlxap(1);
		xsnoiv = (uint)dobuln.cqlxap(1);
		xsnoiw = (uint)dobuln.cqlxap(18);
		xsnoix = dobuln.cqlxap(1);
		xsnoiy = dobuln.cqlxar(17);
		xsnoiz = IntPtr.Zero;
		xsnoja = dobuln.cqlxap(0);
	}
}
