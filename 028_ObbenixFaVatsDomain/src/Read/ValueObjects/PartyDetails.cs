/*
 * Carries a party's name, numbers and notes by id.
 */
namespace Obbenix.Fa.Vats.Domain.Read.ValueObjects;

public record PartyDetails(
    int PartyId,
    string? Name,
    int? Number,
    string? ShortName,
    string? FreeNumber,
    string? Notes)
{
    /// <summary>
    /// A null, zero or negative Number counts as no party.
    /// </summary>
    public bool HasParty => Number is > 0;

    public static PartyDetails Empty(int partyId) => new(partyId, null, null, null, null, null);
}
