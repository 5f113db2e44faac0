/*
 * One block-list entry, holding the exact key to match and an optional message, read from the JSON
 * properties LicenseKey and Message.
 */
namespace Iron.BarCode.Extensions;

using Newtonsoft.Json;

internal class BlockedLicenseKey
{
  private string licenseKey;
  private string message;

  [JsonProperty("LicenseKey")]
  public string LicenseKey
  {
    get => this.licenseKey;
    set => this.licenseKey = value;
  }

  [JsonProperty("Message")]
  public string Message
  {
    get => this.message;
    set => this.message = value;
  }
}
