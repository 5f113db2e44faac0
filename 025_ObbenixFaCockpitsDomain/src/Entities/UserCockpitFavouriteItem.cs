/*
 * Links a user id to a cockpit id as a favourite. Both values are fixed at Create, because the
 * properties have no setters.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities;

public class UserCockpitFavouriteItem
{
    public string UserId { get; }
    public Guid CockpitId { get; }
    public Cockpit Cockpit { get; }

    private UserCockpitFavouriteItem(string userId, Guid cockpitId)
    {
        UserId = userId;
        CockpitId = cockpitId;
    }

    public static UserCockpitFavouriteItem Create(string userId, Guid cockpitId) => new(userId, cockpitId);
}
