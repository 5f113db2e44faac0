/*
 * Supplies the base factory's two metadata addresses: sdvopl returns the Pdfium version file and
 * sdvopm its CDN file.
 */
using IronSoftware.Deployment;

namespace Iron.BarCode.Extensions;

internal class PdfiumVersionFactory : BaseVersionFactory
{
	public override string sdvopl()
	{
		return "https://cdn.vendor.example/metadata/pdfium-version.json";
	}

	public override string sdvopm()
	{
		return "https://cdn.vendor.example/metadata/pdfium-cdn.json";
	}
}
