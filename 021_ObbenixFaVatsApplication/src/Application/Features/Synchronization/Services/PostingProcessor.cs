/*
 * Turns a batch of input postings into VAT posting and summary changes. ProcessPostings loads the
 * stored postings for the invoices the batch refers to, and InputPostingProcessor decides which
 * postings to create or delete. It then loads only the summaries touched by those changes, and
 * VatSummaryProcessor decides which summaries to create or update. SaveResult hands these outcomes
 * to the two repositories.
 */
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;
using Obbenix.Fa.Vats.Domain.Write.Models;
using Obbenix.Fa.Vats.Domain.Write.Services;

namespace Obbenix.Fa.Vats.Application.Application.Features.Synchronization.Services;

internal class PostingProcessor : IPostingProcessor
{
    private IVatPostingRepository _vatPostingRepository;
    private IVatSummaryRepository _vatSummaryRepository;

    public PostingProcessor(IVatPostingRepository vatPostingRepository, IVatSummaryRepository vatSummaryRepository)
    {
        _vatPostingRepository = vatPostingRepository;
        _vatSummaryRepository = vatSummaryRepository;
    }

    public async Task ProcessPostings(IEnumerable<InputPosting> postings, CancellationToken cancellationToken)
    {
        // Postings with an empty invoice id are left out of the invoice lookup, and Distinct
        // collapses equal tenant and invoice references. The full batch, including postings
        // without an invoice, still goes to InputPostingProcessor.
        var inputPostings = postings;
        //get existing postings to which we need to match the input postings
        var existingInvoicePostingRefs = inputPostings
            .Where(p => p.InvoiceId != InvoiceId.Empty)
            .Select(p => new InvoiceVatSummaryReference(
                p.TenantId,
                p.InvoiceId)).Distinct();
        var existingPostings = await _vatPostingRepository
            .GetPostingsForInvoices(existingInvoicePostingRefs, cancellationToken);

        //create the new postings or delete the invalidated ones
        var vatPostingsResult = InputPostingProcessor.Process(existingPostings, inputPostings);
        // Only VAT references of created or deleted postings are collected, so summaries not
        // affected by this batch are neither loaded nor rewritten. A reference shared by a created
        // and a deleted posting is looked up once.
        var vatReferences = vatPostingsResult.CreatedPostings.Concat(vatPostingsResult.DeletedPostings).Select(x => x.Value.VatReference).Distinct();

        //get existing summaries
        var existingSummaries = await _vatSummaryRepository
            .GetByReferences(vatReferences, cancellationToken);

        // get the summaries that need to be created or updated
        var result = VatSummaryProcessor.Process(existingSummaries, vatPostingsResult);

        //save changes
        SaveResult(result.CreatedSummaries.Values, result.UpdatedSummaries.Values, vatPostingsResult);
    }

    /// <summary>
    /// Changes are passed on in a fixed order: posting creates, posting deletes, summary creates,
    /// then summary updates. Summaries are never deleted here.
    /// </summary>
    private void SaveResult(IEnumerable<VatSummary> createdSummaries,
    IEnumerable<VatSummary> updatedSummaries,
    VatPostingsResult vatPostingsResult)
    {
        foreach (var posting in vatPostingsResult.CreatedPostings.Values)
        {
            _vatPostingRepository.Create(posting);
        }

        foreach (var posting in vatPostingsResult.DeletedPostings.Values)
        {
            _vatPostingRepository.Delete(posting);
        }

        foreach (var summary in createdSummaries)
        {
            _vatSummaryRepository.Create(summary);
        }

        foreach (var summary in updatedSummaries)
        {
            _vatSummaryRepository.Update(summary);
        }
    }
}
