// Stand-in for Enum.GetValues<TEnum>() (.NET 5), missing from .NET Framework 4.8.
namespace System
{
    public static class EnumCompat
    {
        extension(Enum)
        {
            public static TEnum[] GetValues<TEnum>() where TEnum : struct, Enum => (TEnum[])Enum.GetValues(typeof(TEnum));
        }
    }
}
