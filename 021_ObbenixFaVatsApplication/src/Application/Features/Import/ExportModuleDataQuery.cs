/*
 * Exports the current tenant's VAT reports and their VAT group amounts into a DataSet with two
 * tables. The handler opens a tenant connection and runs a two-statement batch. Both statements
 * filter by the tenant's internal id and by an optional cutoff on DateUntil, and their result sets
 * are loaded into named tables. When a new tenant is being created from a template, it returns an
 * empty DataSet without querying.
 */
using System.Data;
using Dapper;
using MediatR;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.Import;

public record ExporModuleDataQuery(DateTime? MandalinkDateUntil = null, bool NewTenantFromTemplate = false)
    : QueryBase<DataSet>;

internal sealed class ExporModuleDataQueryHandler : IRequestHandler<ExporModuleDataQuery, DataSet>
{
    #region Private fields

    private ITenantDbSqlConnectionFactory _tenantDbSqlConnectionFactory;

    private ICurrentTenantIdentityAccessor accessor;

    #endregion

    #region Constructor

    public ExporModuleDataQueryHandler(ITenantDbSqlConnectionFactory tenantDbSqlConnectionFactory,
        ICurrentTenantIdentityAccessor accessor)
    {
        this._tenantDbSqlConnectionFactory = tenantDbSqlConnectionFactory;
        this.accessor = accessor;
    }

    #endregion

    public async Task<DataSet> Handle(ExporModuleDataQuery request, CancellationToken cancellationToken)
    {
        // The returned DataSet has no tables at all, so consumers get neither a "VatReports" nor a
        // "VatGroupAmounts" table in this case.
        if (request.NewTenantFromTemplate)
        {
            return new DataSet();
        }

        using var connection = _tenantDbSqlConnectionFactory.GetOpenConnection();
        // The second statement applies the same tenant and cutoff filter through its join on the
        // reports, so every group amount row belongs to an exported report. A null
        // MandalinkDateUntil disables the cutoff. With a cutoff of 31 March, a report ending 31
        // March is kept and one ending 30 April is dropped.
        using var reader = await connection.ExecuteReaderAsync(
            """
             SELECT  Id,
              DateFrom,
              DateUntil,
              IsPaymentBased,
              IsSimplified,
              SubtractPreviousVatReports,
              GenerationDate,
              IsReconciliation,
              LinkedTransactionId,
              IsLinkedInvoicePaid
             FROM [vat].[VatReports]
             WHERE TenantId = @TenantId
              AND (@Cutoff IS NULL OR DateUntil <= @Cutoff);

             SELECT
              g.[VatReportId],
              g.[Code],
              g.[NetAmount],
              g.[NetFcAmount],
              g.[VatAmount],
              g.[VatFcAmount],
              g.[Rate]
             FROM [vat].[VatGroupAmounts] g
             INNER JOIN [vat].[VatReports] r ON g.VatReportId = r.Id
             WHERE r.TenantId = @TenantId
              AND (@Cutoff IS NULL OR r.DateUntil <= @Cutoff);
             """,
            new
            {
                TenantId = accessor.TenantIdentity.InternalId,
                Cutoff = request.MandalinkDateUntil
            });
        var ds = new DataSet();
        // Table names are assigned in result-set order, so the first SELECT fills VatReports and
        // the second fills VatGroupAmounts; swapping the statements would swap the tables.
        ds.Load(reader, LoadOption.OverwriteChanges, ["VatReports", "VatGroupAmounts"]);

        return ds;
    }
}
