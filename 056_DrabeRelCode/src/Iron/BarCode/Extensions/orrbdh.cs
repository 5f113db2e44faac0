/*
 * Describes a license's product name, customer info, order id, license type and expiry text for
 * JSON, and ToString gives the compact JSON form. Unlike the neighbouring record classes, it has
 * no base type.
 */
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

internal class orrbdh
{
    private string umdkkt;
    private string umdkku;
    private string umdkkv;
    /// <summary>
    /// LicenseType defaults to the fixed "ENTERPRISE LICENSE" text. An instance that never sets it,
    /// or JSON that omits the field when deserialised, keeps that value.
    /// </summary>
    private string umdkkw = "ENTERPRISE LICENSE";
    /// <summary>
    /// Expiry is kept as plain text, not a DateTime, so no parsing or date checking happens here.
    /// </summary>
    private string umdkkx;

    [JsonProperty("ProductName")]
    public string qhdrwh
    {
        get
        {
            return umdkkt;
        }
        set
        {
            umdkkt = value;
        }
    }

    [JsonProperty("CustomerInfo")]
    public string qhdrwi
    {
        get
        {
            return umdkku;
        }
        set
        {
            umdkku = value;
        }
    }

    [JsonProperty("OrderId")]
    public string qhdrwj
    {
        get
        {
            return umdkkv;
        }
        set
        {
            umdkkv = value;
        }
    }

    [JsonProperty("LicenseType")]
    public string qhdrwk
    {
        get
        {
            return umdkkw;
        }
        set
        {
            umdkkw = value;
        }
    }

    [JsonProperty("ExpiryString")]
    public string qhdrwl
    {
        get
        {
            return umdkkx;
        }
        set
        {
            umdkkx = value;
        }
    }

    public override string ToString()
    {
        return JsonConvert.SerializeObject(this);
    }
}
