/*
 * Gives the process one shared PdfiumClient through a Lazy that runs Create on the first read of
 * Instance. The default Lazy mode is thread-safe, so concurrent first reads still build only one
 * client. The constructor passes true and null to PdfClient.
 */
using DrabeRelCode.Deployment;
using IronSoftware.Pdfium;
#nullable enable
namespace Iron.BarCode.Extensions;
/// <summary>
/// The shared, lazily created Pdfium client.
/// </summary>
internal class PdfiumClient : PdfClient<PdfiumDeployment>
{
    public static PdfiumClient Instance
    {
        get
        {
            return lazyInstance?.Value;
        }
    }
    private static PdfiumClient Create()
    {
        return new PdfiumClient();
    }
    public PdfiumClient()
        : base(true, null)
    {
    }
    /// <summary>
    /// Kept static and readonly so every read of Instance shares the one lazily built client.
    /// </summary>
    private static readonly System.Lazy<PdfiumClient> lazyInstance = new System.Lazy<PdfiumClient>(new System.Func<PdfiumClient>(Create));
}
