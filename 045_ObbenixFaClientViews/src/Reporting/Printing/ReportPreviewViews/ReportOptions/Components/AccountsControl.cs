/*
 * A report-options side-panel section that shows a description label above an account lookup
 * editor. AssignAccount first applies the view model's resources to this section, then hands
 * everything else to the lookup editor, which does the actual binding.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class AccountsControl : SectionControl
{
    private IContainer components;
    private DescriptionLabel lbl_Account;
    private AccountLookupEditControl accountLookupEditControl;

    public AccountsControl()
    {
        InitializeComponent();
    }

    public void AssignAccount(IEnumerable<Account> accounts, BaseReportOptionsViewModel vm, Func<string> allAccountsText, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, vm);
        // The caller's disposables bag is passed through unchanged, so its lifetime governs
        // whatever the editor registers in it.
        accountLookupEditControl.AssignAccount(accounts, vm, allAccountsText, disposables);
    }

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
        var resources = new ComponentResourceManager(typeof(AccountsControl));
        lbl_Account = new DescriptionLabel();
        accountLookupEditControl = new AccountLookupEditControl();
        ((ISupportInitialize)accountLookupEditControl.Properties).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // lbl_Account
        // 
        lbl_Account.Appearance.Font = (Font)resources.GetObject("lbl_Account.Appearance.Font");
        lbl_Account.Appearance.Options.UseFont = true;
        resources.ApplyResources(lbl_Account, "lbl_Account");
        lbl_Account.Name = "lbl_Account";
        // 
        // accountLookupEditControl
        // 
        resources.ApplyResources(accountLookupEditControl, "accountLookupEditControl");
        accountLookupEditControl.Name = "accountLookupEditControl";
        accountLookupEditControl.Properties.AllowMouseWheel = false;
        accountLookupEditControl.Properties.Appearance.Font = (Font)resources.GetObject("accountLookupEditControl.Properties.Appearance.Font");
        accountLookupEditControl.Properties.Appearance.Options.UseFont = true;
        accountLookupEditControl.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton((ButtonPredefines)resources.GetObject("accountLookupEditControl.Properties.Buttons"))
        });
        // 
        // AccountsControl
        // 
        Appearance.BackColor = (Color)resources.GetObject("AccountsControl.Appearance.BackColor");
        Appearance.Options.UseBackColor = true;
        Controls.Add(accountLookupEditControl);
        Controls.Add(lbl_Account);
        DoubleBuffered = true;
        resources.ApplyResources(this, "$this");
        Name = "AccountsControl";
        SubTitle = "This is the Account description of the side panel";
        Title = "Accounts";
        Controls.SetChildIndex(lbl_Account, 0);
        Controls.SetChildIndex(accountLookupEditControl, 0);
        ((ISupportInitialize)accountLookupEditControl.Properties).EndInit();
        ((ISupportInitialize)this).EndInit();
        ResumeLayout(false);
    }
}
