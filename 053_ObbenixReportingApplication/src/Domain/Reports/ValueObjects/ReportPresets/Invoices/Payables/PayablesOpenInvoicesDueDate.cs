/*
 * Holds options for a payables open-invoices-by-due-date report: account, open status, report
 * date, four aging limits, sort order, authorization filters and party selection. OnReset sets the
 * defaults, taking the report date from the context's clock. OnFinalizeDictionary edits the
 * flattened values before the base finalization runs. It empties the party list when all parties
 * are selected, and it replaces invoice order 4 with 2 when a new page per party is requested.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class PayablesOpenInvoicesDueDate : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("accountId")] public int AccountFID { get; set; }
    [StructuredJsonPath("filters.openStatus")] public int OpenStatus { get; set; }
    [StructuredJsonPath("reportDate")] public DateOnly ReportDate { get; set; }

    // age
    [StructuredJsonPath("aging.sinceFirstLimit")] public int SinceFirstLimit { get; set; }
    [StructuredJsonPath("aging.sinceSecondLimit")] public int SinceSecondLimit { get; set; }
    [StructuredJsonPath("aging.afterFirstLimit")] public int AfterFirstLimit { get; set; }
    [StructuredJsonPath("aging.afterSecondLimit")] public int AfterSecondLimit { get; set; }

    // sorting, printing
    [StructuredJsonPath("sorting.invoiceOrder")] public int InvoiceOrder { get; set; }
    [StructuredJsonPath("formatting.newPagePerParty")] public Boolean NewPagePerParty { get; set; }

    // authorization
    [StructuredJsonPath("authorization.includeNotAuthorized")] public bool InclNotAuthorized { get; set; }
    [StructuredJsonPath("authorization.onlyNotAuthorized")] public bool OnlyNotAuthorized { get; set; }

    [StructuredJsonPath("display.showRecap")] public Boolean ShowRecap { get; set; }

    // filters
    [StructuredJsonPath("filters.partyNumbers")] public int[] PartyNumbers { get; set; } = [];
    [StructuredJsonPath("filters.allParties")] public Boolean AllParties { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        AdditionalTitle = String.Empty;
        // The account resets to -1, and OpenStatus and InvoiceOrder both reset to 2.
        AccountFID = -1;

        OpenStatus = 2;
        // Uses the clock from the presets context, so each reset takes the date current at that
        // moment.
        ReportDate = presetsContext.DateTime.NowDateOnly;

        // The aging limits reset to 30, 15, 15 and 30: first and second "since" limits, then first
        // and second "after" limits.
        SinceFirstLimit = 30;
        SinceSecondLimit = 15;
        AfterFirstLimit = 15;
        AfterSecondLimit = 30;

        InvoiceOrder = 2;

        OnlyNotAuthorized = false;
        NewPagePerParty = false;
        InclNotAuthorized = false;
        ShowRecap = false;

        PartyNumbers = [];
        // All parties start selected with an empty party list, which matches what
        // OnFinalizeDictionary enforces.
        AllParties = true;
    }

    protected override void OnFinalizeDictionary(IDictionary<String, Object> presetsDictionary)
    {
        // Dictionary keys are built with nameof, so they follow property renames. When AllParties
        // is true, any stored PartyNumbers are discarded.
        if ((Boolean)presetsDictionary[nameof(AllParties)])
        {
            presetsDictionary[nameof(PartyNumbers)] = new Int32[] { };
        }

        // For example, NewPagePerParty true with InvoiceOrder 4 becomes InvoiceOrder 2. With
        // NewPagePerParty false, an order of 4 is kept.
        if ((Boolean)presetsDictionary[nameof(NewPagePerParty)] && (Int32)presetsDictionary[nameof(InvoiceOrder)] == 4)
        {
            presetsDictionary[nameof(InvoiceOrder)] = 2;
        }

        base.OnFinalizeDictionary(presetsDictionary);
    }
}
