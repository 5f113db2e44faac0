/*
 * Queues VAT summary creations and updates keyed by their VatReference, and loads the current
 * tenant's existing summaries for a set of references. Loading reduces the references to distinct
 * filtering keys and sends them as a table-valued parameter to raw SQL. It then rebuilds domain
 * summaries and returns them indexed by reference. CreateModels overrides the base mapping so that
 * every model carries the current tenant id, and the merge key is the tenant plus the summary id.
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

internal class VatSummaryRepository : BulkChangeRepository<VatReference, VatSummary, VatSummaryModel>,
    IVatSummaryRepository
{
    private VatDbContext _context;
    private ICurrentTenantIdentityAccessor _currentTenantIdentityAccessor;

    public VatSummaryRepository(VatDbContext context, ICurrentTenantIdentityAccessor currentTenantIdentityAccessor) : base(context)
    {
        _context = context;
        _currentTenantIdentityAccessor = currentTenantIdentityAccessor;
    }

    /// <summary>
    /// Rows are matched by tenant and stored summary id, not by the full reference used as the key
    /// of the queued collections.
    /// </summary>
    protected override List<string> MergeKeyProperties => ["TenantId", "Id"];

    public void Update(VatSummary vatSummary)
    {
        var id = vatSummary.Reference;
        // Assigning through the indexer means a later update for the same reference replaces the
        // earlier queued one instead of adding a second entry.
        UpdatedEntities[id] = vatSummary;
    }

    public void Create(VatSummary vatSummary)
    {
        var reference = vatSummary.Reference;
        // As with updates, a second create for the same reference overwrites the first queued
        // summary.
        CreatedEntities[reference] = vatSummary;
    }
    protected override IList<VatSummaryModel> CreateModels(IEnumerable<VatSummary> entities)
    {
        // The tenant is read once and applied to every model built by the base mapping, overriding
        // whatever tenant the mapping produced.
        var tenantId = TenantId.Of(_currentTenantIdentityAccessor.TenantIdentity.InternalId);

        var models = base.CreateModels(entities);
        
        foreach (var model in models)
        {
            model.TenantId = tenantId;
        }

        return models;
    }
    public async Task<Dictionary<VatReference, VatSummary>> GetByReferences(
        IEnumerable<VatReference> ids,
        CancellationToken cancellationToken)
    {
        // Empty input returns an empty dictionary without querying.
        if (!ids.Any())
            return [];

        var tenantInternalId = _currentTenantIdentityAccessor.TenantIdentity.InternalId;
        var tenantId = TenantId.Of(tenantInternalId);

        // Distinct drops keys that compare equal under the key type's own equality, so a reference
        // requested twice is joined only once.
        var keys = ids
            .Select(id => new VatSummaryFilteringKey
            {
                TenantId = tenantInternalId,
                VatId = id.Vat.Id,
                VatRate = id.Vat.Rate,
                VatQuote = id.Vat.Quote,
                IsAcquisitionVat = id.Acquisition.Value,
                AccountId = id.Account.Id,
                AmountTypeId = id.AmountType.Id,
                Date = id.Date.Value
            }).Distinct().ToList();

        List<VatSummaryModel> summaries;
        if (keys.Count == 0)
        {
            summaries = [];
        }
        else
        {
            var dataTable = CreateVatSummaryFilteringKeysDataTable(keys);

            // The DataTable columns are bound to the table type by position. Note that the amount
            // type column is named AmountTypeId here but matched against the AmountType column in
            // the query.
            var vatSummaryKeysParameter = new SqlParameter("@VatSummaryKeys", dataTable)
            {
                SqlDbType = SqlDbType.Structured,
                TypeName = "vat.VatSummaryFilteringKeyType"
            };

            var tenantIdParameter = new SqlParameter("@TenantId", tenantInternalId);

            // The tenant is filtered twice, once through the key rows and once through @TenantId.
            // A row must match all eight key columns, including the exact rate, quote and date, to
            // be returned.
            var sql = @"SELECT s.*
FROM [vat].[VatSummaries] s WITH (NOLOCK)
INNER JOIN @VatSummaryKeys k
        ON s.TenantId   = k.TenantId
       AND s.VatId      = k.VatId
       AND s.VatRate    = k.VatRate
       AND s.VatQuote   = k.VatQuote
       AND s.IsAcquisitionVat   = k.IsAcquisitionVat
       AND s.AccountId  = k.AccountId
       AND s.AmountType = k.AmountTypeId
       AND s.[Date]     = k.[Date]
WHERE s.TenantId = @TenantId";

            summaries = await _context.VatSummaries
                .FromSqlRaw(sql, vatSummaryKeysParameter, tenantIdParameter)
                .AsNoTracking()
                .ToListAsync(cancellationToken);
        }

        // ToDictionary throws if two returned rows produce the same reference, so the code relies
        // on there being at most one stored summary per reference and tenant.
        return summaries
            .Select(m => ToDomain(m, tenantId))
            .ToDictionary(s => s.Reference, s => s);
    }

    #region Private

    /// <summary>
    /// Rebuilds the reference from the row's columns but uses the tenant passed in rather than the
    /// row's own TenantId, then pairs the net and VAT amounts with their foreign-currency
    /// counterparts.
    /// </summary>
    private static VatSummary ToDomain(VatSummaryModel model, TenantId tenantId)
    {
        var reference = new VatReference(
            tenantId,
            VatId.Of(model.VatId, model.VatRate, model.VatQuote),
            new AccountId(model.AccountId),
            new Date(model.Date),
            AmountType.Of(model.AmountType),
            new Acquisition(model.IsAcquisitionVat)
        );

        return VatSummary.Of(
            new VatSummaryId(model.Id),
            reference,
            new Amount(
                new CurrencyAmount(model.NetAmount, model.NetFcAmount),
                new CurrencyAmount(model.VatAmount, model.VatFcAmount)),
            new ModifyDate(model.ModifyDate));
    }

    /// <summary>
    /// Column order and types mirror the table type named in the query. Rate and quote are decimal
    /// so they compare exactly with the stored values.
    /// </summary>
    private static DataTable CreateVatSummaryFilteringKeysDataTable(IEnumerable<VatSummaryFilteringKey> keys)
    {
        var table = new DataTable();

        table.Columns.Add("TenantId", typeof(int));
        table.Columns.Add("VatId", typeof(int));
        table.Columns.Add("VatRate", typeof(decimal));
        table.Columns.Add("VatQuote", typeof(decimal));
        table.Columns.Add("IsAcquisitionVat", typeof(bool));
        table.Columns.Add("AccountId", typeof(int));
        table.Columns.Add("AmountTypeId", typeof(int));
        table.Columns.Add("Date", typeof(DateTime));

        foreach (var key in keys)
        {
            table.Rows.Add(
                key.TenantId,
                key.VatId,
                key.VatRate,
                key.VatQuote,
                key.IsAcquisitionVat,
                key.AccountId,
                key.AmountTypeId,
                key.Date.ToDateTime(TimeOnly.MinValue)
            );
        }

        return table;
    }

    #endregion
}
