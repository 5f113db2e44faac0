/*
 * Holds fixed product identity strings, and builds a user-agent string once at type initialization
 * from a license value, a resolved string and the executing assembly's version.
 */
namespace DrabeRelCode.Extensions
{
    internal static class ProductInfo
    {
        internal const string ProductName = "DrabeRelCode";
        
        internal const string KeyToken = "b971bb3971bdf306";
        
        /// <summary>
        /// A format string with three placeholders that callers fill in.
        /// </summary>
        internal static readonly string DecoderDescription = ("ZXing.Net ({0}; {1}; {2})");
        
        internal static readonly string UserAgent = string.Format(("Iron Software DrabeRelcode/{0}.{1}.{2}"), License.vapkxd(), wcrmyh.sqfrgm("", 58795), System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
    }
}
