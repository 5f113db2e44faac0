using System.Reflection;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base.Rules;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

/// <summary>
/// Handles the report presets.
/// </summary>
public class BaseReportPresets
{
    /// <summary>
    /// Language to be used for the report (if multi-lingual-capable).
    /// </summary>
    [StructuredJsonPath("reportLanguage.code")]
    public string ReportLanguage { get; set; } = string.Empty;

    /// <summary>
    /// Stays null until Reset is called. GetMergedDictionary refuses to run without it, and
    /// OnFinalizeDictionary skips all adjustments when it is null.
    /// </summary>
    private PresetsContext? _presetsContext;

    /// <summary>
    /// Resets this presets to default values.
    /// </summary>
    public void Reset(PresetsContext presetsContext)
    {
        Footer = string.Empty;
        DataViewFID = Guid.Empty;
        WithFrames = true;
        PrintCurrentDate = true;
        AutoRefresh = true;
        CustomPeriod = false;
        ReportLanguage = string.Empty;

        // Stored before OnReset so that overrides, and any later merge, see the same context.
        _presetsContext = presetsContext;

        // Called last so that subclass defaults overwrite the base values set above.
        OnReset(presetsContext);
    }

    /// <summary>
    /// Gets the footer.
    /// </summary>
    [StructuredJsonPath("footer")]
    public string Footer { get; set; }

    /// <summary>
    /// Gets the data view id.
    /// </summary>
    [StructuredJsonPath("dataViewId")]
    public Guid DataViewFID { get; set; }

    /// <summary>
    /// Gets a value indicating whether with frames.
    /// </summary>
    [StructuredJsonPath("showFrame")]
    public bool WithFrames { get; set; }

    /// <summary>
    /// Gets a value indicating whether print current date.
    /// </summary>
    [StructuredJsonPath("printCurrentDate")]
    public bool PrintCurrentDate { get; set; }

    /// <summary>
    /// Gets a value indicating whether refresh automatically.
    /// </summary>
    [StructuredJsonPath("autoRefresh")]
    public bool AutoRefresh { get; set; }

    /// <summary>
    /// Gets a value indicating whether custom periods are used.
    /// </summary>
    [StructuredJsonPath("period.useCustom")]
    public bool CustomPeriod { get; set; }

    protected virtual void OnReset(PresetsContext presetsContext)
    {
    }

    /// <summary>
    /// Migrates legacy preset values from the old key-value format to the new structured format.
    /// Child classes should override <see cref="OnMigrateLegacyValues"/> to add specific migration logic.
    /// </summary>
    /// <param name="legacyValues">The legacy preset values.</param>
    /// <param name="context">Context containing chart of accounts information.</param>
    /// <returns>The legacy preset values dictionary.</returns>
    public IDictionary<string, object?> MigrateLegacyValues(IDictionary<string, object?> legacyValues, ILegacyPresetMigrationContext context)
    {
        OnMigrateLegacyValues(legacyValues, context);
        return legacyValues;
    }

    /// <summary>
    /// Override in child classes to add specific migration logic from legacy values.
    /// </summary>
    /// <param name="legacyValues">The legacy preset values.</param>
    /// <param name="context">Context containing chart of accounts information.</param>
    protected virtual void OnMigrateLegacyValues(IDictionary<string, object?> legacyValues, ILegacyPresetMigrationContext context)
    {
        // Default: no-op
    }

    protected virtual void OnPrepareSavedDictionary(IDictionary<string, object?> savedPreset, PresetsContext presetsContext)
    {
    }

    /// <summary>
    /// Dictionary keys are the camel-cased property names from ConvertToDictionary, not the
    /// StructuredJsonPath values, so "prevDateFrom" matches PrevDateFrom. Keys missing for a preset
    /// type are left untouched.
    /// </summary>
    protected virtual void OnFinalizeDictionary(IDictionary<string, object?> presetsDictionary)
    {
        if (_presetsContext == null)
        {
            return;
        }

        var fiscalYear = _presetsContext.CurrentFiscalYear;
        // Materialized once because the sequence is enumerated several times below.
        var allFiscalYears = _presetsContext.FiscalYears.ToList();

        var prevFiscalYear = FiscalYear.GetPrevFiscalYear(fiscalYear, allFiscalYears);

        if (presetsDictionary.ContainsKey("hasPreviousYear"))
        {
            presetsDictionary["hasPreviousYear"] = prevFiscalYear != FiscalYear.None;
        }


        // With no fiscal years there is no range to clamp to, so the dates keep their merged
        // values.
        if (!allFiscalYears.Any())
            return;

        // The range runs from the earliest start to the latest end over all fiscal years, even if
        // there are gaps between them.
        var minDate = allFiscalYears.OrderBy(fy => fy.DateFrom).First().DateFrom;
        var maxDate = allFiscalYears.OrderByDescending(fy => fy.DateUntil).First().DateUntil;

        AdjustDateRange(presetsDictionary, "dateFrom", "dateUntil", minDate, maxDate);

        // Previous-period dates are handled separately because they belong outside the current
        // year, not within the overall range.
        if (prevFiscalYear == FiscalYear.None)
        {
            // No fiscal year before current: use the period directly before the current fiscal year
            var (prevFrom, prevUntil) = PreviousPeriodBefore(fiscalYear);
            if (presetsDictionary.TryGetValue("prevDateFrom", out var pFrom))
                presetsDictionary["prevDateFrom"] = ConvertToOriginalType(prevFrom, pFrom is DateTime);
            if (presetsDictionary.TryGetValue("prevDateUntil", out var pUntil))
                presetsDictionary["prevDateUntil"] = ConvertToOriginalType(prevUntil, pUntil is DateTime);
        }
        else
        {
            // An existing previous period is clamped to exactly the previous fiscal year.
            AdjustDateRange(presetsDictionary, "prevDateFrom", "prevDateUntil", prevFiscalYear.DateFrom, prevFiscalYear.DateUntil);
        }

        // Covers dateFrom1..3 and dateUntil1..3 of CoaPeriods. Other preset types do not have
        // these keys, so nothing happens for them.
        for (var i = 1; i <= 3; i++)
        {
            AdjustDateRange(
                presetsDictionary,
                $"dateFrom{i}",
                $"dateUntil{i}",
                minDate,
                maxDate);
        }
    }

    /// <summary>
    /// Calculates the date range of the period directly before the given fiscal year.
    /// If the fiscal year starts within the first year of DateOnly.MinValue, returns the same range.
    /// </summary>
    private static (DateOnly from, DateOnly until) PreviousPeriodBefore(FiscalYear fiscalYear)
    {
        // Prevents DateOnly.AddYears(-1) from throwing for a year that starts within the first
        // year of the DateOnly range.
        if (fiscalYear.DateFrom < DateOnly.MinValue.AddYears(1))
            return (fiscalYear.DateFrom, fiscalYear.DateUntil);

        var previousFrom = fiscalYear.DateFrom.AddYears(-1);
        // Example: a fiscal year that starts on 1 April of year Y gives 1 April Y-1 through 31
        // March Y.
        var previousUntil = fiscalYear.DateFrom.AddDays(-1);
        return (previousFrom, previousUntil);
    }

    /// <summary>
    /// Adjusts a date range stored in the preset dictionary to stay within [minDate, maxDate].
    /// Values found as DateOnly or DateTime are clamped in-place.
    /// </summary>
    private void AdjustDateRange(IDictionary<string, object?> dict, string fromKey, string untilKey, DateOnly minDate, DateOnly maxDate)
    {
        // A key may be missing, or may hold something other than DateOnly or DateTime. Such values
        // convert to null and are never written back.
        var hasFrom = dict.TryGetValue(fromKey, out var fromObj);
        var hasUntil = dict.TryGetValue(untilKey, out var untilObj);
        if (!hasFrom && !hasUntil) return;

        var fromWasDateTime = fromObj is DateTime;
        var untilWasDateTime = untilObj is DateTime;

        var from = ConvertToDateOnly(fromObj);
        var until = ConvertToDateOnly(untilObj);

        if (from.HasValue && from.Value < minDate) from = minDate;
        if (until.HasValue)
        {
            if (until.Value < minDate) until = maxDate;   // before range → use max
            else if (until.Value > maxDate) until = maxDate;
        }

        // Applied after the until clamp, so from never ends up later than until. Example: from set
        // to day 10 with until clamped to day 5 gives from = day 5.
        if (from.HasValue && until.HasValue && from.Value > until.Value) from = until.Value;

        // Writes the value back using its original CLR type, so callers that saved a DateTime
        // still receive a DateTime.
        if (hasFrom && from.HasValue) dict[fromKey] = ConvertToOriginalType(from.Value, fromWasDateTime);
        if (hasUntil && until.HasValue) dict[untilKey] = ConvertToOriginalType(until.Value, untilWasDateTime);
    }

    private static DateOnly? ConvertToDateOnly(object? value) => value switch
    {
        DateOnly d => d,
        DateTime dt => DateOnly.FromDateTime(dt),
        _ => null
    };

    /// <summary>
    /// The time is set to midnight with Unspecified kind, so no time-zone shift is added.
    /// </summary>
    private static object ConvertToOriginalType(DateOnly dateOnly, bool wasDateTime) =>
        wasDateTime ? (object)new DateTime(dateOnly.Year, dateOnly.Month, dateOnly.Day, 0, 0, 0, DateTimeKind.Unspecified) : dateOnly;

    public IDictionary<string, object?> GetMergedDictionary(IDictionary<string, object?> savedPresets)
    {
        // Throws through the business-rule check unless Reset has already been called.
        new PresetMustBeInitializedRule(_presetsContext).Check();

        // Runs before the merge so subclasses can rewrite saved keys before they overwrite the
        // defaults.
        OnPrepareSavedDictionary(savedPresets, _presetsContext!);

        IDictionary<string, object?> dictionary = ConvertToDictionary();

        // Saved values replace the defaults key by key, ignoring case. Defaults for keys that were
        // not saved are kept.
        foreach (var presetPair in savedPresets)
        {
            dictionary[presetPair.Key] = presetPair.Value;
        }

        // Runs after the merge so that clamping also applies to saved dates.
        OnFinalizeDictionary(dictionary);

        return dictionary;
    }

    public IDictionary<string, object?> ConvertToDictionary()
    {
        // Case-insensitive comparison, so saved keys that differ only in case still replace the
        // defaults.
        var result = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

        foreach (var property in this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (property.CanRead)
            {
                var value = property.GetValue(this);
                if (value != null)
                {
                    var key = property.Name;
                    // Only the first letter is lowercased. Example: DateFrom1 becomes dateFrom1.
                    // Null values are left out entirely.
                    var jsonKey = char.ToLowerInvariant(key[0]) + key[1..];
                    result[jsonKey] = value;
                }
            }
        }
        return result;
    }
}
