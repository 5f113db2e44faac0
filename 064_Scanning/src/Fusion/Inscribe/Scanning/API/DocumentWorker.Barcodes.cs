using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DrabeRelCode;
using Microsoft.Extensions.Logging;

namespace Fusion.Inscribe.Scanning.API
{
    public partial class DocumentWorker
    {
        /// <summary>
        /// Reads the page with 056's BarcodeReader, QR codes and/or 1D codes as scanSettingType asks
        /// (QR, 1D or ALL); the first value found, QR before 1D, is the page's barcode. A read that
        /// fails (the library refuses every read without a valid licence) is logged and leaves the page
        /// without a barcode, as the scanning console's GetBarcodeData does.
        /// </summary>
        partial void ReadBarcode(Bitmap page, string scanSettingType, ref string barcode)
        {
            var encodings = new List<BarcodeEncoding>();
            if (scanSettingType == "ALL" || scanSettingType == "QR")
            {
                encodings.Add(BarcodeEncoding.QRCode);
            }
            if (scanSettingType == "ALL" || scanSettingType == "1D")
            {
                encodings.Add(BarcodeEncoding.AllOneDimensional);
            }

            try
            {
                foreach (BarcodeEncoding encoding in encodings)
                {
                    using (var stream = new MemoryStream())
                    {
                        page.Save(stream, ImageFormat.Png);
                        stream.Position = 0;
                        BarcodeResults results = BarcodeReader.Read(new List<MemoryStream> { stream }, new BarcodeReaderOptions { ExpectBarcodeTypes = encoding, ExpectMultipleBarcodes = true });
                        if (results != null && results.Count > 0)
                        {
                            barcode = results[0].Value;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                loggerHelper.WriteLog(LogLevel.Error, ex, "Reading the page's barcode failed.");
            }
        }
    }
}
