/*
 * Overrides two BaseVersionFactory methods, each returning dobulm.cqlxam for a fixed numeric
 * argument.
 */
namespace DrabeRelCode.Deployment
{
    using IronSoftware.Deployment;
    

    internal class BarcodeVersionFactory : BaseVersionFactory
    {
        public override string unkbsh() => dobulm.cqlxam(40510);
        public override string unkbsi() => dobulm.cqlxam(40477);
    }
}
