/*
 * Gives the deployment framework a name and a version by overriding BaseVersionFactory; each
 * string is fetched by number through cntiij.hvdwhf on every call.
 */
using IronSoftware.Deployment;
#nullable enable
namespace Iron.BarCode.Extensions;
/// <inheritdoc />
internal class BarcodeVersionFactory : BaseVersionFactory
{
    /// <inheritdoc />
    public override string GetName()
    {
        return cntiij.hvdwhf(42900);
    }
    /// <inheritdoc />
    public override string GetVersion()
    {
        return cntiij.hvdwhf(42611);
    }
}
