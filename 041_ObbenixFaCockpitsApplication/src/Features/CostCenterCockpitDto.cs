/*
 * Carries a cost-center cockpit's settings: localized texts, category, tenant and a nullable
 * CoaId, the display toggles, and the lists of account and cost-center ids it covers.
 */
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features;

public record CostCenterCockpitDto(Guid Id,
    LocalizedStringDto Title,
    LocalizedStringDto SubTitle,
    LocalizedStringDto Description,
    Guid CategoryId,
    bool IsDefault,
    int? CoaId,
    Guid TenantId,
    bool ShowBalancePercentagePerCostCenter,
    bool ShowTotalBalancePerAccount,
    bool ShowCostCentersTotalBalance,
    bool ShowCostCentersBalanceAssignedPercentage,
    bool Deviation,
    IList<int> AccountIds,
    IList<int> CostCenterIds);
