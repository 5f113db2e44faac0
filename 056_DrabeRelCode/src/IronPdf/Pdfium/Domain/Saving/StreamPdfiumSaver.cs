using System;
using System.IO;
using System.Runtime.InteropServices;
using IronPdf.Pdfium.Domain.Behavior;
using IronPdf.Pdfium.Domain.Native;

namespace IronPdf.Pdfium.Domain.Saving
{
    /// <summary>
    /// A saver that wraps a stream for output.
    /// </summary>
    internal class StreamPdfiumSaver : IPdfiumSaver, IDisposable
    {
        private readonly Stream stream;
        private PdfiumDelegates.FPDF_SaveBlockDelegate saveBlockData;
        private INativeBindingProvider provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamPdfiumSaver"/> class.
        /// </summary>
        /// <param name="stream">A writeable stream.</param>
        public StreamPdfiumSaver(Stream stream)
        {
            this.Provider = new DefaultBindingProvider();
            
            var @return = stream;
            if (stream == null)
            {
                throw new System.ArgumentNullException(IronPdf.Pdfium.Domain.Strings.FPDF_common_parameter_is_null);
            }
            this.stream = @return;
        }

        /// <summary>
        /// Gets or sets the native binding provider.
        /// </summary>
        /// <value>The native binding provider.</value>
        public INativeBindingProvider Provider { get => provider; set => provider = value; }

        /// <summary>
        /// Saves a PDFium document to output that was set in the construction of the
        /// saver object.
        /// </summary>
        /// <param name="document">The document to be saved.</param>
        public void SaveDocument(IPdfiumDocument document)
        {
            this.saveBlockData = new PdfiumDelegates.FPDF_SaveBlockDelegate(SaveBlockData);
            Provider.FPDF_SaveAsCopy(
                    document.Handle.Value,
                    Native.Marshaling.FPDF_SAVE_FLAGS.FPDF_NO_INCREMENTAL,
                    this.saveBlockData
                );
        }

        private int SaveBlockData(IntPtr fileWrite, IntPtr data, uint size)
        {
            byte[] b = null;

            var f = new Native.Marshaling.FPDF_FILEWRITE();

            Marshal.PtrToStructure(fileWrite, f);

            b = new byte[size];

            Marshal.Copy(data, b, 0, (int)size);

            stream.Write(b, 0, (int)size);

            return (int)size;
        }

        /// <summary>
        /// Saves document metadata.
        /// </summary>
        /// <typeparam name="TValue">The value type of the metadata.</typeparam>
        /// <param name="document">The document being saved.</param>
        /// <param name="metaKey">The metadata key.</param>
        /// <param name="value">The value about to be saved.</param>
        public void SaveMetadata<TValue>(IPdfiumDocument document, string metaKey, TValue value)
        {
            /* Since PDFium doesn't support this metadata type in the first case,
             * we won't do anything here
             */
        }

        /// <summary>
        /// Disposes objects that this instance operates.
        /// </summary>
        public void Dispose()
        {
            var @return = stream;
            if (@return != null)
            {
                @return.Dispose();
            }

            saveBlockData = null;
        }
    }
}
