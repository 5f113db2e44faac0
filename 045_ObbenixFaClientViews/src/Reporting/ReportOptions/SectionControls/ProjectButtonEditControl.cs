/*
 * Section for choosing projects. Assign applies resources for the view model and stores it. It
 * then binds ValuesText both ways to the read-only button edit's text and binds ShowDialogCommand
 * to the button edit. Both bindings are disposed with the given disposables.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls
{
    public partial class ProjectButtonEditControl : SectionControl
    {
        public ProjectButtonEditControl()
        {
            InitializeComponent();
        }

        public void Assign(ProjectSelectionViewModel viewModel, CompositeDisposable disposables)
        {
            ControlHelper.ApplyResources(this, viewModel, null);
            ViewModel = viewModel;

            this.Bind(viewModel, x => x.ValuesText, y => y.buttonEdit.Text).DisposeWith(disposables);

            this.BindCommand(viewModel, x => x.ShowDialogCommand, y => y.buttonEdit).DisposeWith(disposables);
        }
    }
}
