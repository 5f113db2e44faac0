/*
 * Defines the balance-type cockpit. It extends Cockpit with auto-save and zero-balance display
 * flags, plus lists of account area ids, account ids and custom columns. Instances come only from
 * Create, because the constructor is private. Update copies settings from another instance onto an
 * existing one, and Clone builds a fresh copy through Create.
 */
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Domain.Entities;

public class BalanceCockpit : Cockpit
{
    public bool IsAutoSaveEnabled { get; set; }

    public bool ShowZeroBalanceAccounts { get; set; }

    /// <summary>
    /// These list properties start as empty lists, but Create replaces them with whatever lists the
    /// caller passes, including null.
    /// </summary>
    public IList<int> AccountAreasIds { get; set; } = new List<int>();

    public IList<int> AccountsIds { get; set; } = new List<int>();

    public IList<CustomColumn> CustomColumns { get; set; } = new List<CustomColumn>();

    private BalanceCockpit() { }

    public static BalanceCockpit Create(Guid id, LocalizedString title, LocalizedString subTitle, LocalizedString description, bool isDefault, Guid categoryId, Guid tenantId,
        bool isAutoSaveEnabled, bool showZeroBalanceAccounts, int? chartOfAccountId, IList<int> accountAreasIds, IList<int> accountsIds, IList<CustomColumn> customColumns) => new()
    {
        Id = id,
        Title = title,
        SubTitle = subTitle,
        Description = description,
        IsDefault = isDefault,
        CategoryId = categoryId,
        TenantId = tenantId,
        IsAutoSaveEnabled = isAutoSaveEnabled,
        ShowZeroBalanceAccounts = showZeroBalanceAccounts,
        ChartOfAccountId = chartOfAccountId,
        AccountAreasIds = accountAreasIds,
        AccountsIds = accountsIds,
        CustomColumns = customColumns
    };

    /// <summary>
    /// Overwrites the assigned settings with the other cockpit's values and keeps this instance's
    /// Id and TenantId. AccountAreasIds is assigned by reference, so both cockpits then hold the
    /// same list object.
    /// </summary>
    public void Update(BalanceCockpit cockpit)
    {
        Title = cockpit.Title;
        SubTitle = cockpit.SubTitle;
        Description = cockpit.Description;
        CategoryId = cockpit.CategoryId;
        IsAutoSaveEnabled = cockpit.IsAutoSaveEnabled;
        ShowZeroBalanceAccounts = cockpit.ShowZeroBalanceAccounts;
        ChartOfAccountId = cockpit.ChartOfAccountId;
        AccountAreasIds = cockpit.AccountAreasIds;
    }

    /// <summary>
    /// The copy always gets a new Id, IsDefault false, a new LocalizedString built from the four
    /// Title values, and an empty list wherever the source list is null.
    /// </summary>
    public BalanceCockpit Clone() => Create(Guid.NewGuid(), new LocalizedString(Title.DeValue, Title.EnValue, Title.FrValue, Title.ItValue), SubTitle, Description, false,
        CategoryId, TenantId, IsAutoSaveEnabled, ShowZeroBalanceAccounts, ChartOfAccountId,
        AccountAreasIds ?? new List<int>(), AccountsIds ?? new List<int>(), CustomColumns ?? new List<CustomColumn>());
}
