using System.Xml.Linq;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Localization;
using Obbenix.Fa.EVat.Transformation;
using Obbenix.Fa.EVat.XML;

namespace UnitTests.Vats;

/// <summary>The eCH-0217 XML export of a VAT report (018), as the report's XML query builds it.</summary>
public class VatDeclarationXmlTests
{
    private static readonly Localizer Localizer = new(new Dictionary<string, string>
    {
        ["Xml.Export.Uid.Empty"] = "UID missing",
        ["Xml.Export.Uid.Invalid"] = "UID invalid",
    });

    /// <summary>
    /// The period always starts on 1 January of the year of until.
    /// </summary>
    private static VatSource Source(bool simplified, DateTime until, string uid = "123.456.789", params VatGroup[] groups) =>
        new(groups, "Muster AG", "ref-1", simplified, false, false, false,
            new DateTime(until.Year, 1, 1), until, new DateTime(2025, 4, 2), uid, "various", Localizer);

    [Fact]
    public void Effective_declaration_is_written_as_eCH_0217_xml_with_normalized_uid_and_amounts()
    {
        // The UID is written upper case without separators, and amounts always have two decimals,
        // so 1000.5 becomes "1000.50".
        var source = Source(false, new DateTime(2025, 3, 31), "che-123.456.789",
            new VatGroup { Code = 200, NetAmount = 1000m, Amount = 81m, Rate = 8.1m, ActivityId = "1" },
            new VatGroup { Code = 302, NetAmount = 1000.5m, Amount = 81.04m, Rate = 8.1m, ActivityId = "1" },
            new VatGroup { Code = 400, NetAmount = 200m, Amount = 16.2m, Rate = 8.1m, ActivityId = "1" },
            new VatGroup { Code = 500, NetAmount = 0m, Amount = 64.84m, Rate = 0m, ActivityId = "1" });

        var declaration = new GenericVATDeclarationBuilder().CreateDeclaration(source);
        var xml = new VatDeclarationSerializer(new PropertiesProvider()).Serialize(declaration);
        var root = XDocument.Parse(xml).Root!;
        XNamespace ns = "http://www.ech.ch/xmlns/eCH-0217/2";
        string Value(string name) => root.Descendants().First(e => e.Name.LocalName == name).Value;

        Assert.IsType<EffectiveReportingVATDeclaration>(declaration);
        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", xml);
        Assert.Equal(ns + "VATDeclaration", root.Name);
        Assert.Equal("CHE123456789", Value("uid"));
        Assert.Equal("2025-01-01", Value("reportingPeriodFrom"));
        Assert.Equal("1000.50", Value("turnover"));
        Assert.Equal("16.20", Value("inputTaxMaterialAndServices"));
        Assert.Equal("64.84", Value("payableTax"));
    }

    [Fact]
    public void Simplified_period_chooses_the_declaration_method_by_its_end_date()
    {
        var builder = new GenericVATDeclarationBuilder();

        // The end date decides the method. Up to 31.12.2024 gives the net tax rate method, and
        // from 1.1.2025 the simple tax rate method.
        Assert.IsType<NetTaxRateVATDeclaration>(builder.CreateDeclaration(Source(true, new DateTime(2024, 12, 31))));
        Assert.IsType<SimpleTaxRateVATDeclaration>(builder.CreateDeclaration(Source(true, new DateTime(2025, 1, 1))));
    }

    [Fact]
    public void Uid_without_nine_digits_is_refused_with_the_localized_text()
    {
        var error = Assert.Throws<ArgumentException>(() =>
            new GenericVATDeclarationBuilder().CreateDeclaration(Source(false, new DateTime(2025, 3, 31), "CHE-012.345.678")));

        // The message is the localized text for "Xml.Export.Uid.Invalid".
        Assert.Equal("UID invalid", error.Message);
    }
}
