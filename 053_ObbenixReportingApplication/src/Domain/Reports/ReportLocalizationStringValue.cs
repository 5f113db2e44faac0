/*
 * Value of one report localization string, identified by its id and carrying an IsDefault marker
 * and a LocalizedString. The string overload of Create puts the same text into all four
 * LocalizedString arguments. UpdateValue checks ValueCannotBeEmptyRule before replacing the value,
 * while UpdateFrom copies another instance's value without that check and keeps this instance's Id
 * and IsDefault. Clone keeps the Id and value but marks the copy Custom.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.Rules;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.Reports;

public class ReportLocalizationStringValue
{
    public ReportLocalizationStringId Id { get;  }
    private LocalizedString _value;
    public IsDefault IsDefault { get; }

    /// <summary>
    /// The public parameterless constructor leaves Id, IsDefault and the value unset.
    /// </summary>
    public ReportLocalizationStringValue()
    {
        
    }

    private ReportLocalizationStringValue(ReportLocalizationStringId id, IsDefault isDefault, LocalizedString value)
    {
        Id = id;
        _value = value;
        IsDefault = isDefault;
    }

    public static ReportLocalizationStringValue Create(ReportLocalizationStringId id, IsDefault isDefault, string defValue) =>
            new ReportLocalizationStringValue(id, isDefault, new LocalizedString(defValue, defValue, defValue, defValue));

    public static ReportLocalizationStringValue Create(ReportLocalizationStringId id, IsDefault isDefault, LocalizedString value) =>
        new ReportLocalizationStringValue(id, isDefault, value);

    public void UpdateValue(LocalizedString value)
    {
        new ValueCannotBeEmptyRule(value).Check();
        _value = value;
    }

    public ReportLocalizationStringValue Clone() => new ReportLocalizationStringValue(Id, IsDefault.Custom, _value);

    public void UpdateFrom(ReportLocalizationStringValue reportLocalizationStringValue)
    {
        _value = reportLocalizationStringValue._value;
    }
}
