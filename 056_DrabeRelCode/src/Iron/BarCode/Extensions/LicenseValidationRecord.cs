/*
 * Stores the outcome of one online license check so it can be reused later. Response holds either
 * ValidResponse or InvalidResponse. The constructor stamps qwhwcc with tbqlhe, which formats the
 * key, response, qwhwbz, qwhwca and qwhwcb and passes that text to mkoupu.uacbrn. qwhwch accepts a
 * record only when every required field is present, the stored stamp equals a fresh tbqlhe, and
 * Response is one of the two known values. qwhwci reports staleness measured from qwhwcb.
 */
namespace Iron.BarCode.Extensions;

using System;
using Newtonsoft.Json;

[mkouqc(true)]
[mkouqb("Validation")]
internal class LicenseValidationRecord : mkouqa<LicenseValidationRecord>
{
  private static readonly int InvalidLifetimeSeconds = 3600;
  private static readonly int ValidLifetimeSeconds = 86400;
  public static readonly string ValidResponse = mkoutv.njytvz(25860);
  public static readonly string InvalidResponse = mkoutv.njytvz(25856);
  private string response;

  [JsonProperty("Response")]
  public string Response
  {
    get => this.response;
    set => this.response = value;
  }

  [JsonIgnore]
  public override bool qwhwch
  {
    get
    {
      if (string.IsNullOrEmpty(this.qwhwby) || string.IsNullOrEmpty(this.Response) || string.IsNullOrEmpty(this.qwhwbz) || !this.qwhwca.HasValue || string.IsNullOrEmpty(this.qwhwcc))
        return false;
      // Changing any field that tbqlhe covers after stamping makes this comparison fail.
      if (this.qwhwcc != this.tbqlhe())
        return false;
      return this.Response == ValidResponse || this.Response == InvalidResponse;
    }
  }

  [JsonIgnore]
  public override bool qwhwci
  {
    get
    {
      DateTime? checkedAt = this.qwhwcb;
      if (!checkedAt.HasValue)
        return true;
      int lifetimeSeconds;
      // A valid response lasts 86400 s and an invalid or null one 3600 s. Any other text counts as
      // stale at once.
      if (this.Response != null && this.Response != InvalidResponse)
      {
        if (this.Response != ValidResponse)
          return true;
        lifetimeSeconds = ValidLifetimeSeconds;
      }
      else
        lifetimeSeconds = InvalidLifetimeSeconds;
      return checkedAt.Value.AddSeconds((double) lifetimeSeconds) < DateTime.UtcNow;
    }
  }

  public LicenseValidationRecord()
  {
  }

  public LicenseValidationRecord(string licenseKey, bool isValid, string productName, DateTime expiresAt)
  {
    this.qwhwby = licenseKey;
    this.Response = isValid ? LicenseValidationRecord.ValidResponse : LicenseValidationRecord.InvalidResponse;
    this.qwhwbz = productName;
    this.qwhwca = new DateTime?(expiresAt);
    this.qwhwcc = this.tbqlhe();
  }

  public override string tbqlhe()
  {
    string s = string.Format(mkoutv.njytvz(25968),  this.qwhwby,  this.Response, this.qwhwbz, this.qwhwca, this.qwhwcb);
    return mkoupu.uacbrn(s);
  }
}
