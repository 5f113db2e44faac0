/*
 * Translates between symbology names and upnotm values through tables filled once in the static
 * constructor, and chooses how upnovg settings are built for a type. ParseType looks a name up in
 * the name-to-type table, and GetName looks a type up in a separate type-to-name table. Each falls
 * back to building or reading the value directly when no entry exists. Several names share one
 * type, so the reverse table holds only one name per type, and a name-to-type-to-name round trip
 * can return a different name from the one given.
 */
namespace DrabeRelCode.Extensions
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;

  internal sealed class BarcodeTypeNames
    {
    /// <summary>
    /// Name-to-type table whose keys come from upnrhr.qvqupl; several keys per type act as aliases,
    /// and ParseType and Names read it.
    /// </summary>
    private static readonly IDictionary __StoBarcodeTypeConvert;

    /// <summary>
    /// Type-to-name table used by GetName; it holds one chosen name per type and also covers three
    /// upnpak values that no name maps to.
    /// </summary>
    private static readonly IDictionary __ConvertBarcodeTypeConvert;

    /// <summary>
    /// Types for which CreateSettings uses the one-argument upnovg constructor; only the static
    /// constructor adds to it, with nine entries.
    /// </summary>
    private static readonly upnncr __ShiftSymbologyEntries;

    /// <summary>
    /// Runs once before the first use of any member, so every member sees filled tables. Under the
    /// IDictionary contract, Add rejects a key already present, so each qvqupl result added here
    /// must be distinct or type initialisation fails.
    /// </summary>
    static BarcodeTypeNames()
      {
      __StoBarcodeTypeConvert = upnnar.fbjmvs();
      __ConvertBarcodeTypeConvert = upnnar.fbjmvs();
      __ShiftSymbologyEntries = new upnncq();

      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60186), upnpaa.nofeea);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60308), upnpaa.nofeea);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 63653), upnpaa.nofeec);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61281), upnpaa.nofeed);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 58892), upnpaa.nofeed);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61476), upnpaa.nofeec);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61561), upnpaa.nofeed);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 59517), upnpaa.nofeed);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 58907), upnpaa.nofeem);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61749), upnpaa.nofeem);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60117), upnpaa.nofeem);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60628), upnpaa.nofeem);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60622), upnpaa.nofeej);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60320), upnpaa.nofeej);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62072), upnpaa.nofeej);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62719), upnpaa.nofeej);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 58818), upnpaa.nofeek);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60267), upnpaa.nofeek);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61722), upnpaa.nofeek);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 63340), upnpaa.nofeek);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61190), upnpaa.nofeel);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62366), upnpaa.nofeel);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61088), upnpaa.nofeel);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60165), upnpaa.nofeel);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 59785), upnpaa.nofeen);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60802), upnpaa.nofeen);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60120), upnpaa.nofeen);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61154), upnpaa.nofeen);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62921), upnpaa.nofeeo);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60184), upnpaa.nofeeo);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61822), upnpaa.nofeeo);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62742), upnpaa.nofeeo);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62192), upnoyx.duktwp);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 63630), upnoyx.duktwp);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 59415), upnoyx.duktwq);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 59464), upnoyx.duktwq);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61928), upnoyx.duktwr);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 57898), upnoyx.duktwr);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60507), upnove.rnofso);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 59684), upnove.rnofso);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 57706), upnpbg.ijnnxx);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 58873), upnpbg.ijnnxy);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62521), upnove.rnofra);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62616), upnove.rnofra);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 58309), upnove.rnofrf);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61793), upnove.rnofrg);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 60911), upnove.rnofrh);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 58198), upnove.rnofri);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 61188), upnpdv.qxyqzb);
      __StoBarcodeTypeConvert.Add(upnrhr.qvqupl("", 62084), upnpdv.qxyqzb);

      // Each reverse entry repeats one of the type's aliases, not always the first: upnpaa.nofeed
      // has four names above, keyed 61281, 58892, 61561 and 59517, and maps back to the 61561 one.
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeea, upnrhr.qvqupl("", 60308));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeec, upnrhr.qvqupl("", 61476));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeed, upnrhr.qvqupl("", 61561));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeem, upnrhr.qvqupl("", 60117));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeej, upnrhr.qvqupl("", 62072));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeek, upnrhr.qvqupl("", 61722));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeel, upnrhr.qvqupl("", 61088));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeen, upnrhr.qvqupl("", 60120));
      __ConvertBarcodeTypeConvert.Add(upnpaa.nofeeo, upnrhr.qvqupl("", 61822));
      __ConvertBarcodeTypeConvert.Add(upnoyx.duktwp, upnrhr.qvqupl("", 63630));
      __ConvertBarcodeTypeConvert.Add(upnoyx.duktwq, upnrhr.qvqupl("", 59464));
      __ConvertBarcodeTypeConvert.Add(upnoyx.duktwr, upnrhr.qvqupl("", 57898));
      __ConvertBarcodeTypeConvert.Add(upnove.rnofso, upnrhr.qvqupl("", 60507));
      __ConvertBarcodeTypeConvert.Add(upnpbg.ijnnxx, upnrhr.qvqupl("", 57706));
      __ConvertBarcodeTypeConvert.Add(upnpbg.ijnnxy, upnrhr.qvqupl("", 58873));
      __ConvertBarcodeTypeConvert.Add(upnove.rnofra, upnrhr.qvqupl("", 62521));
      __ConvertBarcodeTypeConvert.Add(upnove.rnofrf, upnrhr.qvqupl("", 58309));
      __ConvertBarcodeTypeConvert.Add(upnove.rnofrg, upnrhr.qvqupl("", 61793));
      __ConvertBarcodeTypeConvert.Add(upnove.rnofrh, upnrhr.qvqupl("", 60911));
      __ConvertBarcodeTypeConvert.Add(upnove.rnofri, upnrhr.qvqupl("", 58198));
      __ConvertBarcodeTypeConvert.Add(upnpdv.qxyqzb, upnrhr.qvqupl("", 61188));
      // These upnpak values borrow other types' names: GetName(upnpak.fxsaqt) yields the 61476
      // string, and ParseType of that string returns upnpaa.nofeec, not fxsaqt.
      __ConvertBarcodeTypeConvert.Add(upnpak.fxsaqt, upnrhr.qvqupl("", 61476));
      __ConvertBarcodeTypeConvert.Add(upnpak.fxsarc, upnrhr.qvqupl("", 61561));
      __ConvertBarcodeTypeConvert.Add(upnpak.fxsarb, upnrhr.qvqupl("", 60507));

      __ShiftSymbologyEntries.xqtakr(upnove.rnofra);
      __ShiftSymbologyEntries.xqtakr(upnove.rnofrf);
      __ShiftSymbologyEntries.xqtakr(upnove.rnofrg);
      __ShiftSymbologyEntries.xqtakr(upnove.rnofrh);
      __ShiftSymbologyEntries.xqtakr(upnove.rnofri);
      __ShiftSymbologyEntries.xqtakr(upnove.rnofso);
      __ShiftSymbologyEntries.xqtakr(upnpak.fxsarb);
      __ShiftSymbologyEntries.xqtakr(upnpbg.ijnnxx);
      __ShiftSymbologyEntries.xqtakr(upnpbg.ijnnxy);
      }

    /// <summary>
    /// Passes the name through upnnar.fbjmvw, then returns the table entry for the result. A name
    /// with no entry is not rejected but becomes a new upnotm built from the converted name. For
    /// example, the 60186 name and the 60308 name both yield upnpaa.nofeea.
    /// </summary>
    internal static upnotm ParseType(string name)
      {
      name = upnnar.fbjmvw(name);

      if (__StoBarcodeTypeConvert.Contains(name))
        {
        return (upnotm)__StoBarcodeTypeConvert[name];
        }

      return new upnotm(name);
      }

    /// <summary>
    /// Reverse of ParseType for types in the table; any type without an entry falls back to its own
    /// ldhjpw value.
    /// </summary>
    internal static string GetName(upnotm type)
      {
      if (__ConvertBarcodeTypeConvert.Contains(type))
        {
        return (string)__ConvertBarcodeTypeConvert[type];
        }

      return type.ldhjpw;
      }

    /// <summary>
    /// The nine listed types get upnovg(type); every other type also receives upnotk.xqmtjc cast to
    /// upnorn as a second argument. For example, upnove.rnofra takes the first branch and
    /// upnpaa.nofeea the second.
    /// </summary>
    internal static upnovg CreateSettings(upnotm type)
      {
      if (__ShiftSymbologyEntries.xsavcb(type))
        {
        return new upnovg(type);
        }

      return new upnovg(type, (upnorn)upnotk.xqmtjc);
      }

    /// <summary>
    /// Exposes every alias key of the name table, wrapped in upnncp, so several names can stand for
    /// one type, and the upnpak types have no entry here.
    /// </summary>
    internal static IEnumerable Names
      {
      get
        {
        return new upnncp(__StoBarcodeTypeConvert.Keys);
        }
      }
    }
}
