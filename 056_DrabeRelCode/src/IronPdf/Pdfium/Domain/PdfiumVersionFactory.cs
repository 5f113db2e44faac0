/*
 * Supplies fixed expected package name and version strings for the engine to the deployment base
 * factory's checks.
 */
using IronSoftware.Deployment;
using IronSoftware.Bridging;
using System.CodeDom.Compiler;

namespace IronPdf.Pdfium.Domain
{
    class PdfiumVersionFactory : BaseVersionFactory
    {
        public override string GetExpectedNuGetName()
        {
            return "IronPdfEngine.Linux";
        }
        public override string GetExpectedNuGetVersion()
        {
            return "2022.5.3";
        }
    }
}
