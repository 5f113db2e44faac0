/*
 * Links a source posting id to a linked posting id in one immutable record.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatPostingReference(PostingId SourcePostingId, PostingId LinkedPostingId);
