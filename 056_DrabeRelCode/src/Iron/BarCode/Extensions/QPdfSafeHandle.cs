using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using IronSoftware.Pdfium;
using IronSoftware.Pdfium.QPdf;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Safe wrapper for QPDF handle that implements SafeHandle pattern.
    /// Ensures proper cleanup even in exception scenarios.
    /// </summary>
    internal class QPdfSafeHandle : SafeHandle
    {
        // Pin on the buffer last passed to ReadMemory; native code keeps reading it until cleanup.
        private GCHandle pinnedInput;

        /// <summary>
        /// The handle starts as zero, which IsInvalid treats as invalid, so ReleaseHandle runs only
        /// after SetHandle stores a non-zero pointer. ownsHandle is true, so the runtime releases
        /// it on dispose or finalization.
        /// </summary>
        private QPdfSafeHandle() : base(IntPtr.Zero, true)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the handle is invalid.
        /// </summary>
        public override bool IsInvalid => handle == IntPtr.Zero;

        /// <summary>
        /// Initializes a new QPDF instance and returns a safe handle wrapper.
        /// </summary>
        /// <returns>Safe handle wrapping the QPDF instance.</returns>
        public static QPdfSafeHandle Create()
        {
            // The wrapper is built before qpdf_init is called, so the native handle is never held
            // by a bare IntPtr that nothing would clean up.
            var safeHandle = new QPdfSafeHandle();
            var nativeHandle = QPdfInterop.qpdf_init();
            safeHandle.SetHandle(nativeHandle);
            return safeHandle;
        }

        /// <summary>
        /// Reads a PDF file from memory.
        /// </summary>
        /// <param name="data">PDF file data as byte array.</param>
        /// <param name="password">Password for encrypted PDFs.</param>
        /// <returns>The QPDF result code.</returns>
        public int ReadMemory(byte[] data, string password)
        {
            // The array is pinned so the GC cannot move it while the native reader uses its
            // address. A null array makes Alloc throw before anything is pinned.
            var pinnedArray = GCHandle.Alloc(data, GCHandleType.Pinned);
            var keepPin = false;
            try
            {
                var dataPtr = pinnedArray.AddrOfPinnedObject();
                // The native instance keeps reading the buffer after this call, so the pin is kept
                // until the handle is released.
                var result = QPdfInterop.qpdf_read_memory(handle, "memory_input", dataPtr, (ulong)data.Length, password);
                if (pinnedInput.IsAllocated)
                {
                    pinnedInput.Free();
                }
                pinnedInput = pinnedArray;
                keepPin = true;
                return result;
            }
            finally
            {
                // The pin is released here only if the native read throws.
                if (!keepPin && pinnedArray.IsAllocated)
                {
                    pinnedArray.Free();
                }
            }
        }

        /// <summary>
        /// Initializes write operation.
        /// </summary>
        /// <param name="fileName">Output filename.</param>
        /// <returns>The QPDF result code.</returns>
        public int InitWrite(string fileName)
        {
            return QPdfInterop.qpdf_init_write(handle, fileName);
        }

        /// <summary>
        /// Sets whether to linearize (web-optimize) the output.
        /// </summary>
        /// <param name="value">True to enable linearization.</param>
        public void SetLinearization(bool value)
        {
            QPdfInterop.qpdf_set_linearization(handle, value ? 1 : 0);
        }

        /// <summary>
        /// Checks if the PDF is linearized (web-optimized).
        /// </summary>
        /// <returns>True if the PDF is linearized.</returns>
        public bool IsLinearized()
        {
            return QPdfInterop.qpdf_is_linearized(handle) != 0;
        }

        /// <summary>
        /// Writes the PDF to file or buffer.
        /// </summary>
        /// <returns>The QPDF result code.</returns>
        public int Write()
        {
            return QPdfInterop.qpdf_write(handle);
        }

        /// <summary>
        /// Checks if an error occurred during operations.
        /// </summary>
        /// <returns>True if an error has occurred.</returns>
        public bool HasError()
        {
            return QPdfInterop.qpdf_has_error(handle) != 0;
        }

        /// <summary>
        /// Sets whether to add newline before endstream keyword.
        /// </summary>
        /// <param name="value">True to add newline before endstream.</param>
        public void SetNewlineBeforeEndstream(bool value)
        {
            QPdfInterop.qpdf_set_newline_before_endstream(handle, value);
        }

        /// <summary>
        /// Sets the minimum PDF version for output.
        /// </summary>
        /// <param name="version">Version string.</param>
        public void SetMinimumPdfVersion(string version)
        {
            QPdfInterop.qpdf_set_minimum_pdf_version(handle, version);
        }

        /// <summary>
        /// Gets the last error object.
        /// </summary>
        /// <returns>Error object pointer.</returns>
        public IntPtr GetError()
        {
            return QPdfInterop.qpdf_get_error(handle);
        }

        /// <summary>
        /// Gets the full error text from an error object.
        /// </summary>
        /// <param name="error">Error object pointer.</param>
        /// <returns>Error message string.</returns>
        public string GetErrorFullText(IntPtr error)
        {
            var errorPtr = QPdfInterop.qpdf_get_error_full_text(handle, error);
            // The returned text is copied into a managed ANSI string. The native buffer is not
            // freed here and belongs to the QPDF handle.
            return Marshal.PtrToStringAnsi(errorPtr);
        }

        /// <summary>
        /// Checks if more warnings are available to retrieve.
        /// </summary>
        /// <returns>True if more warnings are available.</returns>
        public bool MoreWarnings()
        {
            return QPdfInterop.qpdf_more_warnings(handle) != 0;
        }

        /// <summary>
        /// Gets the next warning message.
        /// </summary>
        /// <returns>Warning message string, or null if no more warnings.</returns>
        public string NextWarning()
        {
            var warningPtr = QPdfInterop.qpdf_next_warning(handle);
            if (warningPtr == IntPtr.Zero)
            {
                return null;
            }

            // Warning objects share the error text function, so a warning message comes from the
            // same full-text formatting as an error.
            return GetErrorFullText(warningPtr);
        }

        /// <summary>
        /// Converts PDF to JSON format.
        /// </summary>
        /// <param name="data">PDF data as byte array.</param>
        /// <param name="options">JSON conversion options.</param>
        /// <returns>JSON string representation of the PDF.</returns>
        /// <exception cref="Exception">Thrown when PDF to JSON conversion fails.</exception>
        public string ConvertToJson(byte[] data, QPdfJsonOptions options)
        {
            string inputPath = null;
            string outputPath = null;

            try
            {
                // The job reads from and writes to files, so the in-memory data goes through a
                // temporary file. GetTempFileName creates the file and it is deleted in finally.
                inputPath = Path.GetTempFileName();
                File.WriteAllBytes(inputPath, data);

                // The output temp file is created empty before the job runs. If the job fails, it
                // is still deleted in finally.
                outputPath = Path.GetTempFileName();

                RunJsonJob(inputPath, outputPath, options);
                // The file is read before finally deletes it. The text is decoded as UTF-8.
                return File.ReadAllText(outputPath, Encoding.UTF8);
            }
            finally
            {
                // The null check covers an exception thrown before the path was assigned. Exists
                // covers a file that was never created or is already gone.
                if (inputPath != null && File.Exists(inputPath))
                {
                    File.Delete(inputPath);
                }

                if (outputPath != null && File.Exists(outputPath))
                {
                    File.Delete(outputPath);
                }
            }
        }

        /// <summary>
        /// Converts PDF to JSON format and saves to a file.
        /// </summary>
        /// <param name="data">PDF data as byte array (will be written to temp file).</param>
        /// <param name="outputPath">Path to save JSON output file.</param>
        /// <param name="options">JSON conversion options.</param>
        public void ConvertToJsonFile(byte[] data, string outputPath, QPdfJsonOptions options)
        {
            string inputPath = null;

            try
            {
                inputPath = Path.GetTempFileName();
                File.WriteAllBytes(inputPath, data);

                // The output is written to the caller's path and stays there. Only the temporary
                // input file is cleaned up.
                RunJsonJob(inputPath, outputPath, options);
            }
            finally
            {
                if (inputPath != null && File.Exists(inputPath))
                {
                    File.Delete(inputPath);
                }
            }
        }

        private void RunJsonJob(string inputPath, string outputPath, QPdfJsonOptions options)
        {
            // Full paths keep the job's file lookup independent of the current directory. A
            // relative "a.pdf" becomes an absolute path before it is embedded in the config.
            var inputFullPath = Path.GetFullPath(inputPath);
            var outputFullPath = Path.GetFullPath(outputPath);

            var jsonConfig = new StringBuilder();
            // The config is one JSON object, {"check":{},"json":{...}}. Each later Append adds a
            // comma-prefixed member, and the two closing braces are added last.
            jsonConfig.Append("{\"check\":{}");
            jsonConfig.Append(",\"json\":{\"input\":\"" + EscapeJsonString(inputFullPath) + "\"");
            // JsonVersion is inserted as a raw number with no quotes.
            jsonConfig.Append($",\"json-version\":{options.JsonVersion}");

            // A level of None adds no key at all, so QPDF's default decode level applies. Because
            // of this guard, the switch never yields "none".
            if (options.DecodeLevel != QPdfJsonDecodeLevel.None)
            {
                string levelStr = options.DecodeLevel switch
                {
                    QPdfJsonDecodeLevel.None => "none",
                    QPdfJsonDecodeLevel.Generalized => "generalized",
                    QPdfJsonDecodeLevel.Specialized => "specialized",
                    QPdfJsonDecodeLevel.All => "all",
                    _ => "none"
                };
                jsonConfig.Append(",\"json-decode-level\":\"" + levelStr + "\"");
            }

            // As with the decode level, None leaves the key out and QPDF's default applies.
            if (options.StreamDataMode != QPdfJsonStreamDataMode.None)
            {
                string modeStr = options.StreamDataMode switch
                {
                    QPdfJsonStreamDataMode.None => "none",
                    QPdfJsonStreamDataMode.InlineAll => "inline",
                    QPdfJsonStreamDataMode.SeparateFiles => "file",
                    _ => "none"
                };
                jsonConfig.Append(",\"json-stream-data\":\"" + modeStr + "\"");
            }

            // A prefix is sent only when stream data goes to separate files. For any other mode,
            // it is ignored.
            if (options.StreamDataMode == QPdfJsonStreamDataMode.SeparateFiles && !string.IsNullOrEmpty(options.FilePrefix))
            {
                jsonConfig.Append(",\"json-stream-prefix\":\"" + EscapeJsonString(options.FilePrefix) + "\"");
            }

            jsonConfig.Append(",\"output\":\"" + EscapeJsonString(outputFullPath) + "\"");
            jsonConfig.Append("}}");

            var jsonString = jsonConfig.ToString();
            var jobResult = QPdfInterop.qpdfjob_run_from_json(jsonString);
            // Any non-zero exit code throws. The message includes the full config, which contains
            // the temporary paths.
            if (jobResult != 0)
            {
                throw new Exception($"PDF to JSON conversion failed. QPDF exit code: {jobResult}. Config: {jsonString}");
            }
        }

        /// <summary>
        /// Only backslash, quote, CR, LF and tab are escaped. Backslash goes first so the escapes
        /// added later are not doubled; for example, C:\t"x becomes C:\\t\"x. Null or empty strings
        /// come back unchanged.
        /// </summary>
        private string EscapeJsonString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return value
                .Replace("\\", "\\\\")
                .Replace("\"", "\\\"")
                .Replace("\r", "\\r")
                .Replace("\n", "\\n")
                .Replace("\t", "\\t");
        }

        /// <summary>
        /// Releases the QPDF handle and cleans up resources.
        /// </summary>
        /// <returns>True if the handle was released successfully.</returns>
        protected override bool ReleaseHandle()
        {
            // The cleanup call takes the pointer by reference, so a local copy is passed. The
            // field is then cleared to zero, which makes IsInvalid true.
            var handle = this.handle;
            QPdfInterop.qpdf_cleanup(ref handle);
            if (pinnedInput.IsAllocated)
            {
                pinnedInput.Free();
            }
            this.handle = IntPtr.Zero;
            return true;
        }
    }
}
