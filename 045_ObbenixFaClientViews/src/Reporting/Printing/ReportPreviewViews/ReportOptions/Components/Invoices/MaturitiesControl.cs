/*
 * Hosts four integer inputs for maturity limits, two for overdue and two for due invoices, and
 * ties each one to an entry in the view model's options. The constructor gives every input the
 * same digit-only mask and the same blank-to-zero rule. AssignMaturities must then be called to
 * bind the inputs, and the passed disposables own those bindings.
 */
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Events;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

public partial class MaturitiesControl: SectionControl
{
    public MaturitiesControl()
    {
        InitializeComponent();

        ConfigureTextEdit(overdueWithinXDay1control);
        ConfigureTextEdit(overdueWithinXDay2control);
        ConfigureTextEdit(dueWithinXDay1Control);
        ConfigureTextEdit(dueWithinXDay2Control);
    }

    public void AssignMaturities(BaseReportOptionsViewModel vm, CompositeDisposable disposables)
    {
        this.ApplyResources(vm);

        // Each edit's Text is bound to a named options key. The overdue pair uses the since keys
        // and the due pair uses the after keys.
        overdueWithinXDay1control.BindDynamicOptions("Text", vm.Options, "sinceFirstLimit", disposables);
        overdueWithinXDay2control.BindDynamicOptions("Text", vm.Options, "sinceSecondLimit", disposables);

        dueWithinXDay1Control.BindDynamicOptions("Text", vm.Options, "afterFirstLimit", disposables);
        dueWithinXDay2Control.BindDynamicOptions("Text", vm.Options, "afterSecondLimit", disposables);
    }
        
    private void ConfigureTextEdit(LabelTextEdit edit)
    {
        // The pattern \d* accepts only digits, but it also accepts an empty string, which is why
        // the Leave handler writes 0.
        edit.Properties.MaskSettings.Set("MaskManagerType", typeof(RegExpMaskManager));
        edit.Properties.Mask.EditMask = @"\d*"; 
        edit.Properties.MaskSettings.Set("ValueType", typeof(int));
        
        edit.Properties.UseMaskAsDisplayFormat = true;
        edit.Properties.AllowMouseWheel = false;
        edit.Properties.DisplayFormat.FormatType = FormatType.None;
        edit.Properties.EditFormat.FormatType = FormatType.None;

        edit.Leave += (s, e) =>
        {
            // For example, clearing "30" and tabbing away stores 0 instead of leaving the option
            // empty.
            if (string.IsNullOrWhiteSpace(edit.Text))
            {
                edit.EditValue = 0; 
            }
        };
    }
}
