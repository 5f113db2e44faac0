/*
 * Reads QR codes from a scanned file and turns the first usable one into a QrBillInvoice. Extract
 * is the entry point. Recognize picks the PDF or the image reader by file extension and tries each
 * configured option set in order, stopping at the first invoice found. The text of each decoded
 * barcode goes through RecognizeInvoice, which hands it to the injected IQrBillParser and records
 * the barcode's page number. Failures, including cancellation thrown further down the chain, are
 * logged in Extract and become a null result.
 */
namespace Obbenix.Scan.Extractors;

using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Adapters;
using DTO;
using Helpers;
using DrabeRelCode;
using Parsers;

public class QrBillExtractor : IExtractor
{
    private readonly IQrBillParser _qrBillParser;

    public QrBillExtractor(IQrBillParser qrBillParser)
    {
        this._qrBillParser = qrBillParser ?? throw new ArgumentNullException(nameof(qrBillParser));
    }

    public async Task<IInvoice?> Extract(ScanContext context, CancellationToken cancellationToken)
    {
        try
        {
            context.Logger.Info("[QrBill] Extract...");
            return await this.Recognize(context, cancellationToken);
        }
        catch (Exception ex)
        {
            // Cancellation reaches this point as the exception thrown by
            // ThrowIfCancellationRequested, so a requested cancellation is logged as a
            // cancellation rather than as an error.
            if (cancellationToken.IsCancellationRequested)
                context.Logger.Info("[QrBill] Operation cancelled");
            else
                context.Logger.ErrorException("[QrBill] Exception", ex);
        }

        return null;
    }

    private async Task<IInvoice?> Recognize(ScanContext context, CancellationToken cancellationToken)
    {
        context.Logger.Info("[QrBill] QR decoding...");

        // The extension check ignores case, so ".PDF" also takes the PDF path; any other extension
        // is read as an image.
        if (Path.GetExtension(context.FilePath).EqualNoCase(".pdf"))
        {
            foreach (var pdfBarcodeReaderOptions in context.PdfBarcodeReaderOptions)
            {
                // A cancellation seen between option sets ends the search quietly with null
                // instead of throwing.
                if (cancellationToken.IsCancellationRequested)
                    return null;

                // The logged number is the position of the first equal entry in the option list.
                context.Logger.Info($"[QrBill] option{context.PdfBarcodeReaderOptions!.ToList().IndexOf(pdfBarcodeReaderOptions)}");
                var result = await this.RecognizePdf(context, pdfBarcodeReaderOptions, cancellationToken);

                if (result != null)
                    return result;
            }
        }
        else
        {
            foreach (var barcodeReaderOptions in context.BarcodeReaderOptions)
            {
                if (cancellationToken.IsCancellationRequested)
                    return null;

                context.Logger.Info($"[QrBill] option{context.BarcodeReaderOptions!.ToList().IndexOf(barcodeReaderOptions)}");
                var result = await this.RecognizeImage(context, barcodeReaderOptions, cancellationToken);

                if (result != null)
                    return result;
            }
        }

        return null;
    }

    private async Task<IInvoice?> RecognizePdf(ScanContext context, PdfBarcodeReaderOptions options, CancellationToken cancellationToken)
    {
        // The reader gets a list with one path; the outer loop below walks its results and the
        // inner loop walks the barcodes inside each result.
        var results = await BarcodeReader.ReadPdfsAsync(new[] { context.FilePath }, options);

        cancellationToken.ThrowIfCancellationRequested();

        foreach (var result in results)
        {
            foreach (var barcodeResult in result)
            {
                var invoice = this.RecognizeInvoice(context, barcodeResult, cancellationToken);

                if (invoice != null)
                    return invoice;
            }
        }

        return null;
    }

    private async Task<IInvoice?> RecognizeImage(ScanContext context, BarcodeReaderOptions options, CancellationToken cancellationToken)
    {
        var result = await BarcodeReader.ReadAsync(context.FilePath, options);

        cancellationToken.ThrowIfCancellationRequested();

        foreach (var barcodeResult in result)
        {
            var invoice = this.RecognizeInvoice(context, barcodeResult, cancellationToken);

            if (invoice != null)
                return invoice;
        }

        return null;
    }

    /// <summary>
    /// Blank text is skipped and parser QrExceptions are logged; both return null, so the callers
    /// move on to the next barcode, while any other exception rises to Extract.
    /// </summary>
    private IInvoice? RecognizeInvoice(ScanContext context, BarcodeResult result, CancellationToken cancellationToken)
    {
        var qrText = result.Text;

        context.Logger.Info("[QrBill] QR Text: '" + qrText + "'");

        cancellationToken.ThrowIfCancellationRequested();

        if (string.IsNullOrWhiteSpace(qrText))
        {
            context.Logger.Info("[QrBill] QrBill is empty... skipped");
            return null;
        }

        context.Logger.Info("[QrBill] Create Metadata out of qrcode");
        try
        {
            return new QrBillInvoice(new QrBillMetadata(this._qrBillParser.Parse(qrText, context.Logger), qrText))
            {
                // This nested initializer sets PageNumber on the DataContext that the Invoice
                // constructor already created; it does not replace that object.
                DataContext = { PageNumber = result.PageNumber }
            };
        }
        catch (QrException ex)
        {
            context.Logger.ErrorException("[QrBill] Exception", ex);
        }

        return null;
    }
}
