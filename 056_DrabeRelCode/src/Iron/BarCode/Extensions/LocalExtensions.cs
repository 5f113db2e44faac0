/*
 * Appends a support footer to an error message when a help code or an ifHeadless value is given,
 * and returns the message untouched otherwise.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
	internal static class LocalExtensions
	{
		public static string ToStringIfNull(
			string value,
			string ifNullOrEmpty,
			string ifHeadless = null,
			string ifHeadfull = null)
		{
			bool a;
			if (ifNullOrEmpty == null || ifNullOrEmpty == "")
			{
				a = true;
			}
			else
			{
				a = false;
			}

			bool b = a;
			bool c = b;
			if (c)
			{
				bool d;
				if (ifHeadless == null || ifHeadless == "")
				{
					d = true;
				}
				else
				{
					d = false;
				}

				c = d;
			}

			if (c)
			{
				return value;
			}

			string e = value.Trim();
			char[] f = new char[]
			{
				'.'
			};
		
			// value must be non-null here. Surrounding whitespace and dots are stripped and ". "
			// is added, so " Read failed. " becomes "Read failed. ".
			value = string.Concat(e.Trim(f).Trim(), ". ");

			value += "If you get stuck, please email support, making sure to quote your project details and this technical reference: KB-";
			if (ifNullOrEmpty != null && ifNullOrEmpty != "")
			{
				// With help code "Read" the text ends in "KB-ReadHelpCode"; with none it still
				// ends in "KB-".
				value = string.Concat(value, ifNullOrEmpty, "HelpCode");
			}

			if (ifHeadless == null || ifHeadless == "")
			{
				a = true;
			}
			else
			{
				a = false;
			}

			// Without ifHeadless the footer stops here; otherwise ifHeadless is upper-cased and
			// ifHeadfull, when given, follows it directly before "HelpCode".
			if (a)
			{
				return value.Trim();
			}

			if (ifHeadfull == null || ifHeadfull == "")
			{
				a = true;
			}
			else
			{
				a = false;
			}

			if (a)
			{
				value = string.Concat(value, ". Headfull URL: ", ifHeadless.Trim().ToUpper(), "HelpCode");
			}
			else
			{
				string[] g = new string[]
				{
					value,
					". Headfull URL: ",
					ifHeadless.Trim().ToUpper(),
					"",
					ifHeadfull.Trim(),
					"HelpCode"
				};
				value = string.Concat(g);
			}

			return value.Trim();
		}
	}
}
