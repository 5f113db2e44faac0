/*
 * A checkable, multi-select tree of account items built from a flat list, where each row's Id and
 * ParentId place it in the hierarchy and its Type picks a node icon from an embedded SVG
 * collection. The constructor fills the image collection before InitControl assigns it as the node
 * image list. Row, focus and selection colors are made transparent. The drawing overrides then
 * mark state themselves: a beige fill behind a checked node's checkbox, and a dotted focus
 * rectangle around the focused cell. Checking a node also focuses it, so that rectangle follows
 * the last checkbox clicked.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Views.Common.Controls;

public class CoaTreeList : TreeList
{
	private SvgImageCollection svgImageCollection;
	private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
	private TreeListColumn tlc_Name = new TreeListColumn();

	public CoaTreeList()
	{
		// The collection is owned by the components container, so Dispose releases it. It must
		// exist before InitControl, which fills it and hands it to SelectImageList.
		svgImageCollection = new(this.components);

		InitControl();
	}

	#region Private Methods
	private void InitControl()
	{
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(CoaTreeList));

		this.tlc_Name.AllowIncrementalSearch = false;
		this.tlc_Name.Caption = "Label";
		this.tlc_Name.FieldName = nameof(AccountTreeItemModel.Label);
		this.tlc_Name.Name = nameof(tlc_Name);
		this.tlc_Name.Visible = true;
		this.tlc_Name.VisibleIndex = 0;
		// Each image is added only when the resource exists and is an SvgImage. A missing entry is
		// skipped, and rows of that Type get no custom icon.
		if (resources.GetObject("svgImageCollection.Group") is SvgImage svgImage1_Group) this.svgImageCollection.Add("Group", svgImage1_Group);
		if (resources.GetObject("svgImageCollection.Counter") is SvgImage svgImage2_Counter) this.svgImageCollection.Add("Counter", svgImage2_Counter);
		if (resources.GetObject("svgImageCollection.Account") is SvgImage svgImage3_Account) this.svgImageCollection.Add("Account", svgImage3_Account);
		if (resources.GetObject("svgImageCollection.MirrorAcount") is SvgImage svgImage4_MirrorAcount) this.svgImageCollection.Add("MirrorAcount", svgImage4_MirrorAcount);
		if (resources.GetObject("svgImageCollection.Result") is SvgImage svgImage5_Result) this.svgImageCollection.Add("Result", svgImage5_Result);

		//Base
		this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
		this.Appearance.BandPanel.BackColor = Color.Transparent;
		this.Appearance.BandPanel.Options.UseBackColor = true;
		this.Appearance.Empty.BackColor = Color.Transparent;
		this.Appearance.Empty.Options.UseBackColor = true;
		this.Appearance.FocusedRow.BackColor = Color.Transparent;
		this.Appearance.FocusedRow.BorderColor = Color.Transparent;
		this.Appearance.FocusedRow.Options.UseBackColor = true;
		this.Appearance.FocusedRow.Options.UseBorderColor = true;
		this.Appearance.Row.BackColor = Color.Transparent;
		this.Appearance.Row.Options.UseBackColor = true;
		this.Appearance.SelectedRow.BackColor = Color.Transparent;
		this.Appearance.SelectedRow.BorderColor = Color.Transparent;
		this.Appearance.SelectedRow.ForeColor = Color.Transparent;
		this.BorderStyle = BorderStyles.NoBorder;
		// Checkbox state is read from and written to the bound row's Selected field.
		this.CheckBoxFieldName = "Selected";
		this.Columns.AddRange([this.tlc_Name]);
		this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
		this.KeyFieldName = nameof(AccountTreeItemModel.Id);
		this.Location = new Point(24, 166);
		this.LookAndFeel.UseDefaultLookAndFeel = false;
		this.Margin = new Padding(0);
		this.Name = "tl_CockpitAccounts";
		this.OptionsBehavior.AutoSelectAllInEditor = false;
		// With recursive checking, checking a parent also checks its descendants.
		this.OptionsBehavior.AllowRecursiveNodeChecking = true;
		this.OptionsBehavior.Editable = false;
		this.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.OptionsSelection.EnableAppearanceHotTrackedRow = DevExpress.Utils.DefaultBoolean.False;
		this.OptionsSelection.InvertSelection = true;
		this.OptionsSelection.MultiSelect = true;
		this.OptionsSelection.UseIndicatorForSelection = true;
		this.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
		// The built-in focus rectangle is turned off; RaiseCustomDrawNodeCell draws its own.
		this.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
		this.OptionsView.ShowCheckBoxes = true;
		this.OptionsView.ShowColumns = false;
		this.OptionsView.ShowHierarchyIndentationLines = DevExpress.Utils.DefaultBoolean.False;
		this.OptionsView.ShowHorzLines = false;
		this.OptionsView.ShowIndicator = false;
		this.OptionsView.ShowVertLines = false;
		this.ParentFieldName = nameof(AccountTreeItemModel.ParentId);
		this.Size = new Size(537, 550);
		this.SelectImageList = this.svgImageCollection;
	}
	#endregion

	#region Protected Methods
	/// <summary>
	/// The base control is disposed first, then the container holding the image collection.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		base.Dispose(disposing);
		if (disposing)
			components?.Dispose();
	}

	/// <summary>
	/// The node's row is looked up by node id, and its Type name is used as the key into the image
	/// collection; for example, a Type of Account selects the image added under "Account". The base
	/// lookup is used when the row is not an AccountTreeItemModel or no image is found under that
	/// name.
	/// </summary>
	protected override int GetImageIndexFromDataSource(TreeListNode node)
	{
		var treeListRow = GetRow(node.Id);
		if (treeListRow is AccountTreeItemModel nodeEx)
			if (this.svgImageCollection[nodeEx.Type.ToString()] is SvgImage img) return this.svgImageCollection.IndexOf(img);

		return base.GetImageIndexFromDataSource(node);
	}

	protected override void RaiseCustomDrawNodeImages(CustomDrawNodeImagesEventArgs e)
	{
		//call base. 
		base.RaiseCustomDrawNodeImages(e);

		// The fill goes under the check box before DefaultDraw paints over it, so the box stays
		// visible on a beige square.
		if (e.Node.Checked)
			e.Cache.FillRectangle(e.Cache.GetSolidBrush(Color.Beige), e.StateRect);

		e.DefaultDraw();
	}

	protected override void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
	{
		//call base. 
		base.RaiseCustomDrawNodeCell(e);

		// The cell is drawn first so the focus rectangle lands on top of the text. The right edge
		// is pulled in one pixel so the border stays inside the cell bounds.
		e.DefaultDraw();

		if (e.Node == this.FocusedNode) 
			System.Windows.Forms.ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.FromLTRB(e.Bounds.Left, e.Bounds.Top, e.Bounds.Right - 1, e.Bounds.Bottom));
	}

	protected override void RaiseAfterCheckNode(TreeListNode node)
	{
		//call base.
		base.RaiseAfterCheckNode(node);

		// Moving focus to the checked node makes the custom focus rectangle mark the node just
		// checked.
		this.FocusedNode = node;
	}
	#endregion
}
