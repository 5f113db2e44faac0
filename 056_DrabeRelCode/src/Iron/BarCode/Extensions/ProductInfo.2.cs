/*
 * Implements IProduct with fixed descriptive strings and links. The entry assembly is the one that
 * defines BarcodeReader, and each read of the build time asks a new license helper.
 */
using System;
using System.Reflection;
using DrabeRelCode;

namespace Iron.BarCode.Extensions;

internal class ProductInfo : IProduct
{
    public Assembly EntryAssembly => typeof(BarcodeReader).Assembly;

    public DateTime BuildTime => new DrabeRelCode.DrabeRelCodeLicenseHelper().GetBuildTime();

    public string Description => "Enable the ability to read and write Barcodes in Your .NET Program.";

    public string ProductURL => "https://vendor.example/csharp/barcode/";

    public string ProductName => "Iron Barcode";

    public string NuGetURL => "https://www.nuget.org/packages/DrabeRelcode";

    public string DotDotURL => "https://dotnet.vendor.example/nuget/DrabeRelcode";
}
