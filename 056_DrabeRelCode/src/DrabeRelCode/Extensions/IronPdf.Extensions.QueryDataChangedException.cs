/*
 * Hashes a string with 32-bit FNV-1a over its UTF-16 chars, and returns 0 for null.
 */
namespace DrabeRelCode.Extensions
{
    sealed class shyfwp
    {
        internal static uint lmblvx(string text)
        {
            if (text == null)
                return 0;
            uint list = 2166136261U;
            for (var index = 0; index < text.Length; ++index)
                list = (uint)((text[index] ^ list) * 16777619U);
            return list;
        }
    }
}
