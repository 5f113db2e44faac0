/*
 * Holds the shared settings for open-invoice reports, each property bound by its attribute to a
 * path in a structured JSON preset. OnReset fills in the defaults, taking the report date from the
 * context's current date. Before values are handed on, OnFinalizeDictionary empties the party list
 * when all parties are selected. It also sets invoice order 4 back to 2 when a new page per party
 * is requested. Legacy values are migrated through PartyRangeMigration.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Presets.Migration;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices;

/// <summary>
/// ReceivablesOpenInvoices derives from this abstract class without adding any members.
/// </summary>
internal abstract class OpenInvoices : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    [StructuredJsonPath("accountId")]
    public int AccountFID { get; set; }

    [StructuredJsonPath("filters.openStatus")]
    public int OpenStatus { get; set; }

    /// <summary>
    /// Starts as an empty array rather than null, and is emptied again on reset and whenever
    /// AllParties is true.
    /// </summary>
    [StructuredJsonPath("filters.partyNumbers")]
    public int[] PartyNumbers { get; set; } = Array.Empty<int>();

    [StructuredJsonPath("reportDate")]
    public DateOnly ReportDate { get; set; }

    [StructuredJsonPath("aging.sinceFirstLimit")]
    public int SinceFirstLimit { get; set; }

    [StructuredJsonPath("aging.sinceSecondLimit")]
    public int SinceSecondLimit { get; set; }

    [StructuredJsonPath("aging.afterFirstLimit")]
    public int AfterFirstLimit { get; set; }

    [StructuredJsonPath("aging.afterSecondLimit")]
    public int AfterSecondLimit { get; set; }

    [StructuredJsonPath("sorting.invoiceOrder")]
    public int InvoiceOrder { get; set; }

    [StructuredJsonPath("filters.includeInvoicesInPaymentRun")]
    public bool InclInvoiceInPaymentRun { get; set; }

    [StructuredJsonPath("formatting.newPagePerParty")]
    public bool NewPagePerParty { get; set; }

    [StructuredJsonPath("display.showRecap")]
    public bool ShowRecap { get; set; }

    [StructuredJsonPath("filters.allParties")]
    public bool AllParties { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        // The base defaults are applied first, so the assignments below overwrite anything the
        // base sets for these properties.
        base.OnReset(presetsContext);
        AdditionalTitle = string.Empty;
        AccountFID = -1;
        OpenStatus = 2;
        ReportDate = presetsContext.DateTime.NowDateOnly;
        SinceFirstLimit = 30;
        SinceSecondLimit = 15;
        AfterFirstLimit = 15;
        AfterSecondLimit = 30;
        InvoiceOrder = 2;
        InclInvoiceInPaymentRun = false;
        NewPagePerParty = false;
        ShowRecap = false;
        PartyNumbers = Array.Empty<int>();
        AllParties = true;
    }

    /// <summary>
    /// Works on the dictionary form of the preset, whose keys here match the property names rather
    /// than the JSON paths. Each cast throws if its key is missing or holds another type.
    /// </summary>
    protected override void OnFinalizeDictionary(IDictionary<string, object> presetsDictionary)
    {
        if ((bool)presetsDictionary["AllParties"])
            presetsDictionary["PartyNumbers"] = Array.Empty<int>();
        // Example: NewPagePerParty true with InvoiceOrder 4 ends with InvoiceOrder 2. InvoiceOrder
        // 3, or NewPagePerParty false, leaves the order as it is.
        if ((bool)presetsDictionary["NewPagePerParty"] &&
            (int)presetsDictionary["InvoiceOrder"] == 4)
            presetsDictionary["InvoiceOrder"] = 2;
        // The adjustments come before this call, so the base receives the corrected values.
        base.OnFinalizeDictionary(presetsDictionary);
    }

    protected override void OnMigrateLegacyValues(
        IDictionary<string, object> legacyValues, ILegacyPresetMigrationContext context)
    {
        // Only the party-range migration runs here; the base hook is not called.
        PartyRangeMigration.Apply(legacyValues, context);
    }
}
