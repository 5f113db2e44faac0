using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Ionic;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	///             A file selection criterion that performs an evaluation against the filename.
	///             </summary>
	internal sealed class wbboew : wbboet
	{
		private Regex regex;

		private string regexString;

		/// <summary>
		///             The comparison operator applied to the result of the match.
		///             </summary>
		internal Ionic.ComparisonOperator yrwqos;

		private string pattern;

		/// <summary>
		///             Setter for the pattern that is to be used as the matching criterion.
		///             This pattern is a very simple pattern that allows asterisk (*) to
		///             match 0 or more characters.
		///             </summary>
		internal string sdtyag
		{
			set
			{
				if (Directory.Exists(value))
				{
					this.pattern = wbbqea.ivdtrb("", 62702) + Path.DirectorySeparatorChar.ToString() + value + Path.DirectorySeparatorChar.ToString() + "*";
				}
				else
				{
					pattern = value;
				}
				regexString = "^" + Regex.Escape(pattern).Replace("\\*\\*\\" + Path.DirectorySeparatorChar, ".*\\" + Path.DirectorySeparatorChar).Replace("\\*", "[^\\" + Path.DirectorySeparatorChar + "]*")
					.Replace("\\?\\" + Path.DirectorySeparatorChar, "[\\" + Path.DirectorySeparatorChar + "]?")
					.Replace("\\?", "[^\\" + Path.DirectorySeparatorChar + "]?") + "$";
				regex = new Regex(regexString, RegexOptions.IgnoreCase);
			}
		}

		/// <summary>
		///             Returns a string representation of the current criterion.
		///             </summary>
		/// <returns>a string representation of the criterion.</returns>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("(").Append(wbbofb.logieh(yrwqos)).Append(" '")
				.Append(pattern)
				.Append("')");
			return stringBuilder.ToString();
		}

		internal override bool xdpjhx(string fileName)
		{
			return MatchesPattern(fileName);
		}

		private bool MatchesPattern(string fullPath)
		{
			string input = (pattern.IndexOf(Path.DirectorySeparatorChar) == -1) ? Path.GetFileName(fullPath) : fullPath;
			bool flag = regex.IsMatch(input);
			if (yrwqos != Ionic.ComparisonOperator.EqualTo)
			{
				flag = !flag;
			}
			return flag;
		}

		internal override bool xdpjhx(wbbohf entry)
		{
			string fileName = entry.necujk.Replace((Path.DirectorySeparatorChar == '\\') ? '/' : '\\', Path.DirectorySeparatorChar);
			return MatchesPattern(fileName);
		}
	}
}
