/*
 * Hashes a string into a uint by XOR-ing each visited character into the running value and
 * multiplying by a constant. Null input returns the default value of zero.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class StringHasher
    {
        internal static uint ComputeHash(string text)
        {
            uint hash = default;

            if (text != null)
            {
                hash = (uint)upnrho.qvqupb(85);

                for (int index = upnrho.qvqupb(3); index < text.Length; index += upnrho.qvqupb(2))
                {
                    hash = (text[index] ^ hash) * (uint)upnrho.qvqupb(86);
                }
            }

            return hash;
        }
    }
}
