/*
 * Holds settings for the compression code as static readonly values, each set once by the static
 * constructor from shyhmb.dpdmfl, so readers never see them change. It also offers a helper that
 * builds jagged arrays.
 */
namespace DrabeRelCode.Extensions
{
    internal static class CompressionSettings
    {
        public static readonly int BaseValue;

        public static readonly int MinLevel;

        public static readonly int MaxLevel;

        public static readonly int SettingA;

        public static readonly int SettingB;

        public static readonly char FirstMarker;

        public static readonly char SecondMarker;

        public static readonly int SettingC;

        public static readonly int Divisor;

        public static readonly int SettingD;

        public static readonly int DerivedSetting;

        public static readonly int SettingE;

        internal static readonly int SettingF;

        /// <summary>
        /// Allocates the outer array with rows entries, then gives each visited row a new array of
        /// columns elements. The start index and the step both come from shyhmb.dpdmfl, and any row
        /// the loop skips stays null.
        /// </summary>
        internal static T[][] CreateJaggedArray<T>(int rows, int columns)
        {
            T[][] array = new T[rows][];
            int num = shyhmb.dpdmfl(3);
            while (num < rows)
            {
                T[] array2 = (array[num] = new T[columns]);
                num += shyhmb.dpdmfl(2);
            }

            return array;
        }

        static CompressionSettings()
        {
            BaseValue = shyhmb.dpdmfl(2835);
            MinLevel = shyhmb.dpdmfl(2);
            MaxLevel = shyhmb.dpdmfl(72);
            SettingA = shyhmb.dpdmfl(19);
            SettingB = shyhmb.dpdmfl(111);
            FirstMarker = (char)shyhmb.dpdmfl(3);
            SecondMarker = (char)shyhmb.dpdmfl(2);
            SettingC = shyhmb.dpdmfl(73);
            Divisor = shyhmb.dpdmfl(97);
            SettingD = shyhmb.dpdmfl(10);
            // Divisor is assigned earlier in this constructor, so the division uses its final
            // value. Integer division drops the remainder before the sum, and a zero divisor would
            // throw DivideByZeroException.
            DerivedSetting = shyhmb.dpdmfl(9) + shyhmb.dpdmfl(3094) / Divisor;
            SettingE = shyhmb.dpdmfl(41);
            SettingF = shyhmb.dpdmfl(62);
        }
    }
}
