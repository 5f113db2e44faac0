/*
 * Groups six named integer constants in an assembly-internal abstract class; as const values, they
 * are copied into each use at compile time.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class IntegerUtilities
    {
        public const int SIGNED_INTEGER = 1;
        public const int UNSIGNED_INTEGER_2 = 2;
        public const int UNSIGNED_INTEGER_5 = 5;
        public const int UNSIGNED_INTEGER_6 = 6;
        public const int UNSIGNED_INTEGER_7 = 7;
        public const int UNSIGNED_INTEGER_8 = 8;
    }
}
