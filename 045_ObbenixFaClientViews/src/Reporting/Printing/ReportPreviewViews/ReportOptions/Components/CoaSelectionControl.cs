/*
 * Lets the user pick a chart of accounts and, depending on SelectionStyle, an account area and a
 * view, each from a panel holding a label and a look-up editor that shows Name and stores Id.
 * SelectionStyle decides which panels are visible and their bottom padding. Bind connects each
 * editor's EditValue to a named key in the view model's Options and refills its list whenever the
 * matching view-model collection changes.
 */
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Obbenix.Fa.Rest.Client.Services.Coas;
using static Obbenix.Fa.Client.Views.Common.Helpers.ControlHelper;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
public partial class CoaSelectionControl : SectionControl
{
	/// <summary>
	/// Starts as All, the enum's zero value.
	/// </summary>
	private CoaSelectionStyle _coaSelectionStyle;

	public CoaSelectionControl() =>
		InitializeComponent();

	[Browsable(true)]
	[EditorBrowsable(EditorBrowsableState.Always)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public CoaSelectionStyle SelectionStyle
	{
		get => _coaSelectionStyle;
		set
		{
			// Because the field starts as All, setting All first returns here, and the panels keep
			// their designer state.
			if (_coaSelectionStyle == value) return;

			_coaSelectionStyle = value;

			switch (_coaSelectionStyle)
			{
				// Visible panels get a 12 px bottom gap, except View here.
				case CoaSelectionStyle.All:
					pn_COA.Visible = true;
					pn_COA.Padding = new(0, 0, 0, 12);
					pn_Area.Visible = true;
					pn_Area.Padding = new(0, 0, 0, 12);
					pn_View.Visible = true;
					pn_View.Padding = Padding.Empty;
					break;
				case CoaSelectionStyle.Coa:
					pn_COA.Visible = true;
					pn_COA.Padding = Padding.Empty;
					pn_Area.Visible = false;
					pn_Area.Padding = Padding.Empty;
					pn_View.Visible = false;
					pn_View.Padding = Padding.Empty;
					break;
				case CoaSelectionStyle.CoaAndArea:
					pn_COA.Visible = true;
					pn_COA.Padding = new(0, 0, 0, 12);
					pn_Area.Visible = true;
					pn_Area.Padding = Padding.Empty;
					pn_View.Visible = false;
					pn_View.Padding = Padding.Empty;
					break;
				case CoaSelectionStyle.CoaAndView:
					pn_COA.Visible = true;
					pn_COA.Padding = new(0, 0, 0, 12);
					pn_Area.Visible = false;
					pn_Area.Padding = Padding.Empty;
					pn_View.Visible = true;
					pn_View.Padding = Padding.Empty;
					break;
				// Any value outside the four names is still stored, but the panels stay as they
				// were.
				default: break;
			}
		}
	}

	/// <summary>
	/// The subscriptions and bindings go into the caller's disposables, so disposing it ends them.
	/// </summary>
	public void Bind(BaseCoaReportOptionsViewModel vm, CompositeDisposable disposables)
	{
		this
			.ApplyResources(vm);

		lookUpEditCoa
			.BindDynamicOptions("EditValue", vm.Options, "coaFID", disposables);
		// Each new Coas value replaces the editor's data source.
		vm
			.WhenAnyValue(x => x.Coas)
			.Subscribe(x => lookUpEditCoa.Properties.DataSource = x)
			.DisposeWith(disposables);

		lookUpEditAccArea
			.BindDynamicOptions("EditValue", vm.Options, "accAreaFID", disposables);
		vm
			.WhenAnyValue(x => x.AccountAreas)
			.Subscribe(x => lookUpEditAccArea.Properties.DataSource = x)
			.DisposeWith(disposables);

		lookUpEditView
			.BindDynamicOptions("EditValue", vm.Options, "coaViewFID", disposables);
		vm
			.WhenAnyValue(x => x.CoaViews)
			.Subscribe(x => lookUpEditView.Properties.DataSource = x)
			.DisposeWith(disposables);
	}

	public enum CoaSelectionStyle
	{
		All,
		Coa,
		CoaAndArea,
		CoaAndView,
	}
}
