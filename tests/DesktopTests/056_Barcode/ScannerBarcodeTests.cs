using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using Fusion.Inscribe.Scanning.Console;

/// <summary>
/// The scanning console reads a scanned page's barcodes through 056 with the key it sets at its start;
/// the library refuses that key, and the console's reader reports no barcode (null) for the page.
/// </summary>
public class ScannerBarcodeTests
{
    [Fact]
    public void GetBarcodeData_WithTheConsolesKey_IsRefused_AndGivesNoBarcode()
    {
        DrabeRelCode.License.LicenseKey = "DRABERELCODE_LICENSE_KEY_PLACEHOLDER";
        try
        {
            var form = (ScannerForm)FormatterServices.GetUninitializedObject(typeof(ScannerForm));
            form.ScanSettingType = "ALL";
            using (var page = new Bitmap(40, 60))
            {
                object results = typeof(ScannerForm).GetMethod("GetBarcodeData", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { page });
                Assert.Null(results);
                // The null stands for the library's refusal of the page, read as GetBarcodeData reads it.
                var stream = IronSoftware.Drawing.AnyBitmap.FromBitmap(page).ToStream();
                Assert.Throws<Iron.BarCode.Extensions.LicensingException>(() => DrabeRelCode.BarcodeReader.Read(new List<MemoryStream> { stream }));
            }
        }
        finally
        {
            DrabeRelCode.License.LicenseKey = null;
        }
    }
}
