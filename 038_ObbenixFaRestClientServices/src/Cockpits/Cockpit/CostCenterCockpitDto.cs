/*
 * Immutable data record describing a cost-center cockpit: localized texts, a category, a default
 * flag, an optional CoaId, a tenant Guid, five further booleans, and lists of account ids and
 * cost-center ids. Its fifteen constructor parameters and Deconstruct outputs share one order, so
 * positional construction and deconstruction line up. Properties are init-only, and `with`
 * expressions create altered copies that still share the same list instances.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record CostCenterCockpitDto
{
    /// <summary>
    /// Assigns every argument unchanged and does not reject null. The two lists are stored by
    /// reference, so later edits the caller makes to those lists show through this record.
    /// </summary>
    public CostCenterCockpitDto(Guid Id, LocalizedStringDto? Title, LocalizedStringDto? SubTitle, LocalizedStringDto? Description, Guid CategoryId, bool IsDefault, int? CoaId, Guid TenantId, bool ShowBalancePercentagePerCostCenter, bool ShowTotalBalancePerAccount, bool ShowCostCentersTotalBalance, bool ShowCostCentersBalanceAssignedPercentage, bool Deviation, IList<int> AccountIds, IList<int> CostCenterIds)
    {
        this.Id = Id;
        this.Title = Title;
        this.SubTitle = SubTitle;
        this.Description = Description;
        this.CategoryId = CategoryId;
        this.IsDefault = IsDefault;
        this.CoaId = CoaId;
        this.TenantId = TenantId;
        this.ShowBalancePercentagePerCostCenter = ShowBalancePercentagePerCostCenter;
        this.ShowTotalBalancePerAccount = ShowTotalBalancePerAccount;
        this.ShowCostCentersTotalBalance = ShowCostCentersTotalBalance;
        this.ShowCostCentersBalanceAssignedPercentage = ShowCostCentersBalanceAssignedPercentage;
        this.Deviation = Deviation;
        this.AccountIds = AccountIds;
        this.CostCenterIds = CostCenterIds;
    }

    public Guid Id { get; init; }

    public LocalizedStringDto? Title { get; init; }

    public LocalizedStringDto? SubTitle { get; init; }

    public LocalizedStringDto? Description { get; init; }

    public Guid CategoryId { get; init; }

    public bool IsDefault { get; init; }

    /// <summary>
    /// Nullable, so a cockpit can exist without this id, and readers must handle the null case.
    /// </summary>
    public int? CoaId { get; init; }

    public Guid TenantId { get; init; }

    public bool ShowBalancePercentagePerCostCenter { get; init; }

    public bool ShowTotalBalancePerAccount { get; init; }

    public bool ShowCostCentersTotalBalance { get; init; }

    public bool ShowCostCentersBalanceAssignedPercentage { get; init; }

    public bool Deviation { get; init; }

    /// <summary>
    /// Compiler-generated record equality compares AccountIds and CostCenterIds by reference, not
    /// by their contents.
    /// </summary>
    public IList<int> AccountIds { get; init; }

    public IList<int> CostCenterIds { get; init; }

    /// <summary>
    /// Outputs follow the constructor's parameter order. When inserting a property, keep both
    /// signatures aligned, or positional deconstruction will bind values to the wrong variables,
    /// which for adjacent booleans still compiles.
    /// </summary>
    public void Deconstruct(out Guid Id, out LocalizedStringDto? Title, out LocalizedStringDto? SubTitle, out LocalizedStringDto? Description, out Guid CategoryId, out bool IsDefault, out int? CoaId, out Guid TenantId, out bool ShowBalancePercentagePerCostCenter, out bool ShowTotalBalancePerAccount, out bool ShowCostCentersTotalBalance, out bool ShowCostCentersBalanceAssignedPercentage, out bool Deviation, out IList<int> AccountIds, out IList<int> CostCenterIds)
    {
        Id = this.Id;
        Title = this.Title;
        SubTitle = this.SubTitle;
        Description = this.Description;
        CategoryId = this.CategoryId;
        IsDefault = this.IsDefault;
        CoaId = this.CoaId;
        TenantId = this.TenantId;
        ShowBalancePercentagePerCostCenter = this.ShowBalancePercentagePerCostCenter;
        ShowTotalBalancePerAccount = this.ShowTotalBalancePerAccount;
        ShowCostCentersTotalBalance = this.ShowCostCentersTotalBalance;
        ShowCostCentersBalanceAssignedPercentage = this.ShowCostCentersBalanceAssignedPercentage;
        Deviation = this.Deviation;
        AccountIds = this.AccountIds;
        CostCenterIds = this.CostCenterIds;
    }
}
