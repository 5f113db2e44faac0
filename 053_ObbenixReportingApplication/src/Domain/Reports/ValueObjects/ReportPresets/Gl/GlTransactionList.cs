/*
 * Holds the saved options for a general-ledger transaction list report, each property tagged with
 * the dotted path it is stored under. OnReset first runs the base reset, then sets the period to
 * the current fiscal year, clears the extra title and sets the transaction type filter to -1.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Gl;

internal class GlTransactionList : BaseReportPresets
{
    [StructuredJsonPath("period.dateFrom")] public DateOnly DateFrom { get; set; }
    [StructuredJsonPath("period.dateTo")] public DateOnly DateUntil { get; set; }
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;
    [StructuredJsonPath("filters.transactionTypeId")] public int TransactionTypeFID { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // Both ends of the period come from the same fiscal year in the presets context, so after
        // a reset the report covers that whole year.
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        AdditionalTitle = String.Empty;
        TransactionTypeFID = -1;
    }
}
