/*
 * Read-only view of the session: modes, report licensing, tenants and the current one, current and
 * previous fiscal year, localization and permissions, with Home as its only action.
 */
using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.Framework.Context;

public interface IApplicationContext
{
    bool IsSysMode { get; }
    bool IsDebugMode { get; }
    bool HasReportLicense { get; }
    Tenant[] Tenants { get; }
    Tenant CurrentTenant { get; }
    FiscalYear CurrentFiscalYear { get; }
    FiscalYear PreviousFiscalYear { get; }
    LocalizationLanguage CurrentLocalization { get; }
    PermissionKey[] Permissions { get; }

    void Home();
}
