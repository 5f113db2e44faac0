/*
 * Holds named integer constants, each equal to the number in its name; since they are const,
 * callers get the values copied in when compiled.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class FlagValues
    {
        public const int Value1 = 1;
        public const int Value2 = 2;
        public const int Value3 = 3;
        public const int Value4 = 4;
        public const int Value5 = 5;
        public const int Value6 = 6;
        public const int Value8 = 8;
        public const int Value10 = 10;

        public const int Value16 = 16;

        /// <summary>
        /// Equals Value16, so a switch cannot use both as separate case labels.
        /// </summary>
        public const int Value16Alternate = 16;

        public const int Value17 = 17;

        /// <summary>
        /// Equals Value17, so the same duplicate-label rule applies.
        /// </summary>
        public const int Value17Alternate = 17;
        public const int Value18 = 18;
        public const int Value19 = 19;

        public const int Value20 = 20;

        public const int Value21 = 21;

        public const int Value22 = 22;

        public const int Value23 = 23;

        public const int Value24 = 24;

        public const int Value25 = 25;

        public const int Value26 = 26;

        public const int Value27 = 27;

        public const int Value28 = 28;

        public const int Value30 = 30;

        /// <summary>
        /// Declared out of numeric order; declaration order does not change any value.
        /// </summary>
        public const int Value12 = 12;

        public const int Value32 = 32;

        public const int Value64 = 64;

        public const int Value128 = 128;
    }
}
