/*
 * Shared base control for the amount option views, holding the OK and Close buttons. Derived views
 * call BindCommands while they are active and pass their own view model and activation
 * disposables. Because those disposables own the command bindings, the bindings end when the
 * derived view deactivates.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.Reactive.Disposables;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.DynamicReport.Amounts
{
    public partial class BaseAmountView : DevExpress.XtraEditors.XtraUserControl
    {
        public BaseAmountView() : base()
        {
            InitializeComponent();
            if (this.IsInDesignMode()) { return; }
        }

        /// <summary>
        /// The caller owns the disposables argument; nothing here disposes it.
        /// </summary>
        public void BindCommands(BaseAmountViewModel vm, CompositeDisposable disposables)
        {
            this.ApplyResources(vm);

            // Close is wired to the view model's CancelCommand, not to a separate close command.
            btnClose.BindCommand(vm.CancelCommand)
                .DisposeWith(disposables);

            buttonOk.BindCommand(vm.OkCommand)
                .DisposeWith(disposables);
        }
    }
}
