namespace Obbenix.Fa.Vats.Domain.Write.Models;

using Common.ValueObjects;
using Entities;
using Exceptions;

/// <summary>
/// Represents the result of VAT postings calculations, including created and deleted postings.
/// </summary>
/// <param name="CreatedPostings">A dictionary of VAT postings that were created during the calculation.</param>
/// <param name="DeletedPostings">A dictionary of VAT postings that were deleted during the calculation.</param>
public record VatPostingsResult(
    Dictionary<VatPostingReference, VatPosting> CreatedPostings,
    Dictionary<VatPostingReference, VatPosting> DeletedPostings)
{
    /// <summary>
    /// Adds a VAT posting delta to the result, merging added and removed postings.
    /// </summary>
    /// <param name="delta">The VAT posting delta containing added and deleted postings to merge into the result.</param>
    public void AddDelta(VatPostingDelta delta)
    {
        foreach(var posting in delta.AddedPosting)
        {
            // The source and linked posting IDs together key both dictionaries.
            var key = new VatPostingReference(posting.SourcePostingId, posting.LinkedPostingId);

            // A posting deleted earlier and now re-added unchanged cancels out, so it ends up in
            // neither dictionary; a new key, or one re-added with other values, is recorded as
            // created, and the earlier deletion stays so the new posting replaces the old one.
            if(!(DeletedPostings.TryGetValue(key, out var deleted) && deleted == posting && DeletedPostings.Remove(key)))
            {
                // The same key created twice in a run throws instead of overwriting the first
                // posting.
                if(!CreatedPostings.TryAdd(key, posting))
                    throw new VatPostingAlreadyCreatedException(key);
            }
        }

        foreach(var posting in delta.DeletedPosting)
        {
            var key = new VatPostingReference(posting.SourcePostingId, posting.LinkedPostingId);

            // Deleting a posting created earlier in this run cancels it; otherwise the deletion is
            // recorded, and a repeated delete replaces the stored posting.
            if(!CreatedPostings.Remove(key))
                DeletedPostings[key] = posting;
        }
    }
}
