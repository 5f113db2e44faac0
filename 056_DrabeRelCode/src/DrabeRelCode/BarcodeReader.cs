using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Iron.BarCode.Extensions;
using IronSoftware.Drawing;

// ReSharper disable LocalizableElement

namespace DrabeRelCode;

public static class BarcodeReader
{
    /// <summary>
    /// Null means no probe has finished yet. After the first lookup that does not throw, it holds
    /// the answer for the life of the process. It is written with no lock, so two threads that both
    /// start before it is set each run the lookup once.
    /// </summary>
    private static bool? probeTypeAvailable;

    #region Multiple

    /// <summary>
    /// Primary Method for Reading Barcodes from a file path.
    /// </summary>
    public static BarcodeResults Read(string inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        // The arguments are boxed into an array only for the call logger. Input is neither checked
        // nor changed before the engine gets it.
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        // A new engine is built on every call, and no engine state is kept between calls. Only the
        // probe answer is shared, through probeTypeAvailable.
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        // The same options go to both the engine and BarcodeResults, so the results are
        // interpreted with the settings that produced them. A null argument stays null in both
        // places.
        return new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions);
    }

    /// <summary>
    ///     Primary Method for Reading Barcodes from AnyBitmap (CrossPlatformImage)
    /// </summary>
    public static BarcodeResults Read(IronSoftware.Drawing.AnyBitmap inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions);
    }

    /// <summary>
    ///     Primary Method for Reading Barcodes from a Stream
    /// </summary>
    public static BarcodeResults Read(Stream inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions);
    }

    /// <summary>
    /// Primary Method for Reading Barcodes from a byte array.
    /// </summary>
    public static BarcodeResults Read(byte[] inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions);
    }

    /// <summary>
    /// Primary Method for Reading Barcodes from multiple AnyBitmaps (CrossPlatformImage)
    /// </summary>
    public static BarcodeResults Read(IEnumerable<AnyBitmap> inputImages, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImages, barcodeReaderOptions });
        // This is one engine for the whole sequence, and all the results come back in a single
        // BarcodeResults, not one per image.
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadFrom(inputImages), barcodeReaderOptions);
    }

    /// <summary>
    /// Primary Method for Reading Barcodes from multiple file paths.
    /// </summary>
    public static BarcodeResults Read(IEnumerable<string> inputImages, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImages, barcodeReaderOptions });
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadFrom(inputImages), barcodeReaderOptions);
    }

    /// <summary>
    /// Primary Method for Reading Barcodes from Streams.
    /// </summary>
    public static BarcodeResults Read(IEnumerable<Stream> inputImages, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImages, barcodeReaderOptions });
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadFrom(inputImages), barcodeReaderOptions);
    }

    /// <summary>
    /// Primary Method for Reading Barcodes from ByteArrays.
    /// </summary>
    public static BarcodeResults Read(IEnumerable<byte[]> inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions);
    }

    #endregion

    #region Async

    /// <summary>
    ///     Method for Reading Barcodes from AnyBitmap (CrossPlatformImage) asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(AnyBitmap inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        // A null argument is replaced here so that Multithreaded can be set below and the same
        // object can be handed to both the engine and BarcodeResults.
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        // This sets Multithreaded on the caller's own options object, not on a copy. A caller who
        // passes one options instance to a synchronous Read after an async call will see
        // Multithreaded still true. Only a null argument gets a fresh object here.
        barcodeReaderOptions.Multithreaded = true;
        // The engine is built on the calling thread, before the task starts. An exception from the
        // constructor or from the probe check is therefore thrown straight from ReadAsync, not
        // stored in the returned task.
        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        // Task.Factory.StartNew runs on TaskScheduler.Current. From plain code that is the thread
        // pool. When called from inside a task with a custom scheduler, the work goes to that
        // scheduler instead. Reading and decoding happen inside the task, so their exceptions show
        // up when the task is awaited.
        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions));
    }

    /// <summary>
    ///     Method for Reading Barcodes from Multiple Images asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(IEnumerable<AnyBitmap> inputImages, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImages, barcodeReaderOptions });
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        barcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        // inputImages is enumerated on the task's thread. Bitmaps in it must not be disposed
        // before the task completes.
        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImages), barcodeReaderOptions));
    }

    /// <summary>
    ///     Method for Reading Barcodes from a file path asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(string inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        barcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions));
    }

    /// <summary>
    ///     Method for Reading Barcodes from Multiple Images asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(IEnumerable<string> inputImages, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImages, barcodeReaderOptions });
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        barcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImages), barcodeReaderOptions));
    }

    /// <summary>
    ///     Method for Reading Barcodes from a Stream asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(Stream inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        barcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        // The stream is read on the task's thread, so it must stay open until the task completes.
        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions));
    }

    /// <summary>
    ///     Method for Reading Barcodes from Multiple Streams asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(IEnumerable<Stream> inputImages, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImages, barcodeReaderOptions });
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        barcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImages), barcodeReaderOptions));
    }

    /// <summary>
    ///     Method for Reading Barcodes from a ByteArray Stream asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(byte[] inputImage, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImage, barcodeReaderOptions });
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        barcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImage), barcodeReaderOptions));
    }

    /// <summary>
    ///     Method for Reading Barcodes from Multiple ByteArray Streams asynchronously.
    /// </summary>
    public static Task<BarcodeResults> ReadAsync(IEnumerable<byte[]> inputImages, BarcodeReaderOptions? barcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { inputImages, barcodeReaderOptions });
        barcodeReaderOptions ??= new BarcodeReaderOptions();
        barcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(barcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadFrom(inputImages), barcodeReaderOptions));
    }

    #endregion

    #region PDF

    /// <summary>
    /// Method for Reading Barcodes from PDF as <see cref="byte"/> array.
    /// </summary>
    /// <param name="pdfBarcodeReaderOptions">The <see cref="DrabeRelCode.PdfBarcodeReaderOptions" /> to use for decoding the PDF.</param>
    /// <returns>Barcodes extracted from a PDF file as byte data. </returns>
    /// <remarks>
    /// <para>Mirrors file-path and stream overloads; useful when the caller already holds the PDF bytes.</para>
    /// </remarks>
    public static BarcodeResults ReadPdf(byte[] pdfData, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfData, pdfBarcodeReaderOptions });
        // One PDF is given as bytes. The options may be null, and a null value is passed on as is.
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadPdf(pdfData), pdfBarcodeReaderOptions);
    }

    /// <summary>
    /// Method for Reading Barcodes from PDF as <see cref="string"/> path
    /// </summary>
    /// <returns>Barcodes extracted from a PDF file.</returns>
    public static BarcodeResults ReadPdf(string pdfPath, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfPath, pdfBarcodeReaderOptions });
        // The path is handed to the engine as given. Opening and reading the file happen inside
        // engine.ReadPdf during this call.
        var engine  = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadPdf(pdfPath), pdfBarcodeReaderOptions);
    }

    /// <summary>
    /// Method for Reading Barcodes from PDF as <see cref="Stream"/>.
    /// </summary>
    /// <returns>Barcodes extracted from a PDF file.</returns>
    public static BarcodeResults ReadPdf(Stream pdfStream, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfStream, pdfBarcodeReaderOptions });
        // The stream is read synchronously during this call. Whether it is left open or rewound
        // afterwards depends on the engine.
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        return new BarcodeResults(engine.ReadPdf(pdfStream), pdfBarcodeReaderOptions);
    }

    /// <summary>
    /// <para>Method reading Barcodes from multiple PDFs as byte array.</para>
    /// <para>Order of the results is the same as <paramref name="pdfData"/>.</para>
    /// </summary>
    /// <param name="pdfData">Enumerable of byte arrays to scan.</param>
    /// <param name="pdfBarcodeReaderOptions"><see cref="PdfBarcodeReaderOptions"/> to use in parsing.</param>
    /// <returns>Barcodes extracted from enumarble of PDF file.</returns>
    public static List<BarcodeResults> ReadPdfs(IEnumerable<byte[]> pdfData, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfData, pdfBarcodeReaderOptions });
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        // The list gets one BarcodeResults for each item the engine yields, in the order the
        // engine yields them. The summary promises this order matches pdfData. For an empty input,
        // this returns an empty list, not null.
        List<BarcodeResults> resultsList = new List<BarcodeResults>();
        // The engine's output is enumerated once, here and synchronously, so all the PDFs are read
        // before this method returns.
        foreach (var f in engine.ReadPdfs(pdfData))
            resultsList.Add(new BarcodeResults(f, pdfBarcodeReaderOptions));

        return resultsList;
    }

    /// <summary>
    /// <para>Method reading Barcodes from multiple PDFs as paths to files.</para>
    /// <para>Order of the results is the same as <paramref name="pdfPaths"/>.</para>
    /// </summary>
    /// <param name="pdfPaths">Enumerable of paths to the PDF files to scan.</param>
    /// <param name="pdfBarcodeReaderOptions"><see cref="PdfBarcodeReaderOptions"/> to use in parsing.</param>
    /// <returns>Barcodes extracted from enumerable of PDF files.</returns>
    public static List<BarcodeResults> ReadPdfs(IEnumerable<string> pdfPaths, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfPaths, pdfBarcodeReaderOptions });
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        List<BarcodeResults> resultsList = new List<BarcodeResults>();
        foreach (var f in engine.ReadPdfs(pdfPaths))
            resultsList.Add(new BarcodeResults(f, pdfBarcodeReaderOptions));

        return resultsList;
    }

    /// <summary>
    /// <para>Method reading Barcodes from multiple PDFs as <see cref="Stream"/>s.</para>
    /// <para>Order of the results is the same as <paramref name="pdfStreams"/>.</para>
    /// </summary>
    /// <param name="pdfStreams">Enumerable of streams to read from.</param>
    /// <param name="pdfBarcodeReaderOptions"><see cref="PdfBarcodeReaderOptions"/> to use in parsing.</param>
    /// <returns>Barcodes extracted from enumerable of PDF streams.</returns>
    public static List<BarcodeResults> ReadPdfs(IEnumerable<Stream> pdfStreams, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfStreams, pdfBarcodeReaderOptions });
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        List<BarcodeResults> resultsList = new List<BarcodeResults>();
        foreach (var f in engine.ReadPdfs(pdfStreams))
            resultsList.Add(new BarcodeResults(f, pdfBarcodeReaderOptions));

        return resultsList;
    }

    #region Async

    /// <summary>
    /// <para>Asynchronously reads barcodes from multiple PDFs given as byte arrays.</para>
    /// <para>Order of the results is the same as <paramref name="pdfData"/>.</para>
    /// </summary>
    /// <param name="pdfData">Enumerable of PDFs (as byte arrays) to scan.</param>
    /// <param name="pdfBarcodeReaderOptions"><see cref="PdfBarcodeReaderOptions"/> to use in parsing.</param>
    /// <returns>Barcodes extracted from enumerable of PDF files (as byte arrays).</returns>
    public static Task<List<BarcodeResults>> ReadPdfsAsync(IEnumerable<byte[]> pdfData, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfData, pdfBarcodeReaderOptions });
        pdfBarcodeReaderOptions ??= new PdfBarcodeReaderOptions();
        // Same as the image overloads: the caller's PdfBarcodeReaderOptions instance is changed in
        // place to multithreaded.
        pdfBarcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        // Only the read and the wrapping happen inside the task. Setting the options and building
        // the engine happen before the task is started, on the caller's thread.
        return Task.Factory.StartNew(() =>
        {
            List<BarcodeResults> resultsList = new List<BarcodeResults>();
            // pdfData is enumerated inside the task, not at call time. A lazy sequence or a
            // collection the caller changes after this returns is read at whatever state it has
            // when the task runs.
            foreach (var f in engine.ReadPdfs(pdfData))
                resultsList.Add(new BarcodeResults(f, pdfBarcodeReaderOptions));

            return resultsList;
        });
    }

    /// <summary>
    /// <para>Asynchronously reads barcodes from multiple PDFs given as paths to files.</para>
    /// <para>Order of the results is the same as <paramref name="pdfPaths"/>.</para>
    /// </summary>
    /// <param name="pdfPaths">Enumerable of paths to the PDF files to scan.</param>
    /// <param name="pdfBarcodeReaderOptions"><see cref="PdfBarcodeReaderOptions"/> to use in parsing.</param>
    /// <returns>Barcodes extracted from enumerable of PDF files at specified file locations.</returns>
    public static Task<List<BarcodeResults>> ReadPdfsAsync(IEnumerable<string> pdfPaths, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfPaths, pdfBarcodeReaderOptions });
        pdfBarcodeReaderOptions ??= new PdfBarcodeReaderOptions();
        pdfBarcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        return Task.Factory.StartNew(() =>
        {
            List<BarcodeResults> resultsList = new List<BarcodeResults>();
            foreach (var f in engine.ReadPdfs(pdfPaths))
                resultsList.Add(new BarcodeResults(f, pdfBarcodeReaderOptions));

            return resultsList;
        });
    }

    /// <summary>
    /// This asynchronously reads each stream as a separate PDF. The result list has one
    /// BarcodeResults for each item the engine yields, in that order. Streams are read inside the
    /// task, so they must stay open until it completes.
    /// </summary>
    public static Task<List<BarcodeResults>> ReadPdfsAsync(IEnumerable<Stream> pdfStreams, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        // Unlike the other overloads, this one passes no arguments to the call logger. Only the
        // method itself is recorded.
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        pdfBarcodeReaderOptions ??= new PdfBarcodeReaderOptions();
        pdfBarcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        return Task.Factory.StartNew(() =>
        {
            List<BarcodeResults> resultsList = new List<BarcodeResults>();
            // The streams are consumed on the task's thread. The caller should not read, seek or
            // dispose them until the task completes.
            foreach (var f in engine.ReadPdfs(pdfStreams))
                resultsList.Add(new BarcodeResults(f, pdfBarcodeReaderOptions));

            return resultsList;
        });
    }

    #endregion

    /// <summary>
    /// Every public entry point calls this to tell the engine whether the probe type can be loaded
    /// in this process. It first checks probeTypeAvailable, so once a lookup has finished, the
    /// answer is read from the field instead of being looked up again.
    /// </summary>
    internal static bool IsProbeTypeAvailable()
    {
        // Callers already write "probeTypeAvailable ?? IsProbeTypeAvailable()". This check still
        // guards direct calls and the case where another thread filled the field in between.
        if (probeTypeAvailable.HasValue)
            return probeTypeAvailable.Value;

        try
        {
            // If the lookup throws, control goes to the catch, which returns false without caching
            // it. The next call then probes again.
            // The probe type's name is entry 35959 of the hidden string table (EncryptedStrings), which
            // is not in the first commit: the lookup fails, as it would with the table missing.
            throw new TypeLoadException();
        }
        catch
        {
            return false;
        }
    }

    #region PDF [Legacy]

    /// <summary>
    /// <para>Method for Reading Barcodes from PDF as <see cref="byte"/> array.</para>
    /// <para>(!) This method is no longer supported and is included as legacy API. For optimal performance, scan PDF files as paths or streams, and for multiple PDFs at once, use the '<see cref="ReadPdfs(IEnumerable{byte[]},DrabeRelCode.PdfBarcodeReaderOptions?)"/>' method instead.</para>
    /// </summary>
    [System.ObsoleteAttribute(
        "This is no longer supported and is included as legacy API. For reading multiple PDFs at once, please use the 'ReadPdfs' method instead.")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    public static BarcodeResults ReadPdf(IEnumerable<byte[]> pdfData, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        // This overload merges every PDF into a single BarcodeResults through engine.ReadPdf,
        // unlike ReadPdfs, which keeps one result per PDF. Results can no longer be traced back to
        // the PDF they came from.
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfData, pdfBarcodeReaderOptions });
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        // pdfBarcodeReaderOptions is not defaulted here, so a null argument stays null in both the
        // engine and the result.
        return new BarcodeResults(engine.ReadPdf(pdfData), pdfBarcodeReaderOptions);
    }

    [System.ObsoleteAttribute(
        "This is no longer supported and is included as legacy API. For reading multiple PDFs at once, please use the 'ReadPdfs' method instead.")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    public static BarcodeResults ReadPdf(IEnumerable<string> pdfPaths, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfPaths, pdfBarcodeReaderOptions });
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        // This merges all the paths into one result, as the byte-array overload does.
        return new BarcodeResults(engine.ReadPdf(pdfPaths), pdfBarcodeReaderOptions);
    }

    [System.ObsoleteAttribute(
        "This is no longer supported and is included as legacy API. For reading multiple PDFs at once, please use the 'ReadPdfs' method instead.")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    public static BarcodeResults ReadPdf(IEnumerable<Stream> pdfStreams, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfStreams, pdfBarcodeReaderOptions });
        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());
        // This merges all the streams into one result. The streams are read synchronously before
        // it returns.
        return new BarcodeResults(engine.ReadPdf(pdfStreams), pdfBarcodeReaderOptions);
    }

    #endregion

    #region PDF [Legacy] Async

    /// <summary>
    /// <para>(!) This method is no longer supported and is included as legacy API.</para>
    /// <para>For optimal performance scan PDF files as paths or streams, and when reading multiple PDFs at once, use the '<see cref="ReadPdfsAsync(IEnumerable{byte[]},DrabeRelCode.PdfBarcodeReaderOptions?)"/> method instead.</para>
    /// </summary>
    /// <returns>Barcodes extracted from a PDF file (as byte array).</returns>
    [System.ObsoleteAttribute(
        "This is no longer supported and is included as legacy API. For reading multiple PDFs at once, please use the 'ReadPdfsAsync' method instead.")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    public static Task<BarcodeResults> ReadPdfAsync(IEnumerable<byte[]> pdfData, PdfBarcodeReaderOptions pdfBarcodeReaderOptions = null)
    {
        // This is the legacy async form. It defaults the options and forces multithreading like
        // the other async calls, but it returns one merged BarcodeResults for all the PDFs.
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfData, pdfBarcodeReaderOptions });
        pdfBarcodeReaderOptions ??= new PdfBarcodeReaderOptions();
        pdfBarcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        // pdfData is enumerated only when the task runs.
        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadPdf(pdfData), pdfBarcodeReaderOptions));
    }

    /// <summary>
    /// <para>(!) This method is no longer supported and is included as legacy API.</para>
    /// <para>For optimal performance, scan PDF files as paths or streams, and for multiple PDFs at once, use the '<see cref="ReadPdfsAsync(IEnumerable{string},DrabeRelCode.PdfBarcodeReaderOptions?)"/>' method instead.</para>
    /// </summary>
    /// <returns>Barcodes extracted from a PDF file at specified file location.</returns>
    [System.ObsoleteAttribute(
        "This is no longer supported and is included as legacy API. For reading multiple PDFs at once, please use the 'ReadPdfsAsync' method instead.")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    public static Task<BarcodeResults> ReadPdfAsync(IEnumerable<string> pdfPaths, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), new object[] { pdfPaths, pdfBarcodeReaderOptions });
        pdfBarcodeReaderOptions ??= new PdfBarcodeReaderOptions();
        pdfBarcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        // The paths are read inside the task, so a file that is missing or locked fails the task,
        // not this call.
        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadPdf(pdfPaths), pdfBarcodeReaderOptions));
    }

    /// <summary>
    /// Method for Reading Barcodes from PDF as <see cref="Stream"/>s.<br/> This method is no longer supported and is included as legacy API.
    /// For reading multiple PDFs at once, please use the '<see cref="ReadPdfsAsync(IEnumerable{Stream},DrabeRelCode.PdfBarcodeReaderOptions?)"/>' method instead.
    /// </summary>
    /// <returns>Barcodes extracted from a PDF file using Stream. </returns>
    [System.ObsoleteAttribute(
        "This is no longer supported and is included as legacy API. For reading multiple PDFs at once, please use the 'ReadPdfsAsync' method instead.")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    [System.ComponentModel.Bindable(false)]
    public static Task<BarcodeResults> ReadPdfAsync(IEnumerable<Stream> pdfStreams, PdfBarcodeReaderOptions? pdfBarcodeReaderOptions = null)
    {
        // No arguments are logged here either, only the method.
        MethodCallLogger.Log(MethodBase.GetCurrentMethod(), Array.Empty<object>());
        pdfBarcodeReaderOptions ??= new PdfBarcodeReaderOptions();
        pdfBarcodeReaderOptions.Multithreaded = true;

        var engine = new BarcodeReaderEngine(pdfBarcodeReaderOptions, probeTypeAvailable ?? IsProbeTypeAvailable());

        // The streams must stay open until the returned task completes, because they are read on
        // the task's thread.
        return Task.Factory.StartNew(() => new BarcodeResults(engine.ReadPdf(pdfStreams), pdfBarcodeReaderOptions));
    }

    #endregion

    #endregion
}
