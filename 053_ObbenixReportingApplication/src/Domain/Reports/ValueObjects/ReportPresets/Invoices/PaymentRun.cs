/*
 * Holds the shared settings for payment-run reports, each property bound to a structured JSON
 * path. OnReset sets the period to the current fiscal year, selects all payments and shows only
 * unconfirmed runs. OnFinalizeDictionary empties the payment ID list whenever all payments are
 * selected, so an old selection is not passed on together with the all-payments flag.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices;

internal abstract class PaymentRun : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    [StructuredJsonPath("filters.paymentIds")]
    public int[] paymentIDs { get; set; } = Array.Empty<int>();

    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }

    [StructuredJsonPath("display.showRecap")]
    public bool ShowRecap { get; set; }

    [StructuredJsonPath("filters.onlyNotConfirmed")]
    public bool OnlyNotConfirmed { get; set; }

    [StructuredJsonPath("filters.allPayments")]
    public bool AllPayments { get; set; }

    [StructuredJsonPath("formatting.newPagePerPaymentRun")]
    public bool NewPagePerPaymentRun { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        AdditionalTitle = string.Empty;
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        ShowRecap = false;
        OnlyNotConfirmed = true;
        NewPagePerPaymentRun = false;
        paymentIDs = Array.Empty<int>();
        AllPayments = true;
    }

    protected override void OnFinalizeDictionary(IDictionary<string, object> presetsDictionary)
    {
        // This runs before the base call, so the base sees the emptied list. The key is the
        // property name paymentIDs, and the cast throws if AllPayments is missing.
        if ((bool)presetsDictionary["AllPayments"])
            presetsDictionary["paymentIDs"] = Array.Empty<int>();
        base.OnFinalizeDictionary(presetsDictionary);
    }
}
