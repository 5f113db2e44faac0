/*
 * Gives the deployment framework a second name and version pair through BaseVersionFactory, each
 * fetched by number on every call.
 */
using IronSoftware.Deployment;
#nullable enable
namespace Iron.BarCode.Extensions;
internal class DetectionVersionFactory : BaseVersionFactory
{
    public override string GetName()
    {
        return cntiij.hvdwhf(42618);
    }
    public override string GetVersion()
    {
        return cntiij.hvdwhf(42585);
    }
}
