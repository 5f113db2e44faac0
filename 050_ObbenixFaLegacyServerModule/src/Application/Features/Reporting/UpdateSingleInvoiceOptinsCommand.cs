/*
 * Handles a MediatR command that saves one tenant's single-invoice print preview options and
 * report titles through a TzDBManager built on the injected TzNetClient. The tenant's client
 * record is looked up first, and its ID is the value each filter compares against. The handler
 * runs four steps in order on the same manager: update five option flags, delete the existing
 * report title rows, read the tenant's language IDs, then insert one title row per requested title
 * whose language was found. Each step's result goes through ThrowExceptionIfError before the next
 * step begins.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Immutable;
using System.Diagnostics.Metrics;
using System.Dynamic;
using System.Numerics;
using System.Text.Json.Serialization;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using JalraRex;
using IxtaVik;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting
{
    public sealed class UpdateSingleInvoiceOptinsCommandCommandHandler
            : IRequestHandler<UpdateSingleInvoiceOptinsCommand, Unit>
    {
        private TzNetClient netClient;

        public UpdateSingleInvoiceOptinsCommandCommandHandler(TzNetClient netClient)
        {
            this.netClient = netClient;
        }

        /// <summary>
        /// All work runs synchronously on the calling thread, and the returned task is already
        /// complete.
        /// </summary>
        public Task<Unit> Handle(UpdateSingleInvoiceOptinsCommand request, CancellationToken cancellationToken)
        {
            // One manager instance is reused for every step, so Table and the field sets are
            // reassigned before each database call.
            var dbm = new TzDBManager(netClient);

            // The filters below compare against client.ID, not against the TenantId Guid from the
            // request.
            var client = netClient.sqlHelper.ClientCache.FindClient(request.TenantId);

            dbm.Table = TzTable.fNetDocPrintPreviewOptions;

            // Values are only staged in DataRow here and reach the table when dbUpdate runs below.
            dbm.DataRow[TzIsDefaultFilter.InclSenderAddressIR].Value = request.SingleInvoiceOptions.InclSenderAddressIR;
            dbm.DataRow[TzIsDefaultFilter.IsLeftPositionIR].Value = request.SingleInvoiceOptions.IsLeftPositionIR;
            dbm.DataRow[TzIsDefaultFilter.IsVATIncludedIR].Value = request.SingleInvoiceOptions.IsVATIncludedIR;
            dbm.DataRow[TzIsDefaultFilter.UseVATIR].Value = request.SingleInvoiceOptions.UseVATIR;
            dbm.DataRow[TzIsDefaultFilter.UseTotalRow1IR].Value = request.SingleInvoiceOptions.UseTotalRow1IR;

            dbm.Criteria.Add(TzIsDefaultFilter.DefAppID, TzSQLOperator.OP_Equal, client.ID);

            // Starting from Empty, the OR of flags names the same five fields assigned above, so
            // the update's field set matches the staged values.
            dbm.UpdFlt = dbm.UpdFlt.Empty |
                         TzIsDefaultFilter.InclSenderAddressIR |
                         TzIsDefaultFilter.IsLeftPositionIR |
                         TzIsDefaultFilter.IsVATIncludedIR |
                         TzIsDefaultFilter.UseTotalRow1IR |
                         TzIsDefaultFilter.UseVATIR;

            dbm.dbUpdate().ThrowExceptionIfError();

            // Existing title rows are removed before new ones are inserted, so the saved titles
            // replace the old ones instead of being merged with them.
            dbm.Table = TzTable.fNetDocPrintPreviewReportTitles;

            dbm.Criteria.Add(TzReportTitleFrnFilter.PrintOptionsID, TzSQLOperator.OP_Equal, client.ID);
            dbm.dbDelete().ThrowExceptionIfError();

            // Only the ID column is selected, because the languages found decide which requested
            // titles get stored.
            dbm.Table = TzTable.qx_NetLanguageFind;
            dbm.SelFlt = dbm.SelFlt.Empty | TzLanguageFilter.ID;

            dbm.Criteria.Add(TzLanguageFilter.DefAppID, TzSQLOperator.OP_Equal, client.ID);

            dbm.dbSelect(out TzDataTable dt).ThrowExceptionIfError();

            // A lookup keyed by ID serves as a membership test, and duplicate IDs in the result do
            // no harm. Example: for rows with IDs 1 and 2 and titles for languages 1 and 3, only
            // the title for language 1 is stored.
            var langLookup = dt.Rows.ToLookup(x => x.ID);

            foreach (var reportTitle in request.SingleInvoiceOptions.ReportTitles)
            {
                // Titles with an unknown language ID are skipped without any error, while two
                // titles with the same known LanguageId are both inserted.
                if (langLookup.Contains(reportTitle.LanguageId))
                {
                    // Table is set again inside the loop because the select above switched it to
                    // the language query.
                    dbm.Table = TzTable.fNetDocPrintPreviewReportTitles;

                    dbm.DataRow[TzReportTitleFilter.LanguageID].Value = reportTitle.LanguageId;
                    dbm.DataRow[TzReportTitleFilter.Amount].Value = reportTitle.Amount;
                    dbm.DataRow[TzReportTitleFilter.BankInfo].Value = reportTitle.BankInfo;
                    dbm.DataRow[TzReportTitleFilter.Body].Value = reportTitle.Body;
                    dbm.DataRow[TzReportTitleFilter.CreditNoteBody].Value = reportTitle.CreditNoteBody;
                    dbm.DataRow[TzReportTitleFilter.CreditNoteTitle].Value = reportTitle.CreditNoteTitle;
                    dbm.DataRow[TzReportTitleFilter.CustomerNum].Value = reportTitle.CustomerNum;
                    dbm.DataRow[TzReportTitleFilter.Description].Value = reportTitle.Description;
                    dbm.DataRow[TzReportTitleFilter.Footer].Value = reportTitle.Footer;
                    dbm.DataRow[TzReportTitleFilter.InvoiceTitle].Value = reportTitle.InvoiceTitle;
                    dbm.DataRow[TzReportTitleFilter.PaymentConditionRow].Value = reportTitle.PaymentConditionRow;
                    dbm.DataRow[TzReportTitleFilter.Remarks].Value = reportTitle.Remarks;
                    dbm.DataRow[TzReportTitleFilter.Subtotal].Value = reportTitle.Subtotal;
                    dbm.DataRow[TzReportTitleFilter.TotalRow1].Value = reportTitle.TotalRow1;
                    dbm.DataRow[TzReportTitleFilter.TotalRow2].Value = reportTitle.TotalRow2;
                    dbm.DataRow[TzReportTitleFilter.VatAmount].Value = reportTitle.VatAmount;
                    dbm.DataRow[TzReportTitleFilter.VatNum].Value = reportTitle.VatNum;

                    dbm.dbInsert().ThrowExceptionIfError();
                }
            }

            return Task.FromResult(Unit.Value);
        }
    }

    /// <summary>
    /// The boolean flags map one to one onto the option fields written by the handler. ReportTitles
    /// may be empty, in which case the old titles are deleted and none are added.
    /// </summary>
    public record SingleInvoiceOptions(bool IsLeftPositionIR,
                                       bool UseTotalRow1IR,
                                       bool InclSenderAddressIR,
                                       bool IsVATIncludedIR,
                                       bool UseVATIR,
                                       IReadOnlyList<ReportTitle> ReportTitles);

    public record ReportTitle(int LanguageId,
                              string Amount,
                              string BankInfo,
                              string Body,
                              string CreditNoteBody,
                              string CreditNoteTitle,
                              string CustomerNum,
                              string Description,
                              string Footer,
                              string InvoiceTitle,
                              string PaymentConditionRow,
                              string Remarks,
                              string Subtotal,
                              string TotalRow1,
                              string TotalRow2,
                              string VatAmount,
                              string VatNum);

    /// <summary>
    /// TenantId is passed to TenantCommandBase, and the handler also uses it to find the client
    /// record.
    /// </summary>
    public record UpdateSingleInvoiceOptinsCommand(Guid TenantId, SingleInvoiceOptions SingleInvoiceOptions) : TenantCommandBase<Unit>(TenantId), INetClientCommand
    {

    }
}
