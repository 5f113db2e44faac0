/*
 * Code-behind for a settings panel that edits a cost-center cockpit: title, subtitle, description,
 * category, chart of accounts, summary-column options and account and cost-center selections. Each
 * time the view activates, it binds the designer controls two ways to the view model and wires the
 * view model's commands to the buttons. It also schedules a delayed hookup of the three localize
 * buttons to the view model's localized strings. Bindings and subscriptions are added to that
 * activation's disposables, so they end when the view deactivates. The OK click handler here only
 * shows or hides the validation labels; the bound OKCommand runs separately.
 */
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Rest.Client.Services.Cockpits.Category;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Rest.Client.Services.Coas;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using DevExpress.XtraEditors.Controls;

namespace Obbenix.Fa.Client.Views.Cockpit.Settings;

public partial class CostCenterCockpitSettingsView : XtraUserControl, IViewFor<CostCenterCockpitSettingsViewModel>
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CostCenterCockpitSettingsViewModel ViewModel { get; set; }

    /// <summary>
    /// Non-generic access used by ReactiveUI; the `as` cast turns an object of any other type into
    /// a null ViewModel.
    /// </summary>
    object IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as CostCenterCockpitSettingsViewModel;
    }

    public CostCenterCockpitSettingsView()
    {
        InitializeComponent();
        // Keeps the designed width as the minimum while dropping the designer's 900-pixel minimum
        // height to zero.
        MinimumSize = new System.Drawing.Size(this.Width, 0);

        // No need to setup the observables for design time
        if (this.IsInDesignMode()) return;
        // Setup the observables for run time only
        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// Runs on every activation; ViewModel must already be assigned or ThrowIfNull throws before
    /// any binding is made.
    /// </summary>
    protected void OnWhenActivated(CompositeDisposable disposables)
    {
        ArgumentNullException.ThrowIfNull(ViewModel);
        #region BINDINGS - when view and viewmodel merge is complete
        this.Bind(ViewModel, x => x.Title.Text, x => x.tb_Title.Text).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.SubTitle.Text, x => x.tb_SubTitle.Text).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.Description.Text, x => x.tb_Description.Text).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.Categories, x => x.lookUpCategory.Properties.DataSource).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.SelectedCategory, x => x.lookUpCategory.EditValue).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.Coas, x => x.lookUpCoa.Properties.DataSource).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.SelectedCoa, x => x.lookUpCoa.EditValue).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.SelectedCostCentersText, x => x.lbl_SelectedCostCenters.Text).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.SelectedAccountsText, x => x.lbl_SelectedAccounts.Text).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.ShowBalancePercentagePerCostCenter, x => x.ce_ShowBalancePercentagePerCostCenter.Checked).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.ShowTotalBalancePerAccount, x => x.ce_ShowTotalBalancePerAccount.Checked).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.ShowCostCentersTotalBalance, x => x.ce_ShowCostCentersTotalBalance.Checked).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.ShowCostCentersBalanceAssignedPercentage, x => x.ce_ShowCostCentersBalanceAssignedPercentage.Checked).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.Deviation, x => x.ce_Deviation.Checked).DisposeWith(disposables);

        // The localize buttons are bound later by a timer, not here; see SetupLocalizeBindings.
        SetupLocalizeBindings(disposables);

        this.BindCommand(ViewModel, x => x.OKCommand, x => x.btn_Ok).DisposeWith(disposables);
        this.BindCommand(ViewModel, x => x.SelectAccountsCommand, x => x.btn_SelectedAccounts).DisposeWith(disposables);
        this.BindCommand(ViewModel, x => x.SelectCostCentersCommand, x => x.btn_SelectedCostCenters).DisposeWith(disposables);

        // The close button is bound through an extension called on the control itself; its
        // returned disposable is tied to this activation like the others.
        btn_Close.BindCommand(ViewModel.CloseCommand).DisposeWith(disposables);
        #endregion

        // Attached in addition to the OKCommand binding; it handles only the visibility of the
        // error text and warning icon.
        btn_Ok.Click += btnOkClick;

    }

    /// <summary>
    /// A WinForms timer ticks on the UI thread, so the button view models are touched from the
    /// thread that owns the controls. After one second, each localize button whose string is
    /// non-null is bound, and a subscription is added for later changes.
    /// </summary>
    private void SetupLocalizeBindings(CompositeDisposable disposables)
    {
        // Use a timer to setup localization bindings after a short delay to ensure proper binding
        var timer = new System.Windows.Forms.Timer();
        timer.Interval = 1000; // 1 second delay
        timer.Tick += (s, e) =>
        {
            // Stopping and disposing the timer at the start of the tick makes it fire exactly
            // once.
            timer.Stop();
            timer.Dispose();

            // Bind each localization button to its corresponding LocalizedString
            if (ViewModel?.Title != null)
            {
                btn_LocalizeTitle.ViewModel.BindString(ViewModel.Title, disposables);
            }

            if (ViewModel?.SubTitle != null)
            {
                btn_LocalizeSubTitle.ViewModel.BindString(ViewModel.SubTitle, disposables);
            }

            if (ViewModel?.Description != null)
            {
                btn_LocalizeDescription.ViewModel.BindString(ViewModel.Description, disposables);
            }

            // Also subscribe to property changes for future updates
            ViewModel.WhenAnyValue(x => x.Title, x => x.SubTitle, x => x.Description)
                .Skip(1)
                .Subscribe(tuple =>
                {
                    // Skip(1) drops the first emission of WhenAnyValue, which carries the values
                    // just bound above; each later change to Title, SubTitle or Description
                    // rebinds all three buttons whose strings are non-null.
                    if (ViewModel?.Title != null)
                    {
                        btn_LocalizeTitle.ViewModel.BindString(ViewModel.Title, disposables);
                    }

                    if (ViewModel?.SubTitle != null)
                    {
                        btn_LocalizeSubTitle.ViewModel.BindString(ViewModel.SubTitle, disposables);
                    }

                    if (ViewModel?.Description != null)
                    {
                        btn_LocalizeDescription.ViewModel.BindString(ViewModel.Description, disposables);
                    }
                })
                .DisposeWith(disposables);
        };
        timer.Start();
    }

    private void btnOkClick(object sender, EventArgs e)
    {
        // A null or empty title shows the red error text and the warning icon, and any other text
        // hides both; for example, a title of two spaces is not empty, so both are hidden.
        if (string.IsNullOrEmpty(tb_Title.Text))
        {
            lbl_ErrorText.Visible = true;
            lbl_warning.Visible = true;
        }
        else
        {
            lbl_ErrorText.Visible = false;
            lbl_warning.Visible = false;
        }
    }
}
