/*
 * Edits one report job: an ordered list of report and attachment entries shown as tiles, with a
 * compose tab and a preview tab. Edits replace ReportJobValues through SetReports, and
 * FillTileViewModel then rebuilds the tiles from that list, reusing unchanged tile instances and
 * disposing the rest. Adding, removing, duplicating and deleting push a signal that is throttled
 * into SaveCommand, which creates the job on the server if needed, replaces its items and redraws
 * the tiles; moves send only the new order. GetCommand reloads the job from the service and runs
 * after a new JobId, a tile refresh, settings messages, item settings changes and queued
 * attachment changes; those queued changes wait for any running load to end.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.TileControl;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.ReportJobs;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportsOverview.ReportTiles.Reports;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

public class ReportJobViewModel : NavigatedViewModel
{
    /// <summary>
    /// Sentinel index for FillTileViewModel meaning keep the current position, or select the first
    /// newly created tile; -1 there means select the last tile.
    /// </summary>
    private const int PREVIOUS_INDEX = -2;

    private readonly ObservableAsPropertyHelper<bool> _canPreview;
    private readonly ObservableAsPropertyHelper<bool> _canClear;
    private readonly ObservableAsPropertyHelper<bool> _canDelete;
    /// <summary>
    /// Loads the job from the server; its int argument is the index to select afterwards, in
    /// practice PREVIOUS_INDEX.
    /// </summary>
    private readonly ReactiveCommand<int, Unit> GetCommand;
    /// <summary>
    /// Signals that the item list must be written to the server; throttled in the constructor so a
    /// burst of edits within 100 ms runs SaveCommand once.
    /// </summary>
    private readonly Subject<Unit> _saveDetailsRequired = new();

    /// <summary>
    /// Server state of the job from the last load; null until GetCommand has run once, which keeps
    /// HasNameChanges false until then.
    /// </summary>
    private ReportJobDetailDto? _originalReportJob;

    /// <summary>
    /// ViewModelId of the gallery opened by AddReportCommand, Guid.Empty when none is open;
    /// use-item messages are accepted only from this sender.
    /// </summary>
    private Guid _activeGalleryId = Guid.Empty;
    /// <summary>
    /// Ids of the properties blade open for one item and of that item, set only while the blade is
    /// shown, so the blade can be closed if the item leaves the list.
    /// </summary>
    private Guid _activePropertiesBladeId = Guid.Empty;
    private Guid _activePropertiesItemId = Guid.Empty;

    /// <summary>
    /// Item ids whose tiles must be rebuilt because their attachment changed; collected while a
    /// load runs and flushed by ReloadPendingItems.
    /// </summary>
    private readonly HashSet<Guid> _pendingReloadItemIds = new();
    /// <summary>
    /// Mirrors GetCommand.IsExecuting so OnAttachmentChanged can defer reloads while a load is
    /// running.
    /// </summary>
    private bool _isLoading;

    private IDialogService DialogService => this.GetRequiredService<IDialogService>();
    private IReportJobService ReportJobService => this.GetRequiredService<IReportJobService>();

    public NavigationTabsViewModel TabViewModel { get; }

    private LocalizedString TitleLoc { get; } = new(string.Empty);
    private LocalizedString SubTitleLoc { get; } = new(string.Empty);

    /// <summary>
    /// Compares the server title with the DTO of the edited Name; SaveReportJobHeader pushes
    /// settings only when this is true.
    /// </summary>
    private bool HasNameChanges => _originalReportJob is not null && _originalReportJob.Title != Name.ToDto();

    /// <summary>
    /// Always replaced by a new list rather than changed in place, so the WhenAnyValue observers
    /// (counts, command guards, blade closing) see every change.
    /// </summary>
    [Reactive]
    private List<ReportJobValueDto> ReportJobValues
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    [Reactive]
    public bool CanAddItem
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    [Reactive]
    public bool CanDuplicateItem
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    [Reactive]
    public bool CanDeleteItem
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    [Reactive]
    public bool CanMoveItem
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    [Reactive]
    public bool CanPropertyItem
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    /// <summary>
    /// Set from the edit permission in OnWhenActivated; it also controls whether tiles show the
    /// More menu.
    /// </summary>
    [Reactive]
    public bool CanEdit
    {
        get;
        private set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    /// <summary>
    /// Set by SetReports and by attachment changes, cleared by GenerateCommand; while true the
    /// preview tab is disabled.
    /// </summary>
    [Reactive]
    public bool HasChanges
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    /// <summary>
    /// Set by GenerateCommand and never cleared; it enables the preview tab together with
    /// HasChanges and makes fiscal year changes regenerate the preview.
    /// </summary>
    [Reactive]
    public bool PreviewGenerated
    {
        get;
        private set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    [Reactive]
    public ReportJobPreviewViewModel PreviewViewModel
    {
        get;
        set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    /// <summary>
    /// Guid.Empty until the job exists on the server; SaveReportJobHeader assigns a new id, which
    /// updates Id and, while activated, triggers a reload.
    /// </summary>
    [Reactive]
    public Guid JobId
    {
        get;
        private set
        {
            this.RaiseAndSetIfChanged(ref field, value);
        }
    }

    /// <summary>
    /// Display options passed by the caller, null when not given; AddReportCommand prefers them
    /// over the tile control's current settings when opening the gallery.
    /// </summary>
    public bool? SavedShowDescription { get; set; }
    public bool? SavedShowGrouping { get; set; }
    public TileControlViewModel TileViewModel { get; }
    /// <summary>
    /// These three flags all follow hasItems, so each is true exactly when the list has at least
    /// one entry.
    /// </summary>
    public bool CanPreview => _canPreview.Value;
    public bool CanClear => _canClear.Value;
    public bool CanDelete => _canDelete.Value;

    public LocalizedStringViewModel Name { get; private set; }

    public ReactiveCommand<Unit, Unit> AddReportCommand { get; }
    public ReactiveCommand<Unit, Unit> SaveCommand { get; }
    public ReactiveCommand<Unit, Unit> ClearCommand { get; }
    public ReactiveCommand<Unit, Unit> GenerateCommand { get; }
    public ReactiveCommand<Unit, Unit> DuplicateCommand { get; }
    public ReactiveCommand<Unit, Unit> DeleteCommand { get; }
    public ReactiveCommand<Unit, Unit> MoveUpCommand { get; }
    public ReactiveCommand<Unit, Unit> MoveDownCommand { get; }
    public ReactiveCommand<Unit, Unit> ReportJobPropertiesCommand { get; }

    public override string HeaderDescription => ReportingLocalization.Report_job;

    public override string ImageName => "ReportJob";

    public override string Group => ReportingLocalization.Report_job;

    public override bool ShowDescription => SavedShowGrouping ?? true;

    public override bool CloseWhenFiscalYearChanged => false;

    /// <summary>
    /// A null vm, or one whose Id is Guid.Empty, starts a new unsaved job with an empty Name.
    /// </summary>
    public ReportJobViewModel(ReportJobItemViewModel? vm = null, bool? showDescription = null, bool? showGrouping = null)
    {
        // Two tabs; index 1 is the preview tab that OnWhenActivated enables or disables.
        TabViewModel = CreateViewModel(() => new NavigationTabsViewModel
        {
            Tabs =
            [
                new("compose", ReportingLocalization.Navigation_Compose),
                new("preview", ReportingLocalization.Navigation_Preview)
            ],
            SelectedTab = "compose"
        });

        SavedShowDescription = showDescription;
        SavedShowGrouping = showGrouping;

        // The tile control allows reordering within itself and dropping from outside; these raise
        // MoveItemCommand and InsertItemCommand, handled further down.
        TileViewModel = CreateViewModel<TileControlViewModel>(() => new()
        {
            ShowGrouping = false,
            ShowDescription = showDescription ?? true,
            IgnoreSavedDisplayOptions = true,
            HasMore = false,
            HasFavorite = false,
            DragAndDropBehavior = DragAndDropBehaviorTypes.InternalOrdering | DragAndDropBehaviorTypes.CanDrop
        });

        JobId = vm?.Id ?? Guid.Empty;

        if (JobId != Guid.Empty)
        {
            // "N" formats the id as 32 hex digits without hyphens; the JobId subscription below
            // keeps Id in step when JobId is assigned later.
            Id = JobId.ToString("N");

            var titleString = vm?.Title ?? ReportingLocalization.Report_job;
            // Until the first load the caller's title is used for all four languages; GetCommand
            // then replaces it with the server values.
            Name = new LocalizedStringViewModel
            {
                EnValue = titleString,
                DeValue = titleString,
                FrValue = titleString,
                ItValue = titleString
            };
        }
        else
        {
            Name = new LocalizedStringViewModel();
        }

        Name.DisposeWith(Disposables);

        this.WhenAnyValue(x => x.JobId)
            .Where(id => id != Guid.Empty)
            .Subscribe(id => Id = id.ToString("N"))
            .DisposeWith(Disposables);

        Title = Name.ToString();
        Subtitle = vm?.SubTitle ?? string.Empty;
        Description = ReportingLocalization.Report_job;

        ReportJobValues = [];

        // Seeds the localized holders with the current title and subtitle, so their subscriptions
        // below start from these values instead of empty text.
        TitleLoc.Text = Title;
        SubTitleLoc.Text = Subtitle;

        // -1 when there are no tiles or no active tile, otherwise the active tile's position,
        // which the command guards compare against the list length.
        IObservable<int> selectedIndex = this.WhenAnyValue(
            x => x.TileViewModel.Items,
            x => x.TileViewModel.ActiveItem,
            (items, active) => items is not null && active is not null
                ? Array.IndexOf(items, active)
                : -1);

        // Starts at 0 and passes only distinct counts, so the flags derived from it change only
        // when the size really changes.
        IObservable<int> reportValuesCount = this.WhenAnyValue(x => x.ReportJobValues)
            .Select(list => list?.Count ?? 0)
            .StartWith(0)
            .DistinctUntilChanged();

        IObservable<bool> hasItems = reportValuesCount
            .Select(count => count > 0)
            .DistinctUntilChanged();

        // Only entries not flagged IsMissing count, so a job whose entries are all missing cannot
        // be previewed.
        IObservable<bool> hasReportItems = this.WhenAnyValue(x => x.ReportJobValues)
            .Select(list =>
            {
                if (list is null)
                {
                    return false;
                }

                return list.Any(v => !v.IsMissing);
            })
            .StartWith(false)
            .DistinctUntilChanged();

        this.WhenAnyValue(x => x.TitleLoc.Text)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(t => Title = t)
            .DisposeWith(Disposables);

        this.WhenAnyValue(x => x.SubTitleLoc.Text)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(t => Subtitle = t)
            .DisposeWith(Disposables);

        // CanMoveItem is read each time the index or the count changes rather than being observed.
        // Example with 3 entries: index 0 cannot move up, index 2 cannot move down, index 1 can
        // move either way.
        IObservable<bool> canMoveUp = Observable.CombineLatest(selectedIndex, reportValuesCount,
            (i, count) => i > 0 && count > 0 && CanMoveItem);

        IObservable<bool> canMoveDown = Observable.CombineLatest(selectedIndex, reportValuesCount,
            (i, count) => i >= 0 && i < count - 1 && CanMoveItem);

        _canClear = hasItems.ToProperty(this, x => x.CanClear).DisposeWith(Disposables);
        _canPreview = hasItems.ToProperty(this, x => x.CanPreview).DisposeWith(Disposables);
        _canDelete = hasItems.ToProperty(this, x => x.CanDelete).DisposeWith(Disposables);

        // Closes an open item properties blade once its item is no longer in the list, for example
        // after a delete or clear.
        this.WhenAnyValue(x => x.ReportJobValues)
            .Where(a => _activePropertiesItemId != Guid.Empty)
            .Where(values => values.All(v => v.ReportJobItemId != _activePropertiesItemId))
            .Subscribe(a => SendMessage(new CloseMessage(_activePropertiesBladeId)))
            .DisposeWith(Disposables);

        GetCommand = ReactiveCommand.CreateFromTask<int>(async index =>
        {
            ReportJobDetailDto rjd = await ReportJobService.GetReportJob(JobId, CancellationToken);

            // preserve original title so we only push our own name to the server when it has truly changed.
            _originalReportJob = rjd;

            // Name takes the server title, so HasNameChanges is false right after a load.
            Name.FromDto(_originalReportJob.Title);

            Title = _originalReportJob.Title.GetLocalizedName();
            Subtitle = _originalReportJob.SubTitle.GetLocalizedName();

            // The list is replaced before the tiles are rebuilt because FillTileViewModel reads
            // ReportJobValues.
            SetReports(_originalReportJob.Values.ToList());

            FillTileViewModel(index, false);
        }).HandleExceptions(this);

        // Opens the gallery modally; entries picked in it arrive as messages handled in
        // OnWhenActivated while _activeGalleryId matches.
        AddReportCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            bool showDescription = SavedShowDescription ?? TileViewModel.ShowDescription;
            bool showGrouping = SavedShowGrouping ?? TileViewModel.ShowGrouping;

            using ReportGalleryViewModel galleryVm = CreateViewModel(() => new ReportGalleryViewModel(showDescription, showGrouping), false);

            CopyViewsSharedObjectsFrom(TileViewModel);
            CopyViewsSharedObjectsTo(galleryVm);
            _activeGalleryId = galleryVm.ViewModelId;

            try
            {
                await ShowModalSettings(galleryVm);
            }
            finally
            {
                // Reset in finally so messages from a closed or failed gallery are ignored.
                _activeGalleryId = Guid.Empty;
            }
        }, ObservableHasPermissionFor("reporting.reportjobs.additem")).HandleExceptions(this);

        GenerateCommand = ReactiveCommand.Create(() =>
        {
            // copy current items for preview
            ReportJobValueDto[] copy = ReportJobValues.ToArray();

            // The previous preview is disposed before its replacement is built, so one preview at
            // most is alive.
            PreviewViewModel?.Dispose();

            var preview = new ReportJobPreviewViewModel(JobId != Guid.Empty ? JobId : Guid.Empty, Title, copy);
            preview.DisposeWith(Disposables);
            preview.ParentModel = ParentModel;

            PreviewViewModel = preview;

            // Setting PreviewGenerated and clearing HasChanges enables the preview tab before it
            // is selected below.
            PreviewGenerated = true;
            HasChanges = false;

            TabViewModel.SelectedTab = "preview";
        }, hasReportItems).HandleExceptions(this);

        // An external drop becomes an add at the drop position; an internal drag rebuilds the
        // order from the tiles.
        TileViewModel.InsertItemCommand.Subscribe(ProcessInsertCommandAsync).DisposeWith(Disposables);
        TileViewModel.MoveItemCommand.Subscribe(async x => await ProcessMoveCommandAsync(x)).DisposeWith(Disposables);

        SaveCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // The header is saved first so a new job exists on the server before ReplaceItems
            // sends items for its JobId.
            await SaveReportJobHeader();

            List<ReplaceItemsDto> items = ReportJobValues
                .Select(x => new ReplaceItemsDto(x.ReportJobItemId, x.ReportId, x.PresetId, x.AttachmentId,
                    x.ReportJobItemType, x.ClonedItemPresetId, x.IsAutoRefresh))
                .ToList();

            List<ReportJobValueDto> reportJobItems = await ReportJobService.ReplaceItems(JobId, items, CancellationToken);
            ArgumentNullException.ThrowIfNull(reportJobItems);

            // Keeps the local DTO for each id the server returned and falls back to the server's
            // entry otherwise; the result follows the server's order and contains only ids the
            // server returned.
            List<ReportJobValueDto> merged = reportJobItems
                .Select(x => ReportJobValues.FirstOrDefault(i => i.ReportJobItemId == x.ReportJobItemId) ?? x)
                .ToList();

            SetReports(merged);
            // false here keeps the redraw from scheduling another save.
            FillTileViewModel(PREVIOUS_INDEX, false);
        }).HandleExceptions(this);

        // Throttle emits only after 100 ms with no new signal; InvokeCommand runs SaveCommand only
        // if it can execute at that moment.
        _saveDetailsRequired
            .Throttle(TimeSpan.FromMilliseconds(100))
            .InvokeCommand(SaveCommand)
            .DisposeWith(Disposables);

        ClearCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            var dlg = new CustomDialogViewModel(DialogService);

            // Confirms with the job title from the last load; on confirm every entry is removed,
            // which schedules a save.
            if (dlg.Show(string.Empty, string.Format(ReportingLocalization.Delete_report_job_items, _originalReportJob?.Title.GetLocalizedName()),
                string.Empty, CommonLocalization.DeleteOkButtonCaption, CommonLocalization.DefaultCancelButtonCaption, string.Empty))
            {
                RemoveReportItems(ReportJobValues);
            }
        }, hasItems).HandleExceptions(this);

        ReportJobPropertiesCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // With entries present, the active tile's item settings open instead of the job
            // properties; any exception from that command is swallowed here.
            if (ReportJobValues.Count > 0)
            {
                try
                {
                    await TileViewModel.ActiveItem.SettingsCommand.Execute();
                }
                catch
                {
                }

                return;
            }

            // Saves the header first, creating the job if needed, so the properties blade receives
            // an existing job id.
            Guid jobId = await SaveReportJobHeader();

            await SideBladePropertiesHelper.OpenReportJobProperties(this, jobId, Title);
        }, selectedIndex.Select(i => i >= 0 && CanPropertyItem)).HandleExceptions(this);

        DuplicateCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            if (!TryGetActiveItemIndex(out int index))
            {
                return;
            }

            // Works on a copy so ReportJobValues is replaced as a new list.
            List<ReportJobValueDto> list = ReportJobValues.ToList();

            ReportJobValueDto original = list[index];

            // The clone gets a fresh item id; its PresetTitle gains " (copy)" only when the
            // original has one, while empty or null is kept.
            var clone = new ReportJobValueDto(
                Guid.NewGuid(),
                original.ReportId,
                null, // do not copy editing presets
                original.AttachmentId,
                original.ReportJobItemType,
                original.ReportTitle,
                original.ReportSubTitle,
                original.ReportDescription,
                original.ItemDescriptionLoc,
                string.IsNullOrEmpty(original.PresetTitle) ? original.PresetTitle : $"{original.PresetTitle} (copy)",
                original.ReportType,
                original.IsFavorite,
                original.HasBody,
                original.IsMissing,
                original.IsDefaultReport,
                original.IsAutoRefresh,
                original.PresetId
            );

            // Pre-increment puts the clone right after the original and makes it the new
            // selection; duplicating index 1 inserts at 2 and selects 2.
            list.Insert(++index, clone);

            SetReports(list);
            // true schedules a save so the server receives the clone.
            FillTileViewModel(index, true);
        }, selectedIndex.Select(i => i >= 0 && CanDuplicateItem)).HandleExceptions(this);

        DeleteCommand = ReactiveCommand.Create(() =>
        {
            if (!TryGetActiveItemIndex(out int index))
            {
                return;
            }

            List<ReportJobValueDto> list = ReportJobValues.ToList();

            list.RemoveAt(index);

            SetReports(list);

            // Adjust index to stay within bounds for next selection
            if (index >= list.Count)
            {
                // Example: deleting index 2 of 3 entries leaves 2 and selects index 1; deleting
                // the only entry gives -1, which FillTileViewModel maps to no selection on the
                // empty list.
                index = list.Count - 1;
            }

            FillTileViewModel(index, true);
        }, selectedIndex.Select(i => i >= 0 && CanDeleteItem)).HandleExceptions(this);

        MoveUpCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            if (!TryGetActiveItemIndex(out int index))
            {
                return;
            }

            // canMoveUp ensures index > 0, so index - 1 is a valid position for the swap below.
            List<ReportJobValueDto> list = ReportJobValues.ToList();

            (list[index - 1], list[index]) = (list[index], list[index - 1]);
            SetReports(list);
            FillTileViewModel(index - 1, false);
            // Only the order is sent; no ReplaceItems call and no save signal are needed because
            // the set of items is unchanged.
            await SaveItemsOrderAsync();
        }, canMoveUp).HandleExceptions(this);

        MoveDownCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            if (!TryGetActiveItemIndex(out int index))
            {
                return;
            }

            // canMoveDown ensures index is below Count - 1, so index + 1 is valid.
            List<ReportJobValueDto> list = ReportJobValues.ToList();

            (list[index], list[index + 1]) = (list[index + 1], list[index]);
            SetReports(list);
            FillTileViewModel(index + 1, false);
            await SaveItemsOrderAsync();
        }, canMoveDown).HandleExceptions(this);

        //redefine some commands
        TileViewModel.DeleteCommand.InvokeCommand(DeleteCommand)
            .DisposeWith(Disposables);

        // A refresh from the tile control reloads from the server and keeps the current position.
        TileViewModel.RefreshCommand.Select(_ => PREVIOUS_INDEX).InvokeCommand(GetCommand)
            .DisposeWith(Disposables);
    }

    /// <summary>
    /// These subscriptions live only while the view is active. Because WhenAnyValue emits the
    /// current JobId at once, an existing job is also loaded on activation.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Every permission change recomputes all item flags; CanEdit shows the tile More menu and
        // CanMoveItem allows drag and drop.
        this.WhenAnyValue(x => x.Context.Permissions)
            .Subscribe((PermissionKey[] permissions) =>
            {
                CanAddItem = HasPermissionFor(permissions, "reporting.reportjobs.additem");
                CanDuplicateItem = HasPermissionFor(permissions, "reporting.reportjobs.duplicateitem");
                CanDeleteItem = HasPermissionFor(permissions, "reporting.reportjobs.deleteitem");
                CanMoveItem = HasPermissionFor(permissions, "reporting.reportjobs.moveitem");
                CanPropertyItem = HasPermissionFor(permissions, "reporting.reportjobs.propertyitem");
                CanEdit = HasPermissionFor(permissions, "reporting.reportjobs.edit");
                TileViewModel.HasMore = CanEdit;
                TileViewModel.DragDropAccessed = CanMoveItem;
            }).DisposeWith(disposables);

        // Buffer(2, 1) gives (previous, current) pairs of active tiles; on each real change the
        // old item's running preview is cancelled and the new item's automatic preview resumes.
        this.WhenAnyValue(x => x.TileViewModel.ActiveItem)
            .Buffer(2, 1)
            .Where(pair => pair.Count == 2 && !ReferenceEquals(pair[0], pair[1]))
            .Subscribe(pair =>
            {
                (pair[0]?.Object as ReportJobItem)?.CancelInFlightPreview();
                (pair[1]?.Object as ReportJobItem)?.ResumeAutoPreview();
            }).DisposeWith(disposables);

        // The preview tab is usable only while a preview exists and nothing has changed since;
        // otherwise the view falls back to compose.
        this.WhenAnyValue(x => x.HasChanges, x => x.PreviewGenerated)
            .Select(t => !t.Item1 && t.Item2)
            .Subscribe(enable =>
            {
                TabViewModel.Tabs[1].Enabled = enable;
                TabViewModel.NotifyTabsChanged();

                if (!enable && TabViewModel.SelectedTab == "preview")
                {
                    TabViewModel.SelectedTab = "compose";
                }
            })
            .DisposeWith(disposables);

        // Entries picked in this view's gallery are appended at the end, since AddReport defaults
        // to index -1.
        MessageBus.Current.Listen<UseReportItemMessage>(MessageContract)
            .Where(msg => msg.SenderId == _activeGalleryId)
            .Subscribe(async msg =>
            {
                AddReport(msg.Report);
            })
            .DisposeWith(disposables);

        MessageBus.Current.Listen<UseAttachmentItemMessage>(MessageContract)
            .Where(msg => msg.SenderId == _activeGalleryId)
            .Subscribe(async msg =>
            {
                AddAttachment(msg.Attachment);
            })
            .DisposeWith(disposables);

        // Refresh items when global report settings change for referenced ReportId
        MessageBus.Current.Listen<ReportSettingsChangedMessage>(MessageContract)
            .Where(x => TileViewModel.Items.Any(i => i.Object is ReportJobItem rji && rji.ReportId == x.EntityId))
            .Subscribe(async x =>
            {
                await GetCommand.Execute(PREVIOUS_INDEX);
            })
            .DisposeWith(disposables);

        // Refresh items when global attachment settings change for referenced ReportId
        MessageBus.Current.Listen<AttachmentSettingsChangedMessage>(MessageContract)
            .Where(x => TileViewModel.Items.Any(i => i.Object is ReportJobItem rji && rji.ReportId == x.EntityId))
            .Subscribe(async x =>
            {
                await GetCommand.Execute(PREVIOUS_INDEX);
            })
            .DisposeWith(disposables);

        // Mark only the matching ReportJobItem as having changes (two-step refresh).
        Observable.Merge(
                MessageBus.Current.Listen<AttachmentBodyUploadedMessage>(MessageContract).Select(m =>
                    (m.SenderId, m.EntityId)),
                MessageBus.Current.Listen<AttachmentTemplateChangedMessage>(MessageContract).Select(m =>
                    (m.SenderId, m.EntityId)))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(msg =>
            {
                OnAttachmentChanged(msg.SenderId, msg.EntityId);
            })
            .DisposeWith(disposables);

        // When a load ends with queued item ids they are reloaded now, because OnAttachmentChanged
        // only queues them while _isLoading is true.
        GetCommand.IsExecuting
            .Subscribe(executing =>
            {
                _isLoading = executing;
                if (!executing && _pendingReloadItemIds.Count > 0)
                {
                    ReloadPendingItems();
                }
            })
            .DisposeWith(disposables);

        // Title edits for this job made in its settings flow through TitleLoc and SubTitleLoc into
        // Title and Subtitle as they are typed.
        MessageBus.Current.Listen<ReportJobSettingsChangingMessage>(MessageContract)
            .Where(msg => msg.Settings.Id == JobId)
            .Subscribe(msg =>
            {
                TitleLoc.CopyFrom(msg.Settings.Title);
                SubTitleLoc.CopyFrom(msg.Settings.SubTitle);
            })
            .DisposeWith(disposables);

        // Closes this view when its job is deleted elsewhere.
        MessageBus.Current.Listen<ReportJobDeletedMessage>(MessageContract)
            .Where(msg => msg.EntityId == JobId)
            .Subscribe(_ =>
            {
                SendMessage(new CloseMessage(ViewModelId) { Id = Id });
            })
            .DisposeWith(disposables);

        // Reload on new JobId assigned during save
        this.WhenAnyValue(x => x.JobId)
            .Where(x => x != Guid.Empty)
            .Select(_ => PREVIOUS_INDEX)
            .InvokeCommand(GetCommand)
            .DisposeWith(disposables);

        SubscribeToFiscalYearChanging(disposables);
    }

    /// <summary>
    /// Re-runs GenerateCommand so an existing preview reflects the new fiscal year; before the
    /// first preview nothing happens.
    /// </summary>
    protected override async void OnFiscalYearChanging(FiscalYear fiscalYear)
    {
        base.OnFiscalYearChanging(fiscalYear);

        if (PreviewGenerated)
        {
            await GenerateCommand.Execute();
        }
    }

    /// <summary>
    /// insertedIndex is the dropped tile's position in the tile list; the new entry is inserted at
    /// that same position in ReportJobValues and tiles of other kinds are ignored.
    /// </summary>
    private void ProcessInsertCommandAsync(int insertedIndex)
    {
        List<TileControlItemViewModel>? items = TileViewModel.Items.ToList();

        if (items is not null && insertedIndex >= 0 && insertedIndex < items.Count)
        {
            TileControlItemViewModel item = items[insertedIndex];

            if (item is ReportTileItemViewModel rti && rti.ViewModel is not null)
            {
                AddReport(rti.ViewModel, insertedIndex);
            }
            else if (item is AttachmentTileItemViewModel ati2 && ati2.ViewModel is not null)
            {
                AddAttachment(ati2.ViewModel, insertedIndex);
            }
        }
    }

    /// <summary>
    /// After an internal drag the tile order is taken as the new order, and each tile's
    /// ReportJobItem is turned back into a DTO.
    /// </summary>
    private async Task ProcessMoveCommandAsync(int insertedIndex)
    {
        List<TileControlItemViewModel>? items = TileViewModel.Items.ToList();

        if (items is not null && items.Count > 0)
        {
            List<ReportJobValueDto> list = items.Select(i =>
            {
                // This cast requires every tile's Object to be a ReportJobItem.
                var rji = (ReportJobItem)i.Object!;

                // An empty option id becomes null; the favourite flag is false, auto refresh is
                // null and no preset id is carried over.
                return new ReportJobValueDto(rji.ReportJobItemId, rji.ReportId, rji.OptionId is not null && rji.OptionId != Guid.Empty ? rji.OptionId.GetValueOrDefault() : null, rji.AttachmentId,
                    rji.ReportJobItemType, i.Title, i.SubTitle, i.Description, rji.Description?.ToDto() ?? LocalizedStringDto.Empty, i.Keyword,
                    rji.ReportType, false, rji.HasBody, rji.IsMissing, rji.IsDefaultReport, null);
            }).ToList();

            SetReports(list);
            FillTileViewModel(insertedIndex, false);
        }

        // Sends the order even when there were no tiles to rebuild.
        await SaveItemsOrderAsync();
    }

    /// <summary>
    /// Returns -1 for no tiles or no active tile, otherwise the active tile's position in the tile
    /// array.
    /// </summary>
    private int GetActiveIndex()
    {
        TileControlItemViewModel[]? items = TileViewModel.Items;
        TileControlItemViewModel? active = TileViewModel.ActiveItem;

        return items.Length == 0 || active == null ? -1 : items.IndexOf(active);
    }


    /// <summary>
    /// A new report entry gets a fresh item id, the report's option id and the preset title
    /// "Default"; index -1 appends it.
    /// </summary>
    private void AddReport(ReportItemViewModel report, int index = -1)
    {
        var item = new ReportJobValueDto(
            Guid.NewGuid(),
            report.Id,
            report.ReportOptionsId,
            null,
            ReportJobItemType.Report,
            report.Title,
            report.SubTitle,
            report.Description,
            LocalizedStringDto.Empty,
            "Default",
            report.ReportType,
            false,
            false,
            false,
            report.IsDefault,
            report.AutoRefresh
        );

        AddReportJobValue(item, index);
    }

    /// <summary>
    /// Attachment entries carry no report id or option, and their report type is -1.
    /// </summary>
    private void AddAttachment(AttachmentItemViewModel attachment, int index = -1)
    {
        var item = new ReportJobValueDto(
            Guid.NewGuid(),
            null,
            null,
            attachment.Id,
            ReportJobItemType.Attachment,
            attachment.Title,
            attachment.SubTitle,
            attachment.Description,
            LocalizedStringDto.Empty,
            "Default",
            -1,
            attachment.IsFavorite,
            attachment.HasBody,
            false,
            false,
            attachment.AutoRefresh
        );

        AddReportJobValue(item, index);
    }

    /// <summary>
    /// An index outside 0..Count appends; otherwise the entry is inserted before the one at that
    /// index. Tiles are not rebuilt here; the save that follows redraws them after ReplaceItems.
    /// </summary>
    private void AddReportJobValue(ReportJobValueDto report, int index)
    {
        int insertIndex = 0;
        List<ReportJobValueDto> list = ReportJobValues.ToList();

        if (index < 0 || index > list.Count)
        {
            list.Add(report);
            insertIndex = list.Count - 1;
        }
        else
        {
            insertIndex = index;
            list.Insert(insertIndex, report);
            insertIndex++;
        }

        SetReports(list);

        _saveDetailsRequired.OnNext(Unit.Default);
    }

    /// <summary>
    /// Removes the given entries using the list's Contains equality and schedules a save, whose
    /// redraw then updates the tiles.
    /// </summary>
    public void RemoveReportItems(List<ReportJobValueDto> reportValues)
    {
        if (reportValues.Count == 0)
        {
            return;
        }

        List<ReportJobValueDto> items = ReportJobValues.Where(x => !reportValues.Contains(x)).ToList();

        // No entry matched, so there is nothing to save.
        if (items.Count == ReportJobValues.Count)
        {
            return;
        }

        if (!TryGetActiveItemIndex(out int idx))
        {
            idx = 0;
        }

        SetReports(items);

        _saveDetailsRequired.OnNext(Unit.Default);
    }

    /// <summary>
    /// Also fails when the tile position lies past the end of ReportJobValues, so the callers
    /// cannot index beyond the list while tiles and list are out of step.
    /// </summary>
    private bool TryGetActiveItemIndex(out int idx)
    {
        idx = GetActiveIndex();

        if (idx < 0 || idx > ReportJobValues.Count - 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Stores a copy, so later changes to the caller's list do not reach ReportJobValues.
    /// </summary>
    public void SetReports(List<ReportJobValueDto> reportValues)
    {
        ReportJobValues = reportValues.ToList();

        // Ensure we have changes so preview toggles correctly and save logic can run
        HasChanges = true;
    }

    /// <summary>
    /// Fill tile control view model.
    /// </summary>
    /// <param name="index">The INDEX of the selected item.</param>
    private void FillTileViewModel(int index, bool withSaveRequired)
    {
        TileControlItemViewModel? activeItem = null;

        // Builds the new tile list in ReportJobValues order; activeItem may be chosen during this
        // pass for PREVIOUS_INDEX.
        List<TileControlItemViewModel> items = ReportJobValues.Select(r =>
        {
            // A tile is reused only for the same item id, not marked HasChanges and with the same
            // IsMissing flag, so marking an item changed forces a fresh tile.
            TileControlItemViewModel? item = TileViewModel.Items.FirstOrDefault(i => i.Object is ReportJobItem rji && rji.ReportJobItemId == r.ReportJobItemId && !rji.HasChanges && rji.IsMissing == r.IsMissing);

            if (item is null)
            {
                item = CreateViewModel(() => new TileControlItemViewModel(
                    CategoryItem.Empty,
                    r.ReportTitle,
                    r.ReportSubTitle,
                    r.ItemDescriptionLoc.GetLocalizedName())
                {
                    Keyword = r.PresetTitle,
                    Image = IconNamesHelper.GetIconNameForReportJobItem(r.ReportJobItemType, r.IsDefaultReport ?? true),
                    IsMissing = r.IsMissing
                });

                // JobId is passed as a function so the item reads the current id even if it is
                // assigned after the tile is created.
                var rji = new ReportJobItem(item, r, () => JobId);

                item.Object = rji;

                item.SettingsCommand = ReactiveCommand.CreateFromTask(async () =>
                {
                    if (r.ReportJobItemId != Guid.Empty)
                    {
                        var itemDesc = new LocalizedString(
                            r.ItemDescriptionLoc?.En ?? string.Empty,
                            r.ItemDescriptionLoc?.De ?? string.Empty,
                            r.ItemDescriptionLoc?.Fr ?? string.Empty,
                            r.ItemDescriptionLoc?.It ?? string.Empty);

                        using var rjiVm = CreateViewModel(() => new ReportJobItemSettingsViewModel(r.ReportJobItemId, itemDesc), false);
                        using var bladeVm = CreateViewModel(
                            () => new BladeViewModel(rjiVm, ReportingLocalization.Blade_Properties, r.ReportTitle), false);

                        // Set while the blade is open and reset in finally, so the list watcher
                        // closes only a blade that is still shown.
                        _activePropertiesBladeId = bladeVm.ViewModelId;
                        _activePropertiesItemId = r.ReportJobItemId;
                        try
                        {
                            _ = await ShowModalSettings(bladeVm);
                        }
                        finally
                        {
                            _activePropertiesBladeId = Guid.Empty;
                            _activePropertiesItemId = Guid.Empty;
                        }

                        // On OK the item is marked changed so the reload builds a fresh tile, then
                        // the new description is saved and the job reloads with the selection
                        // kept.
                        if (rjiVm.IsOK)
                        {
                            rji.HasChanges = true;

                            await ReportJobService.SetReportJobItemDescription(JobId, rjiVm.ReportJobItemId,
                                rjiVm.Description.ToDto(),
                                CancellationToken);

                            await GetCommand.Execute(PREVIOUS_INDEX);
                        }
                    }
                }).HandleExceptions(this);

                // With PREVIOUS_INDEX the first newly created tile becomes active, so after a save
                // or reload a new or rebuilt entry is selected.
                if (index == PREVIOUS_INDEX && activeItem == null)
                {
                    activeItem = item;
                }
            }

            return item;
        }).ToList();

        // If we do not have active Item, try to get it from the INDEX
        if (activeItem == null)
        {
            // -1 selects the last tile; after appending to 3 entries the index becomes 3.
            if (index == -1)
            {
                index = items.Count - 1;
            }
            else if (index == PREVIOUS_INDEX)
            {
                // GetActiveIndex still reads the old tile array here, before FillItems, so the
                // previous position carries over to the new list.
                index = GetActiveIndex();
            }

            if (items.Count == 0 || index < 0 || index >= items.Count)
            {
                activeItem = null;
            }
            else
            {
                activeItem = items[index];
            }
        }

        // The old array is kept so tiles that were not reused can be disposed once the new set is
        // shown.
        TileControlItemViewModel[] tObsolete = TileViewModel.Items;

        TileViewModel.FillItems(items, activeItem);

        foreach (TileControlItemViewModel tOld in tObsolete.Except(items))
        {
            tOld.Dispose();
        }

        // Schedules a throttled save after edits that change the list.
        if (withSaveRequired)
        {
            _saveDetailsRequired.OnNext(Unit.Default);
        }
    }

    private async Task<Guid> SaveReportJobHeader()
    {
        // A new job gets its id on the client before the create call; assigning JobId updates Id
        // and, while activated, starts a reload.
        if (JobId == Guid.Empty)
        {
            JobId = Guid.NewGuid();

            var titleLoc = LocalizedStringDto.Empty;
            var subTitle = LocalizedStringDto.Empty;
            var description = LocalizedStringDto.Empty;

            CreateReportJobDto job = new(JobId, null, titleLoc, subTitle, description);

            ReportJobDetailDto rj = await ReportJobService.CreateReportJob(job, CancellationToken);

            // Name takes the title the server returned for the new job.
            Name.FromDto(rj.Title);
        }
        else if (HasNameChanges)
        {
            // Sent only when the edited Name differs from the last loaded title.
            var settingsDto = new ReportJobSettingsDto(JobId, Name.ToDto(), Name.ToDto(), Name.ToDto(), LocalizedStringDto.Empty);

            await ReportJobService.UpdateReportJobSettings(JobId, settingsDto,
                CancellationToken);
        }

        // Returns either the existing id or the one just created.
        return JobId;
    }

    private async Task SaveItemsOrderAsync()
    {
        if (JobId == Guid.Empty)
        {
            // If job not created yet, items will be sent with ReplaceItems anyway
            return;
        }

        // Sends each entry's zero-based position in list order; [A, B, C] gives (A, 0), (B, 1),
        // (C, 2).
        List<ReportJobItemsOrderDto> orders = ReportJobValues
            .Select((rv, index) => new ReportJobItemsOrderDto(rv.ReportJobItemId, index))
            .ToList();

        await ReportJobService.SetReportJobItemsOrder(JobId, orders, CancellationToken);
    }

    /// <summary>
    /// Decides from the tiles' attachment links whether a changed attachment affects this job and
    /// which items must be rebuilt.
    /// </summary>
    private void OnAttachmentChanged(Guid senderViewModelId, Guid attachmentId)
    {
        // Build link records from current tile items
        List<ReportJobAttachmentLink> links = TileViewModel.Items
            .Select(i => i.Object)
            .OfType<ReportJobItem>()
            .ToList()
            .Select(rji => new ReportJobAttachmentLink(rji.ReportJobItemId, rji.AttachmentId, rji.HostViewModelId))
            .ToList();

        // Evaluate the change
        ReportJobAttachmentChange evaluation = ReportJobAttachmentChange.Evaluate(
            links, attachmentId, senderViewModelId);

        // The change does not affect this job's preview, so nothing is marked.
        if (!evaluation.InvalidatesPreview)
        {
            return;
        }

        // Any affecting change disables the preview tab until a new preview is generated.
        HasChanges = true;

        if (evaluation.ItemsToReload.Count == 0)
        {
            return;
        }

        // The set ignores ids already queued.
        _pendingReloadItemIds.UnionWith(evaluation.ItemsToReload);

        if (!_isLoading)
        {
            ReloadPendingItems();
        }
    }

    private void ReloadPendingItems()
    {
        foreach (ReportJobItem rji in TileViewModel.Items
            .Select(i => i.Object)
            .OfType<ReportJobItem>()
            .Where(rji => _pendingReloadItemIds.Contains(rji.ReportJobItemId)))
        {
            // Marking the items changed stops FillTileViewModel from reusing their tiles, so the
            // reload rebuilds them.
            rji.HasChanges = true;
        }

        // Cleared before the reload starts, so changes arriving during it are queued again.
        _pendingReloadItemIds.Clear();

        // InvokeCommand runs GetCommand only if it can execute at that moment.
        Observable.Return(PREVIOUS_INDEX).InvokeCommand(GetCommand);
    }
}
