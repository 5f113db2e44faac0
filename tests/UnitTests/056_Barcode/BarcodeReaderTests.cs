using System.Text;
using DrabeRelCode;
using DrabeRelCode.Extensions;
using Iron.BarCode.Extensions;
using Obbenix.Scan;
using Obbenix.Scan.Parsers;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using ZXing;

namespace UnitTests.Barcode;

/// <summary>
/// The barcode library's read path, as its callers use it: no licence key is valid here, so every read
/// ends in the library's LicensingException; what runs before the check (loading, PDF rendering) and
/// beside it (filters, encoding maps) is tested on its own rules.
/// </summary>
public class BarcodeReaderTests
{
    /// <summary>A PNG holding one QR code, drawn with ZXing.Net's writer.</summary>
    private static byte[] QrPng(string text)
    {
        var pixels = new ZXing.BarcodeWriterPixelData
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new ZXing.Common.EncodingOptions { Width = 200, Height = 200, Margin = 2 }
        }.Write(text);
        using var image = Image.LoadPixelData<Bgra32>(pixels.Pixels, pixels.Width, pixels.Height);
        using var stream = new MemoryStream();
        image.SaveAsPng(stream);
        return stream.ToArray();
    }

    /// <summary>A one-page PDF that draws a black square.</summary>
    private static byte[] SquarePdf()
    {
        var content = "0 0 0 rg 100 100 200 200 re f";
        var objects = new[]
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 400 400] /Contents 4 0 R >>",
            $"<< /Length {content.Length} >>\nstream\n{content}\nendstream"
        };
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Length; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        int xref = pdf.Length;
        pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
        foreach (int offset in offsets) pdf.Append($"{offset:D10} 00000 n \n");
        pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.ASCII.GetBytes(pdf.ToString());
    }

    [Fact]
    public async Task ReadingWithTheConsolesKey_IsRefusedForEveryImage_SyncAndAsync()
    {
        License.LicenseKey = "DRABERELCODE_LICENSE_KEY_PLACEHOLDER";
        try
        {
            var options = new BarcodeReaderOptions { ExpectBarcodeTypes = BarcodeEncoding.QRCode };
            Assert.Throws<LicensingException>(() => BarcodeReader.Read(new[] { new MemoryStream(QrPng("1001")) }, options));
            await Assert.ThrowsAsync<LicensingException>(() => BarcodeReader.ReadAsync(QrPng("1001"), options));
            Assert.False(License.IsLicensed);
        }
        finally
        {
            License.LicenseKey = null;
        }
    }

    [Fact]
    public void AnImageThatCannotBeOpened_FailsBeforeTheLicenceCheck()
    {
        var missing = Path.Combine(Path.GetTempPath(), "no-such-page.png");
        var ex = Assert.Throws<DrabeRelCodeFileException>(() => BarcodeReader.Read(missing));
        Assert.Contains(Path.GetFullPath(missing), ex.Message);
        Assert.Throws<DrabeRelCodeFileException>(() => BarcodeReader.Read(Encoding.ASCII.GetBytes("not an image")));
    }

    [Fact]
    public async Task QrBillExtractor_RendersThePdf_ThenStopsAtTheRefusal_AndReportsNoBill()
    {
        var file = Path.Combine(Path.GetTempPath(), "qr-bill-" + Guid.NewGuid() + ".pdf");
        File.WriteAllBytes(file, SquarePdf());
        try
        {
            var logger = Obbenix.Scan.Services.LoggerFactory.CreateLogger(file);
            var invoice = await new Obbenix.Scan.Extractors.QrBillExtractor(new QrBillParser())
                .Extract(new Obbenix.Scan.DTO.ScanContext(logger, file), CancellationToken.None);

            Assert.Null(invoice);
            // The first PDF option is tried and refused; the refusal ends the extraction.
            Assert.Contains("[QrBill] option0", logger.Log);
            Assert.DoesNotContain("[QrBill] option1", logger.Log);
            Assert.Contains("LicensingException", logger.Log);
            Assert.False(LicenseHelper.IsLicensed);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void Filters_RunInOrderOnACopy_AndTheFilteredImageIsKept()
    {
        using var image = new Image<Rgba32>(20, 10, new Rgba32(120, 120, 120));
        image[3, 3] = new Rgba32(10, 10, 10);
        var filters = new ImageFilterCollection { new ContrastFilter(1.5f), new BinaryThresholdFilter(0.3f) };

        using var filtered = Iron.BarCode.Extensions.ImageExtensions.HandleFilters(image, new BarcodeReaderOptions { ImageFilters = filters });

        Assert.NotSame(image, filtered);
        Assert.Equal(new Rgba32(120, 120, 120), image[0, 0]);
        Assert.Equal(new Rgba32(255, 255, 255, 255), filtered[0, 0]);
        Assert.Equal(new Rgba32(0, 0, 0, 255), filtered[3, 3]);
        Assert.Single(filters.OutputImages);
        Assert.Same(image, Iron.BarCode.Extensions.ImageExtensions.HandleFilters(image, new BarcodeReaderOptions()));
    }

    [Fact]
    public void BinaryThreshold_WithoutUpperAndLower_ComparesEachPixelWithTheThreshold()
    {
        using var image = new Image<Rgba32>(64, 64, new Rgba32(100, 100, 100));
        var filters = new ImageFilterCollection { new BinaryThresholdFilter(0.5f) { Upper = null, Lower = null } };

        using var filtered = Iron.BarCode.Extensions.ImageExtensions.HandleFilters(image, new BarcodeReaderOptions { ImageFilters = filters });

        Assert.Equal(new Rgba32(0, 0, 0, 255), filtered[32, 32]);
    }

    [Fact]
    public void AlphaValues_LeaveTheCallersImageUsable()
    {
        using var image = new Image<Rgba32>(2, 1, new Rgba32(0, 0, 0, 128));

        Assert.Equal(new byte[] { 128, 128 }, aieutv.fuhhdu(image));
        Assert.Equal(128, image[1, 0].A);
    }

    [Fact]
    public void APureReadOfAnImageWithNoBarcode_ReturnsNoResults()
    {
        using var image = new Image<Rgba32>(64, 64, new Rgba32(255, 255, 255));

        Assert.Empty(ZXingDecoder.DecodePure(image));
    }

    [Fact]
    public void ExpectedEncodings_MapToTheDecodersFormats_AndBack()
    {
        Assert.Equal(new[] { BarcodeFormat.QR_CODE }, BarcodeFormatMapper.ToZXing(BarcodeEncoding.QRCode));
        var oneD = BarcodeFormatMapper.ToZXing(BarcodeEncoding.AllOneDimensional);
        Assert.Contains(BarcodeFormat.CODE_128, oneD);
        Assert.DoesNotContain(BarcodeFormat.QR_CODE, oneD);
        Assert.Equal(new[] { BarcodeFormat.CODE_39, BarcodeFormat.QR_CODE }.OrderBy(f => f),
            BarcodeFormatMapper.ToZXing(BarcodeEncoding.QRCode | BarcodeEncoding.Code39).OrderBy(f => f));
        Assert.Equal(BarcodeEncoding.Databar, BarcodeFormatMapper.FromZXing(BarcodeFormat.RSS_14));
        Assert.Equal(BarcodeEncoding.ITF, BarcodeFormatMapper.FromZXing(BarcodeFormat.ITF));
    }

    /// <summary>A stream that hands out at most one byte per read, as a network stream may.</summary>
    private sealed class TrickleStream(byte[] data) : MemoryStream(data)
    {
        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 1));
    }

    [Fact]
    public void BitReader_ReadsMultiByteValues_FromAStreamThatReturnsFewerBytesPerRead()
    {
        using var reader = new BitReader(new TrickleStream(new byte[] { 0x12, 0x34, 0x56, 0x78, 0x9A, 0xBC }));

        Assert.Equal(0x1234, reader.ReadUInt16());
        Assert.Equal(5, reader.ReadBits(4));
        Assert.Equal(0x6789, reader.ReadUInt16());
        Assert.Equal(0xABC, reader.ReadBits(12));
        Assert.Throws<EndOfStreamException>(() => reader.ReadByte());
    }
}
