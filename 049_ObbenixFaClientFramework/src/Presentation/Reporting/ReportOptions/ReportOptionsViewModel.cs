/*
 * Hosts a report's options view model for a modal dialog. It is built either from a ready report
 * item and options model, or from a report id whose report is loaded asynchronously. Once
 * activated, it watches the current options model, pipes that model's OkCommand into CloseCommand
 * and mirrors its IsLoaded flag into Initialized.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Navigation;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions
{   
    public class ReportOptionsViewModel : InitializedViewModel
    {
        public bool CloseOnOuterClick { get; set; }
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }

        [Reactive]
        public Guid ReportId { get; private set; }

        [Reactive]
        public string ReportTitle { get; private set; }
        
        [Reactive]
        public BaseReportOptionsViewModel OptionsViewModel { get; private set; }
        
        protected override bool AutoInitialize => false;

        public ReportOptionsViewModel(ReportItemViewModel report, BaseReportOptionsViewModel vm)
        {
            ReportId = Guid.Empty;
            ReportTitle = string.Empty;

            ReportTitle = report.Title;
            OptionsViewModel = vm;

            // Only an options model that reports AutoDisposed is parented to this view model and
            // disposed with it; any other model is neither parented nor disposed here.
            if (vm.AutoDisposed)
            {
                vm.SetParent(this);
                vm.DisposeWith(Disposables);
            }

            CloseCommand = CreateCloseCommand();
        }

        public ReportOptionsViewModel(Guid reportId)
        {
            ReportId = Guid.Empty;
            ReportTitle = string.Empty;

            ReportId = reportId;

            // Never assigned, so both the report item and the options model are built without an
            // option id.
            Guid? optionId = null;

            // ReportId is already set above, so this fires at subscription unless the id is
            // Guid.Empty, which the filter drops. The async lambda is not awaited by Subscribe, so
            // OptionsViewModel stays null until the report service call completes.
            this
                .WhenAnyValue(x => x.ReportId)
                .Where(id => id != Guid.Empty)
                .Subscribe(async (Guid id) =>
                {
                    var report = await this
                                    .GetRequiredService<IReportService>()
                                    .GetReport(id);

                    ReportTitle = report.Title;

                    // The category value is passed as both arguments of CategoryItem, and the
                    // literal false fills the one flag that the loaded report does not supply.
                    var reportItem = new
                        ReportItemViewModel(
                            this,
                            reportId,
                            optionId,
                            report.Title,
                            report.SubTitle,
                            report.Description,
                            new CategoryItem(report.Category, report.Category),
                            report.ReportType,
                            report.IsDefault,
                            false,
                            report.IsFavorite,
                            report.AutoRefresh);

                    OptionsViewModel = this.CreateViewModel(() => BaseReportOptionsViewModel.CreateFrom(reportItem, optionId));

                    // The load can finish after this view model was activated, so the new options
                    // model is activated here; otherwise activation is left to the normal path.
                    if (IsModelActivated)
                    {
                        OptionsViewModel.ActivateModel();
                    }
                })
                .DisposeWith(Disposables);

            CloseCommand = CreateCloseCommand();
        }

        protected override void OnWhenActivated(CompositeDisposable disposables)
        {
            base.OnWhenActivated(disposables);

            // Fires for each non-null assignment of OptionsViewModel, including the late one from
            // the id constructor. Subscriptions for an earlier model are not removed until these
            // activation disposables are disposed.
            this
                .WhenAnyValue(x => x.OptionsViewModel)
                .WhereNotNull()
                .Subscribe(vm =>
                {
                    // Each execution of the options model's OkCommand also executes CloseCommand,
                    // so confirming the options closes this dialog.
                    vm.OkCommand.InvokeCommand(CloseCommand)
                        .DisposeWith(disposables);

                    vm
                        .WhenAnyValue(x => x.IsLoaded)
                        .Subscribe(i =>
                    {
                        Initialized = i;
                    })
                        .DisposeWith(disposables);
                })
                .DisposeWith(disposables);
        }
    }
}
