/*
 * Shows a modal dialog in which the access rights of one user group, plus the visibility of its
 * reports, are viewed and edited. After the form is shown, a ReadSar query fetches the group row,
 * and its Sar string is parsed into a SaR object. A tree is then built from group areas, access
 * areas and modules, and report category nodes are added once the visibility provider answers.
 * Selecting a node picks a right-hand panel from the type of the node's Tag. The checkbox handlers
 * write access flags into the tagged items and hidden flags into a report map. Finish sends the
 * serialized SaR with WriteSar, then saves the hidden report IDs, and the dialog closes only when
 * both steps succeed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;
using Obbenix.Fa.Legacy.Types.Windows;
using PelriDor;

namespace IxtaVik
{
	public class TzFormRights : TzForm
	{
		#region Controls

		private TzButton btn_Cancel;
		private TzButton btn_Finish;
		private Panel pnl_Bottom;
		private SplitContainer splitContainer;
		private TreeView tv_Rights;
		private TzCheckBox chb_Delete;
		private TzCheckBox chb_Update;
		private TzCheckBox chb_Insert;
		private TzCheckBox chb_Select;
		private TextBox tb_SarDescription;
		private TzTextBox tb_SarModule;
		private TzLabel lbl_SarModule;
		private Panel pnl_Up;
		private Panel pnl_Sar;
		private Panel pnl_Modules;
		private Panel pnl_None;
		private TextBox tb_ModuleDescription;
		private TzCheckBox chb_AvailableLicense;
		private TzCheckBox chb_AvailableGroup;
		private IContainer components;
		private TzButton btn_GoToModule;
		private Panel panelGotoModule;
		private Panel panelSIUD;
		private Panel panelDescription;
		private TzStatusStrip tzStatusStrip1;
		private Panel pnl_ReportGrid;
		private TzGrid dg_Reports;
		private TzToolStripStatusLabel lbl_Info;
		private TzToolStripProgressBar progress;

		/// <summary>
		/// These keys name the grid columns in InitReportGrid and also address the row cells in
		/// ShowReportGrid and dg_Reports_BeforeRowEdited, so all three places must use the same
		/// key.
		/// </summary>
		private const string col_ReportShow = "col_ReportShow";
		private const string col_ReportTitle = "col_ReportTitle";
		private const string col_ReportSubtitle = "col_ReportSubtitle";

		#endregion

		/// <summary>
		/// Runs both the ReadSar query in OnShown and the WriteSar query in btn_Finish_Click.
		/// </summary>
		private IQueryManager manager;
		/// <summary>
		/// Parsed in FillData from the group's Sar string. Tree node tags hold items returned by
		/// its indexers, the checkbox handlers change access on those items, and btn_Finish_Click
		/// serializes this object.
		/// </summary>
		private SaR sar;
		/// <summary>
		/// Stays null when the provider is unavailable, the group name is empty or loading failed.
		/// SaveReportVisibility then writes nothing.
		/// </summary>
		private IReadOnlyList<GroupReportCategoryDto> reportVisibility;

		#region Constructors

		/// <summary>
		/// NOT TO BE CALLED EXCEPT THE VISUAL STUDIO DESIGNER!
		/// </summary>
		protected TzFormRights()
		{
			// Only the designer layout is built here, so the status label, the progress bar and
			// the report grid columns that InitForm adds are absent.
			InitializeComponent();
		}

		/// <summary>
		/// Creates an instance of the TzFormRights Form
		/// </summary>
		public TzFormRights
		(
			IQueryManager manager,
			string groupName
		) : base(false, true)
		{
			this.manager = manager;
			// Used as the ReadSar filter and in the title in OnShown. FillData later replaces it
			// with the trimmed name from the returned row.
			userGroupName = groupName;
			InitForm();
		}

		/// <summary>
		/// Shows the rights of the given user group as a dialog
		/// </summary>
		public static void ShowSar(Form owner, IQueryManager manager, string groupName)
		{
			// The using block disposes the form once the modal ShowDialog call returns.
			using (var form = new TzFormRights(manager, groupName))
			{
				form.Name = "FormRights";
				form.Owner = owner;
				form.ShowDialog(owner);
			}
		}

		#endregion

		#region Initialisation

		protected override void InitForm()
		{
			base.InitForm();
			InitializeComponent();

			// The status label and the progress bar are created in code and appended to the
			// designer's status strip. StartProgress and StopProgress depend on both existing.
			lbl_Info = new TzToolStripStatusLabel();
			lbl_Info.Text = string.Empty;
			lbl_Info.AutoSize = true;
			tzStatusStrip1.Items.Add(lbl_Info);

			progress = new TzToolStripProgressBar();
			// Marquee style shows activity without a value, since the load reports no percentage.
			progress.Style = ProgressBarStyle.Marquee;
			progress.MarqueeAnimationSpeed = 100;
			progress.Visible = false;
			tzStatusStrip1.Items.Add(progress);

			// The columns are added once here. ShowReportGrid later only replaces the rows.
			InitReportGrid();
		}

		protected override void DoneForm()
		{
			base.DoneForm();
		}

		/// <summary>
		/// chb_Select's TextID set here is switched later by CheckboxProcessing, between 280614
		/// ("Allowed") for simple items and 280605 ("Select") for the others.
		/// </summary>
		protected override void Localization()
		{
			base.Localization();

			chb_AvailableGroup.TextID = 280601;
			chb_AvailableLicense.TextID = 280602;
			chb_Delete.TextID = 280603;
			chb_Insert.TextID = 280604;
			chb_Select.TextID = 280605;
			chb_Update.TextID = 280606;
			lbl_SarModule.TextID = 280609;
			btn_Cancel.TextID = 205003;
			btn_Finish.TextID = 205004;
		}

		protected override async void OnShown(EventArgs e)
		{
			base.OnShown(e);
			TextID = -1;
			// The title joins the localized caption and the group name, for example "Group rights
			// / Sales".
			Text = TzLocalization.LocalizeDef("280600", "Group rights") + " / " + userGroupName;
			StartProgress();

			// The read request carries a single UserGroup row that holds only the group name. The
			// export mask includes just the Name column.
			using (var sendQuery = new TzQuery(Owner, TzCommand.ReadSar))
			{
				var dr = new TzUserGroupDataRow();
				dr[TzUserGroupFilter.Name].Value = userGroupName;
				sendQuery.DS.Tables.Add(dr.ExportToDataTable(TzFilter.EmptyFilter | TzUserGroupFilter.Name));

				using (var readQuery = manager.ProcessQuery(sendQuery, false, null))
				{
					// On any result other than sOK, the message is shown and the dialog closes
					// before any tree is built.
					if (readQuery.Result != TzCommandError.sOK)
					{
						TzQueryWindowsHelper.ShowMessage(readQuery, this);
						Close();
						return;
					}

					// StopProgress runs only after both the tree and the report categories have
					// been loaded.
					await FillData(readQuery.DS);
					StopProgress();
				}
			}
		}

		private void StartProgress()
		{
			lbl_Info.Text = TzLocalization.Localize("520066", "Loading...");
			progress.Visible = true;
		}

		private void StopProgress()
		{
			// The awaited load can finish after the dialog has been closed. This check keeps the
			// code from touching status items of a hidden or disposed form.
			if (Visible && !IsDisposed)
			{
				lbl_Info.Text = string.Empty;
				progress.Visible = false;
			}
		}

		/// <summary>
		/// Builds the rights tree in three passes: group-area nodes, access-area nodes placed under
		/// their group, and one module node per TzAccessModule. It ends by starting the
		/// report-category load.
		/// </summary>
		private async Task FillData(DataSet ds)
		{
			var table = new TzDataTable(TzTable.UserGroup, ds);
			// The first row of the returned UserGroup table is taken as the group.
			var row = table.Rows[0];

			userGroupName = row[TzUserGroupFilter.Name].StringTrimValue;
			sar = new SaR(row[TzUserGroupFilter.Sar].StringValue);

			// When the helper matches the name against "Administrator", the whole right-hand side
			// is disabled, so that group's rights can be browsed but not changed.
			splitContainer.Panel2.Enabled = !TzIxtaVikHelper.EqualNoCase(userGroupName, "Administrator", false);
			// Maps each group area to its node. The later passes use it to find parent nodes and
			// the fixed Sar, Module, SarTonAsPerformed and Reports nodes.
			var groups = new Dictionary<TzGroupAccessArea, TreeNode>();
			var listGroups = TzAttributProvider.GetEnums(typeof(TzGroupAccessArea)).OfType<TzGroupAccessArea>().ToList();
			//Remove Invalid
			listGroups.RemoveAt(0);
			TreeNode currNode;

			try
			{
				tv_Rights.BeginUpdate();

				// A child group looks up its parent in groups, so the parent must come earlier in
				// the enum list; otherwise the dictionary indexer throws KeyNotFoundException.
				foreach (TzGroupAccessArea emain in listGroups)
				{
					var tsg = sar[emain];
					var tn = new TreeNode(tsg.Name);
					tn.Tag = sar[tsg.GroupArea];
					groups.Add(emain, tn);

					// A parent area of 0 marks a root node.
					if (tsg.ParentGroupArea == 0)
						tv_Rights.Nodes.Add(tn);
					else
					{
						currNode = groups[tsg.ParentGroupArea];

						if (currNode == null)
							throw new NullReferenceException("currNode");
						currNode.Nodes.Add(tn);
					}
				}

				var listAreas = TzAttributProvider.GetEnums(typeof(TzAccessArea)).OfType<TzAccessArea>().ToList();
				//Remove Invalid
				listAreas.RemoveAt(0);

				foreach (TzAccessArea earea in listAreas)
				{
					// The query-administrator area is left out unless debug mode is on.
					if (!TzTypesSettings.isDebugMode && earea == TzAccessArea.ToQueryAdministrator)
						continue;

					var si = sar[earea];

					// Every access area must belong to a built group. Otherwise the load throws,
					// and the finally block still selects the first node and ends the update.
					if (!groups.ContainsKey(si.GroupAccessArea))
						throw new Exception("Group Access Area not found");

					TreeNode pNode = groups[si.GroupAccessArea];
					var tn = new TreeNode(si.GetAreaName());
					tn.Tag = si;

					// For the two data-management query areas, a node is created but attached only
					// in debug mode. All other areas are always attached.
					if ((si.AccessArea != TzAccessArea.DataManagementSupervisorQuery && si.AccessArea != TzAccessArea.DataManagementDBQueryManager)
						|| TzTypesSettings.isDebugMode)
						pNode.Nodes.Add(tn);
				}

				TreeNode tn2;
				// The Sar and Module group nodes are retagged with a TzSarKind. AfterSelect then
				// handles them as kind nodes with all four checkboxes shown, not as simple groups.
				TreeNode tn3 = groups[TzGroupAccessArea.Sar];
				tn3.Tag = TzSarKind.Tom;
				tn3.Expand();

				TreeNode tn4 = groups[TzGroupAccessArea.Module];
				tn4.Tag = TzSarKind.Tim;
				tn4.Expand();

				tn2 = groups[TzGroupAccessArea.SarTonAsPerformed];
				tn2.Collapse();
				// The tag -1 marks this node as "all modules". AfterSelect and
				// chb_AvailableGroup_CheckedChanged then aggregate over every item instead of one
				// module.
				tn2.Tag = (TzAccessModule)(-1);

				foreach (TzAccessModule module in TzAttributProvider.GetEnums(typeof(TzAccessModule)).OfType<TzAccessModule>())
				{
					// Any enum member with value -1 is skipped, so it never appears as a module
					// child.
					if ((int)module == (int)(-1))
						continue;

					var tn = new TreeNode(TzLocalization.GetEnumText(module));
					tn.Tag = module;
					tn2.Nodes.Add(tn);
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Selecting a node here fires AfterSelect, so the right-hand panel is filled even
				// if building stopped with an exception.
				tv_Rights.SelectedNode = tv_Rights.Nodes[0];
				tv_Rights.EndUpdate();
			}

			// Add Report Visibility below a loading node
			var reportNode = groups[TzGroupAccessArea.Reports];
			// A "Loading..." child goes under the Reports group. LoadReportVisibility renames it
			// to "Report Types" on success. When the provider is unavailable or the load fails, it
			// stays as the placeholder.
			var placeholder = new TreeNode(TzLocalization.Localize("520066", "Loading..."));
			reportNode.Nodes.Add(placeholder);
			await LoadReportVisibility(placeholder);
		}

		/// <summary>
		/// returns a list of all tom-nodes (recursive) connected with the node.
		/// </summary>
		/// <param name="node">Node to start recursive</param>
		private List<TzSarInfo> GetSarItems(TreeNode node)
		{
			// Walks the tree depth first, starting node included, and collects every TzSarInfo tag
			// found.
			var list = new List<TzSarInfo>();
			GetSarItems(list, node);
			return list;
		}

		private void GetSarItems(List<TzSarInfo> list, TreeNode node)
		{
			if (node.Tag is TzSarInfo)
				list.Add(node.Tag as TzSarInfo);

			foreach (TreeNode n in node.Nodes)
				GetSarItems(list, n);
		}

		/// <summary>
		/// Lays out the checkbox panel for simple or full items, then shows the state of the
		/// selected node. A single item shows its own bits; any other node shows the aggregate of
		/// every TzSarInfo below it.
		/// </summary>
		private void CheckboxProcessing(bool isSimple, TreeNode node)
		{
			if (isSimple)
			{
				// Simple items show only the Select box, relabelled "Allowed", in a panel 32
				// pixels high.
				panelSIUD.Height = 32;
				chb_Select.Visible = true;
				chb_Insert.Visible = false;
				chb_Update.Visible = false;
				chb_Delete.Visible = false;
				chb_Select.Text = "Allowed";
				chb_Select.TextID = 280614;
			}
			else
			{
				panelSIUD.Height = 100;
				chb_Select.Visible = true;
				chb_Insert.Visible = true;
				chb_Update.Visible = true;
				chb_Delete.Visible = true;
				chb_Select.Text = "Select";
				chb_Select.TextID = 280605;
			}

			// Held while the boxes are set from data, so chb_Access_CheckedChanged ignores these
			// changes and does not write the displayed state back.
			lockCheckBoxes.Lock();

			if (node.Tag is TzSarInfo)
			{
				var sar = node.Tag as TzSarInfo;

				if (isSimple)
				{
					// A simple item counts as allowed when any bit of mAll is set.
					chb_Select.Checked = chb_Insert.Checked = chb_Update.Checked = chb_Delete.Checked = System.Convert.ToBoolean(sar.access & TzAccessMethod.mAll);
				}
				else
					chb_Select.Checked = System.Convert.ToBoolean(sar.access & TzAccessMethod.aSELECT);

				chb_Select.CheckState = chb_Select.Checked ? CheckState.Checked : CheckState.Unchecked;

				chb_Insert.Checked = System.Convert.ToBoolean(sar.access & TzAccessMethod.aINSERT);
				chb_Insert.CheckState = chb_Insert.Checked ? CheckState.Checked : CheckState.Unchecked;
				chb_Update.Checked = System.Convert.ToBoolean(sar.access & TzAccessMethod.aUPDATE);
				chb_Update.CheckState = chb_Update.Checked ? CheckState.Checked : CheckState.Unchecked;
				chb_Delete.Checked = System.Convert.ToBoolean(sar.access & TzAccessMethod.aDELETE);
				chb_Delete.CheckState = chb_Delete.Checked ? CheckState.Checked : CheckState.Unchecked;
			}
			else
			{
				// Each any flag starts false and each all flag starts true. For example, three
				// items of which two have SELECT give anySelect true and allSelect false, which
				// shows as Indeterminate.
				var allSelect = true;
				var anySelect = false;
				var allInsert = true;
				var anyInsert = false;
				var allUpdate = true;
				var anyUpdate = false;
				var allDelete = true;
				var anyDelete = false;

				var list = GetSarItems(node);

				foreach (TzSarInfo sarinfo in list)
				{
					if (System.Convert.ToBoolean(sarinfo.access & TzAccessMethod.aSELECT))
						anySelect = true;
					else
						allSelect = false;

					if (System.Convert.ToBoolean(sarinfo.access & TzAccessMethod.aINSERT))
						anyInsert = true;
					else
						allInsert = false;

					if (System.Convert.ToBoolean(sarinfo.access & TzAccessMethod.aUPDATE))
						anyUpdate = true;
					else
						allUpdate = false;

					if (System.Convert.ToBoolean(sarinfo.access & TzAccessMethod.aDELETE))
						anyDelete = true;
					else
						allDelete = false;
				}

				if (isSimple)
				{
					CheckState cs = CheckState.Indeterminate;

					// Simple mode shows Checked only when every item has all four bits, and
					// Unchecked only for a non-empty list with no bit set. An empty list keeps
					// every all flag true and so shows Indeterminate.
					if (anySelect & anyInsert & anyUpdate & anyDelete & allSelect & allInsert & allUpdate & allDelete)
						cs = CheckState.Checked;
					else if (!anySelect && !anyInsert && !anyUpdate && !anyDelete && !allSelect && !allInsert && !allUpdate && !allDelete)
						cs = CheckState.Unchecked;
					else
						cs = CheckState.Indeterminate;

					chb_Select.CheckState = chb_Insert.CheckState = chb_Update.CheckState = chb_Delete.CheckState = cs;
				}
				else
				{
					// In full mode, each box is derived on its own. An empty list leaves the any
					// flag false, so the box shows Unchecked.
					if (anySelect)
					{
						if (allSelect)
							chb_Select.CheckState = CheckState.Checked;
						else
							chb_Select.CheckState = CheckState.Indeterminate;
					}
					else
					{
						chb_Select.CheckState = CheckState.Unchecked;
					}

					if (anyInsert)
					{
						if (allInsert)
							chb_Insert.CheckState = CheckState.Checked;
						else
							chb_Insert.CheckState = CheckState.Indeterminate;
					}
					else
					{
						chb_Insert.CheckState = CheckState.Unchecked;
					}

					if (anyUpdate)
					{
						if (allUpdate)
							chb_Update.CheckState = CheckState.Checked;
						else
							chb_Update.CheckState = CheckState.Indeterminate;
					}
					else
					{
						chb_Update.CheckState = CheckState.Unchecked;
					}

					if (anyDelete)
					{
						if (allDelete)
							chb_Delete.CheckState = CheckState.Checked;
						else
							chb_Delete.CheckState = CheckState.Indeterminate;
					}
					else
					{
						chb_Delete.CheckState = CheckState.Unchecked;
					}
				}
			}

			lockCheckBoxes.Unlock();
		}

		#endregion Initialisation

		#region Report Visibility

		private string userGroupName = string.Empty;
		private TzEventLocker lockRadioButtons = new TzEventLocker(true);
		private TzEventLocker lockCheckBoxes = new TzEventLocker(true);
		private TzEventLocker lockCheckAvailable = new TzEventLocker(true);

		/// <summary>
		/// Maps ReportId (Guid) to their hidden flag (false=visible, true=hidden).
		/// </summary>
		private readonly Dictionary<Guid, bool> reportHidden = new Dictionary<Guid, bool>();
		/// <summary>
		/// Held while ShowReportGrid fills the rows, so dg_Reports_BeforeRowEdited ignores values
		/// set by code.
		/// </summary>
		private TzEventLocker lockReportGrid = new TzEventLocker(true);

		/// <summary>
		/// Loads the report visibility asynchronously, turns the loading node into
		/// the report types node and adds the report category nodes below it.
		/// </summary>
		private async Task LoadReportVisibility(TreeNode reportNode)
		{
			// Both are cleared first, so a failed or skipped load leaves no hidden flags from
			// before.
			reportHidden.Clear();
			reportVisibility = null;

			// With no provider or no group name, the placeholder node stays and nothing is saved
			// later.
			if (!TzReportVisibilityProvider.IsAvailable || string.IsNullOrEmpty(userGroupName))
				return;

			try
			{
				reportVisibility = await TzReportVisibilityProvider.GetGroupVisibility(userGroupName);

				// Initialise the hidden-report map
				foreach (var category in reportVisibility)
					foreach (var report in category.Reports)
						reportHidden[report.ReportId] = report.Hidden;

				// Turn the loading node into the report types node with its category nodes
				if (reportVisibility != null)
				{
					tv_Rights.BeginUpdate();
					reportNode.Text = TzLocalization.CreateText(280613, "Report Types");
					// The tag TzReportGroup.None matches no branch in AfterSelect, so selecting
					// this node shows the empty panel.
					reportNode.Tag = TzReportGroup.None;

					foreach (var category in reportVisibility)
					{
						var categoryNode = new TreeNode(category.CategoryName);
						// The category DTO is the tag, so AfterSelect can fill the grid from its
						// Reports.
						categoryNode.Tag = category;
						reportNode.Nodes.Add(categoryNode);
					}

					tv_Rights.EndUpdate();
				}
			}
			catch (Exception ex)
			{
				// Clearing this makes SaveReportVisibility skip writing. The error is logged and
				// the dialog stays usable.
				reportVisibility = null;
				TzTypesSettings.OnLogMessage("TzFormRights",
					$"Failed to load report visibility for group '{userGroupName}': {ex}",
					TzEventType.Error, 0);
			}
		}

		private void InitReportGrid()
		{
			// In the designer, no columns are added.
			if (DesignMode)
				return;

			dg_Reports.BeginUpdate();

			// Show is the only editable column, with a checkbox editor. Title and Subtitle are
			// read-only and sortable.
			var cd = new TzColumn(col_ReportShow, "Show");
			cd.CaptionID = 280615;
			cd.Width = 60;
			cd.AllowEdit = true;
			cd.AllowResize = true;
			cd.EditControl = new TzGridCheckBoxControl();
			dg_Reports.Columns.Add(cd);

			cd = new TzColumn(col_ReportTitle, "Title");
			cd.CaptionID = 280616;
			cd.Width = 180;
			cd.AllowEdit = false;
			cd.AllowResize = true;
			cd.AllowSort = true;
			dg_Reports.Columns.Add(cd);

			cd = new TzColumn(col_ReportSubtitle, "Subtitle");
			cd.CaptionID = 280617;
			cd.Width = 140;
			cd.AllowEdit = false;
			cd.AllowResize = true;
			cd.AllowSort = true;
			dg_Reports.Columns.Add(cd);

			dg_Reports.EndUpdate();
		}

		private void ShowReportGrid(GroupReportCategoryDto category)
		{
			lockReportGrid.Lock();

			dg_Reports.BeginUpdate();
			dg_Reports.ClearRows();

			foreach (var report in category.Reports)
			{
				var row = dg_Reports.NewRow();
				// The row tag keeps the report ID, so an edit can be mapped back to reportHidden.
				row.Tag = report.ReportId;
				// Show is the inverse of the hidden flag. Reports missing from the map count as
				// visible.
				row[col_ReportShow].Value = !IsHidden(report.ReportId);
				row[col_ReportTitle].Value = report.Title;
				row[col_ReportSubtitle].Value = report.SubTitle;
				dg_Reports.Rows.Add(row);
			}

			dg_Reports.EndUpdate();
			lockReportGrid.Unlock();

			pnl_ReportGrid.BringToFront();
		}

		private bool IsHidden(Guid reportId)
		{
			// Returns false for IDs not in the map.
			return reportHidden.TryGetValue(reportId, out var hidden) && hidden;
		}

		private bool SaveReportVisibility()
		{
			// With nothing loaded, this returns true without saving, so Finish can still close the
			// dialog.
			if (!TzReportVisibilityProvider.IsAvailable || reportVisibility == null || string.IsNullOrEmpty(userGroupName))
				return true;

			try
			{
				// Only IDs flagged hidden are sent; visible reports are left out of the list.
				var hiddenIds = reportHidden
					.Where(pair => pair.Value)
					.Select(pair => pair.Key)
					.ToList();

				TzReportVisibilityProvider.SetGroupHiddenReports(userGroupName, hiddenIds);
				return true;
			}
			catch (Exception ex)
			{
				TzTypesSettings.OnLogMessage("TzFormRights",
					$"Failed to save report visibility for group '{userGroupName}': {ex}",
					TzEventType.Error, 0);
				// False keeps the dialog open, because Finish closes only on true.
				return false;
			}
		}

		#endregion Report Visibility

		#region Events

		/// <summary>
		/// Chooses the right-hand panel from the type of the node's Tag, checked in this order:
		/// kind, group, single item, report category, module. Any other tag, or none, shows the
		/// empty panel.
		/// </summary>
		private void tv_Rights_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (DesignMode)
			{
				pnl_Sar.BringToFront();
				return;
			}

			TreeNode node = e.Node;

			// Kind nodes always use the full four-box layout and hide the module row.
			if (node.Tag is TzSarKind)
			{
				tb_SarDescription.Text = node.Text;
				pnl_Sar.BringToFront();
				lbl_SarModule.Visible = tb_SarModule.Visible = btn_GoToModule.Visible = false;
				CheckboxProcessing(false, node);
			}
			else if (node.Tag is TzSarGroup)
			{
				tb_SarDescription.Text = node.Text;
				var sarItem = (TzSarGroup)node.Tag;
				pnl_Sar.BringToFront();
				lbl_SarModule.Visible = tb_SarModule.Visible = btn_GoToModule.Visible = false;
				CheckboxProcessing(sarItem.IsSimple, node);
			}
			else if (node.Tag is TzSarInfo)
			{
				tb_SarDescription.Text = node.Text;
				pnl_Sar.BringToFront();
				// Only single items show the module row. Its Tag keeps the module for
				// btn_GoToModule_Click.
				lbl_SarModule.Visible = tb_SarModule.Visible = btn_GoToModule.Visible = true;

				var sarItem = (TzSarInfo)node.Tag;
				CheckboxProcessing(sarItem.IsSimple, node);

				tb_SarModule.Text = sarItem.GetModuleName();
				tb_SarModule.Tag = sarItem.module;
			}
			else if (node.Tag is GroupReportCategoryDto category)
			{
				tb_SarDescription.Text = node.Text;
				ShowReportGrid(category);
			}
			else if (node.Tag is TzAccessModule)
			{
				tb_ModuleDescription.Text = node.Text;
				TzAccessModule module = (TzAccessModule)node.Tag;
				var anyAllowed = false;
				var allAllowed = true;
				var anyLicensed = false;
				var allLicensed = true;

				// The all-modules node aggregates over every item whose kind is not None. License
				// state comes from sar here, but from the module attribute for a single module.
				// For example, five items with two accessed show Indeterminate.
				if ((int)module == (int)(-1))
				{
					foreach (TzSarInfo sarItem in sar)
					{
						if (sarItem.kind != TzSarKind.None)
						{
							if (sarItem.Accessed)
								anyAllowed = true;
							else
								allAllowed = false;

							if (sar.IsModuleLicensed(sarItem.module))
								anyLicensed = true;
							else
								allLicensed = false;
						}
					}

					if (anyLicensed)
					{
						if (allLicensed)
							chb_AvailableLicense.CheckState = CheckState.Checked;
						else
							chb_AvailableLicense.CheckState = CheckState.Indeterminate;
					}
					else
					{
						chb_AvailableLicense.CheckState = CheckState.Unchecked;
					}

					// Only chb_AvailableGroup has a change handler, so only its update is locked.
					lockCheckAvailable.Lock();

					if (anyAllowed)
					{
						if (allAllowed)
							chb_AvailableGroup.CheckState = CheckState.Checked;
						else
							chb_AvailableGroup.CheckState = CheckState.Indeterminate;
					}
					else
					{
						chb_AvailableGroup.CheckState = CheckState.Unchecked;
					}

					lockCheckAvailable.Unlock();
					chb_AvailableGroup.Enabled = true;
				}
				else
				{
					foreach (TzSarInfo sarItem in sar)
					{
						if (sarItem.kind != TzSarKind.None && sarItem.module == module)
						{
							if (sarItem.Accessed)
								anyAllowed = true;
							else
								allAllowed = false;
						}
					}

					anyLicensed = IsModuleLicensed(module);
					chb_AvailableLicense.CheckState = (anyLicensed) ? CheckState.Checked : CheckState.Unchecked;
					lockCheckAvailable.Lock();

					if (anyAllowed)
					{
						if (allAllowed)
							chb_AvailableGroup.CheckState = CheckState.Checked;
						else
							chb_AvailableGroup.CheckState = CheckState.Indeterminate;
					}
					else
					{
						chb_AvailableGroup.CheckState = CheckState.Unchecked;
					}

					lockCheckAvailable.Unlock();

					// Outside debug mode, the Database module's group box cannot be changed. The
					// all-modules node always allows it.
					if (TzTypesSettings.isDebugMode)
						chb_AvailableGroup.Enabled = true;
					else
						chb_AvailableGroup.Enabled = (module != TzAccessModule.Database);
				}

				pnl_Modules.BringToFront();
			}
			else
			{
				pnl_None.BringToFront();
			}
		}

		public bool IsModuleLicensed(TzAccessModule module)
		{
			// The licensed state is read from the module's TzLicenseAccessModule attribute.
			var attribute = TzAttributProvider.GetAttribute(module, typeof(TzLicenseAccessModule)) as TzLicenseAccessModule;
			return attribute.Licensed;
		}

		/// <summary>
		/// One handler serves all four access boxes. It first keeps the boxes consistent, then
		/// writes the resulting bits into every TzSarInfo below the selected node, or into the
		/// single selected item.
		/// </summary>
		private void chb_Access_CheckedChanged(object sender, EventArgs e)
		{
			TreeNode node = tv_Rights.SelectedNode;

			// Changes made by CheckboxProcessing or by the cascades below arrive locked and are
			// ignored.
			if (node == null || lockCheckBoxes.Locked)
				return;

			// Checking Select on a simple item or group also checks the other three, so the write
			// below yields mAll. Unchecking Select clears all three for any item.
			if (chb_Select.Equals(sender))
			{
				if (chb_Select.Checked)
				{
					//if it's a simple sar and we are checking the select then also check the rest

					if (node.Tag is TzSarInfo && ((TzSarInfo)node.Tag).IsSimple || node.Tag is TzSarGroup && ((TzSarGroup)node.Tag).IsSimple)
					{
						lockCheckBoxes.Lock();
						chb_Insert.Checked = true;
						chb_Update.Checked = true;
						chb_Delete.Checked = true;
						lockCheckBoxes.Unlock();
					}
				}
				else //process inverse
				{
					//Uncheck all if the select is deselected
					lockCheckBoxes.Lock();
					chb_Insert.Checked = false;
					chb_Update.Checked = false;
					chb_Delete.Checked = false;
					lockCheckBoxes.Unlock();
				}
			}
			else if (sender is TzCheckBox && (sender as TzCheckBox).Checked && !chb_Select.Checked)
			{
				//process inverse
				// at least select has to be checked!
				lockCheckBoxes.Lock();
				chb_Select.Checked = true;
				lockCheckBoxes.Unlock();
			}

			// set the sar data
			if (node.Tag is TzSarKind)
			{
				// Simple items get mAll only when all four boxes are checked, else mNONE. For
				// example, a kind node with only Select checked gives simple items mNONE and full
				// items aSELECT.
				foreach (TzSarInfo sarItem in GetSarItems(node))
				{
					if (sarItem.IsSimple)
						sarItem.access = (chb_Select.Checked && chb_Insert.Checked && chb_Update.Checked && chb_Delete.Checked) ? TzAccessMethod.mAll : TzAccessMethod.mNONE;
					else
					{
						// The bits are rebuilt from mNONE, so unchecked boxes remove rights that
						// were set before.
						sarItem.access = TzAccessMethod.mNONE;

						if (chb_Select.Checked)
							sarItem.access |= TzAccessMethod.aSELECT;

						if (chb_Insert.Checked)
							sarItem.access |= TzAccessMethod.aINSERT;

						if (chb_Update.Checked)
							sarItem.access |= TzAccessMethod.aUPDATE;

						if (chb_Delete.Checked)
							sarItem.access |= TzAccessMethod.aDELETE;
					}
				}
			}
			else if (node.Tag is TzSarGroup)
			{
				foreach (TzSarInfo sarItem in GetSarItems(node))
				{
					if (sarItem.IsSimple)
						sarItem.access = (chb_Select.Checked && chb_Insert.Checked && chb_Update.Checked && chb_Delete.Checked) ? TzAccessMethod.mAll : TzAccessMethod.mNONE;
					else
					{
						sarItem.access = TzAccessMethod.mNONE;

						if (chb_Select.Checked)
							sarItem.access |= TzAccessMethod.aSELECT;

						if (chb_Insert.Checked)
							sarItem.access |= TzAccessMethod.aINSERT;

						if (chb_Update.Checked)
							sarItem.access |= TzAccessMethod.aUPDATE;

						if (chb_Delete.Checked)
							sarItem.access |= TzAccessMethod.aDELETE;
					}
				}
			}
			else if (node.Tag is TzSarInfo)
			{
				var sarItem = (TzSarInfo)node.Tag;

				if (sarItem.IsSimple)
					sarItem.access = (chb_Select.Checked && chb_Insert.Checked && chb_Update.Checked && chb_Delete.Checked) ? TzAccessMethod.mAll : TzAccessMethod.mNONE;
				else
				{
					sarItem.access = TzAccessMethod.mNONE;

					if (chb_Select.Checked)
						sarItem.access |= TzAccessMethod.aSELECT;

					if (chb_Insert.Checked)
						sarItem.access |= TzAccessMethod.aINSERT;

					if (chb_Update.Checked)
						sarItem.access |= TzAccessMethod.aUPDATE;

					if (chb_Delete.Checked)
						sarItem.access |= TzAccessMethod.aDELETE;
				}
			}
		}

		private void chb_AvailableGroup_CheckedChanged(object sender, EventArgs e)
		{
			TreeNode node = tv_Rights.SelectedNode;

			if (node == null || lockCheckAvailable.Locked)
				return;

			// This box is on the module panel only, so the selected node's tag is a module value.
			TzAccessModule module = (TzAccessModule)node.Tag;

			foreach (TzSarInfo sarItem in sar)
			{
				if (sarItem.kind != TzSarKind.None)
				{
					// Checking grants all four bits, and unchecking clears all rights, for every
					// item of the module, or of every module when the tag is -1. Items with kind
					// None are untouched.
					if (sarItem.module == module || (int)module == (int)(-1))
					{
						if (chb_AvailableGroup.Checked)
							sarItem.access = TzAccessMethod.aSELECT | TzAccessMethod.aINSERT | TzAccessMethod.aUPDATE | TzAccessMethod.aDELETE;
						else
							sarItem.access = TzAccessMethod.mNONE;
					}
				}
			}
		}

		private void btn_GoToModule_Click(object sender, EventArgs e)
		{
			var accessModule = (TzAccessModule)tb_SarModule.Tag;

			// Searches the children of root node 2 for the node tagged with this item's module. It
			// collapses the current branch and selects that node, which runs AfterSelect. With no
			// match, nothing changes.
			foreach (TreeNode child in tv_Rights.Nodes[2].Nodes)
			{
				if ((TzAccessModule)child.Tag == accessModule)
				{
					tv_Rights.SelectedNode.Parent.Collapse();
					tv_Rights.SelectedNode = child;
					return;
				}
			}
		}

		private void btn_Cancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btn_Finish_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(userGroupName))
				Close();

			using (var sendQuery = new TzQuery(this, TzCommand.WriteSar))
			{
				var dr = new TzDataRow(TzTable.UserGroup);
				dr[TzUserGroupFilter.Name].Value = userGroupName;
				// The write request carries the name and the whole serialized SaR.
				dr[TzUserGroupFilter.Sar].Value = sar.SarToString();
				sendQuery.DS.Tables.Add(dr.ExportToDataTable(TzFilter.EmptyFilter | TzUserGroupFilter.Name | TzUserGroupFilter.Sar));

				using (var readQuery = manager.ProcessQuery(sendQuery, true, null))
				{
					if (readQuery.Result == TzCommandError.sOK)
					{
						// Report visibility is saved only after the rights write returns sOK. The
						// dialog closes only when that save also succeeds.
						if (SaveReportVisibility())
							Close();
					}
				}
			}
		}

		private void dg_Reports_BeforeRowEdited(GridEventArgs args, TzRow row, string columnName)
		{
			if (lockReportGrid.Locked)
				return;

			// Only edits to the Show column change report visibility.
			if (columnName != col_ReportShow)
				return;

			if (row.Tag is Guid reportId)
			{
				// Store new hidden state (inverted from "Show" checkbox)
				reportHidden[reportId] = !row[col_ReportShow].BoolValue;
			}
		}

		#endregion Events

		#region Designer

		/// <summary>
		/// Designer layout. The four panels in splitContainer.Panel2 share the same space, and
		/// AfterSelect and ShowReportGrid bring one of them to the front. The tree, button,
		/// checkbox and grid handlers are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			pnl_Bottom = new Panel();
			btn_Finish = new TzButton();
			btn_Cancel = new TzButton();
			splitContainer = new SplitContainer();
			tv_Rights = new TreeView();
			pnl_Sar = new Panel();
			panelGotoModule = new Panel();
			lbl_SarModule = new TzLabel();
			tb_SarModule = new TzTextBox();
			btn_GoToModule = new TzButton();
			panelSIUD = new Panel();
			chb_Select = new TzCheckBox();
			chb_Update = new TzCheckBox();
			chb_Delete = new TzCheckBox();
			chb_Insert = new TzCheckBox();
			panelDescription = new Panel();
			tb_SarDescription = new TextBox();
			pnl_None = new Panel();
			pnl_Modules = new Panel();
			tb_ModuleDescription = new TextBox();
			chb_AvailableLicense = new TzCheckBox();
			chb_AvailableGroup = new TzCheckBox();
			pnl_Up = new Panel();
			tzStatusStrip1 = new TzStatusStrip();
			pnl_ReportGrid = new Panel();
			dg_Reports = new TzGrid();
			pnl_Bottom.SuspendLayout();
			((ISupportInitialize)splitContainer).BeginInit();
			splitContainer.Panel1.SuspendLayout();
			splitContainer.Panel2.SuspendLayout();
			splitContainer.SuspendLayout();
			pnl_Sar.SuspendLayout();
			panelGotoModule.SuspendLayout();
			panelSIUD.SuspendLayout();
			panelDescription.SuspendLayout();
			pnl_Modules.SuspendLayout();
			pnl_ReportGrid.SuspendLayout();
			((ISupportInitialize)dg_Reports).BeginInit();
			SuspendLayout();
			// 
			// pnl_Bottom
			// 
			pnl_Bottom.Controls.Add(btn_Finish);
			pnl_Bottom.Controls.Add(btn_Cancel);
			pnl_Bottom.Dock = DockStyle.Bottom;
			pnl_Bottom.Location = new Point(0, 416);
			pnl_Bottom.Name = "pnl_Bottom";
			pnl_Bottom.Size = new Size(584, 48);
			pnl_Bottom.TabIndex = 3;
			// 
			// btn_Finish
			// 
			btn_Finish.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btn_Finish.BackColor = SystemColors.Control;
			btn_Finish.Location = new Point(355, 13);
			btn_Finish.Name = "btn_Finish";
			btn_Finish.Size = new Size(104, 23);
			btn_Finish.TabIndex = 1;
			btn_Finish.Text = "Finish";
			btn_Finish.TextID = 0;
			btn_Finish.TooltipText = "";
			btn_Finish.UseVisualStyleBackColor = false;
			btn_Finish.Click += new EventHandler(btn_Finish_Click);
			// 
			// btn_Cancel
			// 
			btn_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btn_Cancel.BackColor = SystemColors.Control;
			btn_Cancel.DialogResult = DialogResult.Cancel;
			btn_Cancel.Location = new Point(471, 13);
			btn_Cancel.Name = "btn_Cancel";
			btn_Cancel.Size = new Size(104, 23);
			btn_Cancel.TabIndex = 0;
			btn_Cancel.Text = "Cancel";
			btn_Cancel.TextID = 0;
			btn_Cancel.TooltipText = "";
			btn_Cancel.UseVisualStyleBackColor = false;
			btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
			// 
			// splitContainer
			// 
			splitContainer.BorderStyle = BorderStyle.FixedSingle;
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Location = new Point(0, 16);
			splitContainer.Name = "splitContainer";
			splitContainer.Panel1.Controls.Add(tv_Rights);
			splitContainer.Panel2.Controls.Add(pnl_ReportGrid);
			splitContainer.Panel2.Controls.Add(pnl_Modules);
			splitContainer.Panel2.Controls.Add(pnl_Sar);
			splitContainer.Panel2.Controls.Add(pnl_None);
			splitContainer.Size = new Size(584, 400);
			splitContainer.SplitterDistance = 278;
			splitContainer.TabIndex = 4;
			// 
			// tv_Rights
			// 
			tv_Rights.BorderStyle = BorderStyle.None;
			tv_Rights.Dock = DockStyle.Fill;
			tv_Rights.HideSelection = false;
			tv_Rights.Location = new Point(0, 0);
			tv_Rights.Name = "tv_Rights";
			tv_Rights.Size = new Size(276, 398);
			tv_Rights.TabIndex = 0;
			tv_Rights.AfterSelect += new TreeViewEventHandler(tv_Rights_AfterSelect);
			// 
			// pnl_Sar
			// 
			pnl_Sar.Controls.Add(panelGotoModule);
			pnl_Sar.Controls.Add(panelSIUD);
			pnl_Sar.Controls.Add(panelDescription);
			pnl_Sar.Dock = DockStyle.Fill;
			pnl_Sar.Location = new Point(0, 0);
			pnl_Sar.Name = "pnl_Sar";
			pnl_Sar.Size = new Size(300, 398);
			pnl_Sar.TabIndex = 1;
			// 
			// panelGotoModule
			// 
			panelGotoModule.Controls.Add(lbl_SarModule);
			panelGotoModule.Controls.Add(tb_SarModule);
			panelGotoModule.Controls.Add(btn_GoToModule);
			panelGotoModule.Dock = DockStyle.Top;
			panelGotoModule.Location = new Point(0, 138);
			panelGotoModule.Name = "panelGotoModule";
			panelGotoModule.Size = new Size(300, 64);
			panelGotoModule.TabIndex = 13;
			// 
			// lbl_SarModule
			// 
			lbl_SarModule.AutoEllipsis = true;
			lbl_SarModule.Location = new Point(8, 8);
			lbl_SarModule.Name = "lbl_SarModule";
			lbl_SarModule.Size = new Size(273, 23);
			lbl_SarModule.TabIndex = 8;
			lbl_SarModule.Text = "Module";
			lbl_SarModule.TextAlign = ContentAlignment.MiddleLeft;
			lbl_SarModule.TextID = 0;
			lbl_SarModule.TooltipText = "";
			// 
			// tb_SarModule
			// 
			tb_SarModule.AllowPaste = true;
			tb_SarModule.Location = new Point(8, 32);
			tb_SarModule.Name = "tb_SarModule";
			tb_SarModule.ReadOnly = true;
			tb_SarModule.Size = new Size(222, 20);
			tb_SarModule.TabIndex = 9;
			tb_SarModule.TabStop = false;
			// 
			// btn_GoToModule
			// 
			btn_GoToModule.BackColor = SystemColors.Control;
			btn_GoToModule.Location = new Point(242, 32);
			btn_GoToModule.Name = "btn_GoToModule";
			btn_GoToModule.Size = new Size(42, 23);
			btn_GoToModule.TabIndex = 10;
			btn_GoToModule.Text = "...";
			btn_GoToModule.TextID = 0;
			btn_GoToModule.TooltipText = "";
			btn_GoToModule.UseVisualStyleBackColor = true;
			btn_GoToModule.Click += new EventHandler(btn_GoToModule_Click);
			// 
			// panelSIUD
			// 
			panelSIUD.Controls.Add(chb_Select);
			panelSIUD.Controls.Add(chb_Update);
			panelSIUD.Controls.Add(chb_Delete);
			panelSIUD.Controls.Add(chb_Insert);
			panelSIUD.Dock = DockStyle.Top;
			panelSIUD.Location = new Point(0, 38);
			panelSIUD.Name = "panelSIUD";
			panelSIUD.Size = new Size(300, 100);
			panelSIUD.TabIndex = 11;
			// 
			// chb_Select
			// 
			chb_Select.Location = new Point(13, 3);
			chb_Select.Name = "chb_Select";
			chb_Select.Size = new Size(231, 18);
			chb_Select.TabIndex = 2;
			chb_Select.TabStop = false;
			chb_Select.Text = "Select";
			chb_Select.TextID = 0;
			chb_Select.UseVisualStyleBackColor = true;
			chb_Select.CheckedChanged += new EventHandler(chb_Access_CheckedChanged);
			// 
			// chb_Update
			// 
			chb_Update.Location = new Point(13, 49);
			chb_Update.Name = "chb_Update";
			chb_Update.Size = new Size(231, 18);
			chb_Update.TabIndex = 4;
			chb_Update.TabStop = false;
			chb_Update.Text = "Update";
			chb_Update.TextID = 0;
			chb_Update.UseVisualStyleBackColor = true;
			chb_Update.CheckedChanged += new EventHandler(chb_Access_CheckedChanged);
			// 
			// chb_Delete
			// 
			chb_Delete.Location = new Point(13, 72);
			chb_Delete.Name = "chb_Delete";
			chb_Delete.Size = new Size(231, 18);
			chb_Delete.TabIndex = 5;
			chb_Delete.TabStop = false;
			chb_Delete.Text = "Delete";
			chb_Delete.TextID = 0;
			chb_Delete.UseVisualStyleBackColor = true;
			chb_Delete.CheckedChanged += new EventHandler(chb_Access_CheckedChanged);
			// 
			// chb_Insert
			// 
			chb_Insert.Location = new Point(13, 26);
			chb_Insert.Name = "chb_Insert";
			chb_Insert.Size = new Size(231, 18);
			chb_Insert.TabIndex = 3;
			chb_Insert.TabStop = false;
			chb_Insert.Text = "Insert";
			chb_Insert.TextID = 0;
			chb_Insert.UseVisualStyleBackColor = true;
			chb_Insert.CheckedChanged += new EventHandler(chb_Access_CheckedChanged);
			// 
			// panelDescription
			// 
			panelDescription.Controls.Add(tb_SarDescription);
			panelDescription.Dock = DockStyle.Top;
			panelDescription.Location = new Point(0, 0);
			panelDescription.Name = "panelDescription";
			panelDescription.Size = new Size(300, 38);
			panelDescription.TabIndex = 12;
			// 
			// tb_SarDescription
			// 
			tb_SarDescription.Location = new Point(8, 8);
			tb_SarDescription.Name = "tb_SarDescription";
			tb_SarDescription.ReadOnly = true;
			tb_SarDescription.Size = new Size(284, 20);
			tb_SarDescription.TabIndex = 0;
			// 
			// pnl_None
			// 
			pnl_None.Dock = DockStyle.Fill;
			pnl_None.Location = new Point(0, 0);
			pnl_None.Name = "pnl_None";
			pnl_None.Size = new Size(300, 398);
			pnl_None.TabIndex = 2;
			// 
			// pnl_Modules
			// 
			pnl_Modules.Controls.Add(tb_ModuleDescription);
			pnl_Modules.Controls.Add(chb_AvailableLicense);
			pnl_Modules.Controls.Add(chb_AvailableGroup);
			pnl_Modules.Dock = DockStyle.Fill;
			pnl_Modules.Location = new Point(0, 0);
			pnl_Modules.Name = "pnl_Modules";
			pnl_Modules.Size = new Size(300, 398);
			pnl_Modules.TabIndex = 1;
			// 
			// tb_ModuleDescription
			// 
			tb_ModuleDescription.ReadOnly = true;
			tb_ModuleDescription.Location = new Point(8, 8);
			tb_ModuleDescription.Name = "tb_ModuleDescription";
			tb_ModuleDescription.Size = new Size(284, 20);
			tb_ModuleDescription.TabIndex = 4;
			// 
			// chb_AvailableLicense
			// 
			chb_AvailableLicense.Enabled = false;
			chb_AvailableLicense.Location = new Point(13, 41);
			chb_AvailableLicense.Name = "chb_AvailableLicense";
			chb_AvailableLicense.Size = new Size(231, 18);
			chb_AvailableLicense.TabIndex = 6;
			chb_AvailableLicense.TabStop = false;
			chb_AvailableLicense.Text = "Available in License";
			chb_AvailableLicense.TextID = 0;
			chb_AvailableLicense.UseVisualStyleBackColor = true;
			// 
			// chb_AvailableGroup
			// 
			chb_AvailableGroup.Location = new Point(13, 64);
			chb_AvailableGroup.Name = "chb_AvailableGroup";
			chb_AvailableGroup.Size = new Size(231, 18);
			chb_AvailableGroup.TabIndex = 7;
			chb_AvailableGroup.TabStop = false;
			chb_AvailableGroup.Text = "Available for Group";
			chb_AvailableGroup.TextID = 0;
			chb_AvailableGroup.UseVisualStyleBackColor = true;
			chb_AvailableGroup.CheckedChanged += new EventHandler(chb_AvailableGroup_CheckedChanged);
			// 
			// pnl_ReportGrid
			// 
			pnl_ReportGrid.Controls.Add(dg_Reports);
			pnl_ReportGrid.Dock = DockStyle.Fill;
			pnl_ReportGrid.Location = new Point(0, 0);
			pnl_ReportGrid.Name = "pnl_ReportGrid";
			pnl_ReportGrid.Size = new Size(300, 398);
			pnl_ReportGrid.TabIndex = 3;
			// 
			// dg_Reports
			// 
			dg_Reports.CanAddNewRow = false;
			dg_Reports.Dock = DockStyle.Fill;
			dg_Reports.Location = new Point(0, 0);
			dg_Reports.Name = "dg_Reports";
			dg_Reports.ReadOnly = false;
			dg_Reports.Size = new Size(300, 398);
			dg_Reports.TabIndex = 0;
			dg_Reports.BeforeRowEdited += new RowBeforeEditedEventHandler(dg_Reports_BeforeRowEdited);
			// 
			// pnl_Up
			// 
			pnl_Up.Dock = DockStyle.Top;
			pnl_Up.Location = new Point(0, 0);
			pnl_Up.Name = "pnl_Up";
			pnl_Up.Size = new Size(584, 16);
			pnl_Up.TabIndex = 5;
			// 
			// tzStatusStrip1
			// 
			tzStatusStrip1.Location = new Point(0, 464);
			tzStatusStrip1.Name = "tzStatusStrip1";
			tzStatusStrip1.Size = new Size(584, 22);
			tzStatusStrip1.TabIndex = 6;
			tzStatusStrip1.Text = "tzStatusStrip1";
			tzStatusStrip1.TextID = -1;
			// 
			// TzFormRights
			// 
			AcceptButton = btn_Finish;
			CancelButton = btn_Cancel;
			ClientSize = new Size(584, 486);
			Controls.Add(splitContainer);
			Controls.Add(pnl_Bottom);
			Controls.Add(pnl_Up);
			Controls.Add(tzStatusStrip1);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			MinimumSize = new Size(600, 480);
			Name = "TzFormRights";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Set rights of this client";
			pnl_Bottom.ResumeLayout(false);
			splitContainer.Panel1.ResumeLayout(false);
			splitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer).EndInit();
			splitContainer.ResumeLayout(false);
			pnl_Sar.ResumeLayout(false);
			panelGotoModule.ResumeLayout(false);
			panelGotoModule.PerformLayout();
			panelSIUD.ResumeLayout(false);
			panelDescription.ResumeLayout(false);
			panelDescription.PerformLayout();
			pnl_Modules.ResumeLayout(false);
			pnl_ReportGrid.ResumeLayout(false);
			((ISupportInitialize)dg_Reports).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Designer
	}
}
