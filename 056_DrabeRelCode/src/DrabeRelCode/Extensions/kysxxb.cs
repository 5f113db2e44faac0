/*
 * Hashes a string into a uint, returning 0 for null.
 */
using System.Runtime.ConstrainedExecution;

namespace DrabeRelCode.Extensions
{
	internal sealed class kysxxb
	{
		internal static uint qbnfqg(string s)
		{
			// FNV-1a hash, 32-bit
			uint hash = 0x811c9dc5;
			if (s == null)
				return 0;
			for (int i = 0; i < s.Length; i++)
			{
				// Whole 16-bit chars are XORed in, and the multiply wraps unless checked
				// arithmetic is on.
				hash = (s[i] ^ hash) * 16777619;
			}
			return hash;
		}
	}
}
