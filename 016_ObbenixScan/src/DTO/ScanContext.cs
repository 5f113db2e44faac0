using DrabeRelCode;
using Obbenix.Scan.Services;

namespace Obbenix.Scan.DTO;

/// <summary>
/// Holds one file's scan state and two ordered lists of reader settings, PDF and image, each tried
/// first to last until one yields a code.
/// </summary>
public class ScanContext
{
    public ILogger Logger { get; }
    public string FilePath { get; }
    public PdfBarcodeReaderOptions[] PdfBarcodeReaderOptions { get; }
    public BarcodeReaderOptions[] BarcodeReaderOptions { get; }

    /// <summary>
    /// Intermediate files created during a scan are listed here so they can be removed afterwards.
    /// </summary>
    public List<string> TempFiles = new List<string>();

    public ScanContext(ILogger logger, string filePath)
    {
        Logger = logger;
        FilePath = filePath;
        TempFiles = new List<string>();

        //Go one by one through the list until one works
        //Order: 1) default
        // 2) DPI 150
        // 3) DPI 300
        // 4) More expensive, try multiple barcodes

        // Setting BarcodeEncoding to QR is 63 times faster than excluding it explicitly.
        var bt = BarcodeEncoding.QRCode;

        // Order matters: cheap single-code passes at default, 150 and 300 DPI run before the
        // costlier multiple-barcode pass.
        PdfBarcodeReaderOptions = [
            new PdfBarcodeReaderOptions
            {
                ExpectBarcodeTypes = bt, //hopefully only QR Bills, at least much faster
                ExpectMultipleBarcodes = false //Invoices can only contain a single barcode
            },

            //mostly trying to recognize QR-Bills at different DPI qualities
            new PdfBarcodeReaderOptions
            {
                ExpectBarcodeTypes = bt, //hopefully only QR Bills, at least much faster
                DPI = 150,
                ExpectMultipleBarcodes = false //Invoices can only contain a single barcode
            },

            new PdfBarcodeReaderOptions
            {
                ExpectBarcodeTypes = bt, //hopefully only QR Bills, at least much faster
                DPI = 300,
                ExpectMultipleBarcodes = false //Invoices can only contain a single barcode
            },
            new PdfBarcodeReaderOptions
            {
                ExpectBarcodeTypes = bt, //hopefully only QR Bills, at least much faster
                ExpectMultipleBarcodes = true //special case: multiple barcodes detected
            }
        ];

        //Go one by one through the list until one works
        BarcodeReaderOptions = [
            new BarcodeReaderOptions
            {
                // Image readers skip the DPI steps and fall straight back to the multiple-barcode
                // pass.
                ExpectBarcodeTypes = bt,
                ExpectMultipleBarcodes = false //only one barcode expected/needed
            },
            new BarcodeReaderOptions
            {
                ExpectBarcodeTypes = bt,
                ExpectMultipleBarcodes = true //works for multiple barcodes simulated
            }
        ];
    }
}
