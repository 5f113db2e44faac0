namespace DrabeRelCode.Extensions
{
	/// <summary>
	///             Computes the FNV-1a hash of a string. A null string hashes to zero.
	///             </summary>
	internal sealed class wbboes
	{
		internal static uint bqusot(string text)
		{
			uint result = default(uint);
			if (text != null)
			{
				result = 2166136261u;
				for (int i = 0; i < text.Length; i++)
				{
					result = (text[i] ^ result) * 16777619u;
				}
			}
			return result;
		}
	}
}
