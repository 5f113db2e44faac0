/*
 * Checks a license key against a block list kept as JSON in an embedded resource. IsBlocked skips
 * blank keys, reads the resource as text, and uses Parse to turn it into BlockedLicenseKey
 * entries. The first entry whose key equals the given one exactly sets the message, or
 * DefaultMessage if that entry's message is null or empty. Serialize writes a list back out as
 * indented JSON.
 */
using System.Collections.Generic;namespace Iron.BarCode.Extensions;



using System;
using System.IO;
using Newtonsoft.Json;


internal static class BlockedLicenseKeys
{
  private static readonly string DefaultMessage = mkoutv.njytvz(30996);

  public static bool IsBlocked(string licenseKey, out string message)
  {
    message = (string) null;
    if (string.IsNullOrWhiteSpace(licenseKey))
    return false;
    // The resource is read and parsed again on every call, and nothing is cached.
    string json = BlockedLicenseKeys.ReadEmbeddedList();
    List<BlockedLicenseKey> entries = BlockedLicenseKeys.Parse(json);
    BlockedLicenseKey entry = entries.Find(item => item.LicenseKey == licenseKey);
    if (entry != null)
    {
        message = string.IsNullOrEmpty(entry.Message) ? BlockedLicenseKeys.DefaultMessage : entry.Message;
        return true;
    }
    return false;
  }

  public static List<BlockedLicenseKey> Parse(string json)
  {
    try
    {
        return JsonConvert.DeserializeObject<List<BlockedLicenseKey>>(json) ?? new List<BlockedLicenseKey>();
    }
    catch (Exception ex)
    {
        IronSoftware.Logger.Log(mkoutv.njytvz(31100) + ex.Message + mkoutv.njytvz(30998), ConsoleColor.DarkYellow);
        return new List<BlockedLicenseKey>();
    }
  }

  public static string Serialize(List<BlockedLicenseKey> entries)
  {
    return JsonConvert.SerializeObject((object) entries, Formatting.Indented);
  }

  private static string ReadEmbeddedList()
  {
    byte[] data = IronSoftware.Licenses.Properties.Resources.hiiwmw;
    using (MemoryStream memoryStream = new MemoryStream(data))
    {
        using (StreamReader streamReader = new StreamReader((Stream) memoryStream))
        return streamReader.ReadToEnd();
    }
  }
}
