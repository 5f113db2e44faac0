/*
 * Connects an account picker to its view model: a checkable tree of accounts with a search box, a
 * grid of already selected accounts, and two filter controls. Once activated, the view model's
 * filtered items feed the tree, its selected accounts feed the grid, and the close and ok buttons
 * run its cancel and ok commands. Search text goes to the search command, and clicking a row in
 * the selected grid collapses the tree and reveals and focuses that account's node.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Nodes;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Color = System.Drawing.Color;

namespace Obbenix.Fa.Client.Views.Common.Accounts
{
    public sealed partial class AccountSelectionView : XtraUserControl, IViewFor<AccountSelectionViewModel>
    {
        public AccountSelectionView()
        {
            InitializeComponent();

            // In design mode no handlers or activation are wired, so the designer can show the
            // control without a view model.
            if (this.IsInDesignMode()) return;

            accountsSearchControl.TextChanged += FilterAccounts;
            gr_Accounts.MouseDown += gr_Accounts_MouseDown;

            this.WhenActivated(OnWhenActivated);
        }

        private void gr_Accounts_MouseDown(object sender, MouseEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            // Only clicks on a row holding an AccountTreeItemModel whose Id matches a tree node
            // (the tree's key field is Id) go further.
            var hit = gr_Accounts.CalcHitInfo(e.Location);
            if (!hit.InRow) return;

            if (gr_Accounts.GetRow(hit.RowHandle) is not AccountTreeItemModel clickedItem) return;
            if (tl_Accounts.FindNodeByKeyID(clickedItem.Id) is not { } node) return;

            // The tree changes run later on the main thread scheduler, so the view may be disposed
            // by then; hence the IsDisposed check.
            _ = System.Reactive.Linq.Observable.Start(() =>
            {
                if (IsDisposed) return;

                // Collapse, expand and focus are wrapped in one update so the tree redraws once.
                tl_Accounts.BeginUpdate();
                tl_Accounts.CollapseAll();
                node.Expand();
                tl_Accounts.FocusedNode = node;
                tl_Accounts.EndUpdate();
                tl_Accounts.Focus();
            }, RxApp.MainThreadScheduler);
        }

        private void OnWhenActivated(System.Reactive.Disposables.CompositeDisposable disposables)
        {
            // Throws if activated without a view model, since every binding below dereferences it.
            ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

            ControlHelper.ApplyResources(this, ViewModel);

            btn_Close.BindCommand(ViewModel.CancelCommand)
                .DisposeWith(disposables);

            btn_Ok.BindCommand(ViewModel.OkCommand)
                .DisposeWith(disposables);

            // Two-way bindings: the tree follows FilteredItems and the grid follows
            // SelectedAccounts.
            this.Bind(
                ViewModel,
                x => x.FilteredItems,
                x => x.tl_Accounts.DataSource,
                disposables
            );


            this.Bind(
                ViewModel,
                x => x.SelectedAccounts,
                x => x.gr_SelectedAccounts.DataSource,
                disposables
            );

            categoryHotOptionsControl.SetReportOptions(ViewModel.FilterCategoryViewModel);
            typeHotOptionsControl.SetReportOptions(ViewModel.FilterTypeViewModel);
        }



        #region View Model

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccountSelectionViewModel ViewModel { get; set; } = null!;

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // A value of another type sets ViewModel to null rather than throwing.
            set => ViewModel = value as AccountSelectionViewModel;
        }

        #endregion
        private void FilterAccounts(object sender, EventArgs e)
        {
            if (ViewModel != null)
            {
                // Surrounding spaces are trimmed, so "  cash " is searched as "cash"; subscribing
                // to the result makes the command run.
                var searchText = accountsSearchControl.Text.Trim();

                _ = ViewModel!.SearchCommand.Execute(searchText)
                    .Subscribe();
            }
        }
    }
}
