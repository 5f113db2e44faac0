/*
 * Shows the postings of one account between two dates, lets the user pick columns and export
 * settings, opens, deletes or clones transactions, and applies mass changes to chosen postings.
 * Each activation runs LoadCommand, which fetches VAT codes, the column selection and the postings
 * in parallel; ColumnMappings turns server column ids into row field names. Messages from the
 * settings and export flyouts replace SelectedColumns, Selection and Format. Cockpit update
 * notifications run RefreshPostingsCommand, which reloads only the postings. The save commands
 * send PostingIds and EditedValue, which must be set before they run, and do not reload the list
 * themselves.
 */
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.LegacyServices.Customs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Rest.Client.Services;
using Obbenix.Fa.Rest.Client.Services.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;
using Obbenix.Fa.Rest.Client.Services.Postings;
using Obbenix.Fa.Rest.Client.Services.Transactions;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;

public class PostingsViewModel : NavigatedViewModel
{
    /// <summary>
    /// Maps the numeric column ids the server sends to the field names of the posting rows; ids 21 to 24 have no entry, so columns with those ids are
    /// dropped when the selection is loaded.
    /// </summary>
    private static readonly Dictionary<int, string> ColumnMappings = new()
    {
        [1] = nameof(Posting.DocumentNumber),
        [2] = nameof(Posting.DocumentDate),
        [3] = nameof(Posting.DocumentGroup),
        [4] = nameof(Posting.AccountCode),
        [5] = nameof(Posting.Text),
        [6] = nameof(Posting.DebitDisplayAmount),
        [7] = nameof(Posting.CreditDisplayAmount),
        [8] = nameof(Posting.ContraAccountCode),
        [9] = nameof(Posting.VatAmount),
        [10] = "Balance",
        [11] = "Link",
        [12] = "BalanceFC",
        [13] = nameof(Posting.CostCenterCode),
        [14] = "CreditFC",
        [15] = "Curr",
        [16] = "DebitFC",
        [17] = "ExRate",
        [18] = "FAmount",
        [19] = "Free",
        [20] = "FreeInvNo",
        [25] = "Timestamp",
        [26] = "User",
        [27] = "Vat",
        [28] = nameof(Posting.VatCode),
    };
    /// <summary>
    /// Set once in the constructor; with the date range it decides what both load and refresh
    /// fetch.
    /// </summary>
    private int AccountId { get; set; }

    /// <summary>
    /// Raw editor text shared by all five save commands: SaveDate parses it as a date, the others
    /// pass it through unchanged.
    /// </summary>
    public string? EditedValue { get; set; }
    
    public DateOnly DateFrom { get; }
    public DateOnly DateUntil { get; }
    
    public override bool ShowDescription => true;
    
    private INotificationClient<CockpitUpdatedNotification> NotificationService =>
        this.GetRequiredService<INotificationClient<CockpitUpdatedNotification>>();

    [Reactive] public IReadOnlyList<Vat> Vats { get; set; } = [];
    private IPostingsService PostingsService => this.GetRequiredService<IPostingsService>();
    /// <summary>
    /// Ids of the postings a save command changes; the null-forgiving uses pass a null list on to
    /// the mass-change service as it is.
    /// </summary>
    [Reactive] public List<Guid>? PostingIds { get; set; } = [];
    [Reactive] public IList<PostingsColumnsSettingsItemModel> SelectedColumns { get; set; } = [];
    /// <summary>
    /// Replaced by a new object on each load or refresh, so bindings see one change per reload
    /// rather than per row.
    /// </summary>
    [Reactive] public PostingsResponseDto Postings { get; private set; }
    [Reactive] public Guid TransactionId { get; set; }
    /// <summary>
    /// Gates DeleteCommand; while false, delete does nothing.
    /// </summary>
    [Reactive] public bool IsDelete { get; set; }
    [Reactive] public IList<Posting> SelectedPostings { get; set; } = [];
    
    [Reactive] public Guid? CockpitId { get; set; } = null;
    [Reactive] public string? Selection { get; set; } = null;
    [Reactive] public string? Format { get; set; } = null;
    /// <summary>
    /// The new modifier hides the base members with reactive properties of the same name.
    /// </summary>
    [Reactive] public new string? ActivationTitle { get; set; }
    [Reactive] public new string? ActivationDescription { get; set; }

    private ITransactionManageService TransactionManageService =>
        this.GetRequiredService<ITransactionManageService>();

    private IMassChangeService massChangeService => this.GetRequiredService<IMassChangeService>();

    public ReactiveCommand<Unit, Unit> SettingsCommand { get; }
    public ReactiveCommand<Unit, Unit> ExportCommand { get; }
    public ReactiveCommand<Unit, Unit> LoadCommand { get; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public ReactiveCommand<Unit, Unit> OpenCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteCommand { get; }
    public ReactiveCommand<Unit, Unit> CloneCommand { get; }
    public ReactiveCommand<Unit, Unit> AddCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveTextCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveAccountCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveDateCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveVATCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveDocumentGroupCommand { get; }
    public ReactiveCommand<Unit, Unit> RefreshPostingsCommand { get; }

    /// <summary>
    /// The postings of one account in a date range, with the selected columns and the mass changes
    /// of the posting list.
    /// </summary>
    public PostingsViewModel(PostingsItemModel item)
    {
        // Converting to DateOnly drops the time of day from both bounds.
        AccountId = item.AcountId;
        DateFrom = DateOnly.FromDateTime(item.DateFrom);
        DateUntil = DateOnly.FromDateTime(item.DateUntil);

        // HandleExceptions(this) reports command failures through this view model; CloseCommand is
        // the one command created without it.
        LoadCommand = ReactiveCommand.CreateFromTask(LoadService).HandleExceptions(this);
        RefreshPostingsCommand = ReactiveCommand.CreateFromTask(RefreshPostings).HandleExceptions(this);
        SettingsCommand = ReactiveCommand.Create(OpenSettings).HandleExceptions(this);
        ExportCommand = ReactiveCommand.Create(OpenExport).HandleExceptions(this);
        CloseCommand = ReactiveCommand.Create(() => this.SendMessage(new CloseMessage(ViewModelId)));
        OpenCommand = ReactiveCommand.Create(OpenTransaction).HandleExceptions(this);
        DeleteCommand = ReactiveCommand.Create(DeleteTransaction).HandleExceptions(this);
        CloneCommand = ReactiveCommand.Create(CloneTransaction).HandleExceptions(this);
        AddCommand = ReactiveCommand.Create(AddTransaction).HandleExceptions(this);
        SaveTextCommand = ReactiveCommand.CreateFromTask(SaveText).HandleExceptions(this);
        SaveAccountCommand = ReactiveCommand.CreateFromTask(SaveAccount).HandleExceptions(this);
        SaveDateCommand = ReactiveCommand.CreateFromTask(SaveDate).HandleExceptions(this);
        SaveVATCommand = ReactiveCommand.CreateFromTask(SaveVAT).HandleExceptions(this);
        SaveDocumentGroupCommand = ReactiveCommand.CreateFromTask(SaveDocumentGroup).HandleExceptions(this);
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Runs on each activation, so coming back to the view reloads everything.
        ExecInitCommand(LoadCommand)
            .DisposeWith(disposables);
        
        base.OnWhenActivated(disposables);
        
        MessageBus.Current
            .Listen<PostingsExportChangedMessage>(MessageContract)
            .Subscribe(message =>
            {
                // Clearing both first makes the properties change even when the same selection and
                // format arrive again, so observers react to every message.
                Selection = null;
                Format = null;
                Selection = message.Selection;
                Format = message.Format;
            })
            .DisposeWith(disposables);

        MessageBus.Current
            .Listen<PostingsSettingsViewModel.CostCentersPostingsSettingsChangedMessage>(MessageContract)
            .Subscribe(message =>
            {
                SelectedColumns = message.selectedColumns.ToList();
            })
            .DisposeWith(disposables);

        // Each notification becomes Unit and triggers a refresh; InvokeCommand skips it while the
        // command cannot execute, so notifications arriving during a running refresh are dropped.
        NotificationService.NotificationsStream
            .Select(x => Unit.Default)
            .InvokeCommand(RefreshPostingsCommand)
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Columns whose id has no mapping are skipped. For example, ids 5 and 22 yield a single entry
    /// with FieldName "Text", NameId 5 and the server's caption. A repeated id yields repeated
    /// entries.
    /// </summary>
    private IList<PostingsColumnsSettingsItemModel> GetSelectedColumns(PostingSelectedColumnsDtos selectedColumns)
    {
        return selectedColumns.SelectedColumns
            .Where(item => ColumnMappings.ContainsKey(item.SelectedNameId))
            .Select(item => new PostingsColumnsSettingsItemModel
            {
                FieldName = ColumnMappings[item.SelectedNameId], // Назва властивості
                Caption = item.Name, // Текст з item.Name
                NameId = item.SelectedNameId
            }).ToList();
    }


    private async Task LoadService()
    {
        // All three requests start before any await, so they run concurrently. If one fails,
        // WhenAll throws before any property is assigned.
        var vatTask = this.GetRequiredService<IVatService>().GetAll(CancellationToken);
        var columnsTask = this.GetRequiredService<ICockpitService>().GetPostingsSelectedColumns(CancellationToken);
        var postingsTask = PostingsService.GetAccountPostings(AccountId, DateFrom, DateUntil, CancellationToken);

        await Task.WhenAll(vatTask, columnsTask, postingsTask);

        // The tasks have completed by now, so these awaits only read their results.
        Vats = await vatTask;
        SelectedColumns = GetSelectedColumns(await columnsTask);

        var postingsResponse = await postingsTask;
        Postings = new PostingsResponseDto(postingsResponse.Postings.Select(p => PostingMapper.ToDto(p)).ToList());
    }

    private void OpenSettings()
    {
        // The using disposes the settings view model when this method returns, right after the
        // message has been sent.
        using var settings = new PostingsSettingsViewModel(SelectedColumns).SetParent(this);
        
        this.SendMessage(new SideSettingsMessage(settings, SettingsPresentationMode.Flyout));
    }

    private void OpenExport()
    {
        using var export = new PostingsExportViewModel().SetParent(this);

        this.SendMessage(new SideSettingsMessage(export, SettingsPresentationMode.Flyout));
    }
    
    private void OpenTransaction()
    {
        // An empty id means no transaction is chosen; open and clone then return without doing
        // anything.
        if(TransactionId.Equals(Guid.Empty)) return;
        
        TransactionManageService.OpenTransaction(TransactionId);
    }
    
    private void DeleteTransaction()
    {
        // Unlike open and clone, this does not check TransactionId for Guid.Empty.
        if(IsDelete) 
            TransactionManageService.DeleteTransaction(TransactionId);
    }
    
    private void CloneTransaction()
    {
        if(TransactionId.Equals(Guid.Empty)) return;
        
        TransactionManageService.CloneTransaction(TransactionId);
    }

    private async Task SaveAccount()
    {
        await massChangeService.ChangeAccount(PostingIds!, EditedValue!, CancellationToken);
    }

    private async Task SaveVAT()
    {
        await massChangeService.ChangeVat(PostingIds!, EditedValue!, CancellationToken);
    }
    
    private async Task SaveDate()
    {
        // DateTime.Parse follows the current culture and throws FormatException on unreadable
        // text, which HandleExceptions then reports. The time part is dropped.
        await massChangeService.ChangeDate(PostingIds!, DateOnly.FromDateTime(DateTime.Parse(EditedValue!)), CancellationToken);
        
    }

    private async Task SaveDocumentGroup()
    {
        await massChangeService.ChangeDocGroup(PostingIds!, EditedValue!, CancellationToken);
    }
    
    private async Task SaveText()
    {
        await massChangeService.ChangeText(PostingIds!, EditedValue!, CancellationToken);
    }

    private void AddTransaction()
    {
        // Passes Guid.Empty rather than TransactionId, so the selected transaction plays no part
        // here.
        TransactionManageService.OpenSimpleTransaction(Guid.Empty);
    }
    private async Task RefreshPostings()
    {
        // Only the postings are fetched again; Vats and SelectedColumns keep their loaded values.
        var postingsResponse = await PostingsService.GetAccountPostings(AccountId, DateFrom, DateUntil, CancellationToken);
        Postings = new PostingsResponseDto(postingsResponse.Postings.Select(PostingMapper.ToDto).ToList());
    }
}
