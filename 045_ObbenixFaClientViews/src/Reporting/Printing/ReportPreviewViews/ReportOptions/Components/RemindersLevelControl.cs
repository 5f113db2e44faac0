/*
 * Shows a reminder-level section in the receivables reminder options. Assign applies the view
 * model's resources to the section and then hands the view model and the disposables to the
 * embedded lookup, which does its own binding. Because Assign uses that lookup, it has to run
 * after the constructor's InitializeComponent.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Properties;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using System.ComponentModel;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class RemindersLevelControl : SectionControl
{
    private IContainer components;
    private DescriptionLabel lbl_ReminderLevel;
    private RemindersLevelLookupEditControl accountLookupEditControl;

    public RemindersLevelControl()
    {
        InitializeComponent();
    }

    public void Assign(ReceivablesRemindersViewModel vm, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, vm);
        // This section keeps no subscriptions of its own. It only passes the view model and the
        // disposables on to the lookup control.
        accountLookupEditControl.Assign(vm, disposables);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemindersLevelControl));
            lbl_ReminderLevel = new DescriptionLabel();
            accountLookupEditControl = new RemindersLevelLookupEditControl();
            ((System.ComponentModel.ISupportInitialize)accountLookupEditControl.Properties).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // lbl_ReminderLevel
            // 
            lbl_ReminderLevel.Appearance.Font = (System.Drawing.Font)resources.GetObject("lbl_ReminderLevel.Appearance.Font");
            lbl_ReminderLevel.Appearance.Options.UseFont = true;
            resources.ApplyResources(lbl_ReminderLevel, "lbl_ReminderLevel");
            lbl_ReminderLevel.Name = "lbl_ReminderLevel";
            // 
            // accountLookupEditControl
            // 
            resources.ApplyResources(accountLookupEditControl, "accountLookupEditControl");
            accountLookupEditControl.Name = "accountLookupEditControl";
            accountLookupEditControl.Properties.AllowMouseWheel = false;
            accountLookupEditControl.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("accountLookupEditControl.Properties.Appearance.Font");
            accountLookupEditControl.Properties.Appearance.Options.UseFont = true;
            accountLookupEditControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("accountLookupEditControl.Properties.Buttons")) });
            // 
            // RemindersLevelControl
            // 
            Appearance.BackColor = (Color)resources.GetObject("RemindersLevelControl.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            Controls.Add(accountLookupEditControl);
            Controls.Add(lbl_ReminderLevel);
            Name = "RemindersLevelControl";
            resources.ApplyResources(this, "$this");
            this.SubTitle = "Some description";
            this.Title = "Reminder level";
            Controls.SetChildIndex(lbl_ReminderLevel, 0);
            Controls.SetChildIndex(accountLookupEditControl, 0);
            ((System.ComponentModel.ISupportInitialize)accountLookupEditControl.Properties).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
