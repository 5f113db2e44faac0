/*
 * Wraps an account lookup editor under a title label in a fixed-size user control, and passes the
 * account data, view model and disposables through to that editor.
 */
using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Common.Controls
{
	public partial class AccountEdit : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// The 68 px height is the designer's stack: a 24 px title, a 32 px lookup and 12 px of
		/// bottom padding.
		/// </summary>
		private const int height = 68;

		protected override System.Windows.Forms.Padding DefaultMargin => new System.Windows.Forms.Padding(0);
		/// <summary>
		/// Minimum, maximum and default size are equal, so the control stays at 537 by 68 whatever
		/// its container asks for.
		/// </summary>
		protected override System.Drawing.Size DefaultMaximumSize => new System.Drawing.Size(537, AccountEdit.height);
		protected override System.Drawing.Size DefaultMinimumSize => new System.Drawing.Size(537, AccountEdit.height);
		protected override System.Drawing.Size DefaultSize => new System.Drawing.Size(537, AccountEdit.height);

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Localizable(true)]
		public string Title { get => lblTitle.Text; set => lblTitle.Text = value; }
		
		public AccountEdit()
		{
			InitializeComponent();
		}
		
		public void AssignAccount(IEnumerable<Account> accounts,
			BaseReportOptionsViewModel vm, Func<string> allAccountsText, System.Reactive.Disposables.CompositeDisposable disposables)
		{
			// Resources are applied to this control first, and then the lookup receives the
			// accounts, view model, all-accounts text callback and disposables unchanged.
			ControlHelper.ApplyResources(this, vm);
			accountLookupEditControl.AssignAccount(accounts, vm, allAccountsText, disposables);
		}

	}
}
