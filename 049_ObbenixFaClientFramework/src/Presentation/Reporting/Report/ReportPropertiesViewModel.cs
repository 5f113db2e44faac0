/*
 * Edits a report's title, subtitle, description and category in a blade. Refresh loads the
 * settings and the name-sorted category list from the two services, keeping copies of the loaded
 * texts. Edits to the three texts are broadcast as settings-changing messages. Ok saves through
 * the report service, announces the change and closes; Close rebroadcasts the loaded texts before
 * closing. The Initialized flag is cleared while loading and gates both the change messages and
 * the Ok command.
 */
using System.Reactive.Linq;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Models.Common;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportCategories;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;

public class ReportPropertiesViewModel : BaseBladeContentViewModel
{
    /// <summary>
    /// The commands and local functions all capture reportId and the two services resolved here.
    /// The four LocalizedString fields must be created before the JsonChanged merge below
    /// subscribes to them.
    /// </summary>
    public ReportPropertiesViewModel(Guid reportId, string reportName)
    {
        var serviceProvider = ViewModelContext.ServiceProvider;
        var reportService = serviceProvider.GetRequiredService<IReportService>();
        var reportCategoriesService = serviceProvider.GetRequiredService<IReportCategoriesService>();
        ReportName = reportName;
        RefreshCommand = ReactiveCommand.CreateFromTask(RefreshAsync);
        CloseCommand = ReactiveCommand.Create(Close);
        Title = new(nameof(Title));
        SubTitle = new(nameof(SubTitle));
        Description = new(nameof(Description));
        Category = new(nameof(Category));
        ValidationViewModel = ValidationViewModelFactory.CreateFor(this);
        // Only the three text fields feed the change stream, so editing Category sends no message
        // from here.
        Title.JsonChanged.Merge(SubTitle.JsonChanged).Merge(Description.JsonChanged)
            .Subscribe(TitleChanged)
            .DisposeWith(Disposables);
        // Ok is enabled only when validation passes and a refresh has finished, so a save cannot
        // post half-loaded settings.
        OkCommand = ReactiveCommand.CreateFromTask(OkAsync, this.WhenAnyValue(x => x.ValidationViewModel.IsValid, x => x.Initialized, (x, y) => x && y));

        async Task RefreshAsync()
        {
            // Cleared first so TitleChanged ignores any JsonChanged raised while CopyFrom fills
            // the fields. Ok also stays disabled until both requests complete.
            Initialized = false;

            var result = await reportService.GetReportSettings(reportId, CancellationToken);

            Title.CopyFrom(result.Title);
            SubTitle.CopyFrom(result.SubTitle);
            Description.CopyFrom(result.Description);
            // Snapshots of the loaded texts, which Close sends back when the blade is dismissed.
            OriginalTitle = LocalizedString.CreateFrom(Title);
            OriginalSubTitle = LocalizedString.CreateFrom(SubTitle);
            OriginalDescription = LocalizedString.CreateFrom(Description);
            // A missing category falls back to an empty localized string, so Category and
            // CategoryInfo are never built from null.
            var category = result.Category ?? Rest.Client.Common.LocalizedStringDto.Empty;
            Category = LocalizedString.CreateFrom(category);
            CategoryInfo = new(category.GetLocalizedName(), category);

            var result1 = await reportCategoriesService.GetCategories(CancellationToken);
            // Categories are ordered by name; for example, server results named B then A are
            // listed as A, B.
            Categories = [.. result1.OrderBy(x => x.Name).Select(x => new CategoryInfo(x.Name, x.Category))];
            Initialized = true;
        }

        async Task OkAsync()
        {
            var updateModel = new ReportSettingsDto(Title.ToDto(), SubTitle.ToDto(), Description.ToDto(), Category.ToDto());
            await reportService.UpdateReportSettings(reportId, updateModel, CancellationToken);
            this.SendMessage(new ReportSettingsChangedMessage(ViewModelId, reportId));
            this.CloseViewModel();
        }

        void Close()
        {
            // No message is sent if nothing has been loaded yet.
            if (OriginalTitle is not null && OriginalSubTitle is not null && OriginalDescription is not null)
            {
                // The texts as last loaded are sent with the current Category, not the edited
                // ones.
                var titleChangingMessage = new ReportSettingsDto(OriginalTitle.ToDto(), OriginalSubTitle.ToDto(), OriginalDescription.ToDto(), Category.ToDto());
                this.SendMessage(new ReportSettingsChangingMessage(ViewModelId, reportId, titleChangingMessage));
            }

            this.CloseViewModel();
        }

        // The optional string parameter lets this method serve directly as the Subscribe callback
        // for the merged stream.
        void TitleChanged(string? _ = null)
        {
            if (!Initialized)
            {
                return;
            }

            // Every field is sent with its current value, so listeners receive the whole settings
            // set on each text edit.
            var titleChangingMessage = new ReportSettingsDto(Title.ToDto(), SubTitle.ToDto(), Description.ToDto(), Category.ToDto());
            this.SendMessage(new ReportSettingsChangingMessage(ViewModelId, reportId, titleChangingMessage));
        }
    }

    [Reactive]
    public CategoryInfo? CategoryInfo
    {
        get;
        set => this.RaiseAndSetIfChanged(ref field, value);
    }

    [Reactive]
    public CategoryInfo[]? Categories
    {
        get;
        private set => this.RaiseAndSetIfChanged(ref field, value);
    }

    public string ReportName { get; }

    public LocalizedString Title
    {
        get;
    }

    public LocalizedString SubTitle
    {
        get;
    }

    public LocalizedString Description
    {
        get;
    }

    public LocalizedString Category
    {
        get;
        private set;
    }

    public override ReactiveCommand<Unit, Unit> RefreshCommand { get; }

    public override ReactiveCommand<Unit, Unit> CloseCommand { get; }

    public override ReactiveCommand<Unit, Unit> OkCommand { get; }

    private LocalizedString OriginalTitle { get; set; }

    private LocalizedString OriginalSubTitle { get; set; }

    private LocalizedString OriginalDescription { get; set; }

    public override LocalizedString LocalizedTitle => Title;

    public bool CloseOnOuterClick => false;

    public ValidationViewModel ValidationViewModel { get; }
}
