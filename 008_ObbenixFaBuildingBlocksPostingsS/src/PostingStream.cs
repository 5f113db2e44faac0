/*
 * Adapts a legacy posting source to IPostingsStream. Each call fetches one chunk of a tenant's
 * postings from a position and converts each legacy posting into a PostingDto. The chunk's start
 * and last positions are passed through unchanged, and no state is kept beyond the injected
 * source.
 */
using Obbenix.Fa.LegacyServer.Contracts;

namespace Obbenix.Fa.BuildingBlocks.PostingsStream;

public class PostingStream : IPostingsStream
{
    private readonly ILegacyPostingSource _postingSource;

    public PostingStream(ILegacyPostingSource postingSource)
    {
        _postingSource = postingSource;
    }

    public async Task<PostingChunk> GetSince(Guid tenantId, int position, CancellationToken cancellationToken)
    {
        // Tenant, position and token are forwarded unchanged, so paging behaviour is decided by
        // the source.
        var chunk = await _postingSource.GetPostingsSince(tenantId, position, cancellationToken);

        // Enum casts do no range check, so an unknown legacy number passes through as an unnamed
        // enum value. DocumentDate loses its time of day, and InvoiceNum maps to InvoiceNumber.
        return new PostingChunk(chunk.StartPosition, chunk.LastPosition, [.. chunk.Postings.Select(x => new PostingDto(
            x.Id,
            x.Position,
            DateOnly.FromDateTime(x.DocumentDate),
            x.EventDate,
            x.IsDeleted,
            (PostingType)x.PostingType,
            x.FiscalYearId,
            x.VatId,
            x.AccountId,
            (AccountType)x.AccountType,
            x.VatAccountId,
            (AccountType)x.VatAccountType,
            x.VatAcquisitionAccountId,
            (AccountType)x.VatAcquisitionAccountType,
            x.CostCenterId,
            x.IsDebit,
            x.IsConfirmed,
            x.Amount,
            x.FcAmount,
            x.VatAmount,
            x.VatFcAmount,
            x.VatRate,
            x.VatQuote,
            x.TransactionId,
            x.DocumentNumber,
            x.Text,
            x.InvoiceNum,
            x.PersonRole,
            x.InvoiceVatId,
            x.InvoiceTotalAmount,
            x.InvoiceTotalFcAmount,
            x.HasDocument,
            x.FreeInvoiceNumber,
            x.PartyId))]);
    }
}
