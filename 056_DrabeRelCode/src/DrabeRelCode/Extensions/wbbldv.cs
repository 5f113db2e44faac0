/*
 * Supplies a licensing context whose name is built at run time from two lookups.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbldv : Torsavex.Licensing.TorsavexLicenseContext
    {
        public override string ContextName => wbblpp.rdcboz(wbbqea.ivdtrb("", 59023), wbbqdx.ivdtqr(722));

        public wbbldv()
        {
        }
    }
}
