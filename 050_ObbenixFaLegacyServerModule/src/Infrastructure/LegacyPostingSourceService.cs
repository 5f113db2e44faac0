/*
 * Fetches a chunk of general-ledger postings for one tenant, starting from a given position, by
 * sending a query through the module's mediator-backed Send. It then copies each posting field by
 * field into the public contract DTO, so callers outside the module never handle the internal
 * query types.
 */
using Obbenix.Fa.LegacyServer.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using static Obbenix.Fa.LegacyServer.Module.Application.Features.Gl.PostingsSourceService;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyPostingSourceService : ILegacyPostingSource
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyPostingSourceService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    /// <summary>
    /// The start and last positions come straight from the query result. ToList runs the mapping
    /// once here, so the returned DTO holds a finished list rather than a deferred projection over
    /// the internal chunk.
    /// </summary>
    public async Task<LegacyPostingChunkDto> GetPostingsSince(Guid tenantId, int position, CancellationToken cancellationToken)
    {
        var chunk = await _legacyServerModule.Send(new GetPostingsSinceQuery(tenantId, position), cancellationToken);

        var postings = chunk.Postings.Select(p => new LegacyPostingDto(
            p.Id, p.Position, p.DocumentDate, p.EventDate, p.IsDeleted,
            p.PostingType, p.AccountId, p.AccountType,
            p.VatId, p.VatAccountId, p.VatAccountType,
            p.VatAcquisitionAccountId, p.VatAcquisitionAccountType,
            p.CostCenterId, p.FiscalYearId, p.Text, p.IsDebit, p.IsConfirmed,
            p.Amount, p.FcAmount, p.VatAmount, p.VatFcAmount, p.VatRate, p.VatQuote,
            p.TransactionId, p.DocumentNumber, p.InvoiceNum, p.PersonRole,
            p.InvoiceVatId, p.InvoiceTotalAmount, p.InvoiceTotalFcAmount,
            p.HasDocument, p.FreeInvoiceNumber, p.PartyId)).ToList();

        return new LegacyPostingChunkDto(chunk.StartPosition, chunk.LastPosition, postings);
    }
}
