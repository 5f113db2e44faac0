/*
 * Wraps a party id; null becomes 0, and any id of 0 or below counts as empty.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record PartyInfo(int PartyId)
{
    public static PartyInfo Empty => new(0);

    public bool IsEmpty => PartyId <= 0;

    public static PartyInfo Of(int? partyId) => new(partyId ?? 0);
}
