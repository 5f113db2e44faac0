/*
 * Per-user settings for one report, keyed by an ExternalTenantId rather than a TenantId, holding
 * auto-refresh and favorite flags. Of checks the report, external tenant and user ids against
 * their empty-value rules, then assigns a fresh Guid.NewGuid id. By default autoRefresh is true
 * and isFavorite is false. The setters overwrite the flags with no checks or events.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences.Rules;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application.Domain;

namespace Obbenix.Reporting.Application.Domain.UserPreferences;

public class UserReportPreferences
{
    public UserReportPreferencesId Id { get; private set; } = UserReportPreferencesId.Empty;
    public ReportId ReportId { get; private set; } = ReportId.Empty;
    public ExternalTenantId TenantId { get; private set; } = ExternalTenantId.Empty;
    /// <summary>
    /// Without an initializer, this stays null after the parameterless constructor.
    /// </summary>
    public UserId UserId { get; private set; }
    private bool _autoRefresh = true;
    private bool _isFavorite;
    public bool AutoRefresh => _autoRefresh;

    private UserReportPreferences()
    {

    }

    private UserReportPreferences(UserReportPreferencesId id, ReportId reportId, UserId userId, 
        ExternalTenantId tenantId, bool autoRefresh, bool isFavorite)
    {
        Id = id;
        ReportId = reportId;
        UserId = userId;
        TenantId = tenantId;
        _autoRefresh = autoRefresh;
        _isFavorite = isFavorite;
    }

    /// <summary>
    /// Here autoRefresh comes before isFavorite, the reverse of UserAttachmentPreferences.Of, so
    /// positional calls must follow this order.
    /// </summary>
    public static UserReportPreferences Of(ReportId reportId, UserId userId, ExternalTenantId tenantId, bool autoRefresh = true, bool isFavorite = false)
    {
        new ReportCannotHaveEmptyId(reportId).Check();
        new ReportCannotHaveEmptyExternalTenantId(tenantId).Check();
        new ReportCannotHaveEmptyUserId(userId).Check();

        return new UserReportPreferences(UserReportPreferencesId.Of(Guid.NewGuid()), 
            reportId, userId, tenantId, autoRefresh, isFavorite);
    }
    
    public void SetIsFavorite(bool isFavorite)
    {
        _isFavorite = isFavorite;
    }

    public void SetAutoRefresh(bool autoRefresh)
    {
        _autoRefresh = autoRefresh;
    }
}
