/*
 * Queues VAT posting creations and deletions in the change collections inherited from
 * BulkChangeRepository, keyed by the pair of source and linked posting ids. It also loads the
 * current tenant's postings for a set of invoices. Loading turns the invoice numbers and person
 * roles into a table-valued parameter and runs raw SQL that joins postings to their VAT summaries.
 * Each row is then mapped to a domain posting under the tenant taken from the current tenant
 * accessor.
 */
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;
using Obbenix.Fa.Vats.Domain.Write.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Repositories;

internal class VatPostingRepository : BulkChangeRepository<VatPostingReference, VatPosting, VatPostingModel>,
    IVatPostingRepository
{
    private VatDbContext _context;
    private ICurrentTenantIdentityAccessor _currentTenantIdentityAccessor;

    public VatPostingRepository(VatDbContext context, ICurrentTenantIdentityAccessor currentTenantIdentityAccessor) : base(context)
    {
        _context = context;
        _currentTenantIdentityAccessor = currentTenantIdentityAccessor;
    }

    public void Create(VatPosting vatPosting)
    {
        // The key is the source and linked posting ids only, so two postings with the same pair
        // count as the same entry in every change collection.
        var id = new VatPostingReference(vatPosting.SourcePostingId, vatPosting.LinkedPostingId);
        CreatedEntities.Add(id, vatPosting);
    }

    public void Delete(VatPosting vatPosting)
    {
        var id = new VatPostingReference(vatPosting.SourcePostingId, vatPosting.LinkedPostingId);
        // A posting queued for creation under the same ids replaces the stored one, so it is
        // written over it instead of being inserted beside it and then deleted.
        if (CreatedEntities.Remove(id, out var replacement))
        {
            CreatedOrUpdatedEntities.Add(id, replacement);
        }
        else if (!DeletedEntities.TryGetValue(id, out _))
        {
            DeletedEntities.Add(id, vatPosting);
        }
    }

    public async Task<List<VatPosting>> GetPostingsForInvoices(IEnumerable<InvoiceVatSummaryReference> invoiceIds,
        CancellationToken cancellationToken)
    {
        // Empty input returns an empty list without touching the database.
        if (!invoiceIds.Any())
            return [];

        // The tenant comes from the ambient tenant identity, not from the invoice references, so
        // every key row and the SQL filter use the same tenant.
        var tenantInternalId = _currentTenantIdentityAccessor.TenantIdentity.InternalId;
        var tenantId = TenantId.Of(tenantInternalId);

        var keys = invoiceIds.Select(id => new VatInvoiceSummaryFilteringKey
        {
            TenantId = tenantInternalId,
            InvoiceNumber = id.Invoice.Number,
            PersonRole = id.Invoice.PersonRole.Value
        }).ToList();

        if (keys.Count == 0)
            return [];

        var dataTable = CreateVatInvoiceSummaryFilteringKeysDataTable(keys);

        // A DataTable passed as a structured parameter is matched to the named table type by
        // column position, so the column order in the helper must follow that type.
        var invoiceKeysParameter = new SqlParameter("@InvoiceKeys", dataTable)
        {
            SqlDbType = SqlDbType.Structured,
            TypeName = "vat.VatInvoiceSummaryFilteringKeyType"
        };

        var tenantIdParameter = new SqlParameter("@TenantId", tenantInternalId);

        // The join keeps only postings whose summary belongs to @TenantId and whose invoice number
        // and person role match a key row. The keys are not deduplicated, so an invoice listed
        // twice returns its postings twice. NOLOCK reads without shared locks, so uncommitted rows
        // from other transactions can appear.
        var sql = @"SELECT 
    p.SourcePostingId,
    p.LinkedPostingId,
    p.VatSummaryId,
    p.TransactionId,
    p.TransactionDocumentNumber,
    p.Text,
    p.NetAmount,
    p.NetFcAmount,
    p.VatAmount,
    p.VatFcAmount,
    p.DebitCredit,
    p.ModifyDate,
    p.InvoiceNumber,
    p.InvoicePersonRole,
    p.PartyId,
    p.PostingType,
    p.HasDocument,
    p.FreeInvoiceNumber,
    s.TenantId   AS SummaryTenantId,
    s.VatId      AS SummaryVatId,
    s.VatRate    AS SummaryVatRate,
    s.VatQuote   AS SummaryVatQuote,
    s.IsAcquisitionVat   AS SummaryIsVatAquisition,
    s.AccountId  AS SummaryAccountId,
    s.AmountType AS SummaryAmountType,
    s.Date       AS SummaryDate
FROM [vat].[VatPostings] p WITH (NOLOCK)
JOIN [vat].[VatSummaries] s WITH (NOLOCK)
     ON s.Id = p.VatSummaryId
    AND s.TenantId = @TenantId
JOIN @InvoiceKeys k
     ON k.TenantId = s.TenantId
    AND p.InvoiceNumber = k.InvoiceNumber
    AND p.InvoicePersonRole = k.PersonRole;";

        // The rows are read untracked, so the returned domain objects are not watched by the
        // context.
        var results = await _context
            .Set<VatPostingWithSummaryModel>()
            .FromSqlRaw(sql, invoiceKeysParameter, tenantIdParameter)
            .AsNoTracking()
            .ToListAsync(cancellationToken);

        return results.Select(x => x.ToDomain(tenantId)).ToList();
    }

    #region Private

    /// <summary>
    /// Builds one row per key, with columns in the order TenantId, InvoiceNumber, PersonRole, to
    /// fill the table type named in the query.
    /// </summary>
    private static DataTable CreateVatInvoiceSummaryFilteringKeysDataTable(
        IEnumerable<VatInvoiceSummaryFilteringKey> keys)
    {
        var table = new DataTable();

        table.Columns.Add("TenantId", typeof(int));
        table.Columns.Add("InvoiceNumber", typeof(int));
        table.Columns.Add("PersonRole", typeof(int));

        foreach (var key in keys)
        {
            table.Rows.Add(
                key.TenantId,
                key.InvoiceNumber,
                key.PersonRole
            );
        }

        return table;
    }

    #endregion
}
