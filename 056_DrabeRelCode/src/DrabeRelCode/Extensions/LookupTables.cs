/*
 * Holds two static, non-generic dictionary references that are shared and never instantiated,
 * since the constructor is private.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class LookupTables
    {
        /// <summary>
        /// Readonly fixes the reference only; IDictionary entries can still change.
        /// </summary>
        internal static readonly System.Collections.IDictionary FirstTable;

        internal static readonly System.Collections.IDictionary SecondTable;

        // Constructors

        private LookupTables()
        {
        }
    }
}
