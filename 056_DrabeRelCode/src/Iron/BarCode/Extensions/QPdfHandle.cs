using IronSoftware;
using IronSoftware.Pdfium;
using Iron.BarCode.Extensions;
using System;
using System.Text;
using System.Runtime.InteropServices;
using IronSoftware.Abstractions.Pdf;
using static IronSoftware.Pdfium.QPdf;
using System.IO;
using static IronSoftware.Pdfium.QPdfInterop.UnmanagedDelegates;

namespace Iron.BarCode.Extensions;

/// <summary>
/// A safe handle around a native QPDF instance.
/// </summary>
internal class QPdfHandle : SafeHandle
{
    private const int ExitCodeErrors = 2;
    private const int ExitCodeWarnings = 3;
    // Pin on the buffer last passed to ReadMemory; native code keeps reading it until cleanup.
    private GCHandle pinnedInput;
    /// <summary>
    /// The constructor is private, so instances come only from Create, which attaches the native
    /// instance.
    /// </summary>
    private QPdfHandle() : base(IntPtr.Zero, orrbkn.jcomog(2) != 0) { }

    /// <inheritdoc />
    public override bool IsInvalid => handle == IntPtr.Zero;

    /// <summary>
    /// Create a new QPdfHandle
    /// </summary>
    public static QPdfHandle Create()
    {
        // The wrapper is built before qpdf_init, so a failure while constructing it cannot leave a
        // native instance with no owner.
        QPdfHandle safeHandle = new QPdfHandle();
        IntPtr handle = QPdfInterop.qpdf_init();
        // From here on, ReleaseHandle frees the native instance, including when the caller never
        // disposes the wrapper.
        safeHandle.SetHandle(handle);
        return safeHandle;
    }

    /// <summary>
    /// Initializes QPDF with pdf data in memory.
    /// </summary>
    /// <param name="data">The PDF data.</param>
    /// <param name="password">The password of the PDF, if any.</param>
    public int ReadMemory(byte[] data, string? password)
    {
        // The array is pinned so the garbage collector cannot move it while native code reads from
        // its address.
        GCHandle pinnedData = GCHandle.Alloc(data, GCHandleType.Pinned);
        bool keepPin = false;
        try
        {
            IntPtr memoryPtr = pinnedData.AddrOfPinnedObject();
            // The size passed is the full array length; a null password is passed through to the
            // native reader.
            int result = QPdfInterop.qpdf_read_memory(handle, orrbkm.jcomod(11820), memoryPtr, (ulong)data.Length, password);
            if (pinnedInput.IsAllocated)
                pinnedInput.Free();
            pinnedInput = pinnedData;
            keepPin = true;
            return result;
        }
        finally
        {
            // If the native read throws, the pin is released here; otherwise it is kept until the
            // native instance is cleaned up.
            if (!keepPin && pinnedData.IsAllocated)
                pinnedData.Free();
        }
    }

    /// <summary>
    /// Initialize for writing.
    /// You can only write once.
    /// </summary>
    /// <param name="filename">
    /// file name of output file, or "-" to write to standard output
    /// </param>
    public int InitWrite(string filename)
    {
        return QPdfInterop.qpdf_init_write(handle, filename);
    }

    /// <summary>
    ///  creates linearized files.
    /// </summary>
    /// <param name="value">linearize file if set to <c>true</c> [value].</param>
    public void SetLinearization(bool value)
    {
        QPdfInterop.qpdf_set_linearization(handle, value ? 1 : 0);
    }

    /// <summary>
    /// get whether the output file is linearized.
    /// </summary>
    /// <returns>
    /// <c>true</c> if the document is linearized; otherwise, <c>false</c>.
    /// </returns>
    public bool IsLinearized()
    {
        return (QPdfInterop.qpdf_is_linearized(handle)) == orrbkn.jcomog(2); ;
    }

    /// <summary>
    /// make the output file
    /// </summary>
    public int Write()
    {
        return QPdfInterop.qpdf_write(handle);
    }

    /// <summary>
    /// Determines whether this Document contains an error.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if error on document; otherwise, <c>false</c>.
    /// </returns>
    public bool HasError()
    {
        return QPdfInterop.qpdf_has_error(handle) > orrbkn.jcomog(1);
    }

    /// <summary>
    /// enable or disable adding a newline character before the endstream keyword
    /// </summary>
    /// <param name="value">  if <c>true</c> adds a newline.</param>
    public void SetNewlineBeforeEndstream(bool value)
    {
        QPdfInterop.qpdf_set_newline_before_endstream(handle, value);
    }

    /// <summary>
    /// sets a minimum PDF version for output file(s) based on features used in input.
    /// 
    /// In all cases, the PDF version of the output file(s) will be at least as high as
    /// the PDF version of the input file specified, so calling this method with a lower
    /// version has no effect.
    ///
    /// This method also only affects the document catalog's version and not the file
    /// header. Use version "1.7" with extension level 3 to get the header as 2.3.
    /// </summary>
    public void SetMinimumPdfVersion(string version)
    {
        QPdfInterop.qpdf_set_minimum_pdf_version(handle, version);
    }

    /// <summary>
    /// Gets the error object.
    /// </summary>
    /// <returns></returns>
    public nint GetError()
    {
        return QPdfInterop.qpdf_get_error(handle);
    }

    /// <summary>
    /// gets and error full text. 
    /// </summary>
    /// <param name="error">The error.</param>
    /// <returns></returns>
    public string GetErrorFullText(nint error)
    {
        IntPtr text = QPdfInterop.qpdf_get_error_full_text(handle, error);
        return Marshal.PtrToStringAnsi(text)!;
    }

    /// <summary>
    /// do not call next_warning() until this function returns <c>false</c>.
    /// </summary>
    /// <returns>
    ///   <c>true</c> call nex_warning; otherwise, <c>false</c>.
    /// </returns>
    public bool MoreWarnings()
    {
        return QPdfInterop.qpdf_more_warnings(handle) > orrbkn.jcomog(1);
    }

    /// <summary>
    /// Gets the next warning. Returns null if there are no more.
    /// </summary>
    /// <returns>
    /// The next warning, or null if there are no more warnings
    /// </returns>
    public string? NextWarning()
    {
        IntPtr error = QPdfInterop.qpdf_next_warning(handle);
        // A zero pointer means there are no more warnings, which is reported to the caller as
        // null.
        if (error == IntPtr.Zero)
            return null;

        return GetErrorFullText(error);
    }

    /// <summary>
    /// Gets the PDF JSON from an existing PDF file using qpdfjob_run_from_json.
    /// </summary>
    /// <param name="pdfBytes">The PDF bytes.</param>
    /// <param name="options">The JSON options.</param>
    /// <returns>PDF JSON string</returns>
    public string GetPdfJson(byte[] pdfBytes, QPdfJsonOptions options)
    {
        string? inputPath = null;
        string? outputPath = null;

        try
        {
            // The job API works only with file paths, so the PDF bytes are written to a temporary
            // file first.
            inputPath = Path.GetTempFileName();
            File.WriteAllBytes(inputPath, pdfBytes);

            // GetTempFileName creates an empty file, so the output path already exists before the
            // job writes to it.
            outputPath = Path.GetTempFileName();

            RunJob(inputPath, outputPath, options);

            // The output is read as UTF-8 after the job finishes.
            return File.ReadAllText(outputPath, Encoding.UTF8);
        }
        finally
        {
            // Both temporary files are removed whether the job succeeds or throws.
            if (inputPath != null && File.Exists(inputPath))
                File.Delete(inputPath);
            if (outputPath != null && File.Exists(outputPath))
                File.Delete(outputPath);
        }
    }

    /// <summary>
    /// saves an existing PDF file using qpdfjob_run_from_json.
    /// </summary>
    /// <param name="pdfBytes">The PDF bytes.</param>
    /// <param name="newFilePath">The new file path.</param>
    /// <param name="options">The JSON options.</param>
    public void SaveWithJob(byte[] pdfBytes, string newFilePath, QPdfJsonOptions options)
    {
        string? inputPath = null;

        try
        {
            inputPath = Path.GetTempFileName();
            File.WriteAllBytes(inputPath, pdfBytes);

            // Only the temporary input is deleted; the file at newFilePath is left for the caller.
            RunJob(inputPath, newFilePath, options);
        }
        finally
        {
            if (inputPath != null && File.Exists(inputPath))
                File.Delete(inputPath);
        }
    }

    private void RunJob(string inputPath, string outputPath, QPdfJsonOptions options)
    {
        // Full paths are used so the native job does not resolve relative paths against its own
        // working directory.
        string input = Path.GetFullPath(inputPath);
        string output = Path.GetFullPath(outputPath);

        StringBuilder jsonBuilder = new StringBuilder();
        jsonBuilder.Append($"{{");

        jsonBuilder.Append($"\"inputFile\": \"{EscapeJson(input)}\",");
        jsonBuilder.Append($"\"jsonVersion\": {options.JsonVersion},");

        // With None, the key is left out entirely, so the job's own default decode level applies.
        if (options.DecodeLevel != QPdfJsonDecodeLevel.None)
        {
            string decodeLevel = options.DecodeLevel switch
            {
                QPdfJsonDecodeLevel.None => orrbkm.jcomod(11792),
                QPdfJsonDecodeLevel.Specialized => orrbkm.jcomod(12012),
                QPdfJsonDecodeLevel.Generalized => orrbkm.jcomod(12024),
                QPdfJsonDecodeLevel.All => orrbkm.jcomod(12028),
                _ => orrbkm.jcomod(12028)
            };

            jsonBuilder.Append($"\"decodeLevel\": \"{decodeLevel}\",");
        }

        if (options.StreamDataMode != QPdfStreamMode.None)
        {
            var streamMode = options.StreamDataMode switch
            {
                QPdfStreamMode.Preserve => orrbkm.jcomod(11974),
                QPdfStreamMode.File => orrbkm.jcomod(11993),
                _ => orrbkm.jcomod(12028)
            };

            jsonBuilder.Append($"\"streamMode\": \"{streamMode}\",");
        }

        // A file prefix is written only in File stream mode and only when it is non-empty.
        if (options.StreamDataMode == QPdfStreamMode.File && !string.IsNullOrEmpty(options.FilePrefix))
        {
            jsonBuilder.Append($"\"filePrefix\": \"{EscapeJson(options.FilePrefix)}\",");
        }

        // The output file is written last and has no trailing comma; every earlier fragment ends
        // with a comma, so the object stays valid JSON.
        jsonBuilder.Append($"\"outputFile\": \"{EscapeJson(output)}\"");

        jsonBuilder.Append($"}}");

        string jsonSettings = jsonBuilder.ToString();

        Logger.Log(orrbkm.jcomod(11934) + jsonSettings, ConsoleColor.Cyan);

        // Zero from this job call throws, the value checked on the next branch only logs and
        // returns, and any other nonzero value is logged as a warning.
        int result = QPdfInterop.qpdfjob_run_from_json(jsonSettings);

        if (result == orrbkn.jcomog(0))
            throw new Exception($"Error processing PDF. qpdfjob_run_from_json returned {result} when processing settings {jsonSettings}");

        if (result == orrbkn.jcomog(3))
        {
            Logger.Log(orrbkm.jcomod(12067) + jsonSettings, ConsoleColor.Cyan);
            return;
        }

        if (result != 0)
            Logger.Log($"QPDF warning. qpdfjob_run_from_json returned {result} when processing settings {jsonSettings}", ConsoleColor.Cyan);
    }

    private string? EscapeJson(string? value)
    {
        // Null and empty values are returned unchanged.
        if (string.IsNullOrEmpty(value))
            return value;

        return value
            .Replace(orrbkm.jcomod(12211), orrbkm.jcomod(12209))
            .Replace(orrbkm.jcomod(12212), orrbkm.jcomod(12170))
            .Replace(orrbkm.jcomod(12169), orrbkm.jcomod(12175))
            .Replace(orrbkm.jcomod(12162), orrbkm.jcomod(12160))
            .Replace(orrbkm.jcomod(12167), orrbkm.jcomod(12165));
    }

    /// <inheritdoc />
    protected override bool ReleaseHandle()
    {
        // The handle is copied to a local because qpdf_cleanup takes it by ref.
        IntPtr qpdf = handle;
        QPdfInterop.qpdf_cleanup(ref qpdf);
        if (pinnedInput.IsAllocated)
            pinnedInput.Free();
        // Zeroing the handle makes IsInvalid true, so the instance reads as released from then on.
        handle = IntPtr.Zero;
        return orrbkn.jcomog(2) != 0;
    }

}
