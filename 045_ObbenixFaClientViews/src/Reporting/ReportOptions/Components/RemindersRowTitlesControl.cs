/*
 * A settings section with four single-line text boxes that edit the row titles of a receivables
 * reminders view model. InitializeComponent builds, styles and stacks the boxes when the control
 * is constructed. AssignTitles then sets the view model, applies its resources and binds each box
 * to the matching field of CurrentTitles. The caller's disposables hold the bindings and end them.
 */
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using ReactiveUI;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class RemindersRowTitlesControl : SectionControl
{
    LabelTextEdit tbCustomerNum;
    LabelTextEdit tbTotalLine;
    LabelTextEdit tbPaymentConsUntil;
    LabelTextEdit tbReminderFee;

    public RemindersRowTitlesControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Each ReactiveUI Bind is two-way, so typing in a box writes to CurrentTitles and model
    /// changes refresh the box.
    /// </summary>
    public void AssignTitles(ReceivablesRemindersViewModel vm, CompositeDisposable disposables)
    {
        ViewModel = vm;
        ControlHelper.ApplyResources(this, vm);

        this.Bind(vm, x => x.CurrentTitles.CustomerNum, v => v.tbCustomerNum.Text).DisposeWith(disposables);
        this.Bind(vm, x => x.CurrentTitles.TotalLine, v => v.tbTotalLine.Text).DisposeWith(disposables);
        this.Bind(vm, x => x.CurrentTitles.PaymentConsUntil, v => v.tbPaymentConsUntil.Text).DisposeWith(disposables);
        this.Bind(vm, x => x.CurrentTitles.ReminderFee, v => v.tbReminderFee.Text).DisposeWith(disposables);
    }

    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new(typeof(RemindersRowTitlesControl));
        tbCustomerNum = new();
        tbTotalLine = new();
        tbPaymentConsUntil = new();
        tbReminderFee = new();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();

        void InitEdit(LabelTextEdit edit, string name, int tabIndex)
        {
            edit.Dock = DockStyle.Top;
            edit.Margin = new(0);
            edit.MinimumSize = new(537, 0);
            edit.Name = name;
            edit.MaxTextLength = 64;
            edit.Padding = new(0, 0, 0, 12);
            edit.TabIndex = tabIndex;
        }

        InitEdit(tbCustomerNum, "tbCustomerNum", 0);
        InitEdit(tbTotalLine, "tbTotalLine", 1);
        InitEdit(tbPaymentConsUntil, "tbPaymentConsUntil", 2);
        InitEdit(tbReminderFee, "tbReminderFee", 3);

        Appearance.Options.UseBackColor = true;
        Name = "RemindersRowTitlesControl";

        resources.ApplyResources(this, "$this");

        Title = "Row titles";
        ViewStyle = TitleControl.Style.WithoutSubTitle;

        foreach (Control control in OrderedControls)
        {
            Controls.Add(control);
            Controls.SetChildIndex(control, 0);
        }

        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Each control is added and then moved to index 0, so tbCustomerNum ends last in z-order; Top
    /// docking runs from the back, which shows the boxes top-down in this array's order.
    /// </summary>
    Control[] OrderedControls =>
    [
        tbCustomerNum,
        tbTotalLine,
        tbPaymentConsUntil,
        tbReminderFee
    ];
}
