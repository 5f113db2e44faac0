/*
 * Returns the MD5 digest of the given bytes encoded as a Base64 string.
 */
namespace JalraRex
{
  using System;
  using System.IO;
  using System.Security.Cryptography;

  public class TzReportHashCalculator
  {
    public static string CalcHash(byte[] bytes)
    {
      using (MD5 md5 = MD5.Create())
      {
        md5.ComputeHash(bytes);
        return Convert.ToBase64String(md5.ComputeHash(bytes));
      }
    }
  }
}
