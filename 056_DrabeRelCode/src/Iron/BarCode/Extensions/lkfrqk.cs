/*
 * Three linked checks make up the chain that LicenseDetailsEntry starts. Each one reduces the seed
 * and may XOR it. It then either writes a message containing the seed and returns early, or
 * forwards the seed and the out message to the next class. The last class hands off to
 * lkfrqn.nqioqf.
 */
using System;
using System.Linq;
namespace Iron.BarCode.Extensions
{
  internal static class LicenseDetailsStep01
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product, out string message)
    {
      seed %= (ulong) lkfscc.gvpath(637);
      if (seed < (ulong) lkfscc.gvpath(638))
      {
        if (seed % (ulong) lkfscc.gvpath(509) < (ulong) lkfscc.gvpath(56))
          seed ^= (ulong) lkfscc.gvpath(639);
        // On .NET Core, string hashes are randomized per process, so this value, and the early
        // return below, can differ between runs.
        int hashCode = (seed % (ulong) lkfscc.gvpath(640)).ToString(lkfscb.gvpate(6978)).GetHashCode();
        // An int prints as 1 to 11 characters (for example, -2147483648 is 11), so the count is
        // that length plus the suffix length.
        if ((hashCode.ToString() + lkfscb.gvpate(6987)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
        {
          // The message is set only on the early return; otherwise a later class must assign it.
          message = string.Format(lkfscb.gvpate(6992), (object) seed);
          message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
          return lkfscc.gvpath(1) != 0;
        }
      }
      return LicenseDetailsStep02.Check(seed, licenseKey, product, out message);
    }
  }
  internal static class LicenseDetailsStep02
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product, out string message)
    {
      seed %= (ulong) lkfscc.gvpath(641);
      // Unlike LicenseCheckStep01, this threshold test compares ulongs directly, with no decimal
      // cast.
      if (seed < (ulong) lkfscc.gvpath(642))
      {
        if (seed % (ulong) lkfscc.gvpath(594) < (ulong) lkfscc.gvpath(10))
          seed ^= (ulong) lkfscc.gvpath(643);
        int hashCode = (seed % (ulong) lkfscc.gvpath(524)).ToString(lkfscb.gvpate(7016)).GetHashCode();
        if ((hashCode.ToString() + lkfscb.gvpate(7020)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
        {
          message = string.Format(lkfscb.gvpate(7038), (object) seed);
          message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
          return lkfscc.gvpath(1) != 0;
        }
      }
      return LicenseDetailsStep03.Check(seed, licenseKey, product, out message);
    }
  }
  internal static class LicenseDetailsStep03
  {
    internal static bool Check(ulong seed, string licenseKey, lkfrld product, out string message)
    {
      seed %= (ulong) lkfscc.gvpath(8);
      if (seed < (ulong) lkfscc.gvpath(644))
      {
        if (seed % (ulong) lkfscc.gvpath(85) < (ulong) lkfscc.gvpath(56))
          seed ^= (ulong) lkfscc.gvpath(645);
        int hashCode = (seed % (ulong) lkfscc.gvpath(646)).ToString(lkfscb.gvpate(7052)).GetHashCode();
        if ((hashCode.ToString() + lkfscb.gvpate(7060)).ToArray<char>().Count<char>() < lkfscc.gvpath(4))
        {
          message = string.Format(lkfscb.gvpate(7074), (object) seed);
          message.Substring(lkfscc.gvpath(1), message.Length - lkfscc.gvpath(0));
          return lkfscc.gvpath(1) != 0;
        }
      }
      // The out message passes straight through, so lkfrqn.nqioqf supplies it on this path.
      return lkfrqn.nqioqf(seed, licenseKey, product, out message);
    }
  }
}
