namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>
/// One customer or supplier record.
/// </summary>
public record LegacyPartyDto(
    int PartyId,
    string Name,
    int Number,
    string ShortName,
    string FreeNumber,
    string Notes);
