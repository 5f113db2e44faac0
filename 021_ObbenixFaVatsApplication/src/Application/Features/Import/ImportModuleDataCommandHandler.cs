/*
 * Imports VAT reports for the current tenant from a DataSet. Each row of the VatReports table
 * first deletes any stored reports with the same period and reconciliation flag. The row is then
 * rebuilt as a new report together with its group amounts from the VatGroupAmounts table. Report
 * ids and linked transaction ids are translated through the command's ImportedIds dictionaries.
 * The handler only tracks removals and additions on the context and never calls SaveChanges
 * itself.
 */
using MediatR;
using Microsoft.EntityFrameworkCore;
using System.Data;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Features.Import;

public sealed class ImportModuleDataCommandHandler : IRequestHandler<ImportModuleDataCommand, Unit>
{
    private VatDbContext context;
    private ICurrentTenantIdentityAccessor currentTenantIdentityAccessor;

    public ImportModuleDataCommandHandler(VatDbContext context, ICurrentTenantIdentityAccessor currentTenantIdentityAccessor)
    {
        this.context = context;
        this.currentTenantIdentityAccessor = currentTenantIdentityAccessor;
    }

    public async Task<Unit> Handle(ImportModuleDataCommand request, CancellationToken cancellationToken)
    {
        // The tenant comes from the ambient accessor, not from the request, so it must be set
        // before this handler runs.
        TenantId tenantId = TenantId.Of(currentTenantIdentityAccessor.TenantIdentity.InternalId);
        DataTable? table = request.ds.Tables["VatReports"];

        // A data set without a VatReports table imports nothing and raises no error.
        if (table is null)
        {
            return Unit.Value;
        }
        foreach (DataRow dr in table.Rows)
        {
            var dateFrom = Date.Of((DateTime)dr["DateFrom"]);
            var dateUntil = Date.Of((DateTime)dr["DateUntil"]);
            bool isReconciliation = (bool)dr["IsReconciliation"];

            // Matching uses the tenant, both dates and the reconciliation flag. Every match is
            // removed so that the imported row replaces it.
            var existingReports = await context.VatReports
                                    .Where(x => x.TenantId == tenantId &&
                                                  x.DateFrom == dateFrom &&
                                                  x.DateUntil == dateUntil &&
                                                  x.IsReconciliation == isReconciliation)
                                    .ToListAsync(cancellationToken);

            if (existingReports.Any())
            {
                context.VatReports.RemoveRange(existingReports);
            }

            // Group rows are linked by the report's old Id, which is passed as a quoted string in
            // a DataTable.Select filter. For example, two VatGroupAmounts rows whose vatReportId
            // equals this row's Id yield two VatGroupAmount entries. A missing table yields an
            // empty list.
            var groups = (request.ds.Tables["VatGroupAmounts"]?.Select($"vatReportId = '{dr["Id"]}'") ?? [])
                          .Select(drGroup => new VatGroupAmount(
                              code: (string)drGroup["Code"],
                              rate: (decimal)drGroup["Rate"],
                              amount: new Amount(
                                  netAmount: new CurrencyAmount((decimal)drGroup["NetAmount"], (decimal)drGroup["NetFcAmount"]),
                                  vatAmount: new CurrencyAmount((decimal)drGroup["VatAmount"], (decimal)drGroup["VatFcAmount"]))))
                          .ToList();

            var id = (Guid)dr["Id"];
            // If the old report Id is not in the dictionary, reportId is passed as null.
            var newVatReportId = request.ImportedIds.VatReportIds.TryGetValue(id, out var val) ? val : (Guid?)null;

            // Optional columns are checked with Columns.Contains, so data sets lacking them still
            // import. A missing column becomes null here.
            Guid? linkedTransactionId = dr.Table.Columns.Contains("LinkedTransactionId")
                ? dr.Field<Guid?>("LinkedTransactionId")
                : null;
            Guid? newLinkedTransactionId = null;
            // A linked transaction id that has no entry in TransactionIds is dropped, leaving the
            // link null.
            if (linkedTransactionId.HasValue &&
                request.ImportedIds.TransactionIds.TryGetValue(linkedTransactionId.Value, out var txVal))
            {
                newLinkedTransactionId = txVal;
            }

            // This is true only when the column exists and holds true; a missing column or a null
            // value gives false.
            bool isLinkedInvoicePaid = dr.Table.Columns.Contains("IsLinkedInvoicePaid") && dr.Field<bool?>("IsLinkedInvoicePaid") == true;

            var vatReport = VatReport.Import(
                dateFrom,
                dateUntil,
                (bool)dr["IsPaymentBased"],
                (bool)dr["IsSimplified"],
                dr.Table.Columns.Contains("SubtractPreviousVatReports") ? dr.Field<bool>("SubtractPreviousVatReports") : false,
                isReconciliation,
                tenantId,
                groups,
                (DateTime)dr["GenerationDate"],
                reportId: newVatReportId,
                linkedTransactionId: newLinkedTransactionId,
                isLinkedInvoicePaid: isLinkedInvoicePaid);

            // Add only tracks the new report on the context; nothing is written here.
            context.VatReports.Add(vatReport);
        }

        return Unit.Value;
    }
}
