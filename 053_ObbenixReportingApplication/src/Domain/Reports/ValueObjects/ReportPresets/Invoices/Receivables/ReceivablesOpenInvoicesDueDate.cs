/*
 * Holds the settings for the receivables open-invoices-by-due-date report. It repeats the
 * OpenInvoices field set but derives from BaseReportPresets directly, so it has no payment-run
 * switch, no recap switch and no legacy migration. OnReset fills the same defaults as
 * OpenInvoices, with the report date taken from the context's current date. OnFinalizeDictionary
 * empties the party list when all parties are selected and turns invoice order 4 into 2 when a new
 * page per party is requested, then hands the dictionary to the base.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesOpenInvoicesDueDate : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    [StructuredJsonPath("accountId")]
    public int AccountFID { get; set; }

    [StructuredJsonPath("filters.openStatus")]
    public int OpenStatus { get; set; }

    /// <summary>
    /// Starts as an empty array rather than null.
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

    [StructuredJsonPath("formatting.newPagePerParty")]
    public bool NewPagePerParty { get; set; }

    [StructuredJsonPath("filters.allParties")]
    public bool AllParties { get; set; }

    /// <summary>
    /// These defaults match those in OpenInvoices but are kept separately, so changing one class
    /// does not change the other.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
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
        NewPagePerParty = false;
        PartyNumbers = Array.Empty<int>();
        AllParties = true;
    }

    protected override void OnFinalizeDictionary(IDictionary<string, object> presetsDictionary)
    {
        // Each cast throws if its key is missing or holds another type.
        if ((bool)presetsDictionary["AllParties"])
            presetsDictionary["PartyNumbers"] = Array.Empty<int>();
        // Example: NewPagePerParty true and InvoiceOrder 4 gives 2; any other order, or
        // NewPagePerParty false, stays unchanged.
        if ((bool)presetsDictionary["NewPagePerParty"] &&
            (int)presetsDictionary["InvoiceOrder"] == 4)
            presetsDictionary["InvoiceOrder"] = 2;
        base.OnFinalizeDictionary(presetsDictionary);
    }
}
