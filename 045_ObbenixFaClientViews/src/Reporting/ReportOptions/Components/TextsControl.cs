/*
 * A section of the receivables single-invoice options that holds the editable texts: invoice and
 * credit note titles, both bodies, the salutation and the remarks. AssignTexts sets the view model
 * and applies localized resources for it. It then binds each editor to its matching view-model
 * string and registers every binding in the caller's disposables, so all bindings are released
 * together.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class TextsControl : SectionControl
{
    private Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit tbInvoiceTitle;
    private Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit tbCreditNoteTitle;
    private Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit tbEditRemarks;
    private Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit tbSalutation;
    private Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit tbBody;
    private Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit tbCreditNoteBody;

    public TextsControl()
    {
        InitializeComponent();
    }

    public void AssignTexts(ReceivablesSingleInvoiceViewModel vm, CompositeDisposable disposables)
    {
        ViewModel = vm;

        ControlHelper.ApplyResources(this, vm);

        tbInvoiceTitle.BindString(vm.InvoiceTitle, disposables);
        tbCreditNoteTitle.BindString(vm.CreditNoteTitle, disposables);
        tbBody.BindString(vm.InvoiceBody, disposables);
        tbCreditNoteBody.BindString(vm.CreditNoteBody, disposables);
        tbSalutation.BindString(vm.Salutation, disposables);
        tbEditRemarks.BindString(vm.Remarks, disposables);
    }

    /// <summary>
    /// Each of the six editors accepts at most 1000 characters, and the two title editors show an
    /// empty prompt when they are blank.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(TextsControl));
        tbEditRemarks = new Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit();
        tbSalutation = new Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit();
        tbBody = new Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit();
        tbCreditNoteBody = new Obbenix.Fa.Client.Views.Common.Controls.LocMemoEdit();
        tbCreditNoteTitle = new Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit();
        tbInvoiceTitle = new Obbenix.Fa.Client.Views.Common.Controls.LocTextEdit();
        ((System.ComponentModel.ISupportInitialize)tbEditRemarks).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tbSalutation).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tbBody).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tbCreditNoteBody).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tbCreditNoteTitle).BeginInit();
        ((System.ComponentModel.ISupportInitialize)tbInvoiceTitle).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // tbEditRemarks
        // 
        resources.ApplyResources(tbEditRemarks, "tbEditRemarks");
        tbEditRemarks.MaxTextLength = 1000;
        tbEditRemarks.Name = "tbEditRemarks";
        // 
        // tbSalutation
        // 
        resources.ApplyResources(tbSalutation, "tbSalutation");
        tbSalutation.MaxTextLength = 1000;
        tbSalutation.Name = "tbSalutation";
        // 
        // tbBody
        // 
        resources.ApplyResources(tbBody, "tbBody");
        tbBody.MaxTextLength = 1000;
        tbBody.Name = "tbBody";
        // 
        // tbCreditNoteBody
        // 
        resources.ApplyResources(tbCreditNoteBody, "tbCreditNoteBody");
        tbCreditNoteBody.MaxTextLength = 1000;
        tbCreditNoteBody.Name = "tbCreditNoteBody";
        // 
        // tbCreditNoteTitle
        // 
        resources.ApplyResources(tbCreditNoteTitle, "tbCreditNoteTitle");
        tbCreditNoteTitle.MaxTextLength = 1000;
        tbCreditNoteTitle.Name = "tbCreditNoteTitle";
        tbCreditNoteTitle.NullValuePrompt = "";
        // 
        // tbInvoiceTitle
        // 
        resources.ApplyResources(tbInvoiceTitle, "tbInvoiceTitle");
        tbInvoiceTitle.MaxTextLength = 1000;
        tbInvoiceTitle.Name = "tbInvoiceTitle";
        tbInvoiceTitle.NullValuePrompt = "";
        // 
        // TextsControl
        // 
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        Controls.Add(tbEditRemarks);
        Controls.Add(tbSalutation);
        Controls.Add(tbCreditNoteBody);
        Controls.Add(tbBody);
        Controls.Add(tbCreditNoteTitle);
        Controls.Add(tbInvoiceTitle);
        resources.ApplyResources(this, "$this");
        Name = "TextsControl";
        Title = "Texts";
        Controls.SetChildIndex(tbInvoiceTitle, 0);
        Controls.SetChildIndex(tbCreditNoteTitle, 0);
        Controls.SetChildIndex(tbBody, 0);
        Controls.SetChildIndex(tbCreditNoteBody, 0);
        Controls.SetChildIndex(tbSalutation, 0);
        Controls.SetChildIndex(tbEditRemarks, 0);
        ((System.ComponentModel.ISupportInitialize)tbEditRemarks).EndInit();
        ((System.ComponentModel.ISupportInitialize)tbSalutation).EndInit();
        ((System.ComponentModel.ISupportInitialize)tbBody).EndInit();
        ((System.ComponentModel.ISupportInitialize)tbCreditNoteBody).EndInit();
        ((System.ComponentModel.ISupportInitialize)tbCreditNoteTitle).EndInit();
        ((System.ComponentModel.ISupportInitialize)tbInvoiceTitle).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
