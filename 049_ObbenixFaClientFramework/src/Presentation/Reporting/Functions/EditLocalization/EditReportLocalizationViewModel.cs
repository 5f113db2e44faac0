/*
 * Lets a user edit the localized values of one report's strings and writes back only the values
 * that changed. Assigning a ReportItem sets the page title. While the page is active, it also runs
 * LoadCommand, which fills an untouched snapshot and a separate editable copy from the report
 * service. HasChanges compares the two by their DTOs. SaveCommand sends each string that differs
 * to the default or custom update call, chosen by the item's IsDefault flag, then closes the page.
 * Cancel and page closing both go through OnClosing, which asks whether to save and then either
 * discards the edits or starts a save.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.EditLocalization;

public class EditReportLocalizationViewModel : NavigatedViewModel
{
    /// <summary>
    /// Cleared after a successful save so HasChanges reports false, and the close that follows is
    /// not held up by a prompt; LoadCommand sets it again.
    /// </summary>
    private bool _canHasChanges = true;
    /// <summary>
    /// Baseline that HasChanges and SaveCommand compare the edited strings against.
    /// </summary>
    private ReportLocalizationStringViewModel[]? _originalStrings = [];
    private ReportItemViewModel? _loadedReportItem;
    private readonly ObservableAsPropertyHelper<bool> _canLocalize;

    private IReportService? _reportService => this.GetRequiredService<IReportService>();

    public bool CanLocalize => _canLocalize.Value;

    /// <summary>
    /// Projects both arrays to DTOs and compares them in order. With two loaded strings where only
    /// the second one's En was edited, the second DTO pair differs, SequenceEqual yields false and
    /// HasChanges is true.
    /// </summary>
    public bool HasChanges => _canHasChanges
        ? !_originalStrings.Select(i => i.ToDto()).ToArray()
            .SequenceEqual(LocalizationStrings.Select(i => i.ToDto()).ToArray())
        : false;

    public ReactiveCommand<Unit, Unit> LoadCommand { get; }
    public ReactiveCommand<Unit, bool> SaveCommand { get; }
    public ReactiveCommand<Unit, bool> CancelCommand { get; }

    [Reactive] public ReportLocalizationStringViewModel[] LocalizationStrings { get; private set; } = [];

    [Reactive] public ReportItemViewModel? ReportItem { get; set; } = null;

    public override string ImageName => "ImageLocalize";
    public override string Group => ReportingLocalization.Localization;

    public override bool ShowDescription => true;

    public EditReportLocalizationViewModel()
        :base()
    {
        // Keeps Title and Subtitle in step with the assigned item.
        this.WhenAnyValue(x => x.ReportItem)
            .WhereNotNull()
            .Select(n => n)
            .Subscribe(x => { Title = x.Title; Subtitle = x.SubTitle; })
            .DisposeWith(Disposables);

        // Emits the CanLocalize flag of each non-null item; it drives the CanLocalize property and
        // decides whether Load and Save may run.
        IObservable<bool> canCreate = this
            .WhenAnyValue(x => x.ReportItem)
            .WhereNotNull()
            .Select(n => n.CanLocalize);

        _canLocalize = canCreate.ToProperty(this, x => x.CanLocalize);

        LoadCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                // Load cannot run without an item, since the item's Id selects which strings to
                // fetch.
                ArgumentNullException.ThrowIfNull(ReportItem, nameof(ReportItem));
                _canHasChanges = true;

                Guid id = ReportItem.Id;

                var localizedStrings = await _reportService.GetReportLocalizationStrings(id, CancellationToken);

                // The snapshot and the editable array are built from the same DTOs but as distinct
                // view models, so editing one does not change the other.
                _originalStrings = localizedStrings
                    .Select(s => new ReportLocalizationStringViewModel(s))
                    .ToArray();

                LocalizationStrings = localizedStrings
                    .Select(s => new ReportLocalizationStringViewModel(s))
                    .ToArray();
            }, canCreate)
            .HandleExceptions(this, true, true);

        SaveCommand = ReactiveCommand
            .CreateFromTask(async () =>
            {
                // Returns false without saving or closing when no snapshot exists.
                if (_originalStrings == null)
                    return false;

                foreach (var locString in LocalizationStrings)
                {
                    var dto = locString.ToDto();

                    // Single requires exactly one snapshot entry with this Id and throws
                    // otherwise; unchanged strings produce no service call.
                    if (_originalStrings.Where(x => x.Id == locString.Id).Single().ToDto() != dto)
                    {
                        // IsDefault selects which update call receives the new values.
                        await (ReportItem.IsDefault
                            ? _reportService.UpdateDefaultLocalizationStringValues(locString.Id, dto, CancellationToken)
                            : _reportService.UpdateCustomLocalizationStringValues(locString.Id, dto, CancellationToken));
                    }
                }

                // Set before Close so the close request finds no changes and does not prompt
                // again.
                _canHasChanges = false;

                Close();

                return true;
            }, canCreate)
            .HandleExceptions(this, true, true);

        // Closes only when OnClosing allows it; the returned bool tells whether the page is being
        // closed.
        CancelCommand = ReactiveCommand
            .Create<bool>(() =>
            {
                if (OnClosing() == false)
                    return false;

                Close();

                return true;
            })
            .HandleExceptions(this, true, true);
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Reloads each time a non-null ReportItem is assigned while the page is active. This
        // replaces both the snapshot and the edited strings. A new activation with the same item
        // keeps its unsaved edits.
        this.WhenAnyValue(x => x.ReportItem)
            .WhereNotNull()
            .Where(x => !ReferenceEquals(x, _loadedReportItem) || !HasChanges)
            .Do(x => _loadedReportItem = x)
            .Select(_ => Unit.Default)
            .InvokeCommand(LoadCommand)
            .DisposeWith(disposables);
    }

    /// <summary>
    /// With unsaved changes the decision goes to OnClosing; otherwise the base CanClose applies.
    /// </summary>
    public override bool CanCloseWithReason(ClosePageReason reason)
    {
        if (HasChanges)
            return OnClosing();

        return CanClose;
    }

    private bool OnClosing()
    {
        if (HasChanges == false)
            return true;

        var dialog = new CustomDialogViewModel(this.GetRequiredService<IDialogService>());

        // A false result from the dialog discards the edits: restoring the snapshot makes
        // HasChanges false, and the close proceeds.
        if (dialog.Show(string.Empty, ReportingLocalization.SaveChangesQuestion, string.Empty, CommonLocalization.DefaultOkButtonCaption, CommonLocalization.DefaultCancelButtonCaption, string.Empty, false, false) == false)
        {
            LocalizationStrings = _originalStrings;
            return true;
        }

        // Otherwise the save starts asynchronously and this close is refused; SaveCommand closes
        // the page itself once every changed string has been sent.
        SaveCommand
            .Execute()
            .Subscribe()
            .DisposeWith(Disposables);

        return false;
    }

    /// <summary>
    /// Save and Cancel both close the page by sending a message rather than by a direct call.
    /// </summary>
    private void Close()
    {
        this.SendMessage(new CloseMessage(ViewModelId));
    }
}

/// <summary>
/// Editable copy of one localization string. The four language values are taken from a DTO and can
/// be changed, while Id stays fixed and pairs the entry with its snapshot.
/// </summary>
public class ReportLocalizationStringViewModel : ViewModelBase
{
    public ReportLocalizationStringViewModel(ReportLocalizationStringDto dto)
    {
        Id = dto.Id;
        De = dto.Value.De;
        En = dto.Value.En;
        Fr = dto.Value.Fr;
        It = dto.Value.It;
    }

    public string Id { get; }

    [Reactive]
    public string De { get; set; }

    [Reactive]
    public string En { get; set; }

    [Reactive]
    public string Fr { get; set; }

    [Reactive]
    public string It { get; set; }

    /// <summary>
    /// Builds a fresh DTO from the current values; HasChanges and SaveCommand compare these DTOs
    /// rather than the view models.
    /// </summary>
    public LocalizedStringDto ToDto()
    {
        return new LocalizedStringDto(De, En, Fr, It);
    }
}
