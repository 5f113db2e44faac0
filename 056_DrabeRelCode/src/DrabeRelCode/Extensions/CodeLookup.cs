/*
 * Looks up integer codes for string keys in a shared static table, either from a field directly or
 * from a key cut out of a bracketed string, and checks byte-array bounds.
 */
using System.Collections;
namespace DrabeRelCode.Extensions
{
	internal sealed class CodeLookup
	{
		private static readonly IDictionary codeTable;
		internal static int GetCode(wcrjps item)
		{
			return (int)CodeLookup.codeTable[item.yqdquj];
		}
		internal static int GetPrefixCode(wcrjpz item)
		{
			string text = item.xfyrqm;
			int start = wcrmye.sqfrgc(3);
			int length = text.IndexOf("]");
			return (int)CodeLookup.codeTable[text.Substring(start, length)];
		}
		internal static bool HasIndex(byte[] data, int index)
		{
			// Null arrays report false, so callers need no separate null check.
			return data != null && data.Length > index;
		}
	}
}
