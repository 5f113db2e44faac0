/*
 * A section control with two localized text editors in a table layout, used to edit the
 * balance-sheet and income-statement column titles. AssignTitles adds the activation subscription
 * to the caller's disposables. Each time the control is activated, the subscription checks the
 * view model and binds both editors to its title strings.
 */
#pragma warning disable NL008, NL005

#nullable disable

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Dynamic;

using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

/// <summary>
/// Represents a section control for editing the column titles of the balance sheet and the income statement.
/// </summary>
public partial class TitlesControl : SectionControl
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTitle;
    private LocTextEdit editBalanceTitle;
    private LocTextEdit editIncomeStateTitle;

    public TitlesControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The lambda's `_` is the activation's own disposable set. BindString receives it, so both
    /// bindings end on deactivation, and a null viewModel throws only at activation.
    /// </summary>
    public void AssignTitles(BaseAmountViewModel viewModel, CompositeDisposable disposables) =>
        disposables.Add(this.WhenActivated(_ =>
         {
             ArgumentNullException.ThrowIfNull(viewModel);

             this.ApplyResources(viewModel, null);

             editIncomeStateTitle.BindString(viewModel.PLTitle, _);
             editBalanceTitle.BindString(viewModel.BalanceTitle, _);
         }));

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitlesControl));
        this.tableLayoutPanelTitle = new System.Windows.Forms.TableLayoutPanel();
        this.editBalanceTitle = new LocTextEdit();
        this.editIncomeStateTitle = new LocTextEdit();
        this.tableLayoutPanelTitle.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        this.SuspendLayout();
        //
        // tableLayoutPanelTitle
        //
        resources.ApplyResources(this.tableLayoutPanelTitle, "tableLayoutPanelTitle");
        this.tableLayoutPanelTitle.Controls.Add(this.editBalanceTitle, 0, 0);
        this.tableLayoutPanelTitle.Controls.Add(this.editIncomeStateTitle, 2, 0);
        this.tableLayoutPanelTitle.Name = "tableLayoutPanelTitle";
        //
        // editBalanceTitle
        //
        this.editBalanceTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("editBalanceTitle.Appearance.Font");
        this.editBalanceTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.editBalanceTitle, "editBalanceTitle");
        this.editBalanceTitle.Name = "editBalanceTitle";
        //
        // editIncomeStateTitle
        //
        this.editIncomeStateTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("editIncomeStateTitle.Appearance.Font");
        this.editIncomeStateTitle.Appearance.Options.UseFont = true;
        resources.ApplyResources(this.editIncomeStateTitle, "editIncomeStateTitle");
        this.editIncomeStateTitle.Name = "editIncomeStateTitle";
        //
        // TitlesControl
        //
        this.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("TitlesControl.Appearance.BackColor");
        this.Appearance.Options.UseBackColor = true;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanelTitle);
        this.Name = "TitlesControl";
        this.Title = "Column titles";
        this.Controls.SetChildIndex(this.tableLayoutPanelTitle, 0);
        this.tableLayoutPanelTitle.ResumeLayout(false);
        this.tableLayoutPanelTitle.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        this.ResumeLayout(false);
    }
}
