/*
 * Drives a blade form that creates a report. Activating the form runs RefreshCommand, which loads
 * categories and report types and preselects the ones that match the current ReportItem. OkCommand
 * can run once a report type is selected and ReportItem is set. It builds a CreateReportDto, sends
 * it to the default or custom endpoint depending on IsDefault, then broadcasts a creation message
 * and closes. ReportItem must be assigned before activation, or the refresh throws.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Models.Common;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportCategories;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.CreateReport;

public class CreateReportViewModel : BaseBladeContentViewModel
{
    private readonly ObservableAsPropertyHelper<bool> _canCreateReport;
    IReportService _reportService => this.GetRequiredService<IReportService>();
    IReportCategoriesService _reportCategoriesService => this.GetRequiredService<IReportCategoriesService>();
    public bool CanCreateReport => _canCreateReport.Value;

    public LocalizedString Title { get; }
    public LocalizedString SubTitle { get; }
    public LocalizedString Description { get; }

    public override ReactiveCommand<Unit, Unit> RefreshCommand { get; }
    public override ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public override ReactiveCommand<Unit, Unit> OkCommand { get; }

    [Reactive]
    public ReportTypeDto[] ReportTypes { get; set; }

    [Reactive]
    public ReportTypeDto? ReportType { get; set; }

    [Reactive]
    public CategoryInfo? CategoryInfo { get; set; }

    [Reactive]
    public CategoryInfo[] Categories { get; private set; }

    [Reactive]
    public ReportItemViewModel? ReportItem { get; set; }

    [Reactive]
    public bool IsDefault { get; set; }

    public CreateReportViewModel()
    {
        SubTitle = string.Empty;
        Description = string.Empty;
        ReportTypes = [];
        Categories = [];

        Title = new LocalizedString(ReportingLocalization.NewReportEN, ReportingLocalization.NewReportDE, ReportingLocalization.NewReportFR, ReportingLocalization.NewReportIT);


        // Takes CanCreate from each new non-null ReportItem, so a null assignment keeps the
        // previous value.
        var canCreateReport = this.WhenAnyValue(x => x.ReportItem).WhereNotNull().Select(x => x.CanCreate);
        _canCreateReport = canCreateReport.ToProperty(this, x => x.CanCreateReport);

        RefreshCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            ArgumentNullException.ThrowIfNull(ReportItem);
            
            var categories = (await _reportCategoriesService.GetCategories(CancellationToken))
                    .OrderBy(x => x.Name)
                    .Select(x => new CategoryInfo(x.Name, x.Category)).ToList();
            
            // Adds a blank entry at index 0 so the user can leave the category unset.
            categories.Insert(0, new CategoryInfo(string.Empty, LocalizedStringDto.FromString(string.Empty)));
            Categories = categories.ToArray();
            
            var localizedCategories = Categories.Select(x => x.Category.GetLocalizedName()).ToList();
            // First matches a category whose localized name equals ReportItem.Category.Name. If
            // none matches, it falls back to a category whose raw Name equals
            // ReportItem.Category.Id. If neither matches, CategoryInfo becomes null.
            CategoryInfo = Categories.Zip(localizedCategories, (dto, localized) => new { dto, localized })
                                                         .FirstOrDefault(z => z.localized == ReportItem.Category.Name)?.dto ?? Categories.FirstOrDefault(c => c.Name == ReportItem.Category.Id);
            


            var reportTypes = await _reportService.GetReportTypes(CancellationToken);
            ReportTypes = reportTypes.ToArray();
            // Stays null when the item's type is absent from the loaded list, so OkCommand cannot
            // run.
            ReportType = ReportTypes.FirstOrDefault(x => x.Type == ReportItem?.ReportType);
        }).HandleExceptions(this);


        // Emits true only when ReportType becomes non-null while ReportItem is already set; it
        // never emits false.
        var createReportObservable = this.WhenAnyValue(x => x.ReportType).WhereNotNull().Where(x => ReportItem != null).Select(x => true);

        OkCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            ArgumentNullException.ThrowIfNull(ReportItem);
            ArgumentNullException.ThrowIfNull(ReportType);

            // Title is the fixed "new report" text, and SubTitle and Description are empty. A null
            // CategoryInfo is sent as an empty localized string.
            var createReport = new CreateReportDto(Guid.NewGuid(), Title.ToDto(), SubTitle.ToDto(), Description.ToDto(), CategoryInfo?.Category ?? LocalizedStringDto.Empty, ReportType.Type);
            // This view model's own IsDefault property, set by the caller, picks the endpoint.
            if (IsDefault)
            {
                await _reportService.CreateDefaultReport(createReport, CancellationToken);
            }
            else
            {
                await _reportService.CreateCustomReport(createReport, CancellationToken);
            }

            // Announces creation under this view model's id before the close request is sent.
            this.SendMessage(new ReportCreatedMessage(ViewModelId));
            Close();
        }, createReportObservable).HandleExceptions(this);

        CloseCommand = ReactiveCommand.Create(Close).HandleExceptions(this);
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);
        // Reloads the lists on every activation, and the subscription is disposed on deactivation.
        RefreshCommand.Execute().Subscribe().DisposeWith(disposables);
    }

    void Close()
    {
        // Only requests closing, with ViewModelId identifying which blade.
        this.SendMessage(new CloseMessage(ViewModelId));
    }
    public bool CloseOnOuterClick => false;
}
