/*
 * Reads saved VAT reports, their per-rate group amounts and summed VAT account amounts from the
 * tenant database using Dapper queries over the vat schema. Each public method takes an open
 * connection from the factory and turns the tenant Guid into the internal integer key that the
 * TenantId columns hold. Report rows are mapped into read-model records, and group rows go through
 * VatControlMappers. GetSavedVatReportsBetweenDates builds on the other two report methods: it
 * lists reports in a range, then loads each report's group amounts by id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Dapper;
using System.Linq;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.Services;
using Obbenix.Fa.Vats.Application.Application.Features.VatControl;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.WvTotalVatReport;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;

using VatGroupAmount = Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount;

/// <summary>
/// Query-only finder: no method here writes to the database, and no state changes after
/// construction.
/// </summary>
internal class VatReportFinder : IVatReportFinder
{
    /// <summary>
    /// The connection factory supplies open connections, the VAT and account finders supply lookups
    /// for the final mapping in GetVatAccountAmounts, and the registry turns tenant Guids into
    /// internal ids.
    /// </summary>
    private readonly ITenantDbSqlConnectionFactory _sqlConnectionFactory;
    private readonly IVatFinder _vatFinder;
    private readonly IAccountFinder _accountFinder;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public VatReportFinder(ITenantDbSqlConnectionFactory sqlConnectionFactory, IVatFinder vatFinder, IAccountFinder accountFinder, ITenantDbRegistry tenantDbRegistry)
    {
        _sqlConnectionFactory = sqlConnectionFactory;
        _vatFinder = vatFinder;
        _accountFinder = accountFinder;
        _tenantDbRegistry = tenantDbRegistry;
    }

    private int GetInternalId(System.Guid tenantId) =>
        _tenantDbRegistry.GetTenantRegistration(tenantId).Identity.InternalId;


    /// <summary>
    /// Returns null when no report with this id exists for the tenant, because then the query
    /// yields no rows and the loop never runs.
    /// </summary>
    public async Task<VatReport?> GetVatReportById(System.Guid vatReportId, System.Guid tenantId, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        var internalId = GetInternalId(tenantId);

        // The LEFT JOIN returns one row per group amount, repeating the report columns on each. A
        // report with no group amounts still yields exactly one row, with its G columns all NULL.
        var sql = """
                                SELECT
                                R.[Id] AS [VatReportId],
                                R.[DateFrom],
                                R.[DateUntil],
                                R.[GenerationDate],
                                R.[IsPaymentBased],
                                R.[IsSimplified],
                                R.[IsEmpty],
                                R.[SubtractPreviousVatReports],
                                R.[IsLinkedInvoicePaid],
                                R.[LinkedTransactionId],
                                R.[IsReconciliation],
                                G.[Code],
                                G.[Rate],
                                G.[NetAmount] as NetAmount,
                                G.[VatAmount] as VatAmount
                                FROM [vat].[VatReports] R
                                LEFT JOIN [vat].[VatGroupAmounts] G ON R.[Id] = G.[VatReportId]
                                WHERE R.[TenantId] = @tenantId AND R.[Id] = @vatReportId
                    """;

        var commandDefinition = new CommandDefinition(sql, new { tenantId = internalId, vatReportId }, cancellationToken: cancellationToken);

        var rows = await connection.QueryAsync<dynamic>(commandDefinition);

        VatReport? report = null;

        foreach (var row in rows)
        {
            // The report header is built from the first row only, since every row carries the same
            // report columns.
            if (report == null)
            {
                report = new VatReport(
                    new Domain.Read.VatReportLists.SavedVatReportInfo(
                        row.VatReportId,
                        DateOnly.FromDateTime(row.DateFrom),
                        DateOnly.FromDateTime(row.DateUntil),
                        row.IsReconciliation,
                        row.IsPaymentBased,
                        row.IsSimplified,
                        row.IsEmpty,
                        row.IsLinkedInvoicePaid,
                        row.LinkedTransactionId == null ? null : (System.Guid?)row.LinkedTransactionId,
                        row.SubtractPreviousVatReports,
                        row.GenerationDate),
                    []);
            }
            // A NULL Rate marks the single unmatched row of a report with no groups, so such a
            // report keeps an empty GroupAmounts list instead of gaining one empty entry.
            if (row.Rate != null)
            {
                report.GroupAmounts.Add(VatControlMappers.ToDomainVatGroupAmount(row.Code, row.Rate, row.NetAmount, row.VatAmount));
            }
        }
        return report;
    }

    /// <summary>
    /// Returns only reports lying wholly inside the range: DateFrom must be on or after the start,
    /// and DateUntil on or before the end.
    /// </summary>
    public async Task<IReadOnlyList<SavedVatReportInfo>> GetVatReportsBetweenDates(DateOnly dateFrom, DateOnly dateUntil, System.Guid tenantId, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        var internalId = GetInternalId(tenantId);

        // Ensure that date ranges always include full years.
        if (dateFrom.Year != dateUntil.Year)
        {
            // A range that crosses a year boundary is widened to whole calendar years. For
            // example, 2023-11-01 to 2024-02-29 becomes 2023-01-01 to 2024-12-31. A range inside
            // one year is left as given.
            dateFrom = new DateOnly(dateFrom.Year, 1, 1);
            dateUntil = new DateOnly(dateUntil.Year, 12, 31);
        }

        var sql = """
                                SELECT
                                R.[Id] AS [VatReportId],
                                R.[DateFrom],
                                R.[DateUntil],
                                R.[GenerationDate],
                                R.[IsPaymentBased],
                                R.[IsSimplified],
                                R.[IsEmpty],
                                R.[SubtractPreviousVatReports],
                                R.[IsLinkedInvoicePaid],
                                R.[LinkedTransactionId],
                                R.[IsReconciliation]
                                FROM [vat].[VatReports] R
                                WHERE R.[DateFrom] >= @dateFrom AND R.[DateUntil] <= @dateUntil AND R.[TenantId] = @tenantId
                    """;
        // This adjustment runs after the year widening, so it applies to the already widened
        // bounds.
        dateFrom = SqlDateHelper.ToSqlSafeDateTime(dateFrom);
        dateUntil = SqlDateHelper.ToSqlSafeDateTime(dateUntil);
        // Both bounds are passed as midnight values, so a report whose DateUntil is stored with a
        // time later that day would not match the upper bound.
        var commandDefinition = new CommandDefinition(sql, new { dateFrom = dateFrom.ToDateTime(TimeOnly.MinValue), dateUntil = dateUntil.ToDateTime(TimeOnly.MinValue), tenantId = internalId }, cancellationToken: cancellationToken);

        return (await connection.QueryAsync<dynamic>(commandDefinition)).Select(x => new SavedVatReportInfo(
            x.VatReportId,
            DateOnly.FromDateTime(x.DateFrom),
            DateOnly.FromDateTime(x.DateUntil),
            (bool)x.IsReconciliation,
            (bool)x.IsPaymentBased,
            (bool)x.IsSimplified,
            (bool)x.IsEmpty,
            (bool)x.IsLinkedInvoicePaid,
            (System.Guid?)x.LinkedTransactionId,
            (bool)x.SubtractPreviousVatReports,
            (DateTime)x.GenerationDate)).ToList();
    }

    /// <summary>
    /// Costs one list query plus one GetVatReportById query per report, all run in sequence.
    /// </summary>
    public async Task<IReadOnlyList<SavedVatReport>> GetSavedVatReportsBetweenDates(DateOnly dateFrom, DateOnly dateUntil, System.Guid tenantId, CancellationToken cancellationToken)
    {
        var reportInfos = await GetVatReportsBetweenDates(dateFrom, dateUntil, tenantId, cancellationToken);

        var savedReports = new List<SavedVatReport>(reportInfos.Count);
        foreach (var reportInfo in reportInfos)
        {
            var vatReport = await GetVatReportById(reportInfo.VatReportId, tenantId, cancellationToken);
            // A report listed by the first query but not found by id is left out of the result,
            // not added as an empty entry.
            if (vatReport is not null)
            {
                // The header comes from the list query and the group amounts from the per-id
                // query.
                savedReports.Add(reportInfo.ToDomainSavedVatReport(vatReport.GroupAmounts));
            }
        }

        return savedReports;
    }

    /// <summary>
    /// Returns the raw group rows of every report inside the range, neither merged nor summed.
    /// Unlike GetVatReportsBetweenDates, this method does not widen a multi-year range to whole
    /// years.
    /// </summary>
    public async Task<IReadOnlyList<VatGroupAmount>> GetVatGroupAmountsBetweenDates(DateOnly dateFrom, DateOnly dateUntil, System.Guid tenantId, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        var internalId = GetInternalId(tenantId);

        dateFrom = SqlDateHelper.ToSqlSafeDateTime(dateFrom);
        dateUntil = SqlDateHelper.ToSqlSafeDateTime(dateUntil);

        // The WHERE clause tests columns of R, so group rows without a matching report are
        // filtered out even though the join is a LEFT JOIN.
        var sql = """
                    SELECT
                    G.[Code],
                    G.[Rate],
                     G.[NetAmount] as NetAmount,
                     G.[VatAmount] as VatAmount
                    FROM [vat].[VatGroupAmounts] G
                    LEFT JOIN [vat].[VatReports] R ON R.[Id] = G.[VatReportId]
                    WHERE R.[DateFrom] >= @dateFrom AND R.[DateUntil] <= @dateUntil AND R.[TenantId] = @tenantId
                    """;

        var commandDefinition = new CommandDefinition(sql, new { dateFrom = dateFrom.ToDateTime(TimeOnly.MinValue), dateUntil = dateUntil.ToDateTime(TimeOnly.MinValue), tenantId = internalId }, cancellationToken: cancellationToken);
        // The casts assume Code, Rate, NetAmount and VatAmount come back as string and decimal
        // values.
        return (await connection.QueryAsync<dynamic>(commandDefinition)).Select(x => VatControlMappers.ToDomainVatGroupAmount((string)x.Code, (decimal)x.Rate, (decimal)x.NetAmount, (decimal)x.VatAmount)).ToList();
    }

    /// <summary>
    /// Sums VAT summary amounts per VAT code, rate, quote, acquisition flag, account and day, then
    /// maps each sum using the tenant's VAT codes and accounts.
    /// </summary>
    public async Task<IReadOnlyList<VatAccountAmount>> GetVatAccountAmounts(System.Guid tenantId,
                                                                            DateOnly dateFrom, DateOnly dateUntil,
                                                                            bool paymentBased, CancellationToken cancellationToken)
    {
        var connection = _sqlConnectionFactory.GetOpenConnection();
        var internalId = GetInternalId(tenantId);

        // Unlike the report queries, this filter uses the summary's single Date column with
        // BETWEEN, which includes both ends.
        var dateOnlySelectorFrom = SqlDateHelper.ToSqlSafeDateTime(dateFrom).ToDateTime(TimeOnly.MinValue);
        var dateOnlySelectorUntil = SqlDateHelper.ToSqlSafeDateTime(dateUntil).ToDateTime(TimeOnly.MinValue);
        // The chosen type is the one the query excludes. Payment-based reporting passes
        // InvoiceAmount, so invoice-amount rows drop out. Otherwise PaymentAmount rows drop out.
        var selectedAmountType = paymentBased ? AmountType.InvoiceAmount.Id : AmountType.PaymentAmount.Id;

        // Several summary rows can share a group key. Their amounts are added together, and the
        // latest ModifyDate among them is kept.
        const string sql = """
                                SELECT VatId,
                                        AccountId,
                                        VatRate,
                                        VatQuote,
                                        IsAcquisitionVat,
                                        Date as Date,
                                        MAX(ModifyDate) as ModifyDate,
                                        SUM(NetAmount) as NetAmount,
                                        SUM(NetFcAmount) as NetFcAmount,
                                        SUM(VatAmount) as VatAmount,
                                        SUM(VatFcAmount) as VatFcAmount
                                FROM [vat].VatSummaries as VatSummary
                                WHERE tenantId = @tenantId AND date BETWEEN @dateFrom AND @dateUntil AND amountType != @amountType
                                GROUP BY VatSummary.VatId, VatSummary.VatRate, VatSummary.VatQuote, VatSummary.IsAcquisitionVat, VatSummary.AccountId, VatSummary.Date
            """;

        var parameters = new
        {
            tenantId = internalId,
            dateFrom = dateOnlySelectorFrom,
            dateUntil = dateOnlySelectorUntil,
            amountType = selectedAmountType
        };

        var commandDefinition = new CommandDefinition(sql, parameters, cancellationToken: cancellationToken);

        var rows = (await connection.QueryAsync<VatAccountAmountRow>(commandDefinition)).ToList();
        // Returning early skips loading the VAT and account lists when there is nothing to map.
        if (rows.Count == 0)
        {
            return [];
        }

        var vats = await _vatFinder.GetVats(tenantId, cancellationToken);
        var accounts = await _accountFinder.GetAccounts(tenantId, cancellationToken);

        // ToDictionary throws if two VAT codes, or two accounts, share an Id.
        var vatsById = vats.ToDictionary(x => x.Id);
        var accountsById = accounts.ToDictionary(x => x.Id);

        // Each row is resolved against both lookups by its VatId and AccountId, and one domain
        // amount is produced per grouped row.
        return rows.Select(x => x.ToDomainVatAccountAmount(accountsById, vatsById)).ToList();
    }
}
