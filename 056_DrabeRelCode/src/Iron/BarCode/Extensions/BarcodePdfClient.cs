/*
 * Exposes one lazily created, process-wide instance of the Pdfium-backed PDF client, built on the
 * first read of Instance.
 */
using System;
using DrabeRelCode.Deployment;
using IronSoftware.Pdfium;

namespace Iron.BarCode.Extensions
{
    internal class BarcodePdfClient : PdfClient<PdfiumDeployment>
    {
        public static BarcodePdfClient Instance => LazyInstance?.Value;

        private static BarcodePdfClient CreateInstance()
        {
            return new BarcodePdfClient();
        }

        /// <summary>
        /// Lazy with a factory and no mode argument uses thread-safe creation, so concurrent first
        /// reads share one client.
        /// </summary>
        private static readonly Lazy<BarcodePdfClient> LazyInstance = new Lazy<BarcodePdfClient>(CreateInstance);

        public BarcodePdfClient() : base(true)
        {
        }
    }
}
