/*
 * Lists the VAT postings of the periods before a selected period that need review, because they
 * were either changed after the last saved VAT report or not covered by any saved report yet.
 * Handle works out the previous-periods range from the fiscal year and the selected period. It
 * loads the saved reports in that range and splits the range at the end of the latest generated
 * report. GetDifferencePostings queries postings for both parts, enriches them with VAT codes,
 * accounts and parties, and builds control messages. The two static helpers then flag postings
 * whose messages match the caller's highlighted message types.
 */
using System.Data.SqlTypes;
using Dapper;
using MediatR;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Features.Services;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatReportLists;
using VatPersistence = Obbenix.Fa.Vats.Domain.Read.ValueObjects.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

/// <summary>
/// Query handler whose dependencies are all used per request; it keeps no state of its own between
/// calls.
/// </summary>
internal sealed class GetVatDifferencePostingsQueryHandler(
    IVatFinder vatFinder,
    IAccountFinder accountFinder,
    IExecutionContextAccessor executionContextAccessor,
    ITenantDbSqlConnectionFactory sqlConnectionFactory,
    ITenantService tenantService,
    IStringLocalizer<GetVatDifferencePostingsQueryHandler> localizer,
    ICurrentTenantIdentityAccessor accessor,
    ILegacyPartyService legacyPartyService) : IRequestHandler<GetVatDifferencePostingsQuery, VatDifferencePostingsDto>
{
    /// <summary>
    /// Returns an empty posting list with no range when there is no previous-periods range;
    /// otherwise returns the postings together with the range that was examined.
    /// </summary>
    public async Task<VatDifferencePostingsDto> Handle(GetVatDifferencePostingsQuery request, CancellationToken cancellationToken)
    {
        var tenantId = executionContextAccessor.TenantId;
        // The internal identity, not tenantId, is what the SQL queries filter on; tenantId goes to
        // the tenant, party, VAT and account services.
        var tenantInternalId = accessor.TenantIdentity.InternalId;
        var tenantInfo = await tenantService.GetTenantInfo(tenantId, cancellationToken);

        // The fiscal year is built twice: first from the requested fiscal year dates, then from
        // the calculation range that the first one requires for the selected period, with the
        // tenant's simplified-VAT flag passed both times.
        var fiscalYear = FiscalYear.Of(
            FiscalYear.Of(new DateRange(request.FiscalYearDateFrom, request.FiscalYearDateUntil), tenantInfo.VatSimplified)
                .GetRequiredCalculationRange(request.SelectedPeriodDateFrom, request.SelectedPeriodDateUntil),
            tenantInfo.VatSimplified);
        var range = fiscalYear.GetPreviousPeriodsRange(request.SelectedPeriodDateFrom, request.SelectedPeriodDateUntil);
        // A null range means there is nothing before the selected period to check, so both queries
        // are skipped.
        if (range == null)
        {
            return new VatDifferencePostingsDto([], null);
        }

        // Both bounds are assumed non-null once the range exists; a null bound would throw here.
        var previousPeriodDateFrom = range.DateFrom!.Value;
        var previousPeriodDateUntil = range.DateUntil!.Value;
        var vatReports = await GetVatReports(tenantId, previousPeriodDateFrom, previousPeriodDateUntil, tenantInfo.VatPaymentBased, cancellationToken);
        // The latest report is chosen by generation time, not by end date, so a recently
        // regenerated short report can win over an older one that reaches further.
        var lastVatReport = vatReports.OrderByDescending(x => x.GenerationDate).FirstOrDefault();
        var previousPeriodsRangeDto = new VatPreviousPeriodsRangeDto(range.DateFrom.Value, range.DateUntil.Value);

        // Without a saved report, the whole previous range is treated as not saved and the
        // saved-period filter stays null, so it matches nothing.
        DateOnly? savedPeriodDateFrom = null;
        DateOnly? savedPeriodDateUntil = null;
        DateTime? modifiedAfter = null;
        DateOnly? notSavedPeriodDateFrom = previousPeriodDateFrom;
        DateOnly? notSavedPeriodDateUntil = previousPeriodDateUntil;

        // Splits the range at the report's end date. Example: previous range months 1–6, latest
        // report ends in month 3 and was generated in month 4. The saved part is months 1–3,
        // limited to postings modified after that generation time. The not-saved part runs from
        // the day after the report's end to the end of month 6, with no modification filter.
        if (lastVatReport is not null)
        {
            savedPeriodDateFrom = previousPeriodDateFrom;
            savedPeriodDateUntil = lastVatReport.DateUntil;
            modifiedAfter = lastVatReport.GenerationDate;
            notSavedPeriodDateFrom = lastVatReport.DateUntil.AddDays(1);
            notSavedPeriodDateUntil = previousPeriodDateUntil;
        }

        var differencePostings = await GetDifferencePostings(
            tenantId: tenantId,
            dateFrom: previousPeriodDateFrom,
            dateUntil: previousPeriodDateUntil,
            paymentBased: tenantInfo.VatPaymentBased,
            displaySettings: new FreeNumberDisplaySettings(
                tenantInfo.UseDebtorFreePartyNumber,
                tenantInfo.UseDebtorFreeInvoiceNumber,
                tenantInfo.UseCreditorFreePartyNumber,
                tenantInfo.UseCreditorFreeInvoiceNumber),
            savedPeriodDateFrom: savedPeriodDateFrom,
            savedPeriodDateUntil: savedPeriodDateUntil,
            modifiedAfter: modifiedAfter,
            notSavedPeriodDateFrom: notSavedPeriodDateFrom == null || notSavedPeriodDateUntil == null || notSavedPeriodDateFrom > notSavedPeriodDateUntil ? null : notSavedPeriodDateFrom,
            notSavedPeriodDateUntil: notSavedPeriodDateFrom == null || notSavedPeriodDateUntil == null || notSavedPeriodDateFrom > notSavedPeriodDateUntil ? null : notSavedPeriodDateUntil,
            vatReports: vatReports,
            highlightedMessages: request.HighlightedMessages ?? [],
            cancellationToken: cancellationToken);

        return new VatDifferencePostingsDto(differencePostings, previousPeriodsRangeDto);
    }

    /// <summary>
    /// Loads the saved, non-reconciliation VAT reports that lie wholly inside the given dates and
    /// match the tenant's payment-based setting. These reports define the saved/not-saved split and
    /// are passed on for message checks.
    /// </summary>
    private async Task<IReadOnlyList<SavedVatReportInfo>> GetVatReports(
        Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, bool paymentBased, CancellationToken cancellationToken)
    {
        using var connection = sqlConnectionFactory.GetOpenConnection();

        const string sql = @"SELECT
                                        R.[Id] AS [VatReportId],
                                        R.[DateFrom],
                                        R.[DateUntil],
                                        R.[GenerationDate],
                                        R.[IsPaymentBased],
                                        R.[IsSimplified],
                                        R.[IsEmpty],
                                        R.[SubtractPreviousVatReports],
                                        R.[IsReconciliation]
                                    FROM [vat].[VatReports] R
                                    WHERE R.[DateFrom] >= @dateFrom
                                        AND R.[DateUntil] <= @dateUntil
                                        AND R.[TenantId] = @tenantId
                                        AND R.[IsPaymentBased] = @paymentBased
                                        AND R.[IsReconciliation] = 0";

        var parameters = new
        {
            dateFrom = SqlDateHelper.ToSqlSafeDateTime(dateFrom).ToDateTime(TimeOnly.MinValue),
            dateUntil = SqlDateHelper.ToSqlSafeDateTime(dateUntil).ToDateTime(TimeOnly.MinValue),
            tenantId = accessor.TenantIdentity.InternalId,
            paymentBased
        };

        var commandDefinition = new CommandDefinition(
            sql,
            parameters,
            flags: CommandFlags.Buffered,
            cancellationToken: cancellationToken);

        // Rows are read as dynamic, so the casts below fail at runtime if a column's type or name
        // changes in the SQL.
        var results = await connection.QueryAsync<dynamic>(commandDefinition);

        return results.Select(x => new SavedVatReportInfo(
            (Guid)x.VatReportId,
            DateOnly.FromDateTime(x.DateFrom),
            DateOnly.FromDateTime(x.DateUntil),
            (bool)x.IsReconciliation,
            (bool)x.IsPaymentBased,
            (bool)x.IsSimplified,
            (bool)x.IsEmpty,
            false,
            null,
            (bool)x.SubtractPreviousVatReports,
            (DateTime)x.GenerationDate)).ToList();
    }

    /// <summary>
    /// Runs the posting query for the two date windows, then turns each row into a VatPosting. Each
    /// row gets display numbers, party details, recalculated amounts and control messages. The
    /// result keeps the query's date order.
    /// </summary>
    private async Task<IReadOnlyList<VatPosting>> GetDifferencePostings(
        Guid tenantId, DateOnly dateFrom, DateOnly dateUntil, bool paymentBased,
        FreeNumberDisplaySettings displaySettings,
        DateOnly? savedPeriodDateFrom, DateOnly? savedPeriodDateUntil, DateTime? modifiedAfter,
        DateOnly? notSavedPeriodDateFrom, DateOnly? notSavedPeriodDateUntil,
        IReadOnlyList<SavedVatReportInfo> vatReports,
        IReadOnlyCollection<VatControlMessageEnum> highlightedMessages,
        CancellationToken cancellationToken)
    {
        using var connection = sqlConnectionFactory.GetOpenConnection();

        // The start is raised to the SQL Server datetime minimum so that a very early fiscal-year
        // start cannot fall outside the range the database accepts.
        var sqlMinDate = SqlDateTime.MinValue.Value;
        var safeDateFrom = SqlDateHelper.ToSqlSafeDateTime(dateFrom).ToDateTime(TimeOnly.MinValue);
        if (safeDateFrom < sqlMinDate)
        {
            safeDateFrom = sqlMinDate;
        }

        var safeDateUntil = SqlDateHelper.ToSqlSafeDateTime(dateUntil).ToDateTime(TimeOnly.MinValue);
        // The query keeps rows whose amount type differs from this one. Payment-based tenants
        // therefore lose invoice-amount rows, and other tenants lose payment-amount rows.
        var amountType = paymentBased ? AmountType.InvoiceAmount.Id : AmountType.PaymentAmount.Id;
        var safeSavedFrom = savedPeriodDateFrom == null ? (DateTime?)null : SqlDateHelper.ToSqlSafeDateTime(savedPeriodDateFrom.Value).ToDateTime(TimeOnly.MinValue);
        var safeSavedUntil = savedPeriodDateUntil == null ? (DateTime?)null : SqlDateHelper.ToSqlSafeDateTime(savedPeriodDateUntil.Value).ToDateTime(TimeOnly.MinValue);
        var safeNotSavedFrom = notSavedPeriodDateFrom == null ? (DateTime?)null : SqlDateHelper.ToSqlSafeDateTime(notSavedPeriodDateFrom.Value).ToDateTime(TimeOnly.MinValue);
        var safeNotSavedUntil = notSavedPeriodDateUntil == null ? (DateTime?)null : SqlDateHelper.ToSqlSafeDateTime(notSavedPeriodDateUntil.Value).ToDateTime(TimeOnly.MinValue);

        // Every row must lie in the full range and then match one of the two windows. The saved
        // window needs all three saved parameters and a modify date later than the report's
        // generation. The not-saved window needs only its two dates. Invoice numbers of zero or
        // less and empty free invoice numbers come back as NULL.
        const string sql = @"SELECT VatId,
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
                                WHERE VatSummary.tenantId = @tenantId
                                    AND date BETWEEN @dateFrom AND @dateUntil
                                    AND amountType != @amountType
                                    AND ((@savedPeriodDateFrom IS NOT NULL
                                            AND @savedPeriodDateUntil IS NOT NULL
                                            AND @modifiedAfter IS NOT NULL
                                            AND date BETWEEN @savedPeriodDateFrom AND @savedPeriodDateUntil
                                            AND VatPostings.ModifyDate > @modifiedAfter)
                                        OR (@notSavedPeriodDateFrom IS NOT NULL
                                            AND @notSavedPeriodDateUntil IS NOT NULL
                                            AND date BETWEEN @notSavedPeriodDateFrom AND @notSavedPeriodDateUntil))
                                ORDER BY Date";

        var parameters = new
        {
            tenantId = accessor.TenantIdentity.InternalId,
            dateFrom = safeDateFrom,
            dateUntil = safeDateUntil,
            amountType,
            savedPeriodDateFrom = safeSavedFrom,
            savedPeriodDateUntil = safeSavedUntil,
            modifiedAfter,
            notSavedPeriodDateFrom = safeNotSavedFrom,
            notSavedPeriodDateUntil = safeNotSavedUntil
        };

        var commandDefinition = new CommandDefinition(
            sql,
            parameters,
            flags: CommandFlags.Buffered,
            cancellationToken: cancellationToken);

        // Materialised once, since the rows are walked twice: for party ids and for mapping.
        var postingRows = (await connection.QueryAsync<PostingRow>(commandDefinition)).ToList();

        // Only positive party ids are looked up, each once, in a single service call; rows without
        // a party are resolved by ResolveParty from the empty match.
        var legacyPartyIds = postingRows
            .Where(r => r.PartyId != null && r.PartyId > 0)
            .Select(r => r.PartyId!.Value)
            .Distinct()
            .ToList();
        var legacyParties = (await legacyPartyService.GetPartiesByIds(tenantId, legacyPartyIds, cancellationToken)).ToDictionary(p => p.PartyId);

        // VATs and accounts are loaded once per call and turned into dictionaries, so the loop
        // below does lookups instead of queries.
        var vats = await vatFinder.GetVats(tenantId, cancellationToken);
        var accounts = await accountFinder.GetAccounts(tenantId, cancellationToken);
        var vatDefinitionResolver = VatControlMappers.ToVatDefinitionResolver(vats);
        var vatsDictionary = vats.ToDictionary(x => x.Id, x => x);
        var persistedVatsDictionary = vats.ToDictionary(x => x.Id, x => x.ToDomainVat());
        var accountsDictionary = accounts.ToDictionary(x => x.Id, x => x);
        var savedVatReports = vatReports.Select(x => x.ToDomainSavedVatReport()).ToList();

        var result = new List<VatPosting>();
        foreach (var posting in postingRows)
        {
            // Postings whose VAT id is unknown to the VAT finder are left out of the result
            // entirely.
            if (!vatsDictionary.TryGetValue(posting.VatId, out var vatApp))
                continue;

            if (!persistedVatsDictionary.TryGetValue(posting.VatId, out var vat))
            {
                persistedVatsDictionary[posting.VatId] = vat = VatControlMappers.ToUnknownDomainVat(posting.VatId);
            }
            // An unknown account does not drop the posting; a placeholder account is created and
            // cached so later rows with the same id reuse it.
            if (!accountsDictionary.TryGetValue(posting.AccountId, out var account))
            {
                accountsDictionary[posting.AccountId] = account = VatControlMappers.ToUnknownAccount(posting.AccountId);
            }

            // The VAT is resolved for the posting's own date, and marked as acquisition tax when
            // the summary says so. Rate-dependent amounts and messages therefore follow the VAT
            // definition valid on that date.
            vat = vatApp.ToDomainVat(DateOnly.FromDateTime(posting.Date), posting.IsAcquisitionVat ? VatType.AcquisitionTax : null);
            var date = DateOnly.FromDateTime(posting.Date);
            var amounts = posting.ToPostingAmounts(vat);
            // Messages are checked against the account, the date-specific VAT, all known VAT
            // definitions and the saved reports, and are localised through the handler's
            // localizer.
            var messages = posting.ToVatControlMessages(account, vat, vatDefinitionResolver, savedVatReports, localizer);
            var party = VatControlMappers.ResolveParty(posting, legacyParties);

            result.Add(new VatPosting(
                TransactionId: posting.TransactionId,
                PostingId: posting.PostingId,
                DocumentNumber: posting.DocumentNumber,
                InvoiceNumber: posting.InvoiceNumber,
                Date: date,
                ValueDate: DateOnly.FromDateTime(posting.ValueDate),
                VatId: vatApp.Id,
                VatCode: vatApp.Code,
                AccountId: account.Id,
                AccountCode: account.Code,
                Text: posting.Text,
                PartyName: party.Name,
                PartyNumber: party.Number,
                PartyShortName: party.ShortName,
                FreeInvoiceNumber: posting.FreeInvoiceNumber,
                PartyFreeNumber: party.FreeNumber,
                DisplayInvoiceNumber: displaySettings.DisplayInvoiceNumber(PersonRole.Of(posting.InvoicePersonRole), posting.InvoiceNumber, posting.FreeInvoiceNumber),
                DisplayPartyNumber: displaySettings.DisplayPartyNumber(PersonRole.Of(posting.InvoicePersonRole), party.Number, party.FreeNumber),
                NetAmount: amounts.Amount.NetAmount.Value,
                VatAmount: amounts.Amount.VatAmount.Value,
                CalculatedVatAmount: amounts.CalculatedVatAmount.Value,
                VatAmountDifference: amounts.DifferenceAmount.Value,
                NetFcAmount: amounts.Amount.NetAmount.FcValue,
                VatFcAmount: amounts.Amount.VatAmount.FcValue,
                CalculatedVatFcAmount: amounts.CalculatedVatAmount.FcValue,
                VatFcAmountDifference: amounts.DifferenceAmount.FcValue,
                VatRate: posting.VatRate,
                Messages: messages,
                HasHighlightedErrors: HasHighlightedErrors(messages, highlightedMessages),
                HasHighlightedWarnings: HasHighlightedWarnings(messages, highlightedMessages),
                HasDocument: posting.HasDocument,
                ModifyDate: DateOnly.FromDateTime(posting.ModifyDate),
                PartyNotes: party.Notes
            ));
        }

        return result;
    }

    /// <summary>
    /// True only when the caller highlighted at least one message type and some error message of
    /// this posting has one of those types. Example: highlighting a single type that appears on the
    /// posting only as a warning gives false here and true in HasHighlightedWarnings.
    /// </summary>
    private static bool HasHighlightedErrors(
        IReadOnlyList<VatControlMessage> messages, IReadOnlyCollection<VatControlMessageEnum> highlightedMessages)
        => highlightedMessages.Count > 0 && messages.Any(m => m.IsError && highlightedMessages.Contains(m.Msg));

    /// <summary>
    /// Mirrors HasHighlightedErrors for messages that are not errors, so a posting can have both
    /// flags set at once.
    /// </summary>
    private static bool HasHighlightedWarnings(
        IReadOnlyList<VatControlMessage> messages, IReadOnlyCollection<VatControlMessageEnum> highlightedMessages)
        => highlightedMessages.Count > 0 && messages.Any(m => !m.IsError && highlightedMessages.Contains(m.Msg));
}
