/*
 * Why a page closes: no specific reason, or a tenant or fiscal year change.
 */
using Obbenix.Fa.Client.Framework;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;

public enum ClosePageReason
{
    None,
    TenantChanging,
    FiscalYearChanging,
}
