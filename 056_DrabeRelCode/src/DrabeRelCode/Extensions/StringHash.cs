/*
 * Hashes a string by XORing each character into a running value and multiplying by table entry
 * 112, starting from table entry 111; null hashes to 0.
 */
namespace DrabeRelCode.Extensions;

internal sealed class StringHash
{
    internal static uint Compute(string value)
    {
        uint num = 0u;
        if (value == null)
        {
            return num;
        }

        num = (uint)ConstantTable.GetInt32(111);
        int num2 = ConstantTable.GetInt32(3);
        while (num2 < value.Length)
        {
            num = ((uint)value[num2] ^ num) * (uint)ConstantTable.GetInt32(112);
            num2 += ConstantTable.GetInt32(2);
        }

        return num;
    }
}
