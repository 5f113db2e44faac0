/*
 * Holds API group names as constants whose values read as display text, with spaces and capitals.
 */
namespace Obbenix.Fa.Shared.Routes;

/// <summary>
/// Central API group names.
/// </summary>
public static class ApiGroups
{
    public const string Reports = "Reports";
    public const string ReportPresets = "Report Presets";
    public const string ReportJobs = "Report Jobs";
    public const string ReportJobsPreferences = "Report Jobs Preferences";
    public const string ReportPreferences = "Report Preferences";

    public const string Attachments = "Attachments";
    public const string AttachmentsPreferences = "Attachments Preferences";

    public const string ReportingFavorites = "Reporting Favorites";

    /// <summary>
    /// Both VAT values keep the abbreviation in capitals.
    /// </summary>
    public const string VatControl = "VAT Control";
    public const string VatReports = "VAT Reports";

    public const string Tenants = "Tenants";
    /// <summary>
    /// The member name is shortened, but the value is spelled out as General Ledger.
    /// </summary>
    public const string Gl = "General Ledger";
    public const string UserAccess = "User Access";
    public const string Auth = "Auth";
}
