using System.Globalization;
using Obbenix.Reporting.Application.Domain.Presets;

namespace UnitTests.Reporting;

/// <summary>
/// Rules of the preset domain that decide what a save stores.
/// </summary>
public class ReportingPresetRulesTests
{
    [Fact]
    public void PresetsBag_MergingTheSameText_ReportsNoChange()
    {
        var bag = PresetsBag.Create("{\"footer\":\"March\"}");

        Assert.False(bag.Merge(PresetsBag.Create("{\"footer\":\"March\"}")));
        Assert.True(bag.Merge(PresetsBag.Create("{\"footer\":\"June\"}")));
    }

    [Fact]
    public void PresetDate_WrittenUnderAThaiCulture_KeepsTheGregorianYear()
    {
        var culture = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("th-TH");
            var text = DateMappingService.ToString(new DateTime(2024, 3, 31));

            Assert.Equal("2024-03-31", text);
            Assert.Equal(new DateTime(2024, 3, 31), DateMappingService.Parse(text));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
