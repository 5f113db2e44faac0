/*
 * A blade view model for editing a report job's localized title, subtitle, description and
 * category. RefreshCommand loads the job's settings and the category list, merges them into the
 * editable strings and snapshots the merged text. It clears Initialized at the start and sets it
 * at the end, so OkCommand is enabled only after a load finishes and validation passes. OkCommand
 * saves the edited values, announces the change and closes. CloseCommand instead announces the
 * snapshot values and closes without saving.
 */
using System;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Models.Common;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Messages;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportJob;

public class ReportJobPropertiesViewModel : BaseBladeContentViewModel
{
    private readonly Guid _reportJobId;

    public ReportJobPropertiesViewModel(Guid reportJobId, string reportJobName)
    {
        _reportJobId = reportJobId;
        ReportJobName = reportJobName;
        Title = new(nameof(Title));
        SubTitle = new(nameof(SubTitle));
        Description = new(nameof(Description));
        Category = new(nameof(Category));
        ValidationViewModel = ValidationViewModelFactory.CreateFor(this);
        var reportJobService = this.GetRequiredService<IReportJobService>();
        // The report job service is resolved once here, but the categories service is resolved
        // again on every refresh run.
        RefreshCommand = ReactiveCommand.CreateFromTask(() => ExecuteRefreshCommand(reportJobService, this.GetRequiredService<IReportJobCategoriesService>()));
        // Enablement is the logical AND of the latest validity and Initialized values, so either
        // one turning false disables saving.
        OkCommand = ReactiveCommand.CreateFromTask(() => ExecuteOkCommand(reportJobService),
            this.WhenAnyValue(x => x.ValidationViewModel.IsValid, x => x.Initialized, (x, y) => x && y));
        CloseCommand = ReactiveCommand.Create(ExecuteCloseCommand);
    }

    [ReactiveAttribute]
    public CategoryInfo? CategoryInfo { get; set; }

    [ReactiveAttribute]
    public CategoryInfo[] Categories { get; private set; } = [];

    public string ReportJobName { get; }

    public LocalizedString Title { get; }

    public LocalizedString SubTitle { get; }

    public LocalizedString Description { get; }

    public LocalizedString Category { get; }

    public override ReactiveCommand<Unit, Unit> RefreshCommand { get; }

    public override ReactiveCommand<Unit, Unit> CloseCommand { get; }

    public override ReactiveCommand<Unit, Unit> OkCommand { get; }

    public bool CloseOnOuterClick => false;

    /// <summary>
    /// Assigned only by the refresh command, from the merged values rather than the raw server
    /// values.
    /// </summary>
    private LocalizedString OriginalTitle { get; set; }

    private LocalizedString OriginalSubTitle { get; set; }

    private LocalizedString OriginalDescription { get; set; }

    public override LocalizedString LocalizedTitle => Title;

    public ValidationViewModel ValidationViewModel { get; }
    
    private async Task ExecuteOkCommand(IReportJobService reportJobService)
    {
        var id = _reportJobId;

        var dto = new ReportJobSettingsDto(id, Title.ToDto(), SubTitle.ToDto(), Description.ToDto(), Category.ToDto());

        // The message and the close happen only after this awaited update completes; if it throws,
        // neither runs.
        await reportJobService.UpdateReportJobSettings(id, dto, CancellationToken);

        this.SendMessage(new ReportJobSettingsChangedMessage(ViewModelId, id));

        this.CloseViewModel();
    }
    
    private async Task ExecuteRefreshCommand(
        IReportJobService reportJobService,
        IReportJobCategoriesService reportJobCategoriesService)
    {
        Initialized = false;
        
        var id = _reportJobId;

        var settings = await reportJobService.GetReportJobSettings(id, CancellationToken);
        
        var name = settings.Title.GetLocalizedName();
        // The server value replaces the local text when the local text is blank or the server has
        // a non-blank localized name. For example, local "Q1" with a blank server title is kept,
        // while blank local text takes the server value even if that is blank too.
        if (Title.Text.IsTrulyNullOrWhiteSpace() || !name.IsTrulyNullOrWhiteSpace())
        {
            Title.CopyFrom(settings.Title);
        }
        name = settings.SubTitle.GetLocalizedName();
        if (SubTitle.Text.IsTrulyNullOrWhiteSpace() || !name.IsTrulyNullOrWhiteSpace())
        {
            SubTitle.CopyFrom(settings.SubTitle);
        }
        name = settings.Description.GetLocalizedName();
        if (Description.Text.IsTrulyNullOrWhiteSpace() || !name.IsTrulyNullOrWhiteSpace())
        {
            Description.CopyFrom(settings.Description);
        }

        // The snapshot is taken after the merge, so CloseCommand reports these merged strings.
        OriginalTitle = LocalizedString.CreateFrom(Title);
        OriginalSubTitle = LocalizedString.CreateFrom(SubTitle);
        OriginalDescription = LocalizedString.CreateFrom(Description);
        
        // A missing category is treated as an empty localized string, so the steps below never see
        // null.
        var category = settings.Category ?? Obbenix.Fa.Rest.Client.Common.LocalizedStringDto.Empty;
        
        Category.CopyFrom(category);
        
        // The display name falls back to the empty category item's name when the localized name is
        // null or empty.
        CategoryInfo = new CategoryInfo(string.IsNullOrEmpty(category.GetLocalizedName()) ? CategoryItem.Empty.Name : category.GetLocalizedName(), category);
        
        var categoryInfos = await reportJobCategoriesService.GetCategories(CancellationToken);

        var infos = categoryInfos.Select(x => new CategoryInfo(x.Name, x.Category));
        // Sorted by name so the list order does not depend on the order the service returns.
        Categories = infos.OrderBy(x => x.Name).ToArray();

        Initialized = true;
    }

    private void ExecuteCloseCommand()
    {
        var id = _reportJobId;

        // Title, subtitle and description come from the snapshot, but the category is taken from
        // its current value.
        var dto = new ReportJobSettingsDto(id, OriginalTitle.ToDto(), OriginalSubTitle.ToDto(), OriginalDescription.ToDto(), Category.ToDto());

        this.SendMessage(new ReportJobSettingsChangingMessage(ViewModelId, dto));

        this.CloseViewModel();
    }
}
