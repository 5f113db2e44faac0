/*
 * Builds the VAT control list of postings for the current tenant over a date range. The handler
 * runs one Dapper query against the tenant's VAT postings, narrowed by optional account, VAT code
 * and rate filters and ordered by date. It then loads parties, VAT codes, accounts and saved VAT
 * reports up front into dictionaries, so each row is resolved in memory without further queries.
 * Each row becomes a VatPosting carrying computed amounts, control messages and display numbers
 * chosen by the tenant's free-number settings.
 */
using Dapper;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using MediatR;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// MediatR handler that turns a GetVatPostingsQuery into an ordered, read-only list of VatPosting
/// results.
/// </summary>
public sealed class GetVatPostingsQueryHandler(
    IVatFinder vatFinder,
    IAccountFinder accountFinder,
    IExecutionContextAccessor executionContextAccessor,
    ITenantDbSqlConnectionFactory sqlConnectionFactory,
    ITenantService tenantService,
    IVatReportFinder vatReportFinder,
    IStringLocalizer<GetVatPostingsQueryHandler> localizer,
    ICurrentTenantIdentityAccessor accessor,
    ILegacyPartyService legacyPartyService)
    : IRequestHandler<GetVatPostingsQuery, IReadOnlyList<VatPosting>>
{
    private readonly IExecutionContextAccessor _executionContextAccessor = executionContextAccessor;

    public async Task<IReadOnlyList<VatPosting>> Handle(
        GetVatPostingsQuery request,
        CancellationToken cancellationToken)
    {
        // The tenant id from the execution context is used for the service and finder calls. The
        // internal id from the identity accessor is the value bound to @tenantId in SQL.
        var connection = sqlConnectionFactory.GetOpenConnection();
        var tenantId = _executionContextAccessor.TenantId;
        var tenantInternalId = accessor.TenantIdentity.InternalId;

        var tenantInfo = await tenantService.GetTenantInfo(tenantId, cancellationToken);
        var baseCurrency = Currency.Of(tenantInfo.CurrencyCode);

        // Both bounds sit at midnight, and SQL BETWEEN includes both of them.
        var dateFrom = request.DateFrom.ToDateTime(TimeOnly.MinValue);
        var dateUntil = request.DateUntil.ToDateTime(TimeOnly.MinValue);

        // Rows whose amountType equals this id are excluded. Payment-based tenants drop
        // invoice-amount rows, and all other tenants drop payment-amount rows.
        var amountTypeFilter = tenantInfo.VatPaymentBased
            ? AmountType.InvoiceAmount.Id
            : AmountType.PaymentAmount.Id;

        const string selectBase = """
                                SELECT VatId,
                                        Date,
                                        VatPostings.ValueDate,
                                        TransactionId,
                                        VatPostings.SourcePostingId as PostingId,
                                        TransactionDocumentNumber as DocumentNumber,
                                         CASE WHEN VatPostings.InvoiceNumber > 0 THEN VatPostings.InvoiceNumber ELSE NULL END as InvoiceNumber,
                                         AccountId,
                                         VatSummary.IsAcquisitionVat AS IsAcquisitionVat,
                                        VatRate,
                                        VatQuote,
                                        Text,
                                         VatPostings.PartyId,
                                         NULLIF(VatPostings.FreeInvoiceNumber, '') as FreeInvoiceNumber,
                                        VatPostings.InvoicePersonRole,
                                        VatPostings.NetAmount,
                                        VatPostings.NetFcAmount,
                                        VatPostings.VatAmount,
                                        VatPostings.VatFcAmount,
                                        VatPostings.DebitCredit as IsDebit,
                                        VatPostings.ModifyDate,
                                        VatPostings.HasDocument
                                FROM [vat].VatPostings as VatPostings
                                LEFT JOIN [vat].VatSummaries VatSummary ON VatSummary.Id = VatSummaryId
                                WHERE VatSummary.tenantId = @tenantId AND date BETWEEN @dateFrom AND @dateUntil AND amountType != @amountType
                                """;

        var queryText = selectBase;

        // Each filter clause is appended only when its list is non-empty, so an empty list means
        // no filtering on that column. Dapper expands the IN parameters from the list values.
        if (request.AccountIds.Any())
        {
            queryText += " AND AccountId IN @accountIds";
        }

        var vatIds = request.VatIds;
        if (vatIds.Any())
        {
            queryText += " AND vatId IN @vatIds";
        }

        // A null, zero or negative rate adds no rate clause. The rate value is still bound as a
        // parameter, but the SQL does not use it.
        var rate = request.Rate ?? decimal.Zero;

        if (rate > decimal.Zero)
        {
            queryText += " AND VatRate = @vatRate";
        }

        queryText += " ORDER BY Date";

        var postingRows = (await connection.QueryAsync<PostingRow>(new CommandDefinition(
            queryText,
            new
            {
                tenantId = tenantInternalId,
                dateFrom,
                dateUntil,
                amountType = amountTypeFilter,
                vatIds,
                accountIds = request.AccountIds,
                vatRate = rate
            }, cancellationToken: cancellationToken))).ToList();

        // Only positive, distinct party ids are sent, so null or zero party ids cost no lookup.
        var partyIds = postingRows
            .Where(r => r.PartyId is > 0)
            .Select(r => r.PartyId!.Value)
            .Distinct()
            .ToList();

        var debitorRows = await legacyPartyService.GetPartiesByIds(tenantId, partyIds, cancellationToken);
        // ToDictionary throws if the service returns the same PartyId twice.
        var partyInfoById = debitorRows.ToDictionary(p => p.PartyId);

        // VAT codes and accounts are loaded once for the tenant and indexed by id, so the row loop
        // does dictionary lookups only.
        var vats = await vatFinder.GetVats(tenantId, cancellationToken);
        var defResolver = vats.ToVatDefinitionResolver();
        var vatById = vats.ToDictionary(x => x.Id, x => x);
        var domainVatById = vats.ToDictionary(x => x.Id, x => x.ToDomainVat());
        var accounts = await accountFinder.GetAccounts(tenantId, cancellationToken);
        var accountById = accounts.ToDictionary(x => x.Id, x => x);

        // The saved VAT reports in the period are passed to the message mapper for every row.
        var savedVatReports = (await vatReportFinder.GetVatReportsBetweenDates(
            DateOnly.FromDateTime(dateFrom), DateOnly.FromDateTime(dateUntil),
            tenantId, cancellationToken)).Select(x => x.ToDomainSavedVatReport()).ToList();

        var displaySettings = new FreeNumberDisplaySettings(
            tenantInfo.UseDebtorFreePartyNumber,
            tenantInfo.UseDebtorFreeInvoiceNumber,
            tenantInfo.UseCreditorFreePartyNumber,
            tenantInfo.UseCreditorFreeInvoiceNumber);

        var result = new List<VatPosting>();
        foreach (var row in postingRows)
        {
            // This lookup runs before any placeholder is inserted, so an unknown account never
            // counts as a currency mismatch.
            var account = accountById.GetValueOrDefault(row.AccountId);
            var isCurrencyMismatch = account is not null && account.Currency != baseCurrency;

            // A VAT id with no definition gets an Unknown placeholder. The placeholder is stored
            // back into the dictionary, so later rows with the same id reuse it.
            if (!vatById.TryGetValue(row.VatId, out var vatItem))
            {
                vatById[row.VatId] = vatItem = Application.Interfaces.Vat.Unknown(row.VatId);
            }
            if (!domainVatById.TryGetValue(row.VatId, out var domainVatItem))
            {
                domainVatById[row.VatId] = domainVatItem = VatControlMappers.ToUnknownDomainVat(row.VatId);
            }
            // Unknown account ids get a placeholder account the same way, so the Id and Code
            // fields below are always available.
            if(!accountById.TryGetValue(row.AccountId, out var domainAccount))
            {
                accountById[row.AccountId] = domainAccount = VatControlMappers.ToUnknownAccount(row.AccountId);
            }

            // The domain VAT is rebuilt for the row's own date. Acquisition-VAT rows are forced to
            // the acquisition tax type; other rows pass null.
            domainVatItem = vatItem.ToDomainVat(DateOnly.FromDateTime(row.Date), row.IsAcquisitionVat ? VatType.AcquisitionTax : null);

            var date = DateOnly.FromDateTime(row.Date);
            var amounts = row.ToPostingAmounts(domainVatItem);
            // Rows on an account whose currency differs from the tenant's base currency get no
            // control messages at all.
            var messages = isCurrencyMismatch
                ? Array.Empty<VatControlMessage>()
                : VatControlMappers.ToVatControlMessages(row, domainAccount, domainVatItem, defResolver, savedVatReports, localizer);
            // Party data for the row is resolved from the preloaded party dictionary.
            var partyInfo = row.ResolveParty(partyInfoById);

            // Invoice and party display numbers depend on the row's person role and the tenant's
            // debtor and creditor free-number settings. Amounts are passed in both base and
            // foreign currency. The highlight flags are computed from this row's messages.
            result.Add(new VatPosting(
                row.TransactionId,
                row.PostingId,
                row.DocumentNumber,
                row.InvoiceNumber,
                date,
                DateOnly.FromDateTime(row.ValueDate),
                vatItem.Id,
                vatItem.Code,
                domainAccount.Id,
                domainAccount.Code,
                row.Text,
                partyInfo.Name,
                partyInfo.Number,
                partyInfo.ShortName,
                row.FreeInvoiceNumber,
                partyInfo.FreeNumber,
                displaySettings.DisplayInvoiceNumber(PersonRole.Of(row.InvoicePersonRole), row.InvoiceNumber, row.FreeInvoiceNumber),
                displaySettings.DisplayPartyNumber(PersonRole.Of(row.InvoicePersonRole), partyInfo.Number, partyInfo.FreeNumber),
                amounts.Amount.NetAmount.Value,
                amounts.Amount.VatAmount.Value,
                amounts.CalculatedVatAmount.Value,
                amounts.DifferenceAmount.Value,
                amounts.Amount.NetAmount.FcValue,
                amounts.Amount.VatAmount.FcValue,
                amounts.CalculatedVatAmount.FcValue,
                amounts.DifferenceAmount.FcValue,
                row.VatRate,
                messages,
                HasHighlightedErrors(messages, request.HighlightedMessages),
                HasHighlightedWarnings(messages, request.HighlightedMessages),
                row.HasDocument,
                DateOnly.FromDateTime(row.ModifyDate),
                partyInfo.Notes));
        }

        return result;
    }

    /// <summary>
    /// A null highlight list counts every error, an empty list always gives false, and otherwise
    /// only listed errors count. For example, with the list {A} and messages [error B, error A],
    /// the result is true; with the list {B} and messages [warning B], the result is false.
    /// </summary>
    private static bool HasHighlightedErrors(IReadOnlyList<VatControlMessage> messages,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages)
    {
        return (highlightedMessages == null || highlightedMessages.Count > 0) && messages.Any(m =>
            m.IsError && (highlightedMessages == null || highlightedMessages.Contains(m.Msg)));
    }

    /// <summary>
    /// Mirrors HasHighlightedErrors for non-error messages. A null list counts any warning, an
    /// empty list gives false, and a non-empty list counts only warnings whose Msg appears in it.
    /// </summary>
    private static bool HasHighlightedWarnings(IReadOnlyList<VatControlMessage> messages,
        IReadOnlyCollection<VatControlMessageEnum>? highlightedMessages)
    {
        return (highlightedMessages == null || highlightedMessages.Count > 0) && messages.Any(m =>
            !m.IsError && (highlightedMessages == null || highlightedMessages.Contains(m.Msg)));
    }
}
