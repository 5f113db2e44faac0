using System.Globalization;
using System.Reflection;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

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

    [Fact]
    public void SinglePreset_HoldingSeveralImportedValues_KeepsTheNewlySavedValue()
    {
        var tenantId = TenantId.Of(1);
        var reportId = ReportId.Of(Guid.NewGuid());
        PresetValue Value(string date, string footer) =>
            PresetValue.Create(tenantId, reportId, PresetDate.Of(date), PresetsBag.Create($"{{\"footer\":\"{footer}\"}}"));

        var preset = ReportJobPreset.RehydrateForImport(PresetId.Of(Guid.NewGuid()), LocalizedString.Empty,
            [Value("2023-01-01", "old"), Value("2024-01-01", "older")]);

        preset.SavePresetValue(reportId, tenantId, ReportType.Gl_Transaction_List, Value("2025-01-01", "new"));

        var values = (List<PresetValue>)typeof(Preset).GetField("_presetValues", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(preset)!;
        Assert.Equal("2025-01-01", Assert.Single(values).ValidFromDate.GetStringValue());
    }

    [Fact]
    public void SingleCostCenterKinds_EachUseTheSettingsTypeOfTheirName()
    {
        Assert.Equal("CostCenterSingle", ReportType.FromId(52)!.GetPresetType().Name);
        Assert.Equal("CostCenterSingleOnlyCc", ReportType.FromId(88)!.GetPresetType().Name);
    }
}
