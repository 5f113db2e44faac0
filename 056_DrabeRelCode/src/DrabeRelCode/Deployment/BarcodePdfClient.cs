/*
 * Shares one BarcodePdfClient through Instance. The Lazy field calls CreateInstance on the first
 * read of Instance.
 */
namespace DrabeRelCode.Deployment
{
    using DrabeRelCode;
    using IronSoftware.Pdfium;
    using System;

    /// <summary>
    /// PdfiumClient singleton instance.
    /// </summary>
    internal class BarcodePdfClient : PdfClient<PdfiumDeployment>
    {
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static BarcodePdfClient Instance => lazyInstance?.Value;
        private static BarcodePdfClient CreateInstance()
        {
            return new BarcodePdfClient();
        }

        public BarcodePdfClient() : base(false){ }

        /// <summary>
        /// Lazy in its default thread-safety mode runs CreateInstance at most once, even when the
        /// first reads happen at the same time.
        /// </summary>
        private static readonly System.Lazy<BarcodePdfClient> lazyInstance =
   new System.Lazy<BarcodePdfClient>(CreateInstance);
    }
}
