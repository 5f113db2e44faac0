/*
 * String and localized-text helpers: a case-insensitive substring test, SHA-512 hashing of UTF-8
 * text to Base64, and choosing a localized text by culture.
 */
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using ObbenixEnumsLib;
using JalraRex.Kendox5;

namespace RenvaVex
{
	public static class Extensions
	{
    public static bool ContainsIgnoreCase(this string source, string toCheck)
    {
      // A null source gives null >= 0, which is false.
      return source?.IndexOf(toCheck, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    public static string SHA512Hash(this string password)
		{
			// Null or empty input comes back as is, unhashed.
			if (string.IsNullOrEmpty(password))
			{
				return password;
			}

			using (var sha512Hash = SHA512.Create())
			{
				return Convert.ToBase64String(sha512Hash.ComputeHash(new UTF8Encoding().GetBytes(password)));
			}
		}

    public static string GetNameByLocale(this StringGlobalContract obj, string locale, bool firstIfNotFound = false)
    {
      if (obj.Values.Length == 0)
      {
        return null;
      }

      // Tries an exact culture match first, then any value whose Culture occurs inside locale,
      // ignoring case; "de-CH" matches Culture "de". Either SingleOrDefault throws on several
      // matches.
      var rc = obj.Values.Where(i => i.Culture == locale).SingleOrDefault()?.Text;
      if (rc == null)
      {
        rc = obj.Values.Where(i => locale.ContainsIgnoreCase(i.Culture)).SingleOrDefault()?.Text;
      }

      // With firstIfNotFound, a miss falls back to the first value; the empty case already
      // returned null above.
      if (rc == null && firstIfNotFound)
      {
        return obj.Values.First().Text;
      }
      
      return rc;
    }

  }
}
