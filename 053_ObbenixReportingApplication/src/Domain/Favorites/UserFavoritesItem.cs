/*
 * Links a UserId to a ReportId. Instances come from Create, while the private parameterless
 * constructor leaves both properties unset.
 */
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Favorites;

public class UserFavoritesItem
{
    public UserId UserId { get; }
    public ReportId ReportId { get; }

    private UserFavoritesItem() { }

    private UserFavoritesItem(UserId userId, ReportId reportId)
    {
        UserId = userId;
        ReportId = reportId;
    }

    public static UserFavoritesItem Create(UserId userId, ReportId reportId) => new(userId, reportId);
}
