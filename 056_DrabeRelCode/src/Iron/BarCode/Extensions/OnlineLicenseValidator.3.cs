/*
 * Validates a license key for a product, reusing a cached LicenseValidationRecord where it can.
 * ValidateLicense loads the record through tbqlgn if none is held, and returns true when
 * IsCachedValidationValid accepts it. Otherwise it blocks on ValidateOnlineAsync and stores the
 * result with CacheValidation. ValidateOnlineAsync sends a GET to the URL from an environment
 * variable or DefaultServerUrl, and throws LicensingException when the parsed reply reports
 * failure. The static cachedRecord is shared by all calls.
 */
namespace Iron.BarCode.Extensions;
using IronSoftware.Exceptions;

using System;

using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;


internal static class OnlineLicenseValidator
{
  private static readonly string ServerVariableName;
  private static readonly string DefaultServerUrl;
  private static readonly string DefaultContact;
  private static LicenseValidationRecord cachedRecord;

  public static bool ValidateLicense(
    string licenseKey,
    mkoufv product)
    {
        IronSoftware.Logger.Log(mkoutv.njytvz(25150) + product.ulosyj + mkoutv.njytvz(25043), ConsoleColor.DarkYellow);
        if (cachedRecord == null)
        cachedRecord = mkouqa<LicenseValidationRecord>.tbqlgn(product.ulosyj, "");
        if (IsCachedValidationValid(
            licenseKey,
            product))
        return true;
        try
        {
        IronSoftware.Logger.Log(mkoutv.njytvz(25041) + product.ulosyj + mkoutv.njytvz(25043), ConsoleColor.DarkYellow);
        bool isValid = ValidateOnlineAsync(
            licenseKey,
            product).Result;
        // A failed check throws only when there is no earlier record or that record's qwhwcg is
        // true. Otherwise false is cached and returned.
        if (!isValid && (cachedRecord == null || cachedRecord.qwhwcg))
            throw new LicensingException(mkoutv.njytvz(24970)
            + product.ulosyj + mkoutv.njytvz(24982)
            + (product.ulosyn ?? DefaultContact) + mkoutv.njytvz(24808));
        CacheValidation(
            licenseKey,
            product,
            isValid);
        return isValid;
        }
        catch (Exception ex)
        {
        // .Result wraps task failures in AggregateException, so a LicensingException is rethrown
        // whether it comes directly or as the inner exception. Any other failure returns false
        // without caching.
        if (ex is LicensingException licensingException)
            throw licensingException;
        if (ex.InnerException != null && ex.InnerException is LicensingException innerLicensingException)
            throw innerLicensingException;
        return false;
        }
    }

  internal static async Task<bool> ValidateOnlineAsync(string licenseKey, mkoufv product)
  {
    try
    {
      using (HttpClient client = new HttpClient())
      {
        // If the ten-second timeout expires, the catch below handles it and the method returns
        // false.
        client.Timeout = TimeSpan.FromSeconds(10.0);
        string serverUrl = Environment.GetEnvironmentVariable(ServerVariableName) ?? DefaultServerUrl;
        // The request URI is serverUrl followed by mkoupz.etnbjz(serverUrl), text from
        // mkoutv.njytvz(26403) and the raw license key.
        string path = mkoupz.etnbjz(serverUrl) + mkoutv.njytvz(26403) + licenseKey;
        HttpRequestMessage request = new HttpRequestMessage()
        {
            Method = HttpMethod.Get,
            RequestUri = new Uri(serverUrl + path)
        };
        HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
        IronSoftware.Logger.Log(mkoutv.njytvz(26314) + string.Format(mkoutv.njytvz(26361), response.StatusCode), ConsoleColor.DarkYellow);
        string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
        string decoded = mkoupz.etnbjx(content);
        IronSoftware.Logger.Log(mkoutv.njytvz(26252) + decoded + mkoutv.njytvz(26274), ConsoleColor.DarkYellow);
        mkoupn result = mkoupn.hqbwbw(decoded);
        // A reply that mkoupn.hqbwbw cannot turn into a result counts as a failed check, not an
        // error.
        if (result == null)
        {
          IronSoftware.Logger.Log(mkoutv.njytvz(26272), ConsoleColor.DarkYellow);
          return false;
        }
        if (!result.wxxmuq)
        {
          string message = result.wxxmur;
          if (message == null)
            message = mkoutv.njytvz(26219) + product.ulosyj + mkoutv.njytvz(26222) + (product.ulosyn ?? DefaultContact) + mkoutv.njytvz(26098);
          throw new LicensingException(message);
        }
        IronSoftware.Logger.Log(mkoutv.njytvz(26096), ConsoleColor.DarkYellow);
        return true;
      }
    }
    catch (Exception ex)
    {
      // Before logging, the exception message passes through mkoupz.etnbjy with a map from
      // DefaultServerUrl to other text.
      string message = mkoupz.etnbjy(ex.Message, new Dictionary<string, string>()
      {
          {
          DefaultServerUrl,
          mkoutv.njytvz(26010)
          }
      });
      if (ex is LicensingException licensingException)
      {
      IronSoftware.Logger.Log(mkoutv.njytvz(26029) + message + mkoutv.njytvz(26274), ConsoleColor.DarkYellow);
      mkouqa<LicenseValidationRecord>.tbqlgv(product.ulosyj, "");
      throw licensingException;
      }
      // Only LicensingException escapes; any other failure is logged and ends in false.
      IronSoftware.Logger.Log(mkoutv.njytvz(26039) + message + mkoutv.njytvz(26274), ConsoleColor.DarkYellow);
    }
    return false;
  }

  private static void CacheValidation(string licenseKey, mkoufv product, bool isValid)
  {
    IronSoftware.Logger.Log(mkoutv.njytvz(24813) + (isValid ? mkoutv.njytvz(24716) : mkoutv.njytvz(24817)) + mkoutv.njytvz(24730) + (isValid ? mkoutv.njytvz(24746) : mkoutv.njytvz(24726)) + mkoutv.njytvz(24751) + product.ulosyj + mkoutv.njytvz(24766), ConsoleColor.DarkYellow);
    // The expiry is now plus mkoupy.ajpfgf(licenseKey) × 31 days, so a value of 12 gives 372 days.
    // The new record replaces the in-memory one even when isValid is false.
    cachedRecord = new LicenseValidationRecord(licenseKey, isValid, product.ulosyj, DateTime.UtcNow.AddDays((double) (mkoupy.ajpfgf(licenseKey) * 31)));
    cachedRecord.tbqlgp();
  }

  /// <summary>
  /// The checks run in order and the first failure returns false: qwhwch, product name, exact key,
  /// qwhwci, then qwhwcg.
  /// </summary>
  private static bool IsCachedValidationValid(string licenseKey, mkoufv product)
  {
    if (cachedRecord == null)
    return false;
    if (!cachedRecord.qwhwch)
    {
        IronSoftware.Logger.Log(mkoutv.njytvz(24764), ConsoleColor.DarkYellow);
        return false;
    }
    if (cachedRecord.qwhwbz != product.ulosyj)
    {
        IronSoftware.Logger.Log(mkoutv.njytvz(24643), ConsoleColor.DarkYellow);
        return false;
    }
    if (cachedRecord.qwhwby != licenseKey)
    {
        IronSoftware.Logger.Log(mkoutv.njytvz(24677), ConsoleColor.DarkYellow);
        return false;
    }
    if (cachedRecord.qwhwci)
    {
        IronSoftware.Logger.Log(mkoutv.njytvz(24600) + string.Format(mkoutv.njytvz(24614), cachedRecord.qwhwcb), ConsoleColor.DarkYellow);
        return false;
    }
    if (cachedRecord.qwhwcg)
    {
        IronSoftware.Logger.Log(mkoutv.njytvz(26575) + string.Format(mkoutv.njytvz(26583), cachedRecord.qwhwca), ConsoleColor.DarkYellow);
        return false;
    }
    IronSoftware.Logger.Log(mkoutv.njytvz(26616) + string.Format(mkoutv.njytvz(26583), cachedRecord.qwhwca), ConsoleColor.DarkYellow);
    return true;
  }
  /// <summary>
  /// Sets the variable name, default URL and default contact before any member is used.
  /// </summary>
  static OnlineLicenseValidator()
  {
    ServerVariableName = mkoutv.njytvz(26511);
    DefaultServerUrl = mkoutv.njytvz(26542);
    DefaultContact = mkoutv.njytvz(26492);
  }
}
