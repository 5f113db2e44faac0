/*
 * Wraps a posting Guid; Empty holds Guid.Empty as the unset id.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record PostingId(Guid Value)
{
    public static PostingId Empty => new(Guid.Empty);
}
