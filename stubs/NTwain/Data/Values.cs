// Stand-in for NTwain's NTwain.Data values (TWAIN identity, capability values, return codes), which
// no registry serves. Numbers follow the TWAIN specification; only what the project calls is here.
using System;
using System.Globalization;

namespace NTwain.Data
{
    public enum DataGroups : uint { Image = 2 }

    public enum ReturnCode : ushort { Success = 0, Failure = 1 }

    public enum SourceEnableMode { NoUI }

    public enum BoolType : ushort { False = 0, True = 1 }

    public enum BlankPage { Disable = -2, Auto = -1 }

    public enum PixelType : ushort { BlackWhite = 0, Gray = 1, RGB = 2 }

    public enum SupportedSize : ushort { None = 0, A4 = 1, JISB5 = 2, USLetter = 3, USLegal = 4, A5 = 5 }

    /// <summary>TWAIN's fixed-point number: a whole part and 1/65536ths.</summary>
    public struct TWFix32
    {
        public short Whole { get; set; }
        public ushort Fraction { get; set; }

        public static explicit operator float(TWFix32 value) => value.Whole + value.Fraction / 65536f;

        public override string ToString() => ((float)this).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>The identity an application or a source gives the source manager.</summary>
    public class TWIdentity
    {
        public DataGroups DataGroup { get; private set; }
        public Version Version { get; private set; }
        public string Manufacturer { get; private set; }
        public string ProductFamily { get; private set; }
        public string ProductName { get; private set; }
        public string Info { get; private set; }

        public static TWIdentity Create(DataGroups dataGroup, Version version, string manufacturer, string productFamily, string productName, string info)
            => new TWIdentity { DataGroup = dataGroup, Version = version, Manufacturer = manufacturer, ProductFamily = productFamily, ProductName = productName, Info = info };
    }

    public static class ValueExtensions
    {
        /// <summary>The text a value is shown with: an enum's name, a number in invariant form.</summary>
        public static string ConvertToString<T>(this T value) where T : struct => Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
