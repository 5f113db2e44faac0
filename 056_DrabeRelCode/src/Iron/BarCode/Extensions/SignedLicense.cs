/*
 * Parses, rebuilds and checks a signed license string. TryParse removes all whitespace and splits
 * the text on '_'. Fields 0 to 3 become Type, MachineId, LicenseHash and SubscriptionId, field 4
 * is read as the edition, and every later field is joined back together and passed to
 * LicenseSignature.TryParse. Verification rebuilds the signed payload from those parsed values
 * through Edition, SignedText and GetSignedBytes. It then checks the payload with the key that
 * orrbeh returns for the signature's key id. IsValidForMachine separately compares Type with a
 * normalised machine id.
 */
using IronSoftware;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Iron.BarCode.Extensions
{
  internal sealed class SignedLicense
  {
    public const byte SignatureVersion = 1;
    public const string AnyMachine = "IRONSUITE";
    /// <summary>
    /// Month abbreviations are fixed here, so FormatDate gives the same text under any current
    /// culture.
    /// </summary>
    private static readonly string[] MonthNames = new string[12]
    {
      "Jan",
      "Feb",
      "Mar",
      "Apr",
      "May",
      "Jun",
      "Jul",
      "Aug",
      "Sep",
      "Oct",
      "Nov",
      "Dec"
    };
    /// <summary>
    /// Maps between product text and orrbdm values in both directions: TryParseEdition looks up by
    /// text, and GetProductName looks up by value.
    /// </summary>
    private static readonly (string wrapped, orrbdm product)[] ProductNames = new(string, orrbdm)[3]
    {
      ("Iron Barcode", orrbdm.ibarcx),
      ("Iron Barcode Ocr", orrbdm.ibsub),
      ("Iron Barcode Scan", orrbdm.ibscan)
    };
    private const int HeaderPartCount = 5;
    private const string SubscriptionTag = "SUB";
    private readonly orrbdm product;
    private readonly DateTime issueDate;
    private readonly int? devLimit;
    private readonly LicenseSignature signature;
    private readonly string type;
    private readonly string machineId;
    private readonly string licenseHash;
    private readonly string subscriptionId;

    private SignedLicense(
      string type,
      string machineId,
      string licenseHash,
      string subscriptionId,
      orrbdm prod,
      DateTime issueDate,
      int? devLimit,
      LicenseSignature signedData)
    {
      this.type = type;
      this.machineId = machineId;
      this.licenseHash = licenseHash;
      this.subscriptionId = subscriptionId;
      this.product = prod;
      this.issueDate = issueDate;
      this.devLimit = devLimit;
      this.signature = signedData;
    }

    public string Type => this.type;

    public string MachineId => this.machineId;

    public string LicenseHash => this.licenseHash;

    public string SubscriptionId => this.subscriptionId;

    public orrbdm Product => this.product;

    public DateTime IssueDate => this.issueDate;

    public int? DevLimit => this.devLimit;

    public LicenseSignature Signature => this.signature;

    /// <summary>
    /// Rebuilds the edition text as the product name, '_', and the formatted date. It must match
    /// what was signed, because GetSignedBytes depends on it.
    /// </summary>
    public string Edition => SignedLicense.GetProductName(this.Product) + "_" + SignedLicense.FormatDate(this.IssueDate);

    public string SignedText => string.Join("|", this.Type, this.MachineId, this.LicenseHash, this.SubscriptionId, this.Edition);

    /// <summary>
    /// The payload is the signature version byte followed by the UTF-8 bytes of SignedText, so a
    /// SignedText of n bytes gives an array of n + 1 bytes.
    /// </summary>
    public byte[] GetSignedBytes()
    {
      byte[] bytes = Encoding.UTF8.GetBytes(this.SignedText);
      byte[] numArray = new byte[1 + bytes.Length];
      numArray[0] = this.Signature.Version;
      bytes.CopyTo((Array) numArray, 1);
      return numArray;
    }

    public static bool TryParse(string analysisString, out SignedLicense license)
    {
      license = (SignedLicense) null;
      if (string.IsNullOrWhiteSpace(analysisString))
        return false;
      // Whitespace is removed before splitting, so spaces or line breaks anywhere in a pasted
      // license have no effect on the fields.
      string[] source = SignedLicense.RemoveWhitespace(analysisString).Split('_');
      // At least six fields are needed: four header fields, one edition field, and at least one
      // field of signature text.
      if (source.Length < 6)
        return false;
      string str1 = source[0].ToUpperInvariant();
      string str2 = source[1].ToUpperInvariant();
      string str3 = source[2].ToUpperInvariant();
      string index = source[3].ToUpperInvariant();
      orrbdm product;
      DateTime issueDate;
      if (!SignedLicense.TryParseEdition(source[4], out product, out issueDate))
        return false;
      int? devLimit;
      if (!SignedLicense.TryParseDevLimit(index, out devLimit))
        return false;
      // A dev limit is required when the product is orrbdm.ibsub and forbidden for every other
      // product. A mismatch in either direction rejects the license.
      if (devLimit.HasValue != (product == orrbdm.ibsub))
        return false;
      // Signature text may itself contain '_', which splits it across several fields. Joining them
      // with no separator restores it, and LicenseSignature's checksum also ignores underscores.
      string str4 = string.Join("", source.Skip<string>(5).ToArray<string>()).ToUpperInvariant();
      LicenseSignature signedData;
      if (!LicenseSignature.TryParse(str4, out signedData))
        return false;
      license = new SignedLicense(str1, str2, str3, index, product, issueDate, devLimit, signedData);
      return true;
    }

    /// <summary>
    /// Scans each '_'-separated token for "DEVLIMIT" followed by digits only. "DEVLIMIT5" gives 5,
    /// and tokens of any other shape are skipped. If no token matches, the method succeeds with a
    /// null limit. A second matching token, or digits too large for int, make it fail and reset the
    /// limit to null.
    /// </summary>
    private static bool TryParseDevLimit(string encodedIndex, out int? devLimit)
    {
      devLimit = new int?();
      string[] source = encodedIndex.Split('_');
      for (int index = 0; index < source.Length; index++)
      {
        string str1 = source[index];
        if (str1.Length > "DEVLIMIT".Length && str1.StartsWith("DEVLIMIT", StringComparison.Ordinal))
        {
          string str2 = str1.Substring("DEVLIMIT".Length);
          if (str2.All<char>((Func<char, bool>) (c => c >= '0' && c <= '9')))
          {
            int result;
            if (devLimit.HasValue || !int.TryParse(str2, NumberStyles.None, (IFormatProvider) CultureInfo.InvariantCulture, out result))
            {
              devLimit = new int?();
              return false;
            }
            devLimit = new int?(result);
          }
        }
      }
      return true;
    }

    public bool IsSignedBy(orrbeh key) => this.VerifySignature(key, out orrbdl _);

    /// <summary>
    /// Only a full pass sets keyType to match. A null key or a failed key-id lookup leaves it
    /// unknown. Only a failed check of the data against the rebuilt payload sets mismatch.
    /// </summary>
    internal bool VerifySignature(orrbeh key, out orrbdl keyType)
    {
      keyType = orrbdl.unknown;
      if (key == null)
        return false;
      if (this.Signature.Version != SignedLicense.SignatureVersion)
      {
        Logger.Log($"RSA Signature version({this.Signature.Version}) is incorrect! Expected({SignedLicense.SignatureVersion})", ConsoleColor.DarkYellow);
        return false;
      }
      byte[] rsaParams;
      // The two key-id bytes select the parameters that orrbei.lrihys receives. An id that key
      // does not recognise stops here without checking any data.
      if (!key.cqdtrp(this.Signature.KeyId, out rsaParams))
      {
        Logger.Log($"Invalid signature public key({this.KeyIdText})!", ConsoleColor.DarkYellow);
        return false;
      }
      if (!orrbei.lrihys(this.Signature.Data, this.GetSignedBytes(), rsaParams))
      {
        Logger.Log($"Signature does not match public key({this.KeyIdText})!", ConsoleColor.DarkYellow);
        keyType = orrbdl.mismatch;
        return false;
      }
      keyType = orrbdl.match;
      return true;
    }

    /// <summary>
    /// Each key byte is written in decimal with no separator, so bytes 1 and 10 both print as part
    /// of "0x110".
    /// </summary>
    private string KeyIdText => $"0x{this.Signature.KeyId[0]}{this.Signature.KeyId[1]}";

    /// <summary>
    /// A blank machine id fails even for an IRONSUITE license, because that check comes first.
    /// Otherwise the id is upper-cased, trimmed and has its spaces replaced by '_', so " my pc"
    /// becomes "MY_PC" to compare with Type.
    /// </summary>
    public bool IsValidForMachine(string machineId)
    {
      if (string.IsNullOrWhiteSpace(machineId))
        return false;
      return this.Type == "IRONSUITE" || string.Equals(this.Type, machineId.ToUpperInvariant().Trim().Replace(" ", "_"), StringComparison.Ordinal);
    }

    /// <summary>
    /// Splits the upper-cased text on '_' and needs at least five parts. All but the last three
    /// parts form the product name, and the last three must parse exactly as "d_MMM_yyyy" under the
    /// invariant culture.
    /// </summary>
    private static bool TryParseEdition(string text, out orrbdm prod, out DateTime date)
    {
      prod = default;
      date = new DateTime();
      string[] source = text.ToUpperInvariant().Split('_');
      if (source.Length < 5)
        return false;
      string name = string.Join("_", source.Take<string>(source.Length - 3).ToArray<string>());
      (string wrapped, orrbdm product)[] array = SignedLicense.ProductNames.Where<(string wrapped, orrbdm product)>(x => x.wrapped == name).ToArray<(string wrapped, orrbdm product)>();
      if (array.Length == 0)
        return false;
      prod = array[0].product;
      string input = string.Join("_", source.Skip<string>(source.Length - 3).ToArray<string>());
      return DateTime.TryParseExact(input, new string[1]
      {
        "d_MMM_yyyy"
      }, (IFormatProvider) CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
    }

    /// <summary>
    /// First throws InvalidOperationException if prod has no entry in ProductNames.
    /// </summary>
    private static string GetProductName(orrbdm prod)
    {
      return SignedLicense.ProductNames.First<(string wrapped, orrbdm product)>(x => x.product == prod).wrapped;
    }

    /// <summary>
    /// Writes the day without padding and the month from MonthNames[Month - 1]. Day 5 of month 3
    /// becomes "5_Mar_" followed by the year, which is the form TryParseEdition expects.
    /// </summary>
    private static string FormatDate(DateTime date)
    {
      return string.Format((IFormatProvider) CultureInfo.InvariantCulture, "{0}_{1}_{2}", (object) date.Day, (object) SignedLicense.MonthNames[date.Month - 1], (object) date.Year);
    }

    private static string RemoveWhitespace(string text)
    {
      return new string(text.Where<char>((Func<char, bool>) (c => !char.IsWhiteSpace(c))).ToArray<char>());
    }
  }
}
