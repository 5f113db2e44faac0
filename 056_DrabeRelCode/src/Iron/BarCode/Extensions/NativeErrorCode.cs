/*
 * Status codes where 0 is Success and every other value names a failure category.
 */
namespace Iron.BarCode.Extensions
{
    internal enum NativeErrorCode : int
    {
        Success = 0,
        Unknown = 1,
        File = 2,
        Format = 3,
        Password = 4,
        Security = 5,
        Page = 6,
        XfaLoad = 7
    }
}
