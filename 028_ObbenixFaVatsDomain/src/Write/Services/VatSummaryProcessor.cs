/*
 * Applies a batch of created and deleted VAT postings to VAT summaries keyed by VatReference.
 * Summaries are first created for every missing reference the batch touches, so each lookup finds
 * one. Created postings are added and deleted ones removed, and each posting is stamped with its
 * summary's id. The result keeps the new summaries apart from those passed in.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;
using Obbenix.Fa.Vats.Domain.Write.Models;

namespace Obbenix.Fa.Vats.Domain.Write.Services
{

    public static class VatSummaryProcessor
    {
        public static VatSummariesResult Process(IReadOnlyDictionary<VatReference, VatSummary> vatSummaries, VatPostingsResult vatPostingsResult)
        {
            var newSummaries = CreateNewSummaries(vatSummaries, vatPostingsResult);

            // No keys clash here because the new summaries exclude existing keys; ToDictionary
            // throws on duplicate keys.
            var allSummaries = vatSummaries.Concat(newSummaries)
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            foreach (var createdPosting in vatPostingsResult.CreatedPostings.Values)
            {
                AddPostingIntoSummary(allSummaries, createdPosting);
            }

            // Deletions run after all additions, and deleted postings also get their summary id
            // set.
            foreach (var deletedPosting in vatPostingsResult.DeletedPostings.Values)
            {
                DeletePostingFromSummary(allSummaries, deletedPosting);
            }

            return new VatSummariesResult(newSummaries, vatSummaries);
        }

        private static void AddPostingIntoSummary(Dictionary<VatReference, VatSummary> summaries, VatPosting posting)
        {
            var summary = summaries[posting.VatReference];
            summary.AddPosting(posting);
            posting.VatSummaryId = summary.Id;
        }

        private static void DeletePostingFromSummary(Dictionary<VatReference, VatSummary> summaries, VatPosting posting)
        {
            var summary = summaries[posting.VatReference];
            summary.RemovePosting(posting);
            posting.VatSummaryId = summary.Id;
        }

        private static IReadOnlyDictionary<VatReference, VatSummary> CreateNewSummaries(IReadOnlyDictionary<VatReference, VatSummary> vatSummaries, VatPostingsResult vatPostingsResult)
        {
            // Deleted postings count too, so a deletion whose summary is not in the input gets a
            // fresh summary. Distinct relies on VatReference equality.
            return vatPostingsResult.CreatedPostings.Values.Concat(vatPostingsResult.DeletedPostings.Values).Select(p => p.VatReference).Distinct()
                                                              .Where(vsr => !vatSummaries.ContainsKey(vsr))
                                                              .ToDictionary(vsr => vsr, VatSummary.Create);

        }
    }
}
