/*
 * Holds three static lookup tables keyed by a normalized product name and uses them to decide
 * whether a product may run and which notice to hand back. The backing fields start null, so
 * bwcxti, bwcxtj and bwcxtk must be assigned before any check method runs, or the lookups throw
 * NullReferenceException. beihnd combines beihne with three flags from pssbzb.
 */
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions;

#nullable enable
internal static class pssbyj
{
    private static Dictionary<string, int[]>? priobs;
    private static Dictionary<string, string>? priobt;
    private static Dictionary<string, bool>? priobu;
    public static Dictionary<string, int[]> bwcxti
    {
        get
        {
            return priobs;
        }
        set
        {
            priobs = value;
        }
    }
    public static Dictionary<string, string> bwcxtj
    {
        get
        {
            return priobt;
        }
        set
        {
            priobt = value;
        }
    }
    private static Dictionary<string, bool> bwcxtk
    {
        get
        {
            return priobu;
        }
        set
        {
            priobu = value;
        }
    }
    public static bool beihnc(pssbop luck, out string? packageNotification)
    {
        // The key is upper-cased with the invariant culture, trimmed, and has one substring
        // replaced, so names that differ only in case or surrounding spaces map to the same entry.
        string key = luck.wdffce.ToUpperInvariant().Trim().Replace(psscez.kwbmiq(1696), psscez.kwbmiq(1630));
        // A product missing from bwcxti, or from bwcxtj below, gets a notification built by niemmw
        // and the psscfa.kwbmit(1) result; the bwcxtj case also logs the full notification.
        if (!bwcxti.ContainsKey(key))
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(1628), (ConsoleColor)psscfa.kwbmit(72));
            string messageReadedToUser = psscez.kwbmiq(1652) + key + psscez.kwbmiq(1546);
            packageNotification = pssbyv.niemmw(luck, messageReadedToUser);
            return psscfa.kwbmit(1) != 0;
        }
        if (!bwcxtj.ContainsKey(key))
        {
            string messageReadedToUser2 = psscez.kwbmiq(1544);
            packageNotification = pssbyv.niemmw(luck, messageReadedToUser2);
            IronSoftware.Logger.Log(packageNotification, (ConsoleColor)psscfa.kwbmit(72));
            return psscfa.kwbmit(1) != 0;
        }
        packageNotification = null;
        return psscfa.kwbmit(0) != 0;
    }

    public static bool beihnd(string? licenseKey, pssbop luck, out string? packageNotification)
    {
        pssbzb jvcsadig = new pssbzb(licenseKey, luck);
        // The notice is produced only when beihne is true and the pssbzb flags cpyowc, cpyovz and
        // cpyowf are all false; otherwise packageNotification is null.
        if (beihne(luck) && !jvcsadig.cpyowc && !jvcsadig.cpyovz && !jvcsadig.cpyowf)
        {
            string messageReadedToUser = psscez.kwbmiq(1568) + luck.wdffce + psscez.kwbmiq(2014);
            packageNotification = pssbyv.niemmw(luck, messageReadedToUser);
            return psscfa.kwbmit(1) != 0;
        }
        packageNotification = null;
        return psscfa.kwbmit(0) != 0;
    }

    public static bool beihne(pssbop luck)
    {
        // Normalized like beihnc but with its own replacement pair. A product absent from bwcxtk
        // gets a constant default instead of an exception.
        string key = luck.wdffce.ToUpperInvariant().Trim().Replace(psscez.kwbmiq(1985), psscez.kwbmiq(2047));
        if (bwcxtk.ContainsKey(key))
        {
            return bwcxtk[key];
        }
        return psscfa.kwbmit(1) != 0;
    }
}
