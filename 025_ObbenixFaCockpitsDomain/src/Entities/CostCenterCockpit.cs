/*
 * Defines the cost-center cockpit, which adds five display flags and lists of account ids and
 * cost-center ids to the shared Cockpit state. The flags have private setters, so they change only
 * through Create, which fills a new instance, or through Update, which copies them from another
 * instance. Clone reuses Create to build a copy.
 */
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Domain.Entities;

public sealed class CostCenterCockpit : Cockpit
{
    public bool ShowBalancePercentagePerCostCenter { get; private set; }
    public bool ShowTotalBalancePerAccount { get; private set; }
    public bool ShowCostCentersTotalBalance { get; private set; }
    public bool ShowCostCentersBalanceAssignedPercentage { get; private set; }
    public bool Deviation { get; private set; }
    public IList<int> AccountIds { get; set; } = new List<int>();
    public IList<int> CostCenterIds { get; set; } = new List<int>();

    private CostCenterCockpit() { }

    /// <summary>
    /// The parameter order differs from BalanceCockpit.Create: the chart-of-accounts id comes
    /// before the tenant id, so positional calls must follow this signature.
    /// </summary>
    public static CostCenterCockpit Create(Guid id, LocalizedString title, LocalizedString subTitle, LocalizedString description, bool isDefault, Guid categoryId, int? coaId, Guid tenantId,
        bool showBalancePercentagePerCostCenter, bool showTotalBalancePerAccount, bool showCostCentersTotalBalance, bool showCostCentersBalanceAssignedPercentage,
        bool deviation, IList<int> accountIds, IList<int> costCenterIds) => new()
    {
        Id = id,
        Title = title,
        SubTitle = subTitle,
        Description = description,
        IsDefault = isDefault,
        CategoryId = categoryId,
        ChartOfAccountId = coaId,
        TenantId = tenantId,
        ShowBalancePercentagePerCostCenter = showBalancePercentagePerCostCenter,
        ShowTotalBalancePerAccount = showTotalBalancePerAccount,
        ShowCostCentersTotalBalance = showCostCentersTotalBalance,
        ShowCostCentersBalanceAssignedPercentage = showCostCentersBalanceAssignedPercentage,
        Deviation = deviation,
        AccountIds = accountIds,
        CostCenterIds = costCenterIds
    };

    /// <summary>
    /// Copies every setting except Id and TenantId from the given cockpit, including IsDefault. The
    /// two id lists are taken by reference, so both instances share them afterwards.
    /// </summary>
    public void Update(CostCenterCockpit cockpit)
    {
        Title = cockpit.Title;
        SubTitle = cockpit.SubTitle;
        Description = cockpit.Description;
        IsDefault = cockpit.IsDefault;
        CategoryId = cockpit.CategoryId;
        ChartOfAccountId = cockpit.ChartOfAccountId;
        ShowBalancePercentagePerCostCenter = cockpit.ShowBalancePercentagePerCostCenter;
        ShowTotalBalancePerAccount = cockpit.ShowTotalBalancePerAccount;
        ShowCostCentersTotalBalance = cockpit.ShowCostCentersTotalBalance;
        ShowCostCentersBalanceAssignedPercentage = cockpit.ShowCostCentersBalanceAssignedPercentage;
        Deviation = cockpit.Deviation;
        AccountIds = cockpit.AccountIds;
        CostCenterIds = cockpit.CostCenterIds;
    }

    /// <summary>
    /// The copy always has a new Id, IsDefault false, a fresh Title built from its four language
    /// values, and empty lists where the source lists are null. SubTitle and Description are passed
    /// as the same objects.
    /// </summary>
    public CostCenterCockpit Clone() => Create(Guid.NewGuid(),
        new LocalizedString(Title.DeValue, Title.EnValue, Title.FrValue, Title.ItValue),
        SubTitle,
        Description,
        false,
        CategoryId,
        ChartOfAccountId,
        TenantId,
        ShowBalancePercentagePerCostCenter,
        ShowTotalBalancePerAccount,
        ShowCostCentersTotalBalance,
        ShowCostCentersBalanceAssignedPercentage,
        Deviation,
        AccountIds ?? new List<int>(),
        CostCenterIds ?? new List<int>());
}
