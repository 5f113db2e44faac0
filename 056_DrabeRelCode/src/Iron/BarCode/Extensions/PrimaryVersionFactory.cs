/*
 * Supplies the two BaseVersionFactory values by looking up fixed numeric entries in
 * EncryptedStrings.
 */
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
    internal class PrimaryVersionFactory : BaseVersionFactory
    {
        public override string GetPrimaryValue()
        {
            return EncryptedStrings.Get(28204);
        }

        public override string GetSecondaryValue()
        {
            return EncryptedStrings.Get(28240);
        }
    }
}
