/*
 * Holds the settings form for creating, editing or cloning a balance cockpit and saves the result
 * through the cockpit service. On each activation LoadCommand loads the categories and charts of
 * accounts, then either fills defaults for a new cockpit or copies the stored cockpit into the
 * reactive properties. Account selections and column edits come back from child flyouts as
 * message-bus messages, which update the shared lists here. ValidateAndAddColumnIdCommand checks
 * that the title is unused before running OkCommand, which calls SaveCockpit (create or update,
 * chosen by SelectedCockpitId), announces the change and closes.
 */
using DynamicData;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Common.Accounts;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Localization;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Category;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Column;
using Obbenix.Fa.Client.Framework.Models.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Coas;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public class CockpitSettingsViewModel : ViewModel
{
  /// <inheritdoc />
  public record CockpitsUpdateAfterOk(Guid SenderId) : BaseMessage(SenderId);

  /// <inheritdoc />
  public record BalanceCloseMessageSettings(Guid SenderId) : BaseMessage(SenderId);

  /// <summary>
  /// Suffix appended to generated default names; it lives as long as the instance, so a second call
  /// to GenerateCockpitName continues from the last number instead of restarting at 1.
  /// </summary>
  private int _counter;

  /// <summary>
  /// When true, SaveCockpit clears SelectedCockpitId, so the loaded cockpit is saved as a new one
  /// and its source is left unchanged.
  /// </summary>
  private readonly bool _isCloned;

  /// <summary>
  /// Template for the status message of the selected accounts
  /// </summary>
  public string SelectedAccountsTextTemplate;

  /// <summary>
  ///   Close viewmodel on mouse fiure without deactivation
  /// </summary>
  public bool CloseOnOuterClick => false;

  /// <summary>
  /// Gets or sets the title of the cockpit.
  /// </summary>
  [Reactive]
  public LocalizedString Title { get; set; }

  /// <summary>
  /// Gets or sets the subtitle of the cockpit.
  /// </summary>
  [Reactive]
  public LocalizedString SubTitle { get; set; }

  /// <summary>
  /// Gets or sets the description of the cockpit.
  /// </summary>
  [Reactive]
  public LocalizedString Description { get; set; }

  /// <summary>
  /// Selected cockpit gsuid
  /// </summary>
  public Guid SelectedCockpitId { get; set; }

  /// <summary>
  /// True if cockpit is default
  /// </summary>
  public bool IsDefault { get; private set; }

  /// <summary>
  /// True displays edit mode. The other view is displayed.
  /// </summary>
  public bool IsEdit { get; private set; }

  /// <summary>
  /// True displays create mode. The other view is displayed.
  /// </summary>
  public bool IsCreate { get; private set; }

  /// <summary>
  /// Selected account ids
  /// </summary>
  [Reactive]
  public IList<int> AccountsIds { get; set; }

  /// <summary>
  /// True if selected accounts is active or false of default account group id
  /// </summary>
  [Reactive]
  public bool IsSelectedAccounts { get; set; }

  /// <summary>
  /// Account ids exactly as stored in the loaded cockpit, before leaf expansion; SaveCockpit saves
  /// a copy of them when the picker has not set IsSelectedAccounts.
  /// </summary>
  [Reactive]
  public IList<int> SelectedAccountsIds { get; set; }

  /// <summary>
  /// Stored account ids
  /// </summary>
  [Reactive]
  public IList<int> StoredAccountsIds { get; set; }

  /// <summary>
  /// status message for the selected accounts
  /// </summary>
  [Reactive]
  public string SelectedAccountsText { get; set; }

  /// <inheritdoc cref="BalanceCockpitDto"/>
  [Reactive]
  public BalanceCockpitDto Cockpit { get; set; }

  /// <inheritdoc cref="CategoryInfoDto"/>
  [Reactive]
  public CategoryInfoDto SelectedCategory { get; set; }

  /// <inheritdoc cref="CategoryInfoDto"/>
  [Reactive]
  public CategoryInfoDto[] Categories { get; private set; }

  /// <inheritdoc cref="Coa"/>
  [Reactive]
  public Coa SelectedCoa { get; set; }

  /// <inheritdoc cref="Coa"/>
  [Reactive]
  public Coa[] Coas { get; private set; }

  /// <summary>
  /// Account areas of the cockpit
  /// </summary>
  [Reactive]
  public CockpitAccountArea[] AccountAreas { get; private set; }

  /// <inheritdoc cref="CustomColumn"/>
  [Reactive]
  public IList<CustomColumn> CustomColumns { get; set; }

  /// <inheritdoc cref="CockpitOverviewViewModel"/>
  public CockpitOverviewViewModel CockpitOverviewViewModel { get; set; }

  /// <summary>
  /// Id of the view model
  /// </summary>
  public Guid Id { get; }

  /// <summary>
  /// Selected account area ids
  /// </summary>
  private IList<int> SelectedAccountAreas { get; set; }

  /// <summary>
  /// Auto save status
  /// </summary>
  [Reactive]
  public bool IsAutoSaveEnabled { get; private set; }

  /// <summary>
  /// True if accounts with zero balance are shown
  /// </summary>
  [Reactive]
  public bool ShowZeroBalanceAccounts { get; set; }

  #region commands

  /// <summary>
  /// Checks if there are any cockpits with the same name and saves the cockpit otherwise.
  /// </summary>
  /// <returns>False if cockpit name already exists, otherwise true</returns>
  public ReactiveCommand<Unit, bool> ValidateAndAddColumnIdCommand { get; }

  /// <summary>
  /// Creates default columns in the datagrid
  /// </summary>
  public ReactiveCommand<Unit, Unit> CreateDefaultColumnsCommand { get; }

  /// <summary>
  /// Displayes the select accounts viewmodel
  /// </summary>
  public ReactiveCommand<Unit, Unit> SelectAccountsCommand { get; }

  /// <summary>
  /// Command to close the CockpitSettingsViewModel.
  /// </summary>
  public ReactiveCommand<Unit, Unit> CloseCommand { get; }

  /// <summary>
  /// Command to load the view model.
  /// </summary>
  public ReactiveCommand<Unit, Unit> LoadCommand { get; }

  /// <summary>
  /// Command to save the cockpit.
  /// </summary>
  public ReactiveCommand<Unit, Unit> OkCommand { get; }

  /// <summary>
  /// Command to edit certain column.
  /// </summary>
  public ReactiveCommand<CustomColumn, Unit> EditCustomColumn { get; }

  #endregion commands

  /// <summary>
  /// The service properties resolve through GetRequiredService on every access and cache nothing.
  /// </summary>
  private ICockpitService cockpitService => this.GetRequiredService<ICockpitService>();
  private ICockpitService _cockpitService => this.GetRequiredService<ICockpitService>();
  private ICustomColumnService _customColumnService => this.GetRequiredService<ICustomColumnService>();
  private ICoaService _coaService => this.GetRequiredService<ICoaService>();

  private ICoaTreeService coaTreeService => this.GetRequiredService<ICoaTreeService>();

  private ICockpitCategoriesService _cockpitCategoryService => this.GetRequiredService<ICockpitCategoriesService>();

  /// <summary>
  /// Settings of a balance cockpit: a new one (<paramref name="isEdit"/> false), an existing one, or a clone.
  /// </summary>
  public CockpitSettingsViewModel(Guid cockpitId, bool isCloned, bool isEdit)
  {
    this._isCloned = isCloned;
    this.Id = cockpitId;
    this.SelectedCockpitId = cockpitId;
    this.IsEdit = isEdit;
    this.IsCreate = !isEdit;
    // Filled with the count of AccountsIds in OnWhenActivated, e.g. 3 ids give "Accounts (3
    // selected)".
    this.SelectedAccountsTextTemplate = "Accounts ({0} selected)";
    this.Title = this.SubTitle = this.Description = string.Empty;
    // All three start as the same empty list instance; the code here only replaces these
    // properties and never adds to the shared list.
    this.AccountsIds = this.SelectedAccountsIds = this.StoredAccountsIds = new List<int>();
    this.CustomColumns = new List<CustomColumn>();
    this.Categories = [];
    this.Coas = [];
    this.AccountAreas = [];

    // Loads the default column definitions and converts them using the start year of the current
    // fiscal year; this replaces any existing columns.
    this.CreateDefaultColumnsCommand = ReactiveCommand.CreateFromTask(async () =>
    {
      var defaults = await this._customColumnService.GetDefaultCustomColumn(this.CancellationToken);
      this.CustomColumns = defaults.Select(x => CustomColumn.FromDto(x, this.Context.CurrentFiscalYear.DateFrom.Year)).ToList();
    }).HandleExceptions(this, true, true);

    // Categories and charts of accounts load first because both paths below look up the selected
    // category and chart in these arrays.
    this.LoadCommand = ReactiveCommand.CreateFromTask(async () =>
    {
      this.Categories = (await this._cockpitCategoryService.GetCockpitCategories(this.CancellationToken)).OrderBy(x => x.Name).ToArray();
      var coas = await this._coaService.GetAll(this.CancellationToken);
      this.Coas = coas.Coas.OrderBy(x => x.Name).ToArray();

      // Create path: unique generated title, default category, master chart, every account area
      // selected and default columns; the return skips fetching a stored cockpit.
      if (!isEdit)
      {
        this.Title = await this.GenerateCockpitName();
        this.SubTitle = this.CreateDefaultSubTitle();
        this.SelectedCategory = this.Categories.FirstOrDefault(x => x.IsDefault);
        this.SelectedCoa = this.Coas.FirstOrDefault(x => x.IsMaster);
        this.AccountAreas = coas.AccountAreas.Select(x => new CockpitAccountArea(x.Id, x.Name, true, x.Type)).ToArray();
        await this.CreateDefaultColumnsCommand.Execute();
        return;
      }

      var cockpit = await this._cockpitService.GetBalanceCockpit(cockpitId, this.CancellationToken);
      // A clone gets a new unique default title, so it does not clash with its source.
      this.Title = isCloned ? await this.GenerateCockpitName() : LocalizedString.CreateFrom(cockpit.Title);
      this.SubTitle = LocalizedString.CreateFrom(cockpit.SubTitle);
      this.Description = LocalizedString.CreateFrom(cockpit.Description);
      this.IsDefault = cockpit.IsDefault;
      this.IsAutoSaveEnabled = cockpit.IsAutoSaveEnabled;
      this.ShowZeroBalanceAccounts = cockpit.ShowZeroBalanceAccounts;
      this.SelectedCategory = this.Categories.FirstOrDefault(x => x.Id == cockpit.CategoryId);
      this.SelectedCoa = this.Coas.FirstOrDefault(x => x.Id == cockpit.ChartOfAccountId);
      // An area starts selected only if the stored cockpit lists its id.
      this.AccountAreas = coas.AccountAreas.Select(x => new CockpitAccountArea(x.Id, x.Name, cockpit.AccountAreasIds.Contains(x.Id), x.Type)).ToArray();
      // StoredAccountsIds and SelectedAccountsIds keep the raw stored ids, while AccountsIds holds
      // the leaf-expanded ids that drive the count text when a chart is set.
      this.StoredAccountsIds = cockpit.AccountsIds;
      this.SelectedAccountsIds = cockpit.AccountsIds;
      this.AccountsIds = cockpit.ChartOfAccountId.HasValue ? await this.GetSelectedAcountsIds(cockpit) : cockpit.AccountsIds;
      this.CustomColumns = cockpit.CustomColumns.Select(x => CustomColumn.FromDto(x, this.Context.CurrentFiscalYear.DateFrom.Year)).ToList();
    }).HandleExceptions(this, true, true);

    // Saving comes before the update message and Close, so receivers of CockpitsUpdateAfterOk can
    // read the saved cockpit.
    this.OkCommand = ReactiveCommand.CreateFromTask(async () =>
    {
      // With an empty title nothing is saved and the settings stay open.
      if (string.IsNullOrEmpty(this.Title))
        return;

      await this.SaveCockpit();
      this.SendMessage(new CockpitsUpdateAfterOk(this.ViewModelId));
      this.Close();
    }).HandleExceptions(this, true, true);

    // Returns false with nothing saved when another cockpit already uses the title; otherwise it
    // runs OkCommand and returns true.
    this.ValidateAndAddColumnIdCommand = ReactiveCommand.CreateFromTask(async () =>
    {
      if (await this.ExistColumnName(this.Title))
        return false;

      await this.OkCommand.Execute();
      return true;
    });

    // Without a chart of accounts the picker is not opened; otherwise it starts from the stored
    // ids and answers with SelectedAccountsChangedMessage.
    this.SelectAccountsCommand = ReactiveCommand.Create(() =>
    {
      if (this.SelectedCoa is null)
        return;

      var picker = new SelectAccountsViewModel(this.StoredAccountsIds.ToArray(), this.SelectedCoa.Id, CockpitTypes.Balance).SetParent(this);
      this.SendMessage(new SideSettingsMessage(picker, SettingsPresentationMode.Flyout));
    }).HandleExceptions(this, true, true);

    // The column editor gets the column and the full column list; its changes come back as
    // CustomColumnChagedMessage.
    this.EditCustomColumn = ReactiveCommand.Create<CustomColumn>(column =>
    {
      var columnSettings = new CockpitColumnSettingsViewModel(column, true, this.CustomColumns).SetParent(this);
      this.SendMessage(new SideSettingsMessage(columnSettings, SettingsPresentationMode.Flyout));
    }).HandleExceptions(this, true, true);

    this.CloseCommand = ReactiveCommand.Create(this.Close);
  }

  /// <summary>
  /// In edit mode the cockpit being edited is excluded and titles are compared ignoring case; in
  /// create mode any cockpit whose title compares equal with default string equality counts as a
  /// clash.
  /// </summary>
  private async Task<bool> ExistColumnName(string name)
  {

    var existingCockpits = await this._cockpitService.GetCockpits(this.CancellationToken);

    if (this.IsEdit)
    {
      return existingCockpits.Any(s => s.Id != this.SelectedCockpitId && s.Title.Equals(name, StringComparison.OrdinalIgnoreCase));
    }

    return existingCockpits.Where(w => w.Title.Equals(name)).Any();
  }

  /// <summary>
  /// Tries "&lt;base&gt;#n" for n = 1, 2, … in all four languages and keeps the first n for which
  /// no variant matches an existing title. If "Balance#1" exists in any language, the counter moves
  /// on to 2.
  /// </summary>
  private async Task<LocalizedString> GenerateCockpitName()
  {
    var cockpits = await this._cockpitService.GetCockpits(CancellationToken);
    var usedNames = cockpits
        .Select(s => s.Title)
        .Append(string.Empty)
        .Distinct()
        .ToHashSet()!;

    LocalizedString result;
    while (true)
    {
      _counter++;
      var baseLocalizedString = ReadAllLanguages(nameof(CockpitLocalization.DefaultBalanceName));

      var de = $"{baseLocalizedString.De}#{_counter}";
      var en = $"{baseLocalizedString.En}#{_counter}";
      var fr = $"{baseLocalizedString.Fr}#{_counter}";
      var it = $"{baseLocalizedString.It}#{_counter}";

      result = new(en, de, fr, it);
      if (usedNames.Contains(result.De))
        continue;

      if (usedNames.Contains(result.En))
        continue;

      if (usedNames.Contains(result.Fr))
        continue;

      if (usedNames.Contains(result.It))
        continue;

      break;
    }

    return result;
  }
  /// <inheritdoc/>
  protected override void OnWhenActivated(CompositeDisposable disposables)
  {
    base.OnWhenActivated(disposables);
    // Reloads on every activation; the empty handlers keep this subscription from raising, and
    // errors are left to HandleExceptions on the command.
    this.LoadCommand.Execute().Subscribe(_ => { }, _ => { }).DisposeWith(disposables);

    // Copies the edited values into the existing column with the same id, keeping the same
    // instance in CustomColumns; a message for an unknown id changes nothing.
    MessageBus.Current.Listen<CustomColumnChagedMessage>(this.MessageContract).Subscribe(cc =>
    {
      var item = this.CustomColumns.SingleOrDefault(x => x.Id == cc.CustomColumn.Id);

      if (item != null)
      {
        item.Name = cc.CustomColumn.Name;
        item.Title = cc.CustomColumn.Title;
        item.ColumnType = cc.CustomColumn.ColumnType;
        item.FiscalYear = cc.CustomColumn.FiscalYear;
        item.DateFrom = cc.CustomColumn.DateFrom;
        item.DateTo = cc.CustomColumn.DateTo;
        item.IsStatic = cc.CustomColumn.IsStatic;
        item.IsDefault = cc.CustomColumn.IsDefault;
        item.BudgetId = cc.CustomColumn.BudgetId;
        item.CostCenterId = cc.CustomColumn.CostCenterId;
        item.Formula = cc.CustomColumn.Formula;
        item.IsSelected = cc.CustomColumn.IsSelected;
      }
    }).DisposeWith(disposables);

    // WhenAnyValue also emits the current value, so the text is set at once and again each time
    // AccountsIds is replaced.
    this.WhenAnyValue(x => x.AccountsIds).Subscribe(x =>
    {
      this.SelectedAccountsText = string.Format(this.SelectedAccountsTextTemplate, this.AccountsIds.Count);
    }).DisposeWith(this._disposables);

    // The picker result sets three things: the ids counted in the text, the ids to store, and the
    // flag that tells SaveCockpit to use the stored ids from the picker.
    MessageBus.Current
      .Listen<SelectAccountsViewModel.SelectedAccountsChangedMessage>(this.MessageContract)
        .Subscribe(message =>
        {
          this.AccountsIds = message.Ids;
          this.StoredAccountsIds = message.StoredIds;
          this.IsSelectedAccounts = message.IsSelectedAcounts;

        }).DisposeWith(disposables);
  }

  /// <summary>
  /// Close the view model.
  /// </summary>
  public void Close()
  {
    // The specific settings-close message goes out before the general CloseMessage.
    this.SendMessage(new BalanceCloseMessageSettings(this.ViewModelId));
    this.SendMessage(new CloseMessage(this.ViewModelId));
  }

  /// <summary>
  /// Saves the cockpit
  /// </summary>
  public async Task SaveCockpit()
  {
    // Same empty-title guard as OkCommand, for direct callers.
    if (string.IsNullOrEmpty(this.Title))
      return;

    var customColumns = new List<CustomColumnDto>();

    foreach (var c in this.CustomColumns)
    {
      customColumns.Add(c.ToDto(this.Context.CurrentFiscalYear.DateFrom.Year));
    }

    // Clearing the id makes the code below create a new Guid and call CreateBalanceCockpit.
    if (this._isCloned)
    {
      this.SelectedCockpitId = Guid.Empty;
    }

    // Picker-confirmed ids win; otherwise the loaded cockpit's raw ids are saved, which for a new
    // cockpit with no picker use is the empty list.
    this.StoredAccountsIds = this.IsSelectedAccounts ? this.StoredAccountsIds : this.SelectedAccountsIds.ToList();

    // The id is a new Guid exactly when SelectedCockpitId is empty, which matches the create
    // branch below.
    var b = new BalanceCockpitDto(
      this.SelectedCockpitId == Guid.Empty ? Guid.NewGuid() : this.SelectedCockpitId,
      this.Title.ToDto(),
      this.SubTitle.ToDto(),
      this.Description.ToDto(),
      this.SelectedCategory.Id,
      this.IsDefault,
      this.IsAutoSaveEnabled,
      this.ShowZeroBalanceAccounts,
      this.SelectedCoa?.Id,
      this.AccountAreas.Where(x => x.IsSelected).Select(x => x.Id).ToList(),
      this.StoredAccountsIds,
      customColumns);

    if (this.SelectedCockpitId == Guid.Empty)
      await this._cockpitService.CreateBalanceCockpit(b, this.CancellationToken);
    else
      await this._cockpitService.UpdateBalanceCockpit(b, this.CancellationToken);
  }

  /// <summary>
  /// Turns stored ids into leaf account ids: an id with active children is replaced by all its leaf
  /// descendants, any other id is kept. Example: stored [10, 20], 10 has children 11 and 12, 12 has
  /// child 13, so the result is [11, 13, 20]. With no stored ids or no active accounts the result
  /// is empty.
  /// </summary>
  private async Task<IList<int>> GetSelectedAcountsIds(BalanceCockpitDto cockpit)
  {
    this.SelectedAccountsIds = cockpit.AccountsIds;
    IList<int> resultIds = new List<int>();

    var accounts = await this.GetAccounts(cockpit.ChartOfAccountId!.Value);
    if (cockpit.AccountsIds.Count == 0 || accounts.Count == 0)
      return resultIds;

    // Parent index built only from active accounts, so inactive nodes never count as children.
    var accountsByParent = accounts
       .Where(x => x.ParentId.HasValue)
        .GroupBy(x => x.ParentId!.Value)
        .ToDictionary(g => g.Key, g => g.ToList());

    foreach (var accountId in cockpit.AccountsIds)
    {
      if (accountsByParent.ContainsKey(accountId))
      {
        var leafIds = new List<int>();
        GetLeafChildren(accountId, accountsByParent, leafIds);
        resultIds = resultIds.Concat(leafIds).ToList();
      }
      else
      {
        resultIds.Add(accountId);
      }
    }

    // Distinct drops leaves reached through two selected ancestors, e.g. when both 10 and its
    // child 12 were stored.
    return resultIds.Distinct().ToList();
  }
  /// <summary>
  /// Depth-first walk that appends every descendant of parentId without children of its own; leaves
  /// are appended in the order of the child lists.
  /// </summary>
  private void GetLeafChildren(int parentId, Dictionary<int, List<AccountTreeItemModel>> accountsByParent, List<int> leafIds)
  {
    if (!accountsByParent.TryGetValue(parentId, out var children))
      return;

    foreach (var child in children)
    {
      if (accountsByParent.ContainsKey(child.Id))
      {
        // weitere Hierarchieebene → rekursiv untersuchen
        GetLeafChildren(child.Id, accountsByParent, leafIds);
      }
      else
      {
        // keine weiteren Kinder → echtes Blatt
        leafIds.Add(child.Id);
      }
    }
  }

  /// <summary>
  /// Requests the trees of every account area for the given chart, flattens their nodes into
  /// AccountTreeItemModel (Category comes from the tree's type) and removes inactive nodes.
  /// </summary>
  private async Task<IReadOnlyList<AccountTreeItemModel>> GetAccounts(int CoaId)
  {
    var accountAreas = await this._coaService.GetAll();

    var accountAreaIds = accountAreas.AccountAreas.Select(x => x.Id).ToArray();

    var trees = await this.coaTreeService.GetAccountAreaTrees(CoaId, accountAreaIds, default);

    return trees
      .SelectMany(x => x.Nodes.Select(y => new AccountTreeItemModel
      {
        Id = y.Id,
        Name = y.Name,
        Code = y.Code,
        Type = y.Type,
        Category = x.Type,
        GroupId = y.GroupId,
        IsInactive = y.IsInactive,
        ParentId = y.ParentId,
        AccountId = y.AccountId,
      }))
      .Where(w => !w.IsInactive)
      .ToImmutableList();
  }

  private LocalizedString CreateDefaultSubTitle()
  {
    return ReadAllLanguages(nameof(CockpitLocalization.DefaultBalanceSubTitle));
  }
  /// <summary>
  /// Reads one resource key in German, English, French and Italian; a missing string becomes an
  /// empty string, so the result has no null language.
  /// </summary>
  private LocalizedString ReadAllLanguages(string resourceKey)
  {

    var manager = CockpitLocalization.ResourceManager;

    var de = manager.GetString(resourceKey, new CultureInfo("de"))
        ?? string.Empty;

    var en = manager.GetString(resourceKey, new CultureInfo("en"))
        ?? string.Empty;

    var fr = manager.GetString(resourceKey, new CultureInfo("fr"))
        ?? string.Empty;

    var it = manager.GetString(resourceKey, new CultureInfo("it"))
        ?? string.Empty;

    return new LocalizedString(en: en, de: de, fr: fr, it: it);
  }
}
