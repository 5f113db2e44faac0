/*
 * Translates values and format, encoding or barcode name strings into wcrkvp results through two
 * lookup tables. The tables are static readonly and filled once in the static constructor, so
 * every instance shares them. MapValue looks up a source's vnsmxf in valueMap, except for one
 * value that it hands to wcrlak.gooiju instead. MapName looks up a name string in nameMap. Both
 * methods build their result with wcrktt.xkrqfg as the second argument.
 */
using System;
using System.Collections;
using DrabeRelCode;
namespace DrabeRelCode.Extensions
{
	internal sealed class TypeMapper
	{
		/// <summary>
		/// Many keys share one target; for example, wcrlap.fturng, wcrlap.fturnf and wcrkvn.rhrotn
		/// all map to wcrlap.fturne.
		/// </summary>
		static readonly IDictionary valueMap;
		/// <summary>
		/// Keyed by the name strings exactly as added, and aliases can share a target, as "TIFF"
		/// and "TIF" both map to wcrlbj.msjqgx.
		/// </summary>
		static readonly IDictionary nameMap;
		static TypeMapper()
		{
			// Both tables come from wcrjcd.kgbefh, so key comparison and the result for an absent
			// key depend on the dictionary it returns.
			valueMap = wcrjcd.kgbefh();
			valueMap.Add(wcrkvn.rhrosh, wcrlbj.msjqgx);
			valueMap.Add(wcrkvn.rhrose, wcrlbj.msjqgy);
			valueMap.Add(wcrkvn.rhrosf, wcrlbj.msjqgv);
			valueMap.Add(wcrkvn.rhrotn, wcrlap.fturne);
			valueMap.Add(wcrkvn.rhrosg, wcrlbj.msjqgw);
			valueMap.Add(wcrlap.fturng, wcrlap.fturne);
			valueMap.Add(wcrlap.fturmy, wcrlaf.frtkrh);
			valueMap.Add(wcrlap.fturmw, wcrlaf.frtkrh);
			valueMap.Add(wcrlap.fturnf, wcrlap.fturne);
			valueMap.Add(wcrlbj.msjqij, wcrlbj.msjqgv);
			valueMap.Add(wcrlbj.msjqik, wcrlbj.msjqgw);
			valueMap.Add(wcrlbj.msjqil, wcrlbj.msjqgx);
			valueMap.Add(wcrkzc.qabkrw, wcrkzc.qabkrs);
			valueMap.Add(wcrkzc.qabkrx, wcrkzc.qabkrt);
			valueMap.Add(wcrkzc.qabkry, wcrkzc.qabkru);
			valueMap.Add(wcrlaf.frtkqk, wcrlbj.msjqgv);
			valueMap.Add(wcrlaf.frtkql, wcrlbj.msjqgw);
			valueMap.Add(wcrlaf.frtkqm, wcrlbj.msjqgx);
			valueMap.Add(wcrldy.fivmnp, wcrldy.fivmnj);
			valueMap.Add(wcrldy.fivmnq, wcrldy.fivmnj);
			valueMap.Add(wcrlap.fturmx, wcrlaf.frtkri);
			valueMap.Add(wcrlbj.msjqii, wcrlbj.msjqgy);
			valueMap.Add(wcrlaf.frtkqb, wcrlaf.frtkrg);
			valueMap.Add(wcrlaf.frtkqc, wcrlaf.frtkrh);
			valueMap.Add(wcrlaf.frtkqd, wcrlaf.frtkri);
			valueMap.Add(wcrlaf.frtkqe, wcrlap.fturne);
			valueMap.Add(wcrkvn.rhrorz, wcrlap.fturne);
			valueMap.Add(wcrlaf.frtkqn, wcrlbj.msjqgy);
			nameMap = wcrjcd.kgbefh();
			nameMap.Add("BMP", wcrlbj.msjqhb);
			nameMap.Add("EXIF", wcrlbj.msjqhc);
			nameMap.Add("GIF", wcrlbj.msjqhd);
			nameMap.Add("JPEG", wcrlbj.msjqgy);
			nameMap.Add("JPG", wcrlbj.msjqgv);
			nameMap.Add("PNG", wcrlbj.msjqgw);
			nameMap.Add("TIFF", wcrlbj.msjqgx);
			nameMap.Add("TIF", wcrlbj.msjqgx);
			nameMap.Add("Unreadable1", wcrlbj.msjqgv);
			nameMap.Add("Unreadable2", wcrlbj.msjqgw);
			nameMap.Add("Unreadable3", wcrlbj.msjqgy);
			nameMap.Add("PDF", wcrldy.fivmnj);
			nameMap.Add("Unknown", wcrlap.fturne);
			nameMap.Add("UnicodeBig", wcrkzc.qabkrt);
			nameMap.Add("UTF8", wcrkzc.qabkru);
			nameMap.Add("ASCII", wcrkzc.qabkrs);
			nameMap.Add("ANSI", wcrlap.fturne);
			nameMap.Add("Code128", wcrlaf.frtkrh);
			nameMap.Add("Code39", wcrlaf.frtkrg);
			nameMap.Add("Datamatrix", wcrlaf.frtkri);
			nameMap.Add("PDF417", wcrlbj.msjqhe);
			nameMap.Add("QRCode", wcrlbj.msjqhf);
			nameMap.Add("Unreadable4", wcrlbj.msjqhg);
		}
		public wcrkvp MapValue(wcrkvp source)
		{
			// When vnsmxf equals wcrlaf.frtkqj, valueMap is skipped and the result is bbqnvt of
			// what wcrlak.gooiju returns for source.vnsmxh. Every other vnsmxf is looked up in
			// valueMap and cast to wcrktv.
			return ((source.vnsmxf.Equals(wcrlaf.frtkqj)) ? (wcrlak.gooiju(source.vnsmxh).bbqnvt) : (new wcrkvp((wcrktv)valueMap[source.vnsmxf], (wcrkrw)wcrktt.xkrqfg)));
		}
		public wcrkvp MapName(string name)
		{
			// The name is used as the key exactly as passed, with no trimming or case change
			// first.
			return new wcrkvp((wcrktv)nameMap[name], (wcrkrw)wcrktt.xkrqfg);
		}
	}
}
