using System;
using System.Text;
using IronSoftware;
using Newtonsoft.Json;

namespace Iron.BarCode.Extensions;

/// <summary>
/// License key data returned by the license service.
/// </summary>
internal class LicenseKeyData
{
    [JsonProperty("SubStatus")] public bool? SubStatus => SubscriptionIsActive;

    [JsonProperty("SubscriptionIsActive")] public bool? SubscriptionIsActive { get; set; }

    [JsonProperty("Message")] public string Message { get; set; }


    [JsonProperty("KeyIsValid")]
    public bool? KeyIsValid { get; set; }

    [JsonProperty("KeyData")] public cnticm KeyData { get; set; }

    [JsonProperty("KeyIsBlocked")] public bool KeyIsBlocked { get; set; }

    [JsonProperty("KeyIsOverused")] public bool KeyIsOverused { get; set; }

    [JsonProperty("KeyOveruseData")] public cnticn KeyOveruseData { get; set; }

    public static LicenseKeyData Parse(string json)
    {
        try
        {
            return JsonConvert.DeserializeObject<LicenseKeyData>(json);
        }
        catch (JsonSerializationException e)
        {
            Logger.Log($"JsonSerializationException with message: {e.Message}", ConsoleColor.DarkYellow);
            return null;
        }
    }

    public override string ToString()
    {
        return JsonConvert.SerializeObject(this, Formatting.Indented);
    }

    public string ToConsoleMessage()
    {
        var sb = new StringBuilder();


        if (KeyIsValid.HasValue)
        {
            sb.Append(KeyIsValid.Value ? "✅KeyIsValid==true" : "❌KeyIsValid==false");
            if (KeyIsValid.Value)
            {
                //add KeyData info
                AppendKeyDataStatus(sb);

                AppendKeyData(sb); //adds text to sb
            }
        }

        if (SubscriptionIsActive.HasValue)
        {
            sb.AppendLine(
                $"❗SubscriptionIsActive=={SubscriptionIsActive.Value}{(SubscriptionIsActive.Value ? "" : $" Message: {Message}")}");

            if (!SubscriptionIsActive.Value)
            {
                AppendBadPaths(sb);
            }
        }

        return sb.Length == 0 ? ToString() : sb.ToString();
    }

    /// <summary>
    /// adds KeyData info
    /// </summary>
    private void AppendKeyDataStatus(StringBuilder sb)
    {
        if (KeyData != null)
        {
            sb.Append(
                $"KeyData{{activated:{(KeyData.yfkcaz ? "Activated" : "NotActivated")}, expires:{(KeyData.yfkcaz ? "Active" : KeyIsBlocked ? "Expired" : "Active")}");
            sb
                .Append(KeyIsBlocked ? "Blocked" : "Ready");
        }
        else
        {
            sb.Append(KeyIsBlocked ? "Blocked" : "NotBlocked"); //(KeyData==null)
        }
        
        if (KeyIsBlocked)
            AppendBadPaths(sb);
    }

    /// <summary>
    /// adds KeyData text with indentation
    /// </summary>
    private void AppendKeyData(StringBuilder sb, bool indent = false)
    {
        sb.AppendLine();
        sb.AppendLine($"📄KeyData: ");
        sb.AppendLine($"{KeyData?.iedihf(indent)}");
    }

    private void AppendBadPaths(StringBuilder sb)
    {
        sb.AppendLine();
        sb.AppendLine("🤖bad paths");
        sb.AppendLine($"\"{Message}\"");
    }
}
