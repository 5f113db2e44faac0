/*
 * Holds the shared settings for party statement reports, bound to structured JSON paths. OnReset
 * sets the period to the current fiscal year, starts a new page per party and selects all parties
 * while excluding inactive ones. OnFinalizeDictionary drops any party numbers when all parties are
 * selected, then calls the base. Legacy values go through PartyRangeMigration.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices;

/// <summary>
/// DebtorStatement derives from this abstract class without changes.
/// </summary>
internal abstract class Statement : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    [StructuredJsonPath("filters.partyNumbers")]
    public int[] PartyNumbers { get; set; } = Array.Empty<int>();

    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }

    [StructuredJsonPath("formatting.newPagePerParty")]
    public bool NewPagePerParty { get; set; }

    [StructuredJsonPath("filters.includeInactive")]
    public bool IncludeInactive { get; set; }

    [StructuredJsonPath("filters.allParties")]
    public bool AllParties { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        AdditionalTitle = string.Empty;
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        // Unlike the open-invoices presets, statements start with a new page per party.
        NewPagePerParty = true;
        IncludeInactive = false;
        PartyNumbers = Array.Empty<int>();
        AllParties = true;
    }

    protected override void OnFinalizeDictionary(IDictionary<string, object> presetsDictionary)
    {
        if ((bool)presetsDictionary["AllParties"]) presetsDictionary["PartyNumbers"] = Array.Empty<int>();
        base.OnFinalizeDictionary(presetsDictionary);
    }

    protected override void OnMigrateLegacyValues(
        IDictionary<string, object> legacyValues, ILegacyPresetMigrationContext context)
    {
        // Legacy values only pass through the party-range migration; the base hook is not called.
        PartyRangeMigration.Apply(legacyValues, context);
    }
}
