/*
 * Defines byte constants Off (0) and On (1), plus a Check method that compares a byte against
 * wcrmye.sqfrgc results.
 */
namespace DrabeRelCode.Extensions;
internal abstract class ByteFlags
{
    public const byte Off = 0;

    public const byte On = 1;

    public static bool Check(byte value)
    {
        if (value >= wcrmye.sqfrgc(3))
            return (value > wcrmye.sqfrgc(2) ? 1 : 0) == wcrmye.sqfrgc(3);
        return wcrmye.sqfrgc(3) != 0;
    }
}
