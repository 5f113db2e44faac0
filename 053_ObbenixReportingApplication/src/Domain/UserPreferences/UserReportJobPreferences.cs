/*
 * Per-user, per-tenant favorite flag for one report job. Of checks the report job, tenant and user
 * ids against their empty-value rules in that order, then builds the object with a fresh
 * Guid.NewGuid id; isFavorite defaults to false. Every key starts at its Empty value, so an
 * instance from the parameterless constructor has no null keys.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences.Rules;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences;

public class UserReportJobPreferences
{
    public UserReportJobPreferencesId Id { get; private set; } = UserReportJobPreferencesId.Empty;
    public ReportJobId ReportJobId { get; private set; } = ReportJobId.Empty;
    public TenantId TenantId { get; private set; } = TenantId.Empty;
    public UserId UserId { get; private set; } = UserId.Empty;
    private bool _isFavorite;

    private UserReportJobPreferences()
    {

    }

    private UserReportJobPreferences(UserReportJobPreferencesId id, ReportJobId reportJobId, UserId userId, 
        TenantId tenantId, bool isFavorite)
    {
        Id = id;
        ReportJobId = reportJobId;
        UserId = userId;
        TenantId = tenantId;
        _isFavorite = isFavorite;
    }

    public static UserReportJobPreferences Of(ReportJobId reportJobId, UserId userId, TenantId tenantId, bool isFavorite = false)
    {
        new ReportJobCannotHaveEmptyId(reportJobId).Check();
        new ReportCannotHaveEmptyTenantId(tenantId).Check();
        new ReportCannotHaveEmptyUserId(userId).Check();

        return new UserReportJobPreferences(UserReportJobPreferencesId.Of(Guid.NewGuid()), 
            reportJobId, userId, tenantId, isFavorite);
    }

    /// <summary>
    /// Overwrites the flag unconditionally; no rule or event is involved.
    /// </summary>
    public void SetIsFavorite(bool isFavorite)
    {
        _isFavorite = isFavorite;
    }
}
