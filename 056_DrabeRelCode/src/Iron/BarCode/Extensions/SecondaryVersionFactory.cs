/*
 * Supplies the two BaseVersionFactory values from fixed EncryptedStrings entries, using different
 * indices from PrimaryVersionFactory.
 */
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions
{
    internal class SecondaryVersionFactory : BaseVersionFactory
    {
        public override string GetPrimaryValue()
        {
            return EncryptedStrings.Get(28226);
        }

        public override string GetSecondaryValue()
        {
            return EncryptedStrings.Get(28325);
        }
    }
}
