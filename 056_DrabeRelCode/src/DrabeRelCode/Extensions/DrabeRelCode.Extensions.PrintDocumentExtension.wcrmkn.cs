/*
 * Create returns a new wcrmko instance typed as ProviderBase.
 */
namespace DrabeRelCode.Extensions
{
    internal class ProviderBase {
        internal ProviderBase() {
        }

        public static ProviderBase Create() {
            return new wcrmko();
        }
    }
}
