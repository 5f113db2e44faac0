/*
 * Pairs one upnotm value, read once from upnpek.bydvoh and shared by all instances, with a
 * per-instance upnouc that is given directly or built from a license string.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class LicenseKeyPair : upnokc
    {
        private static readonly upnotm staticKey = upnpek.bydvoh;
        private readonly upnouc licenseKey;

        public LicenseKeyPair(upnouc key)
        {
            licenseKey = key;
        }

        public LicenseKeyPair(string license)
        {
            // The string goes straight to the upnouc constructor, which decides how it is read.
            licenseKey = new upnouc(license);
        }

        public upnotm StaticKey
        {
            get
            {
                return staticKey;
            }
        }

        /// <summary>
        /// Returns the stored upnouc typed as upnorn, so callers see only that type's members.
        /// </summary>
        public upnorn LicenseKey
        {
            get
            {
                return licenseKey;
            }
        }

    }
}
