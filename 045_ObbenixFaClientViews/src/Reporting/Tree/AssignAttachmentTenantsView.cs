/*
 * A view for assigning tenants to attachment categories that re-exposes the shared
 * AssignTenantsView model under its narrower view model type.
 */
using System.ComponentModel;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Functions.AssignTenants;

namespace Obbenix.Fa.Client.Views.Reporting.Tree
{
    /// <summary>
    /// View for assigning tenants to ATTACHMENT categories.
    /// </summary>
    public class AssignAttachmentTenantsView : AssignTenantsView, IViewFor<AssignAttachmentTenantsViewModel>
    {
        /// <summary>
        /// The ViewModel for the view.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new AssignAttachmentTenantsViewModel? ViewModel
        {
            // Returns null when the base holds a model of another type.
            get => base.ViewModel as AssignAttachmentTenantsViewModel;
            // The model is stored only in the base, so both typed and untyped access see the same
            // instance.
            set => base.ViewModel = value;
        }

        public AssignAttachmentTenantsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            // Designer placeholder
        }
    }
}
