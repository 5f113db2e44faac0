/*
 * Edits four whole numbers of a GlQrcodeViewModel (left offset, top offset, width and height)
 * through text boxes bound two-way to its properties, each with its own validation attached.
 * AssignOffset wires all of this after construction. One shared handler rejects any typed value
 * that is not a non-negative int. Every binding and handler subscription ends when the passed
 * disposables are disposed.
 */
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using DevExpress.XtraEditors.Controls;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.SectionControls;

public partial class OffsetControl : SectionControl
{
    public OffsetControl()
    {
        InitializeComponent();
    }

    public void AssignOffset(GlQrcodeViewModel vm, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, vm, null);

        ViewModel = vm;

        this.Bind(vm, v => v.OffsetX, v => v.edit_OffsetLeft.Text).DisposeWith(disposables);
        edit_OffsetLeft.BindValidation(vm.OffsetXValidation, disposables);
        edit_OffsetLeft.EditValueChanging += TextEdit_EditValueChanging;

        this.Bind(vm, v => v.OffsetY, v => v.edit_OffsetTop.Text).DisposeWith(disposables);
        edit_OffsetTop.BindValidation(vm.OffsetYValidation, disposables);
        edit_OffsetTop.EditValueChanging += TextEdit_EditValueChanging;

        this.Bind(vm, v => v.Width, v => v.edit_Width.Text).DisposeWith(disposables);
        edit_Width.BindValidation(vm.WidthValidation, disposables);
        edit_Width.EditValueChanging += TextEdit_EditValueChanging;

        this.Bind(vm, v => v.Height, v => v.edit_Height.Text).DisposeWith(disposables);
        edit_Height.BindValidation(vm.HeightValidation, disposables);
        edit_Height.EditValueChanging += TextEdit_EditValueChanging;

        // Removing the handlers on disposal keeps subscriptions from piling up, since each
        // AssignOffset call adds one more subscription per editor until its disposables are
        // disposed.
        Disposable.Create(() =>
        {
            edit_OffsetLeft.EditValueChanging -= TextEdit_EditValueChanging;
            edit_OffsetTop.EditValueChanging -= TextEdit_EditValueChanging;
            edit_Width.EditValueChanging -= TextEdit_EditValueChanging;
            edit_Height.EditValueChanging -= TextEdit_EditValueChanging;
        }).DisposeWith(disposables);
    }

    private void TextEdit_EditValueChanging(object sender, ChangingEventArgs e)
    {
        // For example, "12" passes, "-5" parses to -5 and is cancelled, and "abc" fails to parse
        // and is cancelled, so the editor keeps its previous value.
        if (!int.TryParse(e.NewValue.ToString(), out var result) || result < 0)
        {
            e.Cancel = true;
        }
    }
}
