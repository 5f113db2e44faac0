/*
 * Shows a title above an ordering lookup editor in a fixed-size control, and passes binding setup
 * on to that editor. Callers set Title, then call AssignValues to apply view-model resources and
 * bind the lookup to the named view-model property, with subscriptions tracked in the given
 * disposables.
 */
using DevExpress.XtraEditors;

using System.ComponentModel;
using System.Reactive.Disposables;
using System.Windows.Forms;

using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public partial class OrderingEdit : XtraUserControl
{
	/// <summary>
	/// 68 is the stacked layout: a 24-pixel title plus a 32-pixel lookup plus 12 pixels of bottom
	/// padding.
	/// </summary>
	private const int height = 68;
	protected override Padding DefaultMargin => new(0);
	/// <summary>
	/// Equal minimum and maximum sizes keep the control at exactly 537 by 68.
	/// </summary>
	protected override Size DefaultMaximumSize => new(537, height);
	protected override Size DefaultMinimumSize => new(537, height);
	protected override Size DefaultSize => new(537, height);

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	[Localizable(true)]
	public string Title {
		get => lblTitle.Text;
		set => lblTitle.Text = value;
	}

	public OrderingEdit()
	{
		InitializeComponent();
	}

	public void AssignValues(object orderingValues, BaseReportOptionsViewModel vm, string vmProperty, string valueProperty, CompositeDisposable disposables)
	{
		this.ApplyResources(vm);
		orderingLookupEditControl.AssignValues(orderingValues, vm, vmProperty, valueProperty, disposables);
	}
}
