/*
 * Shows the instance list from the manager in a grid, one row for each entry whose IsInstance is
 * true, and each row's Tag holds its ObbenixInstance so the click and edit handlers can act on it.
 * The constructor builds the columns and wires the grid's cell controls. `manager` must be
 * assigned before RefreshInstances or any button is used, since every action calls it. Start/stop,
 * rename, auto-start and portable edits go to the manager first, and the row and instance are
 * updated only when no error text comes back. Owners learn of changes through the On* events, and
 * when OnCreateInstance has no subscriber the control opens its own creation dialog.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

using PelriDor;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Windows;
using PelvaTor;

namespace TelbeNix
{
	public partial class ObbenixInstancesControl: UserControl
	{
		#region Events
		//--------------------------------------------	
		public event NullEventHandler OnCreateInstance;
		/// <summary>
		/// Raised at the end of every RefreshInstances, after the grid has been refilled.
		/// </summary>
		public event NullEventHandler OnRefreshInstances;
		/// <summary>
		/// Raised after the instance's row is dropped from the grid, either by the remove button or
		/// through the creation dialog.
		/// </summary>
		public event ObbenixInstanceEventHandler OnRemoveInstance;
		/// <summary>
		/// Raised when the user switches to an instance, and when the creation dialog sets one.
		/// </summary>
		public event ObbenixInstanceEventHandler OnSetInstance;
		/// <summary>
		/// Raised right after StopInstance returns, whether or not the stop succeeded.
		/// </summary>
		public event ObbenixInstanceEventHandler OnStopInstance;
		//--------------------------------------------
		#endregion

		#region Constructors
		public ObbenixInstancesControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Localized captions take over from the designer's literal button texts, whose TextID
			// is left at -1.
			tsb_NewInstance.TextID = (int)IxtaVik.TzLocTextEnum.Toolbar_NewObbenixInstance;
			tsb_RefreshInstances.TextID = (int)IxtaVik.TzLocTextEnum.Toolbar_RefreshInstanceList;

			// These run after InitializeComponent, so they replace the designer's values for this
			// grid, including its location, size and name, and add an Anchor.
			gridInstances.ActivateFirstCellOnEnter = true;
			gridInstances.AllowDelete = true;
			gridInstances.AllowDrop = true;
			gridInstances.AllowFiltering = true;
			gridInstances.AllowMultiSelect = true;
			gridInstances.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
																		 | System.Windows.Forms.AnchorStyles.Left)
																		 | System.Windows.Forms.AnchorStyles.Right)));
			gridInstances.BackColor = System.Drawing.Color.White;
			gridInstances.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			gridInstances.CanAddNewRow = true;
			gridInstances.CanSearch = false;
			gridInstances.ColumnBackColor = System.Drawing.Color.LightGray;
			gridInstances.ConfigActive = true;
			gridInstances.ConfirmDelete = true;
			gridInstances.CopyCellVisibleWhenCreateNewRow = false;
			gridInstances.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			gridInstances.DoNotShowCaptionCreateNewRow = false;
			gridInstances.FirstVisibleRowNumber = 0;
			gridInstances.LineColor = System.Drawing.Color.LightGray;
			gridInstances.Location = new System.Drawing.Point(11, 69);
			gridInstances.Name = "gridInstances.v2";
			gridInstances.ReadOnly = false;
			gridInstances.RowsCount = 0;
			gridInstances.RowsCountToSendRequest = 5;
			gridInstances.ShowExportExcel = true;
			gridInstances.Size = new System.Drawing.Size(468, 216);
			gridInstances.Sortable = true;
			gridInstances.TabIndex = 2;
			gridInstances.UnFocusedSelectedColor = System.Drawing.Color.Gray;
			gridInstances.VirtualSorting = false;

			// All columns are added between BeginUpdate and EndUpdate. CanAddNewRow is turned off
			// so rows come only from RefreshInstances.
			this.gridInstances.BeginUpdate();
			this.gridInstances.CanAddNewRow = false;

			{
				// The state picture button is kept in a field because both StartStop methods
				// repaint its image; clicking it only reloads the list.
				stateControl = new TzGridPictureButton();
				stateControl.Image = Properties.Resources.Stopped;
				this.stateControl.Click += new System.EventHandler(stateControl_Click);

				TzGridButton startStop = new TzGridButton();
				startStop.Text = "Start/Stop";
				startStop.LocalizationID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_StartStop;
				startStop.Click += new System.EventHandler(startStopControl_Click);

				// The auto-start checkbox edits in place, and its change is handled in
				// gridInstances_BeforeRowEdited.
				TzGridCheckBox autoStart = new TzGridCheckBox();
				TzGridButton propertiesControl = new TzGridButton();
				propertiesControl.Text = "Switch To";
				propertiesControl.LocalizationID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_SwitchTo;
				propertiesControl.Click += new System.EventHandler(propertiesControl_Click);

				TzGridPictureButton removeControl = new TzGridPictureButton();
				removeControl.Image = Properties.Resources.Delete.ToBitmap();
				removeControl.Click += new System.EventHandler(removeControl_Click);

				// Column names are the keys that RefreshInstances and
				// gridInstances_BeforeRowEdited use, so a renamed column must be renamed there as
				// well.
				TzColumn column = new TzColumn();
				column.Name = "state";
				column.Width = 27;
				column.AllowEdit = true;
				column.AllowResize = false;
				column.Caption = "";
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_State;
				column.EditControl = stateControl;
				this.gridInstances.Columns.Add(column);

				column = new TzColumn();
				column.Name = "aliasName";
				column.Width = 120;
				column.AllowEdit = true;
				column.Caption = "Instance Name";
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_Name;
				this.gridInstances.Columns.Add(column);

				// The address column is hidden but RefreshInstances still fills it for every row.
				column = new TzColumn();
				column.Name = "instanceAddress";
				column.Width = 100;
				column.AllowEdit = false;
				column.Caption = "Instance Address";
				column.Visible = false;
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_Address;
				this.gridInstances.Columns.Add(column);

				column = new TzColumn();
				column.Name = "instancePort";
				column.Width = 80;
				column.AllowEdit = false;
				column.Caption = "Instance Port";
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_Port;
				this.gridInstances.Columns.Add(column);

				column = new TzColumn();
				column.Name = "action";
				column.Width = 80;
				column.AllowEdit = true;
				column.Caption = "Start/Stop";
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_StartStop;
				column.EditControl = startStop;
				this.gridInstances.Columns.Add(column);

				column = new TzColumn();
				column.Name = "autoStart";
				column.Width = 64;
				column.AllowEdit = true;
				column.Caption = "AutoStart";
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_AutoStart;
				column.EditControl = autoStart;
				this.gridInstances.Columns.Add(column);

				// Portable and version start hidden; an edit to portable runs the portable branch
				// of gridInstances_BeforeRowEdited.
				column = new TzColumn();
				column.Name = "portable";
				column.Width = 64;
				column.AllowEdit = true;
				column.Caption = IxtaVik.TzLocalization.Localize("Portable");
				column.EditControl = new TzGridCheckBox();
				column.Visible = false;
				this.gridInstances.Columns.Add(column);

				column = new TzColumn();
				column.Name = "version";
				column.Width = 100;
				column.AllowEdit = true;
				column.Caption = IxtaVik.TzLocalization.Localize("Version");
				// This later assignment overrides the true set above, so the version column is
				// read-only.
				column.AllowEdit = false;
				column.Visible = false;
				this.gridInstances.Columns.Add(column);

				column = new TzColumn();
				column.Name = "switch";
				column.Width = 64;
				column.AllowEdit = true;
				column.Caption = "Switch To";
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_SwitchTo;
				column.EditControl = propertiesControl;
				this.gridInstances.Columns.Add(column);

				column = new TzColumn();
				column.Name = "remove";
				column.Width = 16;
				column.AllowEdit = true;
				column.Caption = "";
				column.CaptionID = (int)IxtaVik.TzLocTextEnum.InstanceSettings_Remove;
				column.EditControl = removeControl;
				this.gridInstances.Columns.Add(column);
			}

			this.gridInstances.EndUpdate();

			// A change of selection rewrites the info box, and BeforeRowEdited sends each cell
			// edit to the manager before the grid keeps it.
			this.gridInstances.SelectedIndexChanged += gridInstances_SelectedIndexChanged;
			gridInstances.BeforeRowEdited += gridInstances_BeforeRowEdited;
		}
		#endregion

		#region Public methods
		//--------------------------------------------
		public void RefreshInstances()
		{
			// Rebuilds the grid from scratch, clearing every row and recreating them from
			// manager.GetInstances(), so the previous selection is not kept.
			gridInstances.BeginUpdate();
			gridInstances.ClearRows();
			foreach (ObbenixInstance instance in manager.GetInstances())
			{
				// Entries whose IsInstance is false are skipped and never get a row.
				if (instance.IsInstance == false) continue;
				TzRow row = gridInstances.NewRow();
				{
					row["aliasName"].Value = instance.AliasName;
					// The address is lower-cased for display only; the instance keeps its ServerIP
					// as it was.
					row["instanceAddress"].Value = instance.ServerIP.ToLower();
					row["instancePort"].Value = instance.ServerPort;
					row["state"].Value = instance.IsRunning == true ? Properties.Resources.Running : Properties.Resources.Stopped;
					row["autoStart"].Value = instance.AutoStart;
					row["portable"].Value = instance.Portable;
					// A null or empty instance version falls back to TzUtils.GetFileVersion().
					row["version"].Value = String.IsNullOrEmpty(instance.Version) == true ? TzUtils.GetFileVersion() : instance.Version;
					row["remove"].Value = Properties.Resources.Delete.ToBitmap();
					// Tag links the row to its instance, and every handler reads it back with
					// `as`.
					row.Tag = instance;
				}
				gridInstances.Rows.Add(row);
			}
			gridInstances.EndUpdate();
			// Only a non-empty list gets a selection, and it is always the first row.
			if (gridInstances.Rows.Count > 0) gridInstances.SelectedRow = gridInstances.Rows[0];

			if (OnRefreshInstances != null) OnRefreshInstances();
		}
		/// <summary>
		/// Toggles the instance through the manager. If IsRunning is true it stops the instance,
		/// otherwise it starts it, and IsRunning is flipped only when the call returns true. Any
		/// returned error text is shown in both cases, even when the call reports success. The
		/// state image is set from the state before the toggle.
		/// </summary>
		public bool StartStop(ObbenixInstance instance)
		{
			this.stateControl.Image = instance.IsRunning == true ? Properties.Resources.Running : Properties.Resources.Stopped;
			string error;
			bool result;
			if (instance.IsRunning == true)
			{
				result = manager.StopInstance(instance.Name, out error);
				if (OnStopInstance != null) OnStopInstance(instance);
				if (result == true) instance.IsRunning = false;
			}
			else
			{
				result = manager.StartInstance(instance.Name, out error);
				if (result == true) instance.IsRunning = true;
			}
			if (String.IsNullOrEmpty(error) == false) TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.MessageCaption_ClientError, error);
			return result;
		}
		/// <summary>
		/// Asks with OK/Cancel whether to start a stopped instance; only OK returns true, so
		/// closing the box counts as Cancel.
		/// </summary>
		public bool IsStartInstance(ObbenixInstance instance)
		{
			string message = TzLocalization.CreateToolTipText(302131, "Obbenix Instance '{0}' is stopped. Do you want to start this Instance?", instance.ToString());
			string caption = TzLocalization.CreateText(302131, "Connect to Obbenix Instance", Array.Empty<object>());
			DialogResult result = MessageBox.Show(
				this,
				message,
				caption,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Warning);
			return result == DialogResult.OK;
		}
		//--------------------------------------------
		#endregion
		#region Private methods
		//--------------------------------------------
		private void StartStop()
		{
			// Acts only on the selected row. It toggles the instance in that row's Tag, then sets
			// the state cell and the shared stateControl image from the new IsRunning.
			TzRow row = gridInstances.SelectedRow;
			ObbenixInstance instance = row.Tag as ObbenixInstance;
			StartStop(instance);
			this.gridInstances.BeginUpdate();
			row["state"].Value = this.stateControl.Image = instance.IsRunning == true ? Properties.Resources.Running : Properties.Resources.Stopped;
			this.gridInstances.EndUpdate();
		}
		//--------------------------------------------
		#endregion

		#region Event handlers		
		void tsb_RefreshInstances_Click(object sender, System.EventArgs e)
		{
			RefreshInstances();
		}
		//--------------------------------------------
		void tsb_NewInstance_Click(object sender, System.EventArgs e)
		{
			// A subscriber takes over instance creation. Otherwise a modal TzFormObbenixInstances
			// opens in New mode, its events are forwarded to this control, and they are unhooked
			// after it closes.
			if (OnCreateInstance != null)
			{
				OnCreateInstance();
			}
			else
			{
				using (TzFormObbenixInstances frm = new TzFormObbenixInstances(manager, ObbenixInstanceActionEnum.New))
				{
					frm.OnRemoveInstance += instances_OnRemoveInstance;
					frm.OnSetInstance += instances_OnSetInstance;
					frm.OnRefreshInstances += RefreshInstances;
					frm.ShowDialog(this);
					frm.OnRemoveInstance -= instances_OnRemoveInstance;
					frm.OnSetInstance -= instances_OnSetInstance;
					frm.OnRefreshInstances -= RefreshInstances;
				}
			}
		}
		void instances_OnSetInstance(ObbenixInstance instance)
		{
			// Selects the first row whose instance NameIs the given name. With no match the
			// selection stays as it was, and OnSetInstance is raised either way.
			foreach (TzRow row in gridInstances.Rows)
			{
				ObbenixInstance testInstance = row.Tag as ObbenixInstance;
				if (testInstance.NameIs(instance.Name) == true)
				{
					gridInstances.SelectedRow = row;
					break;
				}
			}
			if (OnSetInstance != null) OnSetInstance(instance);
		}
		void instances_OnRemoveInstance(ObbenixInstance instance)
		{
			// Removes only the first matching row, then raises OnRemoveInstance even when no row
			// matched.
			foreach (TzRow row in gridInstances.Rows)
			{
				ObbenixInstance testInstance = row.Tag as ObbenixInstance;
				if (testInstance.NameIs(instance.Name) == true)
				{
					gridInstances.Rows.Remove(row);
					break;
				}
			}
			if (OnRemoveInstance != null) OnRemoveInstance(instance);
		}
		private void stateControl_Click(object sender, EventArgs e)
		{
			RefreshInstances();
		}
		private void startStopControl_Click(object sender, EventArgs e)
		{
			StartStop();
		}
		private void propertiesControl_Click(object sender, EventArgs e)
		{
			// Switching to a stopped instance first asks to start it. Cancel returns with no
			// event. OK toggles the selected row and then raises OnSetInstance, whatever the start
			// returned.
			ObbenixInstance instance = gridInstances.SelectedRow.Tag as ObbenixInstance;
			if (instance.IsRunning == false)
			{
				if (IsStartInstance(instance) == false)
				{
					return;
				}
				StartStop();
			}
			if (OnSetInstance != null) OnSetInstance(instance);
		}
		/// <summary>
		/// The method is async void so the dialog can close and the UI keeps running while
		/// RemoveInstanceAsync works. The dialog's DeleteDB and DeleteFiles choices are passed
		/// through unchanged.
		/// </summary>
		async private void removeControl_Click(object sender, EventArgs e)
		{
			using (TzFormRemoveObbenixInstance form = new TzFormRemoveObbenixInstance())
			{
				if (form.ShowDialog(this) != DialogResult.OK) return;

				// The row is read after the dialog closes, so it is the one selected at that
				// moment.
				TzRow row = gridInstances.SelectedRow;
				ObbenixInstance instance = row.Tag as ObbenixInstance;
				CommandErrorMessage error = await manager.RemoveInstanceAsync(instance.Name, form.DeleteDB, form.DeleteFiles);

				// On NO_ERROR the row is removed, OnRemoveInstance is raised and the list is
				// reloaded; any returned message is shown, success or not.
				if (error.Error == TzCommandError.NO_ERROR)
				{
					gridInstances.Rows.Remove(row);
					if (OnRemoveInstance != null) OnRemoveInstance(instance);
					RefreshInstances();
				}
				if (String.IsNullOrEmpty(error.Message) == false) TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.EditConnection_Message_RemoveDatabaseError, error.Message);
			}
		}
		private void gridInstances_SelectedIndexChanged(TzRow row)
		{
			// With no selected row the info box is emptied.
			if (row == null)
			{
				this.tb_InstanceInfo.Text = "";
				return;
			}

			ObbenixInstance instance = row.Tag as ObbenixInstance;
			// Two address forms go into the localized hint: one built from IP and port, one built
			// from the whole instance.
			string addresIP = TzTypesSettings.GetServerAddress(instance.ServerIP, instance.ServerPort);
			string address = TzTypesSettings.GetServerAddress(instance);
			this.tb_InstanceInfo.Text = IxtaVik.TzLocalization.CreateToolTipText((int)TzLocTextEnum.InstanceSettings_Info, "To connect to Instance '{0}' you need to enter address '{1}' or '{2}'", instance, addresIP, address);
		}
		private void gridInstances_BeforeRowEdited(GridEventArgs args, TzRow row, string columnName)
		{
			// Set only by the portable branch. It makes finally reload the list after EndUpdate,
			// including when the edit was cancelled.
			bool refreshInstances = false;
			this.gridInstances.BeginUpdate();
			try
			{
				if (columnName == "autoStart")
				{
					ObbenixInstance instance = row.Tag as ObbenixInstance;
					if (instance != null)
					{
						// BoolValue is taken as the new value. The manager gets the instance's
						// current alias, portable flag and setup path unchanged.
						bool autoStart = row[columnName].BoolValue;
						string error = null;
						// AliasName is passed by ref, so the manager can rewrite the instance's
						// alias field directly.
						manager.EditInstance(instance.Name, ref instance.AliasName, autoStart, instance.Portable, instance.SetupPath, out error);
						if (String.IsNullOrEmpty(error) == false)
						{
							TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.MessageCaption_ConnectionError, error);
							// On error the edit is cancelled and the cell editor is closed before
							// returning.
							args.Cancel = true;
							this.gridInstances.ControlLostFocus(false, true);
							return;
						}

						instance.AutoStart = autoStart;
						row[columnName].Value = autoStart;
					}
				}
				else if (columnName == "portable")
				{
					ObbenixInstance instance = row.Tag as ObbenixInstance;
					if (instance != null)
					{
						refreshInstances = true;
						bool portable = row[columnName].BoolValue;

						if (portable == true)
						{
							// Turning portable on first needs a setup file. Cancelling the picker
							// reverts the cell and stops.
							if (SetupFileHelperWindows.SelectSetupFile(this, ref TzTypesSettings.CurrentSetupPath) == false)
							{
								args.Cancel = true;
								row[columnName].Value = !portable;
								this.gridInstances.ControlLostFocus(false, true);
								return;
							}
						}
						string error = null;
						// The wait message is hidden in finally, so it is taken down even if
						// EditInstance throws.
						TzWaitEnum w = TzWaitEnum.PleaseWaitPortableInstance;
						TzWaitMessageUtils.ShowWaitMessage(FindForm(), TzLocalization.CreateText(520063, "Please wait...", Array.Empty<object>()),
							portable == true ? TzLocalization.Localize("Register portable instance") : TzLocalization.Localize("Unregister portable instance"),
							TzWaitOptionsEnum.ShowAnimation,
							false, w);
						try
						{
							// Passes the shared TzTypesSettings.CurrentSetupPath, which the picker
							// above may just have changed, not the instance's own SetupPath.
							manager.EditInstance(instance.Name, ref instance.AliasName, instance.AutoStart, portable, TzTypesSettings.CurrentSetupPath, out error);
						}
						finally
						{
							TzWaitMessageUtils.HideWaitMessage(w);
						}
						if (String.IsNullOrEmpty(error) == false)
						{
							TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.None, error);
							args.Cancel = true;
							row[columnName].Value = !portable;
							this.gridInstances.ControlLostFocus(false, true);
							return;
						}

						instance.Portable = portable;
						row[columnName].Value = portable;
					}
				}
				else if (columnName == "aliasName")
				{
					ObbenixInstance instance = row.Tag as ObbenixInstance;
					if (instance != null)
					{
						// The alias is trimmed before saving. The manager may change it through
						// ref, and the row shows whatever comes back.
						string aliasName = row[columnName].StringTrimValue;
						string error = null;
						manager.EditInstance(instance.Name, ref aliasName, instance.AutoStart, instance.Portable, instance.SetupPath, out error);
						if (String.IsNullOrEmpty(error) == false)
						{
							TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.MessageCaption_ConnectionError, error);
							args.Cancel = true;
							return;
						}

						instance.AliasName = aliasName;
						row[columnName].Value = aliasName;
					}
				}
				// Rewrites the info box so it shows the edited values.
				gridInstances_SelectedIndexChanged(gridInstances.SelectedRow);
			}
			finally
			{
				this.gridInstances.EndUpdate();
				if (refreshInstances == true) RefreshInstances();
			}
		}
		#endregion

		#region Member variables
		/// <summary>
		/// One editor is shared by the whole state column, so its Image shows the last instance
		/// that was toggled.
		/// </summary>
		private TzGridPictureButton stateControl;
		/// <summary>
		/// Public, and the owner must set it before use, because every refresh, toggle and edit
		/// goes through it.
		/// </summary>
		public IObbenixInstanceQueryManager manager;
		#endregion
	}
}
