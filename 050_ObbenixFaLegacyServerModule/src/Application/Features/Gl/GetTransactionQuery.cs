/*
 * Defines the tenant-scoped query for one transaction and the DTOs it returns: a document header
 * with its postings.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

public record GetTransactionQuery(
    Guid TenantId,
    Guid TransactionId
) : TenantQueryBase<TransactionDto>(TenantId);

public record TransactionDto(
    Guid Id,
    DateOnly DocumentDate,
    int DocumentNumber,
    string DocumentGroup,
    IReadOnlyList<PostingDto> Postings
);

/// <summary>
/// The Debit flag next to Amount gives each posting line's side.
/// </summary>
public record PostingDto(
    Guid Id,
    string AccountCode,
    bool Debit,
    decimal Amount,
    string VatCode,
    decimal VatAmount,
    string Text
);
