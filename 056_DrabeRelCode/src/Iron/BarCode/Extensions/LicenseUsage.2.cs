/*
 * Checks an API key against entries read from an embedded resource and deserialized with
 * Newtonsoft.Json. ValidateKeyUsage transforms the key with rnfeqn.ubumzl, reads and parses the
 * resource, and looks for an entry whose xlgeyh equals the transformed key. Only a matching entry
 * with glgogo set produces a message and a different result.
 */
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions;

internal static class LicenseUsage
{
    public static bool ValidateKeyUsage(string apiKey, rnfefz licenseContext, out string message)
    {
        message = null;
        // A blank or whitespace key skips the resource read entirely and returns the same flag as
        // the no-match path at the end.
        if (string.IsNullOrWhiteSpace(apiKey))
        {
            return rnfewk.wpckdb(1) != 0;
        }
        string securedKey = rnfeqn.ubumzl(apiKey ?? "");
        string content = ReadEmbeddedEntries();
        List<rnferb> list = ParseEntries(content);
        // Find returns the first entry whose xlgeyh matches, so if the resource holds duplicates
        // only the earliest one counts.
        rnferb entry = list.Find((item) => item.xlgeyh == securedKey);
        // An entry that matches but has glgogo unset falls through to the same result as no match.
        if (entry != null && entry.glgogo)
        {
            message = rnfeqf.sfcelg(licenseContext, entry.glgogl);
            return rnfewk.wpckdb(0) != 0;
        }
        return rnfewk.wpckdb(1) != 0;
    }

    public static List<rnferb> ParseEntries(string json)
    {
        try
        {
            // A JSON null literal deserializes to null, which is replaced by an empty list so that
            // the caller's Find still works.
            return Newtonsoft.Json.eno.DeserializeObject<List<rnferb>>(json) ?? new List<rnferb>();
        }
        catch (Exception ex)
        {
            // Malformed JSON is logged and treated as an empty list rather than thrown, so
            // ValidateKeyUsage then finds no entry.
            IronSoftware.Logger.Log(rnfewj.wpckcy(62006) + ex.Message + rnfewj.wpckcy(62048), (ConsoleColor)rnfewk.wpckdb(65));
            return new List<rnferb>();
        }
    }

    public static string SerializeEntries(List<rnferb> entries)
    {
        return Newtonsoft.Json.eno.SerializeObject(entries, (Newtonsoft.Json.eni)rnfewk.wpckdb(0));
    }

    private static string ReadEmbeddedEntries()
    {
        byte[] bytes = IronSoftware.Licenses.Properties.Resources.lohhll;
        using System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes);
        using System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
        return streamReader.ReadToEnd();
    }
}
