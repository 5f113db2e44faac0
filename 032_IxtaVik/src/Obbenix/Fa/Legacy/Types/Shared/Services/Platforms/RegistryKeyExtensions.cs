using System;
using IxtaVik;

namespace Obbenix.Fa.Legacy.Types.Shared.Services.Platforms
{
    /// <summary>
    /// Registry read helpers that fall back to defaults instead of throwing.
    /// </summary>
    public static class RegistryKeyExtensions
    {
        /// <summary>
        /// Gets a registry value if exits, otherwise gets a defauult value.
        /// </summary>
        /// <typeparam name="T">Type of value gotten</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="name">The name.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        public static T SafeGetValue<T>(this IRegistryKey key, string name, T defaultValue)
        {
            try
            {
                // The cast fails if the stored value has another type, for example an int read as
                // string; that path falls through to the default.
                return (T)key.GetValue(name, defaultValue);
            }
            catch(Exception ex)
            {
                // Each failure is logged without rethrowing, then the default value is returned.
                TzTypesSettings.OnLogException.Invoke("TzIxtaVikHelper.SafeGetValue", ex, false);
                return defaultValue;
            }
        }
    }
}
