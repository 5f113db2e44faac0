/*
 * Converts VAT-control data rows and application VAT definitions into domain value objects and
 * DTO-facing messages. Message types are translated in both directions through one static catalog
 * and localized by key. Application VAT records become either dated domain VATs or zero-rate
 * definitions, which are combined with dated rate lists and group periods into a
 * VatDefinitionResolver. Posting rows are then turned into account amounts, posting amounts,
 * control messages and party details, with placeholder VATs and accounts standing in for ids that
 * cannot be found.
 */
using Microsoft.Extensions.Localization;
using System.Collections.Generic;
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.Messages;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.WvTotalVatReport;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal static class VatControlMappers
{
    /// <summary>
    /// Pairs each domain message type with its DTO enum value; both lookup directions scan this
    /// array, so a type missing here yields the fallback message or null.
    /// </summary>
    private static readonly (VatControlMessageType Domain, VatControlMessageEnum Dto)[] MessageCatalog =
    [
        (VatControlMessageType.VatNotAssigned, VatControlMessageEnum.VatNotAssigned),
        (VatControlMessageType.VatAssignedToNoVat, VatControlMessageEnum.VatAssignedToNoVat),
        (VatControlMessageType.VatAssignedDifferentRequiredVat, VatControlMessageEnum.VatAssignedDifferentRequiredVat),
        (VatControlMessageType.NoRateForDate, VatControlMessageEnum.NoRateForDate),
        (VatControlMessageType.RevenueAccountAssignedToInputTax, VatControlMessageEnum.RevenueAccountAssignedToInputTax),
        (VatControlMessageType.CostAccountAssignedToSalesTax, VatControlMessageEnum.CostAccountAssignedToSalesTax),
        (VatControlMessageType.RateDifferentFromPeriod, VatControlMessageEnum.RateDifferentFromPeriod),
        (VatControlMessageType.NotIncludedInClosedPeriod, VatControlMessageEnum.NotIncludedInClosedPeriod)
    ];

    internal static VatControlMessage ToVatControlMessage(
        this VatControlMessageType type,
        IStringLocalizer localizer)
    {
        // Needs both a catalog match and a visible type; the localizer key is built from the type
        // name, e.g. "VatControlMessage.NoRateForDate".
        foreach (var entry in MessageCatalog)
            if (entry.Domain == type && type.IsVisible)
                return new VatControlMessage(entry.Dto, localizer[$"VatControlMessage.{type.Name}"], type.IsError);

        // Reached for invisible or uncatalogued types: the default DTO value, empty text and an
        // error flag.
        return new VatControlMessage(default, string.Empty, true);
    }

    /// <summary>
    /// Ignores visibility, so invisible types still map back; unknown enum values give null.
    /// </summary>
    internal static VatControlMessageType? ToVatControlMessageType(this VatControlMessageEnum message)
    {
        foreach (var entry in MessageCatalog)
            if (entry.Dto == message)
                return entry.Domain;

        return null;
    }

    /// <summary>
    /// Only visible entries are listed, and the fourth argument is the negation of the error flag,
    /// so every definition's last flag is the opposite of its error flag.
    /// </summary>
    internal static IReadOnlyList<VatControlMessageDefinition> ToAllMessageDefinitions(IStringLocalizer localizer)
        => MessageCatalog
            .Where(e => e.Domain.IsVisible)
            .Select(e => new VatControlMessageDefinition(e.Dto, localizer[$"VatControlMessage.{e.Domain.Name}"], e.Domain.IsError, !e.Domain.IsError))
            .ToList();

    internal static Domain.Read.ValueObjects.Vat ToDomainVat(
        this Obbenix.Fa.Vats.Application.Application.Interfaces.Vat vat,
        DateOnly? rateDate = null,
        VatType? overrideType = null)
    {
        // An override wins; otherwise a single InputTax rate makes the whole VAT InputTax, e.g.
        // one sales rate and one input rate give InputTax.
        var type = overrideType ?? (vat.Rates.Any(r => r.InputTax) ? VatType.InputTax : VatType.SalesTax);
        // Picks the latest rate starting on or before rateDate; without rateDate the latest rate
        // overall. With rates starting before and after rateDate, the earlier one is used.
        var effectiveRate = vat.Rates
            .Where(r => !rateDate.HasValue || r.DateFrom <= rateDate.Value)
            .OrderByDescending(r => r.DateFrom)
            .FirstOrDefault();
        // When every rate starts after rateDate, or there are no rates, the rate becomes 0 with
        // quote 0.
        return new Domain.Read.ValueObjects.Vat(
            vat.Id, vat.Code, vat.Description, type,
            effectiveRate is null ? new VatRate(0, 0) : new VatRate(effectiveRate.Rate, effectiveRate.Quote));
    }


    internal static Domain.Read.ValueObjects.Vat ToDomainVatDefinition(
        this Obbenix.Fa.Vats.Application.Application.Interfaces.Vat vat,
        VatType? overrideType = null)
    {
        var type = overrideType ?? (vat.Rates.Any(r => r.InputTax) ? VatType.InputTax : VatType.SalesTax);
        return new Domain.Read.ValueObjects.Vat(vat.Id, vat.Code, vat.Description, type, new VatRate(0, 0));
    }

    internal static IReadOnlyList<VatDefinitionRate> ToDomainVatDefinitionRates(
        this Obbenix.Fa.Vats.Application.Application.Interfaces.Vat vat,
        VatType? overrideType = null)
        => vat.Rates
            .OrderBy(r => r.DateFrom)
            .Select(rate => new VatDefinitionRate(
                Obbenix.Fa.Vats.Domain.Common.ValueObjects.Date.Of(rate.DateFrom),
                new VatRate(rate.Rate, rate.Quote),
                overrideType ?? (rate.InputTax ? VatType.InputTax : VatType.SalesTax)))
            .ToList();

    /// <summary>
    /// VAT ids missing from vatsById are dropped, and the remaining ids keep their order.
    /// </summary>
    internal static VatGroup ToDomainVatGroup(
        this Obbenix.Fa.Vats.Application.Application.Interfaces.VatGroup vatGroup,
        IReadOnlyDictionary<int, Domain.Read.ValueObjects.Vat> vatsById)
        => new(vatGroup.Code, vatGroup.VatIds
            .Where(vatsById.ContainsKey)
            .Select(vatId => vatsById[vatId])
            .ToArray());

    internal static VatDefinitionResolver ToVatDefinitionResolver(
        this IReadOnlyList<Obbenix.Fa.Vats.Application.Application.Interfaces.Vat> vats)
        => ToVatDefinitionResolver(vats, Array.Empty<Obbenix.Fa.Vats.Application.Application.Interfaces.VatGroupPeriod>());

    /// <summary>
    /// ToDictionary throws on duplicate VAT ids or on two group periods sharing a start date.
    /// Groups are resolved against the zero-rate definitions, not dated VATs.
    /// </summary>
    internal static VatDefinitionResolver ToVatDefinitionResolver(
        this IReadOnlyList<Obbenix.Fa.Vats.Application.Application.Interfaces.Vat> vats,
        IReadOnlyList<Obbenix.Fa.Vats.Application.Application.Interfaces.VatGroupPeriod> vatGroupPeriods)
    {
        var definitions = vats.Select(x => x.ToDomainVatDefinition()).ToList();
        var definitionRatesByVatId = vats.ToDictionary(x => x.Id, x => x.ToDomainVatDefinitionRates());
        var vatsById = definitions.ToDictionary(x => x.Id);
        var vatGroupsByFromDate = vatGroupPeriods
            .ToDictionary(
                x => Obbenix.Fa.Vats.Domain.Common.ValueObjects.Date.Of(x.DateFrom),
                x => (IReadOnlyList<Domain.Read.ValueObjects.VatGroup>)x.VatGroups
                    .Select(group => group.ToDomainVatGroup(vatsById))
                    .ToList());

        return new VatDefinitionResolver(definitions, definitionRatesByVatId, vatGroupsByFromDate);
    }

    /// <summary>
    /// Carries an empty group-amount list.
    /// </summary>
    internal static Domain.Read.ValueObjects.SavedVatReport ToDomainSavedVatReport(this Domain.Read.VatReportLists.SavedVatReportInfo info)
        => new(new DateRange(info.DateFrom, info.DateUntil),
               Obbenix.Fa.Vats.Domain.Common.ValueObjects.Date.Of(info.GenerationDate), []);

    internal static Domain.Read.ValueObjects.SavedVatReport ToDomainSavedVatReport(
        this Domain.Read.VatReportLists.SavedVatReportInfo info,
        IReadOnlyList<Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount> groupAmounts)
        => new(new DateRange(info.DateFrom, info.DateUntil),
               Obbenix.Fa.Vats.Domain.Common.ValueObjects.Date.Of(info.GenerationDate), groupAmounts);

    /// <summary>
    /// The same figure fills both components of each CurrencyAmount, whereas the row mappers pass
    /// the amount and its Fc counterpart separately.
    /// </summary>
    internal static Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount ToDomainVatGroupAmount(
        this string code, decimal rate, decimal netAmount, decimal vatAmount)
        => new(code, rate, new Obbenix.Fa.Vats.Domain.Common.ValueObjects.Amount(
            new Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount(netAmount, netAmount),
            new Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount(vatAmount, vatAmount)));

    internal static Domain.Read.ValueObjects.VatAccountAmount ToDomainVatAccountAmount(
        this VatAccountAmountRow row,
        IReadOnlyDictionary<int, Domain.Common.ValueObjects.Account> accountsById,
        IReadOnlyDictionary<int, Obbenix.Fa.Vats.Application.Application.Interfaces.Vat> vatsById)
    {
        // A missing account id becomes a placeholder account rather than an exception.
        var account = accountsById.TryGetValue(row.AccountId, out var acc) ? acc : ToUnknownAccount(row.AccountId);
        // Known VATs take the rate in force on the row's Date and become AcquisitionTax for
        // acquisition rows. Unknown ids get placeholder code and description, type AcquisitionTax
        // or None, and an empty rate.
        var vat = vatsById.TryGetValue(row.VatId, out var v)
            ? v.ToDomainVat(
                rateDate: DateOnly.FromDateTime(row.Date.Date),
                overrideType: row.IsAcquisitionVat ? VatType.AcquisitionTax : null)
            : new Domain.Read.ValueObjects.Vat(
                row.VatId,
                Obbenix.Fa.Vats.Application.Application.Interfaces.Vat.Unknown(row.VatId).Code,
                Obbenix.Fa.Vats.Application.Application.Interfaces.Vat.Unknown(row.VatId).Description,
                row.IsAcquisitionVat ? VatType.AcquisitionTax : VatType.None,
                Domain.Read.ValueObjects.VatRate.Empty);

        // The booked rate and quote from the row travel alongside the VAT's own rate, so both
        // values are available downstream.
        return Domain.Read.ValueObjects.VatAccountAmount.Create(
            Domain.Common.ValueObjects.Date.Of(row.Date),
            account,
            new Domain.Common.ValueObjects.Amount(
                new Domain.Common.ValueObjects.CurrencyAmount(row.NetAmount, row.NetFcAmount),
                new Domain.Common.ValueObjects.CurrencyAmount(row.VatAmount, row.VatFcAmount)),
            new VatRate(row.VatRate, row.VatQuote),
            vat,
            Domain.Common.ValueObjects.Date.Of(row.ModifyDate));
    }

    /// <summary>
    /// Same placeholder as the unknown branch above, but always type None.
    /// </summary>
    internal static Domain.Read.ValueObjects.Vat ToUnknownDomainVat(int id)
        => new(id,
            Obbenix.Fa.Vats.Application.Application.Interfaces.Vat.Unknown(id).Code,
            Obbenix.Fa.Vats.Application.Application.Interfaces.Vat.Unknown(id).Description,
            VatType.None,
            Domain.Read.ValueObjects.VatRate.Empty);

    /// <summary>
    /// Placeholder account typed as Assets with -1 and an undefined currency; its number text
    /// embeds the id.
    /// </summary>
    internal static Domain.Common.ValueObjects.Account ToUnknownAccount(int id)
        => new(id, $"Unknown id: {id}", "Unknown account",
               Domain.Common.ValueObjects.AccountType.Assets, -1,
               Domain.Common.ValueObjects.Currency.Undefined);

    /// <summary>
    /// Builds the posting from row amounts, booked rate and debit flag, then calculates its amounts
    /// with false.
    /// </summary>
    internal static VatPostingAmounts ToPostingAmounts(this PostingRow row,
        Domain.Read.ValueObjects.Vat vat)
        => Domain.Read.VatPosting.Create(
            new Domain.Common.ValueObjects.Amount(
                new Domain.Common.ValueObjects.CurrencyAmount(row.NetAmount, row.NetFcAmount),
                new Domain.Common.ValueObjects.CurrencyAmount(row.VatAmount, row.VatFcAmount)),
            new VatRate(row.VatRate, row.VatQuote),
            Domain.Common.ValueObjects.DebitCredit.Of(row.IsDebit),
            vat).CalculateAmounts(false);

    internal static IReadOnlyList<VatControlMessage> ToVatControlMessages(
        this PostingRow row,
        Domain.Common.ValueObjects.Account account,
        Domain.Read.ValueObjects.Vat vat,
        VatDefinitionResolver vatDefinitionResolver,
        IReadOnlyList<Domain.Read.ValueObjects.SavedVatReport> savedVatReports,
        IStringLocalizer localizer)
    {
        var valueDate = Domain.Common.ValueObjects.Date.Of(DateOnly.FromDateTime(row.ValueDate));
        var messageTypes = VatControlMessageService.GetMessages(
            valueDate,
            account,
            row.VatRate,
            vatDefinitionResolver.GetEffectiveDefinitionRate(vat, valueDate),
            Domain.Common.ValueObjects.Date.Of(row.ModifyDate),
            vat,
            savedVatReports,
            false);
        // Every type is mapped, so an invisible type produces the fallback entry instead of being
        // dropped.
        return messageTypes.Select(t => ToVatControlMessage(t, localizer)).ToList();
    }

    internal static PartyDetails ResolveParty(this PostingRow row, IReadOnlyDictionary<int, LegacyPartyDto> partiesById)
    {
        // A null id becomes 0; zero, negative or unlisted ids all yield PartyDetails.Empty with
        // that id.
        var partyId = row.PartyId ?? 0;
        if (partyId <= 0 || !partiesById.TryGetValue(partyId, out var party))
            return PartyDetails.Empty(partyId);

        // A positive Number marks a person. Otherwise name, number and short name are null, while
        // free number and notes are always kept, with empty text turned into null.
        var isPerson = party.Number > 0;
        return new PartyDetails(party.PartyId,
            isPerson ? NullIfEmpty(party.Name) : null,
            isPerson ? party.Number : null,
            isPerson ? NullIfEmpty(party.ShortName) : null,
            NullIfEmpty(party.FreeNumber),
            NullIfEmpty(party.Notes));
    }

    private static string? NullIfEmpty(string? value) => string.IsNullOrEmpty(value) ? null : value;
}
