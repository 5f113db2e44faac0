/*
 * Edits reminder texts for each language and level, reminder titles for each language, and two
 * layout flags. When the parent is activated, all of this is loaded from IReminderTextsService
 * into cached view models. Changing CurrentLanguageId or CurrentLevel swaps in the matching cached
 * entries and creates empty ones for keys not seen before. Saving writes the layout flags and the
 * selected language into Options, and OnSaveOptionsAsync sends every cached text and title back to
 * the service. The layout flags are kept in sync both ways between the properties and the Options
 * dictionary.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Rest.Client.Services.ReminderTexts;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

public class ReceivablesRemindersViewModel : BaseReportOptionsViewModel
{
    public List<ReminderLevelViewModel> ReminderLevels { get; }
    public List<ReminderLanguageDto> Languages { get; }

    [Reactive] public int CurrentLanguageId
    {
        get;
        set => this.RaiseAndSetIfChanged(ref field, value);
    }

    [Reactive] public int CurrentLevel
    {
        get;
        set => this.RaiseAndSetIfChanged(ref field, value);
    }

    [Reactive] public ReminderLevelViewModel CurrentReminderLevel
    {
        get;
        private set => this.RaiseAndSetIfChanged(ref field, value);
    }

    [Reactive] public ReminderTextsViewModel CurrentTexts
    {
        get;
        private set => this.RaiseAndSetIfChanged(ref field, value);
    }

    [Reactive] public ReminderTitlesViewModel CurrentTitles
    {
        get;
        private set => this.RaiseAndSetIfChanged(ref field, value);
    }

    [Reactive] public bool InclAddressInReport
    {
        get;
        set => this.RaiseAndSetIfChanged(ref field, value);
    }

    [Reactive] public bool IsRightPosition
    {
        get;
        set => this.RaiseAndSetIfChanged(ref field, value);
    }

    public ReactiveCommand<Unit, Unit> ClearTextsCommand { get; }

    public override DataViewType DataViewType => DataViewType.Reminder;
    protected override   bool    HasReportLanguageOption => false;

    /// <summary>
    /// Caches keyed by (language, level) for texts and by language for titles. Every entry in them
    /// is sent on save, including empty ones created only because a key was looked at.
    /// </summary>
    private readonly Dictionary<(int LanguageId, int Level), ReminderTextsViewModel> _texts  = new();
    private readonly Dictionary<int, ReminderTitlesViewModel>                        _titles = new();

    public ReceivablesRemindersViewModel()
    {
        ReminderLevels = new List<ReminderLevelViewModel>();
        Languages      = new List<ReminderLanguageDto>();

        Options["isLeftPosition"] = true;
        Options["inclAddressInReport"] = true;

        // Options stores the inverse of this property. For example, IsRightPosition true writes
        // "isLeftPosition" false.
        this.WhenAnyValue(x => x.IsRightPosition)
            .Subscribe(x => { Options["isLeftPosition"] = !IsRightPosition; })
            .DisposeWith(Disposables);

        this.WhenAnyValue(x => x.InclAddressInReport)
            .Subscribe(x => { Options["inclAddressInReport"] = InclAddressInReport; })
            .DisposeWith(Disposables);

        // Runs on the main-thread scheduler whenever either key changes. Level 0 means no level is
        // selected: the current level and texts become null, but titles still resolve because they
        // depend only on the language.
        this.WhenAnyValue(x => x.CurrentLevel, x => x.CurrentLanguageId)
            .ObserveOn(RxApp.MainThreadScheduler)
            .Subscribe(_ =>
            {
                // SingleOrDefault returns null when no loaded level has this number and throws if
                // two levels share it.
                CurrentReminderLevel = CurrentLevel == 0
                                           ? null
                                           : ReminderLevels.SingleOrDefault(x => x.Level == CurrentLevel);

                CurrentTexts  = CurrentLevel == 0 ? null : TextsFor(CurrentLanguageId, CurrentLevel);
                CurrentTitles = TitlesFor(CurrentLanguageId);
            })
            .DisposeWith(Disposables);

        // Clears only the texts on screen. When no level is selected, CurrentTexts is null and the
        // command does nothing.
        ClearTextsCommand = ReactiveCommand.Create(() => { CurrentTexts?.Clear(); }).HandleExceptions(this);
    }

    /// <summary>
    /// Gets or creates the entry. An unknown key gets a new empty view model, which is stored, so
    /// later calls return the same instance and edits survive switching away and back.
    /// </summary>
    public ReminderTextsViewModel TextsFor(int languageId, int level)
    {
        if (!_texts.TryGetValue((languageId, level), out var vm))
        {
            vm                               = this.CreateViewModel<ReminderTextsViewModel>();
            _texts[(languageId, level)]      = vm;
        }

        return vm;
    }

    /// <summary>
    /// Works the same way as TextsFor, but keyed only by language, because titles do not vary by
    /// level.
    /// </summary>
    public ReminderTitlesViewModel TitlesFor(int languageId)
    {
        if (!_titles.TryGetValue(languageId, out var vm))
        {
            vm                  = this.CreateViewModel<ReminderTitlesViewModel>();
            _titles[languageId] = vm;
        }

        return vm;
    }

    /// <summary>
    /// Replaces all state with what the service returns. The caches and lists are cleared first, so
    /// entries from an earlier load are not saved again. Texts and titles are then filled through
    /// TextsFor and TitlesFor, which create each entry.
    /// </summary>
    public async Task LoadReminderTexts(CancellationToken cancellationToken)
    {
        var dto = await this.GetRequiredService<IReminderTextsService>().Get(cancellationToken);

        _texts.Clear();
        _titles.Clear();
        ReminderLevels.Clear();
        Languages.Clear();

        Languages.AddRange(dto.Languages);

        foreach (var level in dto.Levels)
        {
            int capturedLevel = level;
            ReminderLevels.Add(this.CreateViewModel<ReminderLevelViewModel>(() => new ReminderLevelViewModel(capturedLevel)));
        }

        foreach (var message in dto.Messages)
        {
            var vm = TextsFor(message.LanguageId, message.Level);
            vm.Header     = message.Header;
            vm.Body       = message.Body;
            vm.Footer     = message.Footer;
            vm.Salutation = message.Salutation;
        }

        foreach (var title in dto.Titles)
        {
            var vm = TitlesFor(title.LanguageId);
            vm.InvoiceNum          = title.InvoiceNum;
            vm.InvoiceFreeNum      = title.InvoiceFreeNum;
            vm.InvoiceDate         = title.InvoiceDate;
            vm.DueDate             = title.DueDate;
            vm.Text                = title.Text;
            vm.Currency            = title.Currency;
            vm.TotalAmount         = title.TotalAmount;
            vm.Balance             = title.Balance;
            vm.CurrentReminderLevel = title.CurrentReminderLevel;
            vm.CustomerNum         = title.CustomerNum;
            vm.TotalLine           = title.TotalLine;
            vm.PaymentConsUntil    = title.PaymentConsUntil;
            vm.ReminderFee         = title.ReminderFee;
        }

        InclAddressInReport = dto.InclAddressInReport;
        IsRightPosition     = !dto.IsLeftPosition;

        // Picks the language in this order: the one matching the UI localization, then the one
        // marked as default, then the first. With no languages the id becomes 0.
        ReminderLanguageDto firstLanguage = FindUiLanguage() ?? Languages.FirstOrDefault(x => x.IsDefault) ?? Languages.FirstOrDefault();
        CurrentLanguageId = firstLanguage?.LanguageId ?? 0;
        // Starts on the first level in the order the service returned them, or 0, meaning none,
        // when there are no levels.
        CurrentLevel      = ReminderLevels.Count == 0 ? 0 : ReminderLevels[0].Level;

        // Set here directly because the subscription only fires on a change. If the language and
        // level are the same as before the reload, the current properties would otherwise still
        // point at view models that were discarded from the cleared caches.
        CurrentReminderLevel = CurrentLevel == 0
                                   ? null
                                   : ReminderLevels.SingleOrDefault(x => x.Level == CurrentLevel);
        CurrentTexts  = CurrentLevel == 0 ? null : TextsFor(CurrentLanguageId, CurrentLevel);
        CurrentTitles = TitlesFor(CurrentLanguageId);
    }

    private ReminderLanguageDto FindUiLanguage()
    {
        // With no UI localization code, no match is tried and the caller falls back to the default
        // language.
        string uiCode = Context.CurrentLocalization?.Code;
        if (string.IsNullOrEmpty(uiCode))
        {
            return null;
        }

        // First tries a language whose code starts with the UI code, ignoring case, so "de"
        // matches "DE" or "de-CH". Otherwise it takes a language with a one-character code equal
        // to the UI code's first letter, so "D" matches "de".
        return Languages.FirstOrDefault(x => x.Code.StartsWith(uiCode, StringComparison.OrdinalIgnoreCase))
            ?? Languages.FirstOrDefault(x => x.Code.Length == 1 && char.ToLowerInvariant(x.Code[0]) == char.ToLowerInvariant(uiCode[0]));
    }

    public async Task SaveReminderTexts(CancellationToken cancellationToken)
    {
        // Ordered by language and then level, so the payload order does not depend on dictionary
        // order. Titles below are ordered by language.
        var messages = _texts
           .OrderBy(x => x.Key.LanguageId).ThenBy(x => x.Key.Level)
           .Select(x => new ReminderMessageDto(
                            x.Key.LanguageId,
                            x.Key.Level,
                            x.Value.Header,
                            x.Value.Body,
                            x.Value.Footer,
                            x.Value.Salutation))
           .ToList();

        var titles = _titles
           .OrderBy(x => x.Key)
           .Select(x => new ReminderTitleDto(
                            x.Key,
                            x.Value.InvoiceNum,
                            x.Value.InvoiceFreeNum,
                            x.Value.InvoiceDate,
                            x.Value.DueDate,
                            x.Value.Text,
                            x.Value.Currency,
                            x.Value.TotalAmount,
                            x.Value.Balance,
                            x.Value.CurrentReminderLevel,
                            x.Value.CustomerNum,
                            x.Value.TotalLine,
                            x.Value.PaymentConsUntil,
                            x.Value.ReminderFee))
           .ToList();

        // The last argument is the left-position flag, the inverse of IsRightPosition.
        var dto = new SaveReminderTextsDto(
            messages,
            titles,
            InclAddressInReport,
            !IsRightPosition);

        await this.GetRequiredService<IReminderTextsService>().Save(dto, cancellationToken);
    }
    
    /// <summary>
    /// Returns an empty list without calling base, so this view has none of the inherited common
    /// options.
    /// </summary>
    protected override IEnumerable<CommonOption> BuildCommonOptions() => [];

    protected override void OnLoadOptions()
    {
        base.OnLoadOptions();

        // A missing value casts to null, and negating null gives null, so the ?? gives false,
        // meaning left. A stored true gives false and a stored false gives true. A missing address
        // flag defaults to true.
        IsRightPosition     = !(bool?)Options["isLeftPosition"] ?? false;
        InclAddressInReport = (bool?)Options["inclAddressInReport"] ?? true;
    }

    protected override void OnSaveOptions()
    {
        Options["isLeftPosition"]      = !IsRightPosition;
        Options["inclAddressInReport"] = InclAddressInReport;
        // The selected language id is stored under "demoLanguageFID". All three values are written
        // before the base save runs.
        Options["demoLanguageFID"]     = CurrentLanguageId;

        base.OnSaveOptions();
    }

    /// <summary>
    /// The asynchronous part of saving sends every cached text and title, plus the layout flags, to
    /// the service.
    /// </summary>
    protected override Task OnSaveOptionsAsync(CancellationToken cancellationToken) =>
        SaveReminderTexts(cancellationToken);

    protected override void OnWhenParentActivated(CompositeDisposable disposable)
    {
        base.OnWhenParentActivated(disposable);

        // Reloads the texts each time the parent is activated, using the view model's own
        // CancellationToken. Errors are routed through HandleExceptions.
        var load = ReactiveCommand.CreateFromTask(() => LoadReminderTexts(CancellationToken)).HandleExceptions(this);

        this.ExecInitCommand(load).DisposeWith(Disposables);
    }
}
