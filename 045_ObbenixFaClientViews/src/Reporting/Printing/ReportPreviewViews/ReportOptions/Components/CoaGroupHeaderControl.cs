/*
 * Shows one row per group level, each with a "before" and an "after" check box, and binds those
 * boxes to named entries in a report options view model. The constructor builds the controls, so
 * it must run before IncludesStyle changes visibility or Bind wires the boxes. Bind hands the
 * control and view model to ControlHelper.ApplyResources, then binds the five before boxes only
 * when a matching option exists, and binds the five after boxes without that check. IncludesStyle
 * shows or hides the whole after column together with its header label.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Forms;


namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    public partial class CoaGroupHeaderControl : SectionControl
    {
        public enum VisibilityStyle
        {
            All,
            OnlyBefore
        }

        private VisibilityStyle _coaGroupHeaderStyle;

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public VisibilityStyle IncludesStyle
        {
            get => _coaGroupHeaderStyle;
            set
            {
                // The field starts as All (the enum's zero value), so assigning All to a new
                // control changes nothing and the designer's visibility stays in place.
                if (_coaGroupHeaderStyle != value)
                {
                    _coaGroupHeaderStyle = value;
                    switch (_coaGroupHeaderStyle)
                    {
                        case VisibilityStyle.All:
                            checkEditAfter1.Visible = true;
                            checkEditAfter2.Visible = true;
                            checkEditAfter3.Visible = true;
                            checkEditAfter4.Visible = true;
                            checkEditAfter5.Visible = true;
                            lblEnd.Visible = true;
                            break;
                        // Hiding the after column does not unbind it; Bind still wires all five
                        // after boxes, whatever the style.
                        case VisibilityStyle.OnlyBefore:
                            checkEditAfter1.Visible = false;
                            checkEditAfter2.Visible = false;
                            checkEditAfter3.Visible = false;
                            checkEditAfter4.Visible = false;
                            checkEditAfter5.Visible = false;
                            lblEnd.Visible = false;
                            break;
                    }
                }
            }
        }

        public CoaGroupHeaderControl()
        {
            InitializeComponent();
        }

        public void Bind(CoaReportOptionsViewModel vm, CompositeDisposable disposables)
        {
            ControlHelper.ApplyResources(this, vm, null);

            // The before keys are optional: if the options lack "titleBefore3", that box stays
            // unbound and keeps its designer state.
            TryBindToOptions("titleBefore1", vm, checkEditBefore1, disposables);
            TryBindToOptions("titleBefore2", vm, checkEditBefore2, disposables);
            TryBindToOptions("titleBefore3", vm, checkEditBefore3, disposables);
            TryBindToOptions("titleBefore4", vm, checkEditBefore4, disposables);
            TryBindToOptions("titleBefore5", vm, checkEditBefore5, disposables);

            // The after boxes skip the TryGetOption guard that the before boxes go through.
            checkEditAfter1.BindDynamicOptions("Checked", vm.Options, "titleAfter1", disposables);
            checkEditAfter2.BindDynamicOptions("Checked", vm.Options, "titleAfter2", disposables);
            checkEditAfter3.BindDynamicOptions("Checked", vm.Options, "titleAfter3", disposables);
            checkEditAfter4.BindDynamicOptions("Checked", vm.Options, "titleAfter4", disposables);
            checkEditAfter5.BindDynamicOptions("Checked", vm.Options, "titleAfter5", disposables);
        }

        /// <summary>
        /// Only whether the option exists matters, so its value is discarded; the binding is added
        /// to the given disposables.
        /// </summary>
        private void TryBindToOptions(string propertyName, CoaReportOptionsViewModel vm, CheckEdit checkEdit,
            CompositeDisposable disposables)
        {
            if (vm.Options.TryGetOption(propertyName, out _))
            {
                checkEdit.BindDynamicOptions("Checked", vm.Options, propertyName, disposables);
            }
        }
    }
}
