/*
 * Immutable record pairing a user id string with a cockpit Guid; Deconstruct returns them in
 * constructor order, so `var (userId, cockpitId) = favorite` works.
 */
namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record CockpitFavoriteDto
{
    public CockpitFavoriteDto(string UserId, Guid CockpitId)
    {
        this.UserId = UserId;
        this.CockpitId = CockpitId;
    }

    public string UserId { get; init; }

    public Guid CockpitId { get; init; }

    public void Deconstruct(out string UserId, out Guid CockpitId)
    {
        UserId = this.UserId;
        CockpitId = this.CockpitId;
    }
}
