/*
 * Turns a license signature string into its three binary parts: a version byte, a two-byte key id
 * and 64 bytes of signed data. TryParse decodes the text with orrbcn.qiavtd, insists on exactly 67
 * bytes, and then re-checks the original text against orrbcn.qiavte of those bytes before it
 * slices them. Each failure is logged and reported as false with a null result. The private
 * constructor means TryParse is the only way to get an instance.
 */
using IronSoftware;
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
  internal sealed class LicenseSignature
  {
    /// <summary>
    /// Equals the layout used in TryParse: 1 version byte plus KeyIdLength (2) key bytes plus 64
    /// data bytes.
    /// </summary>
    public const int EncodedLength = 67;
    public const int KeyIdLength = 2;
    private readonly byte version;
    private readonly byte[] keyId;
    private readonly byte[] data;

    private LicenseSignature(byte version, byte[] pk, byte[] signedData)
    {
      this.version = version;
      this.keyId = pk;
      this.data = signedData;
    }

    public byte Version => this.version;

    public byte[] KeyId => this.keyId;

    public byte[] Data => this.data;

    public static bool TryParse(string textSignature, out LicenseSignature signature)
    {
      signature = (LicenseSignature) null;
      if (string.IsNullOrWhiteSpace(textSignature))
        return false;
      byte[] source;
      try
      {
        // A decoding failure surfaces as orrbcn.cdldav and is turned into a logged false return,
        // so a malformed string never throws out of TryParse.
        source = orrbcn.qiavtd(textSignature);
      }
      catch (orrbcn.cdldav ex)
      {
        Logger.Log(string.Format("Base64 decoding of signature failed: {0}", (object) ex.Message), ConsoleColor.DarkYellow);
        return false;
      }
      if (source.Length != EncodedLength)
      {
        Logger.Log(string.Format("Invalid signature length::{0}({1})", (object) source.Length, (object) EncodedLength), ConsoleColor.DarkYellow);
        return false;
      }
      // Rejects text that decodes to the right length but is not in the exact form orrbcn.qiavte
      // produces for those bytes, so different spellings of the same bytes are refused.
      if (!LicenseSignature.ChecksumMatches(textSignature, source))
      {
        Logger.Log("Invalid signature checksum!", ConsoleColor.DarkYellow);
        return false;
      }
      // Slices byte 0 as the version, bytes 1 and 2 as the key id, and bytes 3 to 66 as the
      // 64-byte data block.
      byte[] destinationArray1 = new byte[KeyIdLength];
      Array.Copy((Array) source, 1, (Array) destinationArray1, 0, KeyIdLength);
      byte[] destinationArray2 = new byte[64];
      Array.Copy((Array) source, 3, (Array) destinationArray2, 0, destinationArray2.Length);
      signature = new LicenseSignature(source[0], destinationArray1, destinationArray2);
      return true;
    }

    /// <summary>
    /// Normalises the input before comparing: whitespace and underscores are dropped, trailing '='
    /// removed, and letters upper-cased. An input such as "ab_cd==" becomes "ABCD", which must
    /// match orrbcn.qiavte(sig, false) ordinally.
    /// </summary>
    private static bool ChecksumMatches(string extractedSig, byte[] sig)
    {
      string str = new string(extractedSig.Where<char>((Func<char, bool>) (c => !char.IsWhiteSpace(c) && c != '_')).ToArray<char>()).TrimEnd('=').ToUpperInvariant();
      return string.Equals(str, orrbcn.qiavte(sig, false), StringComparison.Ordinal);
    }
  }
}
