/*
 * Computes a 32-bit XOR-then-multiply hash of a string, with the seed taken from ConstantPool slot
 * 86 and the multiplier from slot 87. Null hashes to zero.
 */
namespace DrabeRelCode.Extensions
{
    sealed class StringHasher
    {
        internal static uint ComputeHash(string value)
        {
            uint hash = 0u;
            if (value == null)
            {
                return hash;
            }

            hash = (uint) ConstantPool.GetInt32(86);
            int i = 0;
            while (i < value.Length)
            {
                // The uint product wraps modulo 2^32 in the default unchecked context.
                hash = (value[i] ^ hash) * (uint) ConstantPool.GetInt32(87);
                i += 1;
            }

            return hash;
        }
    }
}
