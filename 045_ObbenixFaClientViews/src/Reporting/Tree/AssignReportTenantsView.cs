/*
 * A view for assigning tenants to report categories that re-exposes the model held by
 * AssignTenantsView as AssignReportTenantsViewModel.
 */
using System.ComponentModel;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;

namespace Obbenix.Fa.Client.Views.Reporting.Tree
{
    /// <summary>
    /// View for assigning tenants to REPORT categories.
    /// </summary>
    public class AssignReportTenantsView : AssignTenantsView, IViewFor<AssignReportTenantsViewModel>
    {
        /// <summary>
        /// The ViewModel for the view.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AssignReportTenantsViewModel? ViewModel
        {
            // Returns null when the base holds a model that is not a report view model.
            get => base.ViewModel as AssignReportTenantsViewModel;
            // Storage lives in the base view, so its logic sees the model set here.
            set => base.ViewModel = value;
        }

        public AssignReportTenantsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            // Designer placeholder
        }
    }
}
