/*
 * Backs the settings form for a cost-center cockpit: it loads categories and charts of accounts,
 * fills the form either from a stored cockpit or with generated defaults, and saves the result
 * through the cockpit service. On activation LoadCommand and RefreshCommand run, and subscriptions
 * keep the count texts current and take in the id lists sent back by the account and cost-center
 * selection flyouts over the message bus. The selection commands open those flyouts, seeded with
 * the ids already held here or, failing that, with the ids of the stored cockpit. OKCommand builds
 * a DTO from the current properties, creates or updates it, announces the change and closes.
 */
using Obbenix.Fa.Client.Framework.DI;
using DynamicData;
using Obbenix.Fa.Client.Framework.Common.Accounts;
using Obbenix.Fa.Client.Framework.Common.CostCenter;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Localization;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Category;
using Obbenix.Fa.Rest.Client.Services.Coas;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Resources;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Concurrency;
using System.Reactive;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public class CostCenterCockpitSettingsViewModel : ViewModel
{
    /// <summary>
    /// When true, the form edits a copy: AssignSelectedCockpitValues gives it a freshly generated
    /// title, and OKCommand clears CockpitId so a new cockpit is created instead of the source
    /// being updated.
    /// </summary>
    private readonly bool isCloned;
    private readonly bool isExportMode;
    private CockpitTypes cockpitType;
    private ICockpitService CockpitService => this.GetRequiredService<ICockpitService>();
    private ICoaTreeService CoaTreeService => this.GetRequiredService<ICoaTreeService>();
    private ICoaService CoaService => this.GetRequiredService<ICoaService>();
    /// <summary>
    /// Suffix counter for generated names; it lives as long as the instance, so a later call to
    /// GenerateCostCenterName continues from the last number instead of starting again at 1.
    /// </summary>
    private int _counter;

    /// <summary>
    /// Format strings with one placeholder for a count, filled by the subscriptions in
    /// OnWhenActivated; for example, 3 ids give "Accounts (3 selected)".
    /// </summary>
    public string SelectedAccountsTextTemplate = "Accounts ({0} selected)";
    public string SelectedCostCentersTextTemplate = "Cost centers ({0} selected)";

    public bool CloseOnOuterClick => false;
    /// <summary>
    /// Guid.Empty means the cockpit is not saved yet; the constructor argument is copied here only
    /// when AssignSelectedCockpitValues runs.
    /// </summary>
    public Guid CockpitId { get; set; }

    [Reactive] public LocalizedString SubTitle { get; set; } = string.Empty;
    [Reactive] public LocalizedString Description { get; set; } = string.Empty;
    [Reactive] public LocalizedString Title { get; set; } = string.Empty;
    [Reactive] public bool ShowBalancePercentagePerCostCenter { get; set; }
    [Reactive] public bool ShowTotalBalancePerAccount { get; set; }
    [Reactive] public bool ShowCostCentersTotalBalance { get; set; }
    [Reactive] public bool ShowCostCentersBalanceAssignedPercentage { get; set; }
    [Reactive] public bool Deviation { get; set; }
    [Reactive] public IList<int> CostCentersIds { get; set; } = new List<int>();
    /// <summary>
    /// Account ids counted in SelectedAccountsText; after loading, they are the non-group accounts
    /// of the stored selection plus the account children of its selected groups.
    /// </summary>
    [Reactive] public IList<int> AccountsIds { get; set; } = new List<int>();
    /// <summary>
    /// Account ids as persisted: this list, not AccountsIds, goes into the DTO on save and seeds
    /// the account flyout when it is non-empty.
    /// </summary>
    [Reactive] public IList<int> StoredAccountsIds { get; set; } = new List<int>();
    [Reactive] public string DefaultCostCenterName { get; set; }
    [Reactive] public CategoryInfoDto SelectedCategory { get; set; }
    [Reactive] public CategoryInfoDto[] Categories { get; private set; } = Array.Empty<CategoryInfoDto>();
    [Reactive] public Coa SelectedCoa { get; set; }
    [Reactive] public Coa[] Coas { get; private set; } = Array.Empty<Coa>();
    public bool IsDefault { get; set; }
    public Guid TenantId { get; set; }
    [Reactive] public string SelectedAccountsText { get; set; } = "Accounts (0 selected)";
    [Reactive] public string SelectedCostCentersText { get; set; } = "Cost centers (0 selected)";
    public ReactiveCommand<Unit, Unit> OKCommand { get; }
    public ReactiveCommand<Unit, Unit> LoadCommand { get; }
    public ReactiveCommand<Unit, Unit> RefreshCommand { get; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }

    public ReactiveCommand<Unit, Unit> SelectAccountsCommand { get; }
    public ReactiveCommand<Unit, Unit> SelectCostCentersCommand { get; }


    private ICockpitService _cockpitService => this.GetRequiredService<ICockpitService>();
    private ICoaService _coaService => this.GetRequiredService<ICoaService>();
    private ICockpitCategoriesService _cockpitCategoryService => this.GetRequiredService<ICockpitCategoriesService>();

    /// <summary>
    /// A null cockpitId means a new cockpit; the commands capture this argument, so it decides for
    /// the life of the instance whether stored values are fetched.
    /// </summary>
    public CostCenterCockpitSettingsViewModel(Guid? cockpitId = null, bool isCloned = false, bool isExportMode = false)
    {
        this.isCloned = isCloned;
        this.isExportMode = isExportMode;

        // Only a new cockpit gets a generated unique title, the default subtitle and an empty
        // description here; an existing cockpit is filled in by RefreshCommand.
        LoadCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            if (!cockpitId.HasValue)
            {
                LocalizedString title = await GenerateCostCenterName();

                SubTitle = CreateDefaultSubTitle();
                Description = string.Empty;
                Title = title;
            }
        }
        );

        OKCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // When Title converts to a null or empty string the command ends silently, saving
            // nothing and leaving the form open.
            if (string.IsNullOrEmpty(Title))
            {
                return;
            }

            if (isCloned)
            {
                // Clearing the id makes the code below assign a new Guid and take the create path,
                // so the cockpit that was cloned stays unchanged.
                CockpitId = Guid.Empty;
            }

            // A new Guid is generated whenever CockpitId is empty; StoredAccountsIds is what gets
            // saved, not the expanded AccountsIds.
            CostCenterCockpitDto cockpit = new CostCenterCockpitDto(CockpitId == Guid.Empty ? Guid.NewGuid() : CockpitId, Title.ToDto(), SubTitle.ToDto(), Description.ToDto(),
                SelectedCategory.Id, IsDefault, SelectedCoa?.Id, TenantId, ShowBalancePercentagePerCostCenter,
                ShowTotalBalancePerAccount, ShowCostCentersTotalBalance, ShowCostCentersBalanceAssignedPercentage,
                Deviation, StoredAccountsIds, CostCentersIds);

            // The branch tests CockpitId rather than the DTO id, so a cockpit that just received a
            // generated Guid still goes to create.
            if (CockpitId != Guid.Empty)
            {
                await _cockpitService.UpdateCostCenterCockpit(cockpit, CancellationToken);
            }
            else
            {
                await _cockpitService.CreateCostCenterCockpit(cockpit, CancellationToken);
            }

            // The change message goes out before closing, so listeners can reload with the saved
            // settings.
            this.SendMessage(new CostCenterCockpitSettingsChangedMessage(ViewModelId));
            Close();
        }

        ).HandleExceptions(this, true, true);

        SelectAccountsCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // Without a selected chart of accounts nothing opens, because the flyout needs the
            // chart's id.
            if (SelectedCoa is not null)
            {
                IReadOnlyList<int> accounts = new List<int>();
                // check whether they are already selected or stored
                if (StoredAccountsIds.Count > 0)
                {
                    accounts = StoredAccountsIds.ToArray();
                }
                else
                {
                    // With nothing stored yet, the ids are fetched again from the server for an
                    // existing cockpit, or are empty for a new one.
                    accounts = await GetCockpitAccounts(cockpitId);
                }

                ViewModelBase childViewModel = new SelectAccountsViewModel(accounts, SelectedCoa.Id, CockpitTypes.CostCenter).SetParent(this);

                // The flyout reports its result with SelectedAccountsChangedMessage, which
                // OnWhenActivated handles.
                this.SendMessage(new SideSettingsMessage(childViewModel, SettingsPresentationMode.Flyout));
            }
        }
        ).HandleExceptions(this, true, true);

        SelectCostCentersCommand = ReactiveCommand.CreateFromTask(async () =>
             {

                 IReadOnlyList<int> costCenters = new List<int>();
                 // check whether they are already selected or stored
                 if (CostCentersIds.Count > 0)
                 {
                     costCenters = CostCentersIds.ToArray();
                 }
                 else
                 {
                     // Same fallback as for accounts: server ids for an existing cockpit, or an
                     // empty list for a new one; the result comes back as
                     // SelectedCostCentersChangedMessage.
                     costCenters = await GetCockpitCostCenters(cockpitId);
                 }

                 ViewModelBase childViewModel = new SelectCostCentersViewModel(costCenters).SetParent(this);

                 this.SendMessage(new SideSettingsMessage(childViewModel, SettingsPresentationMode.Flyout));

             }
        ).HandleExceptions(this, true, true);

        RefreshCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            IReadOnlyList<CategoryInfoDto> categories = await _cockpitCategoryService.GetCockpitCategories(CancellationToken);

            // Both lists are sorted by name and must be in place before the selection below, which
            // searches them.
            Categories = categories.OrderBy(x => x.Name).ToArray();
            CoasResponse response = await _coaService.GetAll(CancellationToken);
            Coas = response.Coas.OrderBy(x => x.Name).ToArray();

            if (cockpitId.HasValue)
            {
                await AssignSelectedCockpitValues(cockpitId.Value);
            }
            else
            {
                // First throws when no category has IsDefault set, and that failure ends the
                // command, whose error OnWhenActivated discards. A missing master chart only
                // leaves SelectedCoa null, which keeps account selection from opening.
                SelectedCategory = Categories.First(x => x.IsDefault);
                SelectedCoa = Coas.FirstOrDefault(x => x.IsMaster);
            }
        });

        CloseCommand = ReactiveCommand.Create(Close);

    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Both commands start on every activation; the empty error callbacks stop a failure from
        // escaping the subscription.
        LoadCommand.Execute().Subscribe(_ => { }, _ => { }).DisposeWith(disposables);
        RefreshCommand.Execute().Subscribe(_ => { }, _ => { }).DisposeWith(_disposables);

        // WhenAnyValue emits the current value at once and then only when the list reference is
        // replaced, as the message handlers below do; adding to the existing list would not
        // refresh the text.
        this.WhenAnyValue(x => x.AccountsIds).Subscribe(x => SelectedAccountsText = string.Format(SelectedAccountsTextTemplate, AccountsIds.Count)).DisposeWith(_disposables);
        this.WhenAnyValue(x => x.CostCentersIds).Subscribe(x => SelectedCostCentersText = string.Format(SelectedCostCentersTextTemplate, CostCentersIds.Count)).DisposeWith(_disposables);

        MessageBus.Current.Listen<SelectCostCentersViewModel.SelectedCostCentersChangedMessage>(MessageContract).Subscribe(message =>
        {
            // Assigning a new list, rather than changing the old one, is what triggers the count
            // text above.
            CostCentersIds = message.Ids;
        }).DisposeWith(disposables);

        MessageBus.Current.Listen<SelectAccountsViewModel.SelectedAccountsChangedMessage>(MessageContract).Subscribe(message =>
        {
            // Both lists are replaced: AccountsIds drives the displayed count, and
            // StoredAccountsIds is what OKCommand saves.
            AccountsIds = message.Ids;
            StoredAccountsIds = message.StoredIds;
        }).DisposeWith(disposables);

    }

    /// <summary>
    /// Fetches the stored cockpit and copies its values into the form. Categories and Coas must
    /// already be loaded, as RefreshCommand does before calling this, because the lookups at the
    /// end search those arrays.
    /// </summary>
    private async Task AssignSelectedCockpitValues(Guid cockpitId)
    {
        CostCenterCockpitDto cockpit = await _cockpitService.GetCostCenterCockpit(cockpitId, CancellationToken);

        CockpitId = cockpitId;

        if (isCloned)
        {
            // A clone gets a freshly generated unique name instead of the source title.
            Title.CopyFrom(await GenerateCostCenterName());
        }
        else
        {
            Title.CopyFrom(cockpit.Title);
        }

        IList<int> accountIds = new List<int>();

        if (cockpit.CoaId.HasValue)
        {
            IReadOnlyList<AccountTreeItemModel> accountTree = await GetAccounts(cockpit.CoaId.Value);

            // Expands the stored selection into the ids counted in the UI. For example, stored ids
            // {10, 20}, where 10 is an account and 20 is a group with account children 21 and 22,
            // give {10, 21, 22}.
            if (cockpit.AccountIds.Count > 0 && accountTree.Count > 0)
            {
                // The set makes each membership test constant-time while filtering the tree.
                var cockpitIdSet = new HashSet<int>(cockpit.AccountIds);
                List<int> nonGroupAccounts = accountTree
                    .Where(x => x.Type != CoaTreeItemType.Group && cockpitIdSet.Contains(x.Id))
                    .Select(x => x.Id)
                    .ToList();
                accountIds = new List<int>(nonGroupAccounts);

                // Add children of group accounts that are selected in cockpit but excluded in Apply
                List<int> tempIds = cockpit.AccountIds.Where(id => !nonGroupAccounts.Contains(id)).ToList();
                var tempIdSet = new HashSet<int>(tempIds);
                // Only direct children of type Account are added; accounts that sit under a nested
                // group inside a selected group are not reached.
                List<int> missingChildIds = accountTree
                    .Where(x => x.Type == CoaTreeItemType.Account && x.ParentId.HasValue && tempIdSet.Contains(x.ParentId.Value))
                    .Select(x => x.Id)
                    .ToList();
                accountIds.AddRange(missingChildIds);
            }
        }

        SubTitle.CopyFrom(cockpit.SubTitle);
        Description.CopyFrom(cockpit.Description);
        ShowBalancePercentagePerCostCenter = cockpit.ShowBalancePercentagePerCostCenter;
        ShowCostCentersBalanceAssignedPercentage = cockpit.ShowCostCentersBalanceAssignedPercentage;
        ShowCostCentersTotalBalance = cockpit.ShowCostCentersTotalBalance;
        ShowTotalBalancePerAccount = cockpit.ShowTotalBalancePerAccount;
        Deviation = cockpit.Deviation;
        // The expanded list feeds the count text, while StoredAccountsIds keeps the ids exactly as
        // stored.
        AccountsIds = accountIds;
        CostCentersIds = cockpit.CostCenterIds;
        IsDefault = cockpit.IsDefault;
        TenantId = cockpit.TenantId;
        StoredAccountsIds = cockpit.AccountIds;
        // An unknown category id falls back to a placeholder with an empty Guid instead of null.
        SelectedCategory = Categories.FirstOrDefault(x => x.Id == cockpit.CategoryId) ?? new CategoryInfoDto(Guid.Empty, string.Empty, false, 0);

        if (cockpit.CoaId.HasValue)
        {
            // An unknown chart id falls back to a placeholder with id 0; when the cockpit has no
            // chart, SelectedCoa keeps whatever value it had before.
            SelectedCoa = Coas.FirstOrDefault(x => x.Id == cockpit.CoaId) ?? new Coa(0, string.Empty, false, null);
        }
    }

    /// <summary>
    /// Recursively finds leaf children (nodes with no children) of the given parent.
    /// </summary>
    private void GetLeafChildren(int parentId, Dictionary<int, List<AccountTreeItemModel>> accountsByParent, List<int> leafIds)
    {
        if (!accountsByParent.TryGetValue(parentId, out List<AccountTreeItemModel>? children))
        {
            return;
        }

        foreach (AccountTreeItemModel child in children)
        {
            if (accountsByParent.ContainsKey(child.Id))
            {
                GetLeafChildren(child.Id, accountsByParent, leafIds);
            }
            else
            {
                leafIds.Add(child.Id);
            }
        }
    }

    /// <summary>
    /// Each call fetches the whole cockpit from the server again; a null id, meaning a new cockpit,
    /// yields an empty list without any request.
    /// </summary>
    private async Task<IReadOnlyList<int>> GetCockpitAccounts(Guid? cockpitId)
    {
        if (cockpitId.HasValue)
        {
            return (await CockpitService.GetCostCenterCockpit(cockpitId.Value, CancellationToken)).AccountIds.ToList();
        }

        return new List<int>();
    }

    /// <summary>
    /// Works like GetCockpitAccounts but returns the stored cost-center ids.
    /// </summary>
    private async Task<IReadOnlyList<int>> GetCockpitCostCenters(Guid? cockpitId)
    {
        if (cockpitId.HasValue)
        {
            return (await CockpitService.GetCostCenterCockpit(cockpitId.Value, CancellationToken)).CostCenterIds.ToList();
        }

        return new List<int>();
    }

    /// <summary>
    /// Sends a cost-center close message and then the generic CloseMessage, both tagged with this
    /// view model's id.
    /// </summary>
    private void Close()
    {
        this.SendMessage(new CostCenterCloseMessageSettings(ViewModelId));
        this.SendMessage(new CloseMessage(ViewModelId));
    }

    /// <summary>
    /// Builds a title from the localized default name plus "#n" in four languages and raises the
    /// counter until none of the four strings matches an existing cockpit title. For example, if
    /// the English default followed by "#1" is taken, the first attempt collides and "#2" is
    /// returned.
    /// </summary>
    private async Task<LocalizedString> GenerateCostCenterName()
    {
        IReadOnlyList<CockpitDto> cockpits = await _cockpitService.GetCockpits(CancellationToken);
        HashSet<string> platformCockpitKeys = cockpits
            .Select(s => s.Title)
            .Append(string.Empty)
            .Distinct()
            .ToHashSet();

        LocalizedString title;

        do
        {
            _counter += 1;

            // The resources are read again on each pass; the loop stops once all four variants are
            // free.
            LocalizedString localizedString = ReadAllLanguages("DefaultCostCenterName");
            string de = $"{localizedString.De}#{_counter}";
            string en = $"{localizedString.En}#{_counter}";
            string fr = $"{localizedString.Fr}#{_counter}";
            string it = $"{localizedString.It}#{_counter}";
            title = new LocalizedString(en, de, fr, it);
        }
        while (platformCockpitKeys.Contains(title.De) || platformCockpitKeys.Contains(title.En) || platformCockpitKeys.Contains(title.Fr) || platformCockpitKeys.Contains(title.It));

        return title;
    }

    private LocalizedString CreateDefaultSubTitle()
    {
        return ReadAllLanguages("DefaultCostCenterSubTitle");
    }

    /// <summary>
    /// Requests the trees for every account area that CoaService returns, flattens their nodes and
    /// tags each node with its area's type as Category. It then drops inactive, Result and Counter
    /// nodes. CoaId picks the chart, but the list of areas is not filtered by it.
    /// </summary>
    private async Task<IReadOnlyList<AccountTreeItemModel>> GetAccounts(int CoaId)
    {
        IEnumerable<AccountArea> accountAreas = (await CoaService.GetAll()).AccountAreas;

        int[] selectedAccountAreaIds = accountAreas
                .Select(x => x.Id)
                .ToArray();

        IReadOnlyList<AccountAreaTree> apiData = await CoaTreeService.GetAccountAreaTrees(CoaId, selectedAccountAreaIds);

        return apiData
            .SelectMany(x => x.Nodes.Select(y => new AccountTreeItemModel { Id = y.Id, Name = y.Name, Code = y.Code, Type = y.Type, Category = x.Type, GroupId = y.GroupId, IsInactive = y.IsInactive, ParentId = y.ParentId, AccountId = y.AccountId }))
            .Where(w => !w.IsInactive && w.Type != CoaTreeItemType.Result && w.Type != CoaTreeItemType.Counter)
            .ToImmutableList();
    }

    /// <summary>
    /// Looks the key up in each of the four cultures. ResourceManager falls back to the neutral
    /// resources when a culture has no entry, so an empty string appears only when the key is
    /// absent everywhere. The LocalizedString constructor takes English first, then German, French
    /// and Italian.
    /// </summary>
    private LocalizedString ReadAllLanguages(string resourceKey)
    {
        ResourceManager resourceManager = CockpitLocalization.ResourceManager;

        string de = resourceManager.GetString(resourceKey, new CultureInfo("de")) ?? string.Empty;
        string en = resourceManager.GetString(resourceKey, new CultureInfo("en")) ?? string.Empty;
        string fr = resourceManager.GetString(resourceKey, new CultureInfo("fr")) ?? string.Empty;
        string it = resourceManager.GetString(resourceKey, new CultureInfo("it")) ?? string.Empty;

        return new LocalizedString(en, de, fr, it);
    }
}
