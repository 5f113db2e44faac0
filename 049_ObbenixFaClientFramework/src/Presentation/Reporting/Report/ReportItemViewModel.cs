/*
 * A report entry for the reporting UI. Its identity and descriptive fields are fixed at
 * construction, while favorite, auto-refresh and report-job membership stay settable. ApplyContext
 * turns the caller's license, tenant, debug and admin state into the Can* flags. Those flags stay
 * false until ApplyContext runs, and [Reactive] raises change notifications whenever it sets them.
 */
using System;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

public record ReportItemViewModel(
    ViewModelBase ParentModel,
    Guid Id,
    Guid? ReportOptionsId,
    string Title,
    string SubTitle,
    string Description,
    CategoryItem Category,
    int ReportType,
    bool IsDefault,
    bool IsForReportJob,
    bool IsFavorite,
    bool AutoRefresh)
{
    /// <summary>
    /// Redeclaring the positional property with a setter makes it mutable while still starting from
    /// the constructor argument.
    /// </summary>
    public bool IsFavorite { get; set; } = IsFavorite;
    public bool AutoRefresh { get; set; } = AutoRefresh;
    public bool IsForReportJob { get; set; } = IsForReportJob;
    [Reactive] public bool CanExport { get; private set; }
    [Reactive] public bool CanDelete { get; private set; }
    [Reactive] public bool CanSettings { get; private set; }
    [Reactive] public bool CanClone { get; private set; }
    [Reactive] public bool CanLocalize { get; private set; }
    [Reactive] public bool CanCreate { get; private set; }
    [Reactive] public bool CanDesign { get; private set; }
    [Reactive] public bool CanPreview { get; private set; }
    [Reactive] public bool CanAssignTenants { get; private set; }

    public ReportPresetInfo[] Options { get; set; } = [];

    public void ApplyContext(bool isDebugMode, bool hasReportLicense, bool tenantSelected, bool isAdmin)
    {
        // Shared by CanLocalize and CanDesign: it needs a license and a tenant, and a default
        // report also needs debug mode. With license and tenant but no debug mode, a default
        // report gets false and a custom one gets true.
        var readOnlyFallbackAllowed = hasReportLicense && tenantSelected && ((IsDefault && isDebugMode) || !IsDefault);

        // Example: a default report with license and debug mode but a non-admin user gets false.
        CanExport = hasReportLicense && (!IsDefault || (isDebugMode && isAdmin));
        // A non-default report can be deleted even without a license or tenant.
        CanDelete = (hasReportLicense && IsDefault && isDebugMode) || !IsDefault;
        CanSettings = (hasReportLicense && IsDefault && isDebugMode) || !IsDefault;
        CanClone = hasReportLicense && tenantSelected;
        CanLocalize = readOnlyFallbackAllowed;
        CanCreate = hasReportLicense && isDebugMode && isAdmin && tenantSelected;
        CanDesign = readOnlyFallbackAllowed;
        // Preview depends only on a tenant being selected.
        CanPreview = tenantSelected;
        CanAssignTenants = hasReportLicense && !IsDefault;
    }
}
