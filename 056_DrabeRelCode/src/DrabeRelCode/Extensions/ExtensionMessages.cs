/*
 * Supplies message text for the extensions code, with every member fetching its text from
 * StringDecryptor.Decrypt on each call and the wrap methods placing the caller's value between two
 * fetched pieces.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class ExtensionMessages
    {
        internal static string FormatPair(int first, int second)
        {
            // Format argument 0 is second and argument 1 is first, so placeholders fill in reverse
            // parameter order.
            return string.Format(StringDecryptor.Decrypt("", 61529), second, first);
        }

        internal static string WrapFirst(string value)
        {
            // Result is prefix, value, suffix; a null value leaves only prefix and suffix.
            return StringDecryptor.Decrypt("", 63441) + value + StringDecryptor.Decrypt("", 59285);
        }

        internal static string WrapSecond(string value)
        {
            return StringDecryptor.Decrypt("", 62064) + value + StringDecryptor.Decrypt("", 58484);
        }

        internal static string WrapThird(string value)
        {
            return StringDecryptor.Decrypt("", 60748) + value + StringDecryptor.Decrypt("", 59999);
        }

        /// <summary>
        /// Each read calls Decrypt again; nothing is cached.
        /// </summary>
        internal static string Message1 { get { return StringDecryptor.Decrypt("", 62435); } }
        internal static string Message2 { get { return StringDecryptor.Decrypt("", 60827); } }
        internal static string Message3 { get { return StringDecryptor.Decrypt("", 58385); } }
        internal static string Message4 { get { return StringDecryptor.Decrypt("", 62614); } }
        internal static string Message5 { get { return StringDecryptor.Decrypt("", 60268); } }
        internal static string Message6 { get { return StringDecryptor.Decrypt("", 60138); } }
        internal static string Message7 { get { return StringDecryptor.Decrypt("", 61074); } }
    }
}
