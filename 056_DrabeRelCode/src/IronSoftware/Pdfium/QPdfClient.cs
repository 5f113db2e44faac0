using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Iron.BarCode.Extensions;
using IronSoftware;
using IronSoftware.Abstractions.Pdf;
using IronSoftware.Deployment;
using IronSoftware.Pdfium.Deployment;
using IronSoftware.Pdfium.QPdf;
using Logger = IronSoftware.Logger;

namespace IronSoftware.Pdfium
{
    // This is the main interface class for the QPdf library.
    internal abstract class QPdfClient<T> : IDisposable, IQPdfClient where T : QPdfDeploymentBase
    {
        /// <summary>
        /// These numeric values are passed straight to the native setters, so members must not be
        /// reordered.
        /// </summary>
        enum QPdfObjectStreamMode
        {
            Disable = 0,
            Preserve,
            Generate,
        }

        /// <summary>
        /// These numeric values are passed straight to qpdf_set_stream_data_mode and must stay in
        /// this order.
        /// </summary>
        enum QPdfStreamDataMode
        {
            Uncompress = 0,
            Preserve,
            Compress
        }

        private readonly bool _disposed;
        private static bool _initialized = false;
        private static readonly Mutex mutex = new Mutex(false);
        private static StringDelegate _eventLog = null;

        protected QPdfClient(bool deployQpdf = true)
        {
            QPdfClientInit(deployQpdf);
        }

        /// <summary>
        /// Static fields in a generic class are separate for each T, so deployment runs at most
        /// once per closed type, guarded by the shared static mutex. If the first instance passes
        /// deployQpdf false, _initialized is still set, and later requests to deploy for that T are
        /// skipped.
        /// </summary>
        private void QPdfClientInit(bool deployQpdf)
        {
            lock (mutex)
            {
                if (_initialized)
                    return;

                if (deployQpdf)
                {
                    DeploymentEngine.Deploy<T>(string.Empty, true);
                }
                _initialized = true;
            }
        }

        private void DeployLogic()
        {
            DeploymentEngine.Deploy<T>(string.Empty, true);
        }

        public virtual void Dispose()
        {
            if (_disposed)
                return;
        }

        /// <summary>
        /// The whole file is loaded into memory even though only the linearization state is
        /// returned.
        /// </summary>
        public bool IsLinearized(string path, string password)
        {
            byte[] pdfBytes = File.ReadAllBytes(path);
            using (QPdfDataHandle qpdfHandle = QPdfDataHandle.CreateQpdfObject())
            {
                if (qpdfHandle.IsInvalid)
                    throw new Exception("Failed to create QPdf data object.");
                int readResult = qpdfHandle.ReadMemoryPdf(pdfBytes, password);
                ValidateQPdfResult(readResult, qpdfHandle, "read");
                return qpdfHandle.IsLinearized();
            }
        }

        public void SaveAsLinearized(IDocumentId id, string path, string password)
        {
            byte[] pdfBytes = GetBytes(id);
            SaveAsLinearizedInternal(pdfBytes, path, password);
        }

        public void SaveAsLinearized(byte[] pdfBytes, string path, string password)
        {
            SaveAsLinearizedInternal(pdfBytes, path, password);
        }

        /// <summary>
        /// The output path must be set by InitWrite before SetLinearization, because writer options
        /// apply to the write that InitWrite prepares.
        /// </summary>
        private static void SaveAsLinearizedInternal(byte[] pdfBytes, string path, string password)
        {
            using (QPdfDataHandle qpdfHandle = QPdfDataHandle.CreateQpdfObject())
            {
                if (qpdfHandle.IsInvalid)
                    throw new Exception("Failed to create QPdf data object.");

                int readResult = qpdfHandle.ReadMemoryPdf(pdfBytes, password);
                ValidateQPdfResult(readResult, qpdfHandle, "read");

                int writeInitResult = qpdfHandle.InitWrite(path);
                ValidateQPdfResult(writeInitResult, qpdfHandle, "init write");
                qpdfHandle.SetLinearization(true);

                int writeResult = qpdfHandle.Write();
                ValidateQPdfResult(writeResult, qpdfHandle, "write");
            }
        }

        /// <summary>
        /// Linearizes the PDF in memory and returns the linearized PDF bytes
        /// </summary>
        public byte[] LinearizeInMemory(IDocumentId id, string password)
        {
            byte[] pdfBytes = GetBytes(id);
            return LinearizeInMemory(pdfBytes, password);
        }

        /// <summary>
        /// Linearizes the PDF in memory using byte array input and returns the linearized PDF bytes
        /// </summary>
        public byte[] LinearizeInMemory(byte[] pdfBytes, string password)
        {
            return WriteToMemoryAndExtractBuffer(pdfBytes, password, handle =>
                    {
                        handle.SetLinearization(true);
                    }, "linearization");
        }

        public void CompressAndSaveAs(IDocumentId id, string filename, int? jpeg, string password)
        {
            byte[] pdfBytes = GetBytes(id);
            CompressAndSaveAsInternal(pdfBytes, filename, jpeg, password);
        }

        public void CompressAndSaveAs(byte[] pdfBytes, string filename, int? jpeg, string password)
        {
            CompressAndSaveAsInternal(pdfBytes, filename, jpeg, password);
        }

        public void CompressAndSaveAs(IDocumentId id, string filename, QPdfCompressionFlags? flags, string password)
        {
            byte[] pdfBytes = GetBytes(id);
            // Null flags mean MaximumLossless, unlike the in-memory path, which defaults to
            // Legacy.
            CompressAndSaveAsAdvancedInternal(pdfBytes, filename, flags ?? QPdfCompressionFlags.MaximumLossless(), password);
        }

        public void CompressAndSaveAs(byte[] pdfBytes, string filename, QPdfCompressionFlags? flags, string password)
        {
            CompressAndSaveAsAdvancedInternal(pdfBytes, filename, flags ?? QPdfCompressionFlags.MaximumLossless(), password);
        }

        public byte[] CompressInMemory(IDocumentId id, string password)
        {
            byte[] pdfBytes = GetBytes(id);
            return CompressInMemory(pdfBytes, password);
        }
        /// <summary>
        /// Compresses the PDF in memory and returns the optimized PDF bytes
        /// </summary>
        public byte[] CompressInMemory(byte[] pdfBytes, string password)
        {
            return CompressInMemory(pdfBytes, QPdfCompressionFlags.Legacy(), password);
        }

        public byte[] CompressInMemory(IDocumentId id, QPdfCompressionFlags flags, string password)
        {
            byte[] pdfBytes = GetBytes(id);
            return CompressInMemory(pdfBytes, flags, password);
        }

        /// <summary>
        /// Compresses the PDF in memory using byte array input and returns the optimized PDF bytes
        /// </summary>
        public byte[] CompressInMemory(byte[] pdfBytes, QPdfCompressionFlags flags, string password)
        {
            // A null flags argument falls back to Legacy here, whereas the file-saving overloads
            // default to MaximumLossless.
            flags ??= QPdfCompressionFlags.Legacy();
            return WriteToMemoryAndExtractBuffer(pdfBytes, password, handle =>
            {
                QPdfInterop.qpdf_set_compress_streams(handle.DangerousGetHandle(), true);
                QPdfInterop.qpdf_set_object_stream_mode(
                    handle.DangerousGetHandle(),
                    (int)QPdfObjectStreamMode.Generate);
                QPdfInterop.qpdf_set_stream_data_mode(
                    handle.DangerousGetHandle(),
                    (int)QPdfStreamDataMode.Compress);
                // The native setter takes "preserve", so the removal flag is inverted:
                // RemoveUnreferencedResources true means unreferenced objects are dropped.
                QPdfInterop.qpdf_set_preserve_unreferenced_objects(handle.DangerousGetHandle(), !flags.RemoveUnreferencedResources);
            }, "compression");
        }

        private void CompressAndSaveAsInternal(byte[] pdfBytes, string filename, int? jpeg, string password)
        {
            RunCompressJob(pdfBytes, filename, QPdfCompressionFlags.Legacy(jpeg), password);
        }

        private void CompressAndSaveAsAdvancedInternal(byte[] pdfBytes, string filename, QPdfCompressionFlags flags, string password)
        {
            try
            {
                RunCompressJob(pdfBytes, filename, flags, password);
            }
            catch (QPdfException ex) when (ex.ExitCode != 0 && (flags.CoalesceContents || flags.DecodeGeneralizedStreams))
            {
                // Fallback: rather than hard-fail the whole save, retry once with
                // CoalesceContents and DecodeGeneralizedStreams scrubbed out —
                // everything else still compresses normally.
                Logger.Log(
                    $"Advanced compression rejected by qpdf (exit code {ex.ExitCode}). " +
                    "Retrying without CoalesceContents/DecodeGeneralizedStreams.",
                    ConsoleColor.DarkYellow);
                // The filter above lets this retry run only when at least one of the two scrubbed
                // flags was set. Otherwise the second run would repeat the identical job.
                var fallback = new QPdfCompressionFlags
                {
                    CompressStreams = flags.CompressStreams,
                    CoalesceContents = false,
                    DecodeGeneralizedStreams = false,
                    RemoveUnreferencedResources = flags.RemoveUnreferencedResources,
                    RecompressFlate = flags.RecompressFlate,
                    CompressionLevel = flags.CompressionLevel,
                    ObjectStreams = flags.ObjectStreams,
                    OptimizeImagesMinWidth = flags.OptimizeImagesMinWidth,
                    OptimizeImagesMinHeight = flags.OptimizeImagesMinHeight,
                    OptimizeImagesMinArea = flags.OptimizeImagesMinArea,
                    OptimizeImages = flags.OptimizeImages,
                    JpegQuality = flags.JpegQuality
                };
                RunCompressJob(pdfBytes, filename, fallback, password);
            }
        }

        private void RunCompressJob(byte[] pdfBytes, string filename, QPdfCompressionFlags flags, string password)
        {
            // GetTempFileName already creates an empty file on disk. The finally block deletes it
            // whether the job succeeds, warns or throws.
            string tempInputFile = Path.GetTempFileName();

            try
            {
                File.WriteAllBytes(tempInputFile, pdfBytes);

                string jobJson = BuildCompressJobJson(tempInputFile, filename, flags, password);
                // qpdfjob reads its input from a path, not from memory, so the bytes are staged in
                // the temp file first. Exit code 3 counts as success here: the output file has
                // been written and only a log line is emitted.
                int resultPointer = QPdfInterop.qpdfjob_run_from_json(jobJson);

                // qpdfjob_run_from_json returns an exit code directly (not a pointer)
                // 0 = SUCCESS, 2 = ERRORS, 3 = WARNINGS
                if (resultPointer == 2) // QPDF_ERRORS
                    throw new QPdfException(resultPointer, $"qpdfjob failed with exit code {resultPointer}");
                if (resultPointer == 3) // QPDF_WARNINGS
                {
                    Logger.Log($"Compression job completed with warnings", ConsoleColor.DarkYellow);
                    return;
                }
                if (resultPointer != 0) // Other non-zero values indicate error
                    throw new QPdfException(resultPointer, $"qpdfjob failed with exit code {resultPointer}");
            }
            finally
            {
                if (File.Exists(tempInputFile))
                    File.Delete(tempInputFile);
            }
        }

        /// <summary>
        /// The value is clamped into 0..9, so -3 becomes 0, 12 becomes 9 and 6 is kept. Every value
        /// is emitted as a JSON string, including numbers.
        /// </summary>
        internal static string BuildCompressJobJson(string inputFile, string outputFile, QPdfCompressionFlags flags, string password)
        {
            // qpdf rejects out-of-range values for compressionLevel/objectStreams,
            // so normalize them before they make it into the job JSON.
            int compressionLevel = flags.CompressionLevel < 0
                ? 0
                : flags.CompressionLevel > 9
                    ? 9
                    : flags.CompressionLevel;

            var sb = new StringBuilder();
            sb.Append("{");
            sb.Append($"\"inputFile\":\"{EscapeJsonString(inputFile)}\",");
            sb.Append($"\"outputFile\":\"{EscapeJsonString(outputFile)}\",");
            sb.Append($"\"compressStreams\":\"{(flags.CompressStreams ? "y" : "n")}\",");
            sb.Append($"\"objectStreams\":\"{flags.ObjectStreams.ToQPdfObjectStreamMode()}\",");
            sb.Append($"\"compressionLevel\":\"{compressionLevel}\",");
            if (flags.RecompressFlate)
                sb.Append("\"recompressFlate\":\"\",");
            sb.Append($"\"decodeLevel\":\"{(flags.DecodeGeneralizedStreams ? "generalized" : "none")}\",");
            if (flags.CoalesceContents)
                sb.Append("\"coalesceContents\":\"\",");
            sb.Append($"\"removeUnreferencedResources\":\"{(flags.RemoveUnreferencedResources ? "yes" : "no")}\",");
            sb.Append($"\"oiMinWidth\":\"{flags.OptimizeImagesMinWidth}\",");
            sb.Append($"\"oiMinHeight\":\"{flags.OptimizeImagesMinHeight}\",");
            // This is the last unconditional field, so it has no trailing comma. Every optional
            // field after it must begin with its own leading comma to keep the JSON valid.
            sb.Append($"\"oiMinArea\":\"{flags.OptimizeImagesMinArea}\"");
            // Setting JpegQuality alone also turns on optimizeImages, even when OptimizeImages is
            // false.
            if (flags.OptimizeImages || flags.JpegQuality != null)
            {
                sb.Append($",\"optimizeImages\":\"\"");
                if (flags.JpegQuality != null)
                    sb.Append($",\"jpegQuality\":\"{flags.JpegQuality.Value}\"");
            }
            // A null or empty password leaves the key out entirely, rather than sending an empty
            // string.
            if (!string.IsNullOrEmpty(password))
                sb.Append($",\"password\":\"{EscapeJsonString(password)}\"");
            sb.Append("}");
            return sb.ToString();
        }

        private static string EscapeJsonString(string value)
        {
            var sb = new StringBuilder(value.Length + 2);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '"':
                        sb.Append("\\\"");
                        break;
                    case '\\':
                        sb.Append("\\\\");
                        break;
                    case '\b':
                        sb.Append("\\b");
                        break;
                    case '\f':
                        sb.Append("\\f");
                        break;
                    case '\n':
                        sb.Append("\\n");
                        break;
                    case '\r':
                        sb.Append("\\r");
                        break;
                    case '\t':
                        sb.Append("\\t");
                        break;
                    default:
                        if (c < 32)
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

#region IDocument to PDFA4 & To PDF UA2
        /// <summary>
        /// Save as PDF-A4 within qpdf, this does not affect the internal PDFiumDocument
        /// </summary>
        /// <param name="outputPath"></param>
        /// <param name="password"></param>
        public void CompleteSavingAsPdfA4(IDocumentId documentId, string outputPath, string password = "")
        {
            var bytes = GetBytes(documentId);
            // The version string is kept at exactly "2.0" because qpdf does not accept later minor
            // versions.
            var flags = new QPdfFlags{Pdfa4 = true, PdfMajorVersion = "2.0"}; // This must remain hardcoded because 2.1, 2.2 ... isn't supported by qpdf (5/15/2025)
            SaveUsingQPdfInternal(outputPath, bytes, flags, password);
        }


        /// <summary>
        /// Save as PDF/UA2 within qpdf, this does not affect the internal PDFiumDocument
        /// </summary>
        /// <param name="outputPath"></param>
        /// <param name="password"></param>
        public void CompleteSavingAsPdfUA2(IDocumentId documentId, string outputPath, string password = "")
        {
            var bytes = GetBytes(documentId);
            // Only the PDF version is set here; no PDF/A flag is involved.
            var flags = new QPdfFlags{ PdfMajorVersion = "2.0"}; // This must remain hardcoded because 2.1, 2.2 ... isn't supported by qpdf (5/15/2025)
            SaveUsingQPdfInternal(outputPath, bytes, flags, password);
        }

        /// <summary>
        /// Options from qPdfFlags are applied after InitWrite and before Write, because they
        /// configure that pending write. Null flags write the document with default settings.
        /// </summary>
        private int SaveUsingQPdfInternal(string path, byte[] pdfBytes, QPdfFlags? qPdfFlags, string password)
        {
            using (QPdfDataHandle qpdfHandle = QPdfDataHandle.CreateQpdfObject())
            {
                if (qpdfHandle.IsInvalid)
                    throw new Exception(EnrichWithQpdfException(qpdfHandle, $"Failed to create QPdf data object."));

                int readResult = qpdfHandle.ReadMemoryPdf(pdfBytes, password);
                ValidateQPdfResult(readResult, qpdfHandle, "read");

                int result = qpdfHandle.InitWrite(path);
                ValidateQPdfResult(result, qpdfHandle, "init write");

                try
                {
                    qPdfFlags?.SetQpdfWriterFlags(qpdfHandle);
                }
                catch (Exception)
                {
                    throw;
                }

                int writeResult = qpdfHandle.Write();
                ValidateQPdfResult(writeResult, qpdfHandle, "write");
                return writeResult;
            }
        }

        /// <summary>
        /// Details are appended only when the handle reports an error; otherwise the base message
        /// is returned unchanged.
        /// </summary>
        private static string EnrichWithQpdfException(QPdfDataHandle qpdfHandle, string baseMessage)
        {
            if (qpdfHandle.HasError())
            {
                var pointerError = qpdfHandle.GetErrorDetails();
                var errorMessage = qpdfHandle.ErrorMessage(pointerError);
                baseMessage += $" Error Message: {errorMessage}";
            }

            return baseMessage;
        }

#endregion

        #region Doc Extensions

        private byte[] GetBytes(IDocumentId documentId)
        {
            // Validate document before P/Invoke to prevent access violation on disposed documents
            if (documentId == null) throw new ArgumentNullException(nameof(documentId));

            // The buffer is allocated by PDFium and must be released with FreeBytes. The finally
            // block does this even if the copy throws. A length of 0 yields an empty array, not an
            // error.
            nint bytesPtr = nint.Zero;
            try
            {
                // Let PDFium write into the native buffer the required bytes
                int length = PdfiumInterop.GetDocumentBytes(documentId.NativeId, out bytesPtr, 0);

                if (length < 0)
                    throw new IOException($"Error while retrieving bytes for document (NativeId={documentId.NativeId})");

                byte[] pdfBytes = new byte[length];
                Marshal.Copy(bytesPtr, pdfBytes, 0, length);
                return pdfBytes;
            }
            finally
            {
                if (bytesPtr != nint.Zero)
                    PdfiumInterop.FreeBytes(bytesPtr);
            }
        }

        /// <summary>
        /// Common method to write PDF bytes to memory, configure optimization, and extract results
        /// </summary>
        private byte[] WriteToMemoryAndExtractBuffer(
            byte[] pdfBytes,
            string password,
            System.Action<QPdfDataHandle> configureWrite,
            string operationLabel)
        {
            // Null and zero-length input are both rejected before any native handle is created.
            if (pdfBytes == null || pdfBytes.Length == 0)
                throw new ArgumentException("Input bytes cannot be empty", nameof(pdfBytes));

            using (QPdfDataHandle qpdfHandle = QPdfDataHandle.CreateQpdfObject())
            {
                if (qpdfHandle.IsInvalid)
                    throw new Exception("Failed to create QPdf object.");

                // 1. Read PDF from memory
                int readResult = qpdfHandle.ReadMemoryPdf(pdfBytes, password);
                ValidateQPdfResult(readResult, qpdfHandle, "read memory");

                // 2. Initialize write to memory
                int writeInitResult = QPdfInterop.qpdf_init_write_memory(qpdfHandle.DangerousGetHandle());
                ValidateQPdfResult(writeInitResult, qpdfHandle, "init write memory");

                // 3. Configure optimization flags
                configureWrite(qpdfHandle);

                // 4. Write to memory
                int writeResult = qpdfHandle.Write();
                ValidateQPdfResult(writeResult, qpdfHandle, "write memory");

                // 5. Extract buffer
                IntPtr bufferPtr = QPdfInterop.qpdf_get_buffer(qpdfHandle.DangerousGetHandle());
                ulong bufferLength = QPdfInterop.qpdf_get_buffer_length(qpdfHandle.DangerousGetHandle());

                // Validate buffer length to prevent OverflowException
                if (bufferLength == 0)
                    throw new Exception($"QPDF {operationLabel} failed: Generated PDF buffer is empty.");

                // The cast to int in Marshal.Copy would overflow above int.MaxValue, so larger
                // results are rejected first.
                if (bufferLength > int.MaxValue)
                    throw new Exception($"Result PDF from {operationLabel} exceeds the size limit supported by .NET byte arrays.");

                byte[] result = new byte[bufferLength];
                Marshal.Copy(bufferPtr, result, 0, (int)bufferLength);
                return result;
            }
        }


        /// <summary>
        /// Validates QPdf operation result and logs warnings if present
        /// </summary>
        private static void ValidateQPdfResult(int resultCode, QPdfDataHandle qpdfHandle, string operationName)
        {
            // Check warnings (bit 0)
            if ((resultCode & (int)QPdfWorkFlowStatus.Warnings) != 0)
            {
                var warnings = CollectWarnings(qpdfHandle);

                if (warnings.Count > 0)
                {
                    string warningMessage = $"QPdf {operationName} completed with {warnings.Count} warning(s):\n" +
                        string.Join("\n", warnings.Select((w, i) => $"  Warning {i + 1}: {w}"));

                    Logger.Log(warningMessage, ConsoleColor.DarkYellow);
                } 
                // else: Warnings bit is set in result code but warning queue is empty (normal behavior)
            }

            // Check errors (bit 1) - throw exception
            if ((resultCode & (int)QPdfWorkFlowStatus.Errors) != 0)
                throw new Exception(EnrichWithQpdfException(qpdfHandle, $"QPdf {operationName} failed with exit code: {resultCode}."));
        }

        /// <summary>
        /// Each GetWarning call removes an entry from the handle's queue, so the warnings can only
        /// be collected once. Empty messages are dropped, which can leave the list empty even when
        /// the warnings bit was set.
        /// </summary>
        private static List<string> CollectWarnings(QPdfDataHandle qpdfHandle)
        {
            List<string> warnings = new List<string>();

            while (qpdfHandle.HasWarning())
            {
                string warningMessage = qpdfHandle.GetWarning();

                if (!string.IsNullOrEmpty(warningMessage))
                    warnings.Add(warningMessage);
            }

            return warnings;
        }

        /// <summary>
        /// Emits a <see cref="QPdfJsonOptions"/>-driven JSON representation of the
        /// supplied PDF bytes as a string. See <see cref="QPdfDataHandle.ToJson"/>
        /// for details on the option surface and the sync-only contract.
        /// </summary>
        public string ToJson(byte[] pdfBytes, string password, QPdfJsonOptions options)
        {
            if (pdfBytes == null || pdfBytes.Length == 0)
                throw new ArgumentException("PDF bytes cannot be null or empty", nameof(pdfBytes));

            using (QPdfDataHandle qpdfHandle = QPdfDataHandle.CreateQpdfObject())
            {
                return qpdfHandle.ToJson(pdfBytes, options);
            }
        }

        /// <summary>
        /// Emits the QPdf JSON representation of the supplied PDF bytes and appends
        /// it to a caller-provided <see cref="StringBuilder"/>.
        /// </summary>
        /// <param name="pdfBytes">The PDF bytes to serialize. Cannot be null or empty.</param>
        /// <param name="password">Password for an encrypted PDF; empty string for unencrypted.</param>
        /// <param name="builder">Caller-provided builder to append the JSON text into. Must not be null.</param>
        /// <param name="options">Controls about the JSON structure and size. Cannot be null.</param>
        /// <exception cref="ArgumentException">when <paramref name="pdfBytes"/> is null or empty.</exception>
        /// <exception cref="ArgumentNullException">when <paramref name="builder"/> is null.</exception>
        public void ToJson(byte[] pdfBytes, string password, StringBuilder builder, QPdfJsonOptions options)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            // The full JSON string is built before anything is appended, so the builder is left
            // untouched if serialization throws.
            string json = ToJson(pdfBytes, password, options);
            builder.Append(json);
        }

        /// <summary>
        /// Emits the QPdf JSON representation of the supplied PDF bytes to any
        /// <see cref="TextWriter"/> — e.g. a <see cref="StreamWriter"/>,
        /// <see cref="StringWriter"/>, or <see cref="System.IO.Console.Out"/>.
        /// </summary>
        /// <remarks>
        /// Does NOT close, flush, or otherwise manage the lifetime of
        /// <paramref name="writer"/> — the caller owns it.
        /// </remarks>
        /// <param name="pdfBytes">The PDF bytes to serialize. Cannot be null or empty.</param>
        /// <param name="password">Password for an encrypted PDF; empty string for unencrypted.</param>
        /// <param name="writer">Destination text writer. Must not be null.</param>
        /// <param name="options">Controls about the JSON structure and size. Cannot be null.</param>
        /// <exception cref="ArgumentException">when <paramref name="pdfBytes"/> is null or empty.</exception>
        /// <exception cref="ArgumentNullException">when <paramref name="writer"/> is null.</exception>
        public void ToJson(byte[] pdfBytes, string password, TextWriter writer, QPdfJsonOptions options)
        {
            if (writer == null)
                throw new ArgumentNullException(nameof(writer));

            // The full JSON string is built before writing, so nothing reaches the writer if
            // serialization throws.
            string json = ToJson(pdfBytes, password, options);
            writer.Write(json);
        }

        /// <summary>
        /// Emits the QPdf JSON representation of the supplied PDF bytes directly
        /// to a file at <paramref name="outputPath"/>.
        /// </summary>
        /// <param name="pdfBytes">The PDF bytes to serialize. Cannot be null or empty.</param>
        /// <param name="outputPath">Path where the JSON output file should be written. Cannot be null or whitespace.</param>
        /// <param name="password">Password for an encrypted PDF; empty string for unencrypted.</param>
        /// <param name="options">Controls about the JSON structure and size. Cannot be null.</param>
        /// <exception cref="ArgumentException">when <paramref name="pdfBytes"/> or <paramref name="outputPath"/> is null or empty.</exception>
        /// <exception cref="QPdfException">when the native qpdf_json_to_file function fails.</exception>
        public void SaveAsJson(byte[] pdfBytes, string outputPath, string password, QPdfJsonOptions options)
        {
            if (pdfBytes == null || pdfBytes.Length == 0)
                throw new ArgumentException("PDF bytes cannot be null or empty", nameof(pdfBytes));
            // A whitespace-only path is rejected as well as null or empty.
            if (string.IsNullOrWhiteSpace(outputPath))
                throw new ArgumentException("Output path cannot be null or empty", nameof(outputPath));

            using (QPdfDataHandle qpdfHandle = QPdfDataHandle.CreateQpdfObject())
            {
                qpdfHandle.ToJsonToFile(pdfBytes, outputPath, options);
            }
        }

        /// <summary>
        /// Emits a <see cref="QPdfJsonOptions"/>-driven JSON representation of the
        /// supplied PDF bytes as a string, running the synchronous path on a
        /// thread-pool worker so callers can offload CPU work from the UI thread.
        /// </summary>
        /// <param name="pdfBytes">The PDF bytes to serialize. Cannot be null or empty.</param>
        /// <param name="password">Password for an encrypted PDF; empty string for unencrypted.</param>
        /// <param name="options">Controls about the JSON structure and size. Cannot be null.</param>
        /// <returns>A task that produces the JSON text as a string.</returns>
        public async Task<string> ToJsonAsync(byte[] pdfBytes, string password, QPdfJsonOptions options)
        {
            // Argument exceptions from the synchronous path are raised on the worker thread and
            // surface when the task is awaited, not at the call.
            return await Task.Run(() => ToJson(pdfBytes, password, options));
        }

        /// <summary>
        /// Emits the QPdf JSON representation of the supplied PDF bytes directly to a
        /// file at <paramref name="outputPath"/>, offloading the synchronous call to a
        /// thread-pool worker.
        /// </summary>
        /// <param name="pdfBytes">The PDF bytes to serialize. Cannot be null or empty.</param>
        /// <param name="outputPath">
        /// Path where the JSON output file should be written. Cannot be null or whitespace.
        /// </param>
        /// <param name="password">Password for an encrypted PDF; empty string for unencrypted.</param>
        /// <param name="options">Controls about the JSON structure and size. Cannot be null.</param>
        /// <returns>A task that completes once the file has been written.</returns>
        /// <exception cref="ArgumentException">when <paramref name="pdfBytes"/> or <paramref name="outputPath"/> is null or empty.</exception>
        /// <exception cref="QPdfException">when the native qpdf_json_to_file function fails.</exception>
        public async Task SaveAsJsonAsync(byte[] pdfBytes, string outputPath, string password, QPdfJsonOptions options)
        {
            // Validation happens inside the worker, so invalid arguments fault the returned task
            // rather than throwing synchronously.
            await Task.Run(() => SaveAsJson(pdfBytes, outputPath, password, options));
        }
        #endregion
    }
}
