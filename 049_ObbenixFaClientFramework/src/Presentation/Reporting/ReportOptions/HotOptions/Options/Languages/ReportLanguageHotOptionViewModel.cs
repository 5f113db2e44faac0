/*
 * Hot option for the report language, kept under the "reportLanguage" key of the report Options.
 * The constructor resolves the stored code into SelectedLanguage, remembers that code in
 * LocalizationCode, and builds one checkable item per known language with a localized name. While
 * active, the subtitle follows SelectedLanguage. Applying writes the code back and updates
 * LocalizationCode, while closing resets SelectedLanguage from LocalizationCode so an unapplied
 * choice is dropped.
 */
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions.Options.Languages;

public class ReportLanguageHotOptionViewModel : BaseHotOptionViewModel
{
    //---------------------------------------------------------------------
    [Reactive]
    public LocalizationLanguage SelectedLanguage { get; set; }

    //---------------------------------------------------------------------
    [Reactive]
    public ObservableCollection<ItemViewModel> Items { get; private set; }

    //---------------------------------------------------------------------
    public ReportLanguageHotOptionViewModel(BaseReportOptionsViewModel options)
        : base(options)
    {
        Items = [];

        // The stored code is read through GetSafeOption and then resolved together with the
        // context's current localization.
        string currentLanguageCode = options.Options.GetSafeOption<string>("reportLanguage");
        SelectedLanguage = LocalizationLanguage.FromCode(currentLanguageCode, Context.CurrentLocalization);
        // LocalizationCode holds the last applied code, which OnClose uses to roll back.
        LocalizationCode = SelectedLanguage.Code;

        var collection = new List<ItemViewModel>();
        Subtitle = GetLocalizedLanguageName(SelectedLanguage.Id);
        foreach (var lang in LocalizationLanguage.Languages)
        {
            // All items are top-level (ParentId 0) and checkable.
            var item = new ItemViewModel
            {
                Id = lang.Id,
                ParentId = 0,
                Name = GetLocalizedLanguageName(lang.Id),
                IsCheckable = true
            };
            collection.Add(item);
        }

        Items = new ObservableCollection<ItemViewModel>(collection);
    }

    //---------------------------------------------------------------------
    private string GetLocalizedLanguageName(int languageId)
    {
        // Maps ids 1 to 4 to localized names and throws for any other id, so a language added to
        // LocalizationLanguage.Languages without a case here makes the constructor throw.
        return languageId switch
        {
            1 => ReportingLocalization.LocLanguage_English,
            2 => ReportingLocalization.LocLanguage_French,
            3 => ReportingLocalization.LocLanguage_German,
            4 => ReportingLocalization.LocLanguage_Italian,
            _ => throw new Exception($"Unsupported language ID: {languageId}")
        };
    }

    //---------------------------------------------------------------------
    protected override string GetTitle() => ReportingLocalization.ReportLanguage;

    //---------------------------------------------------------------------
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Subscribed per activation and disposed with that activation's disposables; lang.Id is
        // read, so a null selection would throw here.
        this.WhenAnyValue(x => x.SelectedLanguage)
            .Subscribe(lang =>
            {
                Subtitle = GetLocalizedLanguageName(lang.Id);
            })
            .DisposeWith(disposables);
    }

    //---------------------------------------------------------------------
    protected override async Task OnApply()
    {
        // A null selection skips the write but still runs the OK command.
        if (SelectedLanguage is not null)
        {
            ReportOptions.Options["reportLanguage"] = SelectedLanguage.Code;
            LocalizationCode = SelectedLanguage.Code;
        }

        await base.OnApply();
    }

    //---------------------------------------------------------------------
    protected override void OnClose()
    {
        // This FromCode call passes only the code, unlike the constructor's call.
        SelectedLanguage = LocalizationLanguage.FromCode(LocalizationCode);
        base.OnClose();
    }
}
