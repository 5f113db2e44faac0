/*
 * Defines the postings contracts: the query carries tenant, account and inclusive date bounds, and
 * each Posting mirrors one Transact row, with constructor parameters that Dapper fills from the
 * handler's column aliases.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Postings;

public record GetPostingsQuery(Guid TenantId, int AccountId, DateOnly DateFrom, DateOnly DateUntil) : TenantQueryBase<PostingsRespose>(TenantId);

public record PostingsRespose(IReadOnlyList<Posting> Postings);

public record Posting(
    Guid TransactionId,
    Guid? PostingId,
    DateOnly DocumentDate,
    int DocumentNumber,
    string? DocumentGroup,
    string AccountCode,
    string? ContraAccountCode,
    string? Text,
    decimal Debit,
    decimal Credit,
    decimal DebitDisplayAmount,
    decimal CreditDisplayAmount,
    decimal VatAmount,
    string? VatCode,
    string? CostCenterCode);
