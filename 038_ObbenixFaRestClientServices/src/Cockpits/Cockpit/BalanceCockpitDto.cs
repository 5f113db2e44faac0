/*
 * Immutable data record describing a balance cockpit: localized texts, a category, flags, an
 * optional chart-of-accounts id, and lists of account-area ids, account ids and custom columns.
 * The constructor and Deconstruct take the same twelve values in the same order, so positional
 * creation and `var (...) = dto` line up. Properties are init-only, so changes go through `with`
 * expressions, which copy the list references rather than the lists.
 */
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record BalanceCockpitDto
{
    /// <summary>
    /// Stores each argument as given. The lists are kept by reference, and nothing rejects null,
    /// because the non-nullable annotations are only compile-time hints.
    /// </summary>
    public BalanceCockpitDto(Guid Id, LocalizedStringDto? Title, LocalizedStringDto? SubTitle, LocalizedStringDto? Description, Guid CategoryId, bool IsDefault, bool IsAutoSaveEnabled, bool ShowZeroBalanceAccounts, int? ChartOfAccountId, IList<int> AccountAreasIds, IList<int> AccountsIds, IList<CustomColumnDto> CustomColumns)
    {
        this.Id = Id;
        this.Title = Title;
        this.SubTitle = SubTitle;
        this.Description = Description;
        this.CategoryId = CategoryId;
        this.IsDefault = IsDefault;
        this.IsAutoSaveEnabled = IsAutoSaveEnabled;
        this.ShowZeroBalanceAccounts = ShowZeroBalanceAccounts;
        this.ChartOfAccountId = ChartOfAccountId;
        this.AccountAreasIds = AccountAreasIds;
        this.AccountsIds = AccountsIds;
        this.CustomColumns = CustomColumns;
    }

    public Guid Id { get; init; }

    public LocalizedStringDto? Title { get; init; }

    public LocalizedStringDto? SubTitle { get; init; }

    public LocalizedStringDto? Description { get; init; }

    public Guid CategoryId { get; init; }

    public bool IsDefault { get; init; }

    public bool IsAutoSaveEnabled { get; init; }

    public bool ShowZeroBalanceAccounts { get; init; }

    public int? ChartOfAccountId { get; init; }

    /// <summary>
    /// Record equality compares these lists by reference, so two records holding equal but distinct
    /// lists are not equal.
    /// </summary>
    public IList<int> AccountAreasIds { get; init; }

    public IList<int> AccountsIds { get; init; }

    public IList<CustomColumnDto> CustomColumns { get; init; }

    /// <summary>
    /// Must list its outputs in the constructor's order, so adding a property means updating both
    /// signatures together.
    /// </summary>
    public void Deconstruct(out Guid Id, out LocalizedStringDto? Title, out LocalizedStringDto? SubTitle, out LocalizedStringDto? Description, out Guid CategoryId, out bool IsDefault, out bool IsAutoSaveEnabled, out bool ShowZeroBalanceAccounts, out int? ChartOfAccountId, out IList<int> AccountAreasIds, out IList<int> AccountsIds, out IList<CustomColumnDto> CustomColumns)
    {
        Id = this.Id;
        Title = this.Title;
        SubTitle = this.SubTitle;
        Description = this.Description;
        CategoryId = this.CategoryId;
        IsDefault = this.IsDefault;
        IsAutoSaveEnabled = this.IsAutoSaveEnabled;
        ShowZeroBalanceAccounts = this.ShowZeroBalanceAccounts;
        ChartOfAccountId = this.ChartOfAccountId;
        AccountAreasIds = this.AccountAreasIds;
        AccountsIds = this.AccountsIds;
        CustomColumns = this.CustomColumns;
    }
}
