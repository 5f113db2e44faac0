/*
 * Checks an app key against a list of restrictions stored as JSON in an embedded resource. xxvixv
 * reads the resource through xxvixy, parses it with xxvixw, and looks for an entry whose xvnpsu
 * equals the key hashed by adiiat. The match is made on the hash, not on the raw key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IronSoftware.Licenses.Properties;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;
#nullable enable
internal static class pssbyk
{
    public static bool xxvixv(string? appKey, pssbop luck, out string? messageToCustomer)
    {
        messageToCustomer = null;
        // A null, empty or whitespace key skips the lookup and leaves messageToCustomer null.
        if (string.IsNullOrWhiteSpace(appKey))
        {
            return psscfa.kwbmit(1) != 0;
        }
        string hashedKey = pssbzd.adiiat(appKey ?? "");
        string numpkgsjson = xxvixy();
        List<pssbzr> softwareRestriction = xxvixw(numpkgsjson);
        pssbzr? restriction = softwareRestriction.Find((pssbzr e) => e.xvnpsu == hashedKey);
        // Only an entry that exists and has ibomer set yields a customer message, built from its
        // ibomeo text.
        if (restriction is not { ibomer: true })
        {
            return psscfa.kwbmit(1) != 0;
        }
        messageToCustomer = pssbyv.niemmx(luck, restriction.ibomeo);
        return psscfa.kwbmit(0) != 0;
    }

    public static List<pssbzr> xxvixw(string? json)
    {
        try
        {
            // Invalid or null JSON is logged and becomes an empty list, so this method never
            // returns null.
            return JsonConvert.DeserializeObject<List<pssbzr>>(json) ?? new List<pssbzr>();
        }
        catch (Exception ex)
        {
            IronSoftware.Logger.Log(psscez.kwbmiq(16382) + ex.Message + psscez.kwbmiq(16280), (ConsoleColor)psscfa.kwbmit(72));
            return new List<pssbzr>();
        }
    }

    public static string xxvixx(List<pssbzr>? softwareRestriction)
    {
        return JsonConvert.SerializeObject(softwareRestriction, (Formatting)psscfa.kwbmit(0));
    }

    private static string xxvixy()
    {
        byte[] sr = Resources.gdvihr;
        using MemoryStream stream = new MemoryStream(sr);
        using StreamReader streamReader = new StreamReader(stream);
        return streamReader.ReadToEnd();
    }
}
