using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Windows.Forms;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class RemindersColumnTitlesControl : SectionControl
{
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbInvoiceNum;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbInvoiceFreeNum;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbInvoiceDate;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbDueDate;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbText;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbCurrency;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbTotalAmount;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbBalance;
	private Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit tbCurrentReminderLevel;

	public RemindersColumnTitlesControl()
	{
		InitializeComponent();
	}

	public void AssignTitles(ReceivablesRemindersViewModel vm, System.Reactive.Disposables.CompositeDisposable disposables)
	{
		ViewModel = vm;
		Common.Helpers.ControlHelper.ApplyResources(this, vm);
		this.Bind(vm, x => x.CurrentTitles.InvoiceNum, v => v.tbInvoiceNum.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.InvoiceFreeNum, v => v.tbInvoiceFreeNum.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.InvoiceDate, v => v.tbInvoiceDate.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.DueDate, v => v.tbDueDate.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.Text, v => v.tbText.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.Currency, v => v.tbCurrency.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.TotalAmount, v => v.tbTotalAmount.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.Balance, v => v.tbBalance.Text).DisposeWith(disposables);
		this.Bind(vm, x => x.CurrentTitles.CurrentReminderLevel, v => v.tbCurrentReminderLevel.Text).DisposeWith(disposables);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(RemindersColumnTitlesControl));
		tbInvoiceNum = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbInvoiceFreeNum = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbInvoiceDate = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbDueDate = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbText = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbCurrency = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbTotalAmount = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbBalance = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		tbCurrentReminderLevel = new Obbenix.Fa.Client.Views.Common.Controls.LabelTextEdit();
		((ISupportInitialize)this).BeginInit();
		SuspendLayout();

		void InitEdit(LabelTextEdit edit, string name, int tabIndex)
		{
			edit.Dock = DockStyle.Top;
			edit.Margin = new Padding(0);
			edit.MinimumSize = new Size(537, 0);
			edit.Name = name;
			edit.MaxTextLength = 64;
			edit.Padding = new Padding(0, 0, 0, 12);
			edit.TabIndex = tabIndex;
		}

		InitEdit(tbInvoiceNum, "tbInvoiceNum", 0);
		InitEdit(tbInvoiceFreeNum, "tbInvoiceFreeNum", 1);
		InitEdit(tbInvoiceDate, "tbInvoiceDate", 2);
		InitEdit(tbDueDate, "tbDueDate", 3);
		InitEdit(tbText, "tbText", 4);
		InitEdit(tbCurrency, "tbCurrency", 5);
		InitEdit(tbTotalAmount, "tbTotalAmount", 6);
		InitEdit(tbBalance, "tbBalance", 7);
		InitEdit(tbCurrentReminderLevel, "tbCurrentReminderLevel", 8);
		Appearance.Options.UseBackColor = true;
		Name = "RemindersColumnTitlesControl";
		resources.ApplyResources(this, "$this");
		Title = "Column titles";
		ViewStyle = TitleControl.Style.WithoutSubTitle;

		foreach (Control control in OrderedControls)
		{
			Controls.Add(control);
			Controls.SetChildIndex(control, 0);
		}

		((ISupportInitialize)this).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}

	private Control[] OrderedControls => new Control[]
	{
		tbInvoiceNum, tbInvoiceFreeNum, tbInvoiceDate, tbDueDate,
		tbText, tbCurrency, tbTotalAmount, tbBalance, tbCurrentReminderLevel,
	};
}
