/*
 * Provides one shared PDF client on the Pdfium deployment: Instance reads a Lazy field that calls
 * Create on first access and reuses that client afterwards.
 */
using System;
using DrabeRelCode.Deployment;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions;

internal class BarcodePdfClient : PdfClient<PdfiumDeployment>
{
    public static BarcodePdfClient Instance => lazyInstance?.Value;

    private static BarcodePdfClient Create()
    {
        return new BarcodePdfClient();
    }

    public BarcodePdfClient() : base(true)
    {
    }

    private static readonly Lazy<BarcodePdfClient> lazyInstance = new Lazy<BarcodePdfClient>(Create);
}
