using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TelbeNix;
using PelriDor;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Windows;

namespace TelbeNix.DMS
{
	//----------------------------------------------------------------
	public class FormDMSMigration : TzForm
	{
		//--------------------
		public static void Export(IWin32Window owner, DMSManager manager, IQueryManager clientManager, string clientName, IDMSFileSettings settings)
		{
			// The file is chosen before the form exists, so cancelling the dialog returns without
			// showing the wizard.
			string fileName = SelectTargetFilePath(owner, clientName);
			if(String.IsNullOrEmpty(fileName)) return;
			// The given settings become the preselected source storage, so OnShowed checks it and
			// skips ahead towards a file target.
			using(FormDMSMigration frm = new FormDMSMigration(manager, clientManager, clientName, settings, null))
			{
				frm._exportFile = fileName;
				frm.ShowDialog(owner);
			}
		}

		//--------------------
		public static void Import(IWin32Window owner, DMSManager manager, IQueryManager clientManager, string clientName, IDMSFileSettings settings)
		{
			string fileName = SelectSourceFilePath(owner, clientName);
			if(String.IsNullOrEmpty(fileName)) return;
			// Here the settings become the preselected target, and the source is forced to the
			// chosen zip file.
			using(FormDMSMigration frm = new FormDMSMigration(manager, clientManager, clientName,  null, settings))
			{
				frm._importFile = fileName;
				frm.ShowDialog(owner);
			}
		}

		//--------------------
		private static string SelectTargetFilePath(IWin32Window owner, string clientName)
		{
			using(SaveFileDialog dlg = new SaveFileDialog())
			{
				// Suggests the client name plus ".zip" as the file name. Cancelling returns an
				// empty string, which callers treat as "no file".
				dlg.FileName = clientName + ".zip";
				dlg.Filter = "zip (*.zip)|*.zip";
				if(dlg.ShowDialog(owner) == DialogResult.OK) return dlg.FileName;
				return string.Empty;
			}
		}

		//--------------------
		private static string SelectSourceFilePath(IWin32Window owner, string clientName)
		{
			using(OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.FileName = clientName + ".zip";
				dlg.Filter = "zip (*.zip)|*.zip";
				if(dlg.ShowDialog(owner) == DialogResult.OK) return dlg.FileName;
				return string.Empty;
			}
		}

		//--------------------
		public FormDMSMigration(IQueryManager queryManager)
		{
			// Builds one shared image list for both list views. Each DMSType value that has an
			// editor provider gets an image, and its index is stored in _imageIndexes. AddStorage,
			// AddTargetStorage and CompareRefreshTargetListView look up a profile's provider type
			// in that map, so each listed profile's type needs an entry here.
			InitializeComponent();
			this._clientManager = queryManager;
			this._il = ImageListExtentions.Create();
			foreach(DMSType type in Enum.GetValues(typeof(DMSType)).Cast<DMSType>().Distinct())
			{
				DMSEditorProviderItem item = DMSEditorProviderItem.GetByType(_clientManager, type);
				if(item != null) 
				{
					this._il.Images.Add(item.GetImage());
					_imageIndexes.Add(type, this._il.Images.Count - 1);
				}
			}
		}
		//--------------------
		public FormDMSMigration(DMSManager manager, IQueryManager clientManager, string clientName, IDMSFileSettings sourceStorage = null, IDMSFileSettings targetStorage = null, IDMSFileSettings syncStorage = null) : this(clientManager)
		{
			_manager = manager;
			_clientName = clientName;

			// These radio buttons are set while the form is not yet visible, so their
			// CheckedChanged handlers return at once and no file dialog opens.
			rb_FromStorage.Checked = true; 
			rb_TargetFile.Checked = true;

			_selectedSourceStorage = sourceStorage;
			_selectedTargetStorage = targetStorage;
			_syncStorage = syncStorage;

			// Only the manager's currently assigned settings of the four kinds are offered as
			// sources. AddStorage skips a kind whose settings are null.
			InitListView(lv_SelectStorage);
			AddStorage(lv_SelectStorage, "gb_Payables", _manager.PayablesSettings);
			AddStorage(lv_SelectStorage, "gb_Receivables", _manager.ReceivablesSettings);
			AddStorage(lv_SelectStorage, "gb_Transaction", _manager.TransactionSettings);
			AddStorage(lv_SelectStorage, "gb_Client", _manager.ClientSettings);
		}
		//--------------------
		protected override void Localization()
		{
			base.Localization();
			this.TextID = 311900;
			this.gb_SelectSource.TextID = 311901;
			this.rb_FromFile.TextID = 311902;
			this.rb_FromStorage.TextID = 311903;
			this.gb_target.TextID = 311904;
			this.rb_TargetFile.TextID = 311905;
			this.rb_TargetStorage.TextID = 311906;
			this.btn_CopyErrors.TextID = 311912;
		}

		//--------------------
		private void InitListView(ListView lv)
		{
			// Clear removes items and columns but not groups, so the groups are cleared
			// separately. The group keys added below are the names that AddStorage and
			// AddTargetStorage look up.
			lv.Clear();
			lv.LargeImageList = _il;
			lv.SmallImageList = _il;
			lv.Columns.Add(new ColumnHeader() { Name = "name" });
			lv.Columns.Add(new ColumnHeader() { Name = "info" });
			lv.HeaderStyle = ColumnHeaderStyle.None;
			lv.HideSelection = false;
			lv.FullRowSelect = true;
			lv.View = View.Details;
			lv.Groups.Clear();
			lv.Groups.Add("gb_Payables", TzLocalization.CreateText(311907, "Payables Storage"));
			lv.Groups.Add("gb_Receivables", TzLocalization.CreateText(311908, "Receivables Storage"));
			lv.Groups.Add("gb_Transaction", TzLocalization.CreateText(311909, "Transaction Storage"));
			lv.Groups.Add("gb_Client", TzLocalization.Localize("Client Storage"));
			lv.CheckBoxes = true;
		}

		//--------------------
		private void AddStorage(ListView lv, string groupName, IDMSFileSettings storageSettings)
		{
			// Item Tag holds the settings object itself. IsSourceStorage, GetTargetFileStorage and
			// the checked-item handlers match on its ID.
			if(storageSettings != null)
			{
				DMSProfileSettings profile = _manager.GetProfile(storageSettings);
				var item = new ListViewItem()
				{
					Text = storageSettings.Name,
					Group = lv.Groups[groupName],
					Tag = storageSettings,
					ImageIndex = _imageIndexes[profile.DMSSProviderType]
				};
				item.SubItems.Add(profile.GeneralSettings.InfoString);
				lv.Items.Add(item);
				lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
				lv.Select();
			}
		}

		//--------------------
		private void AddTargetStorage(TzListViewEx lv, string groupName, IDMSFileSettings storageSettings, DMSStorageType storageType)
		{
			ListViewItem item = new ListViewItem();
			// A null settings value produces a placeholder row labelled "Create". Its Tag holds
			// the DMSStorageType instead of settings, and CompareRefreshTargetListView later looks
			// for rows tagged this way.
			item.Text = storageSettings == null ? TzLocalization.CreateText(311910, "Create") : storageSettings.Name;
			item.Group = lv.Groups[groupName];
			item.Tag = storageSettings;
			if(storageSettings == null) item.Tag = storageType;
			lv.Items.Add(item);
			if(storageSettings == null)
			{
				TzButton btn = new TzButton();
				btn.BackColor = SystemColors.Control;
				btn.Font = this.Font;
				btn.Text = "Create Storage";
				btn.TextID = 311911;
				btn.Click += new EventHandler(btn_CreateStorage_Click);
				btn.Tag = storageType;
				// The Create button is embedded in column 0 of the placeholder row. Its Tag
				// carries the storage type to btn_CreateStorage_Click.
				lv.AddEmbeddedControl(btn, 0, lv.Items.IndexOf(item), DockStyle.Fill);
			}
			else
			{
				DMSProfileSettings profile = _manager.GetProfile(storageSettings);
				item.SubItems.Add(profile.GeneralSettings.InfoString);
				item.ImageIndex = _imageIndexes[profile.DMSSProviderType];
			}
			lv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			lv.Select();
		}

		//--------------------
		private bool IsSourceStorage(IDMSFileSettings settings)
		{
			// Returns true only when a checked row of the source list carries settings with the
			// same ID. Unchecked rows and null input give false.
			if(settings == null) return false;
			foreach(ListViewItem item in lv_SelectStorage.CheckedItems)
			{
				if(item.Tag is IDMSFileSettings && (item.Tag as IDMSFileSettings).ID == settings.ID)
				{
					return true;
				}
			}
			return false;
		}

		//--------------------
		private void CompareRefreshTargetListView()
		{
			// Only placeholder rows (Tag not settings) are examined.
			foreach(ListViewItem item in lv_TargetStorage.Items)
			{
				if(!(item.Tag is IDMSFileSettings))
				{
					DMSStorageType type = (DMSStorageType)item.Tag;
					IDMSFileSettings newSettings = null;
					switch(type)
					{
						case DMSStorageType.Transaction:
							// A kind counts as newly created when the new manager now has settings
							// for it, and the original manager has none or has settings with a
							// different ID. For example, with no original Payables settings and
							// new Payables settings with ID 7, the Payables placeholder becomes a
							// checked row for ID 7.
							if(_newDMSManager.TransactionSettings != null && (_manager.TransactionSettings == null || _manager.TransactionSettings.ID != _newDMSManager.TransactionSettings.ID))
								newSettings = _newDMSManager.TransactionSettings;
							break;
						case DMSStorageType.Payables:
							if(_newDMSManager.PayablesSettings != null && (_manager.PayablesSettings == null || _manager.PayablesSettings.ID != _newDMSManager.PayablesSettings.ID))
								newSettings = _newDMSManager.PayablesSettings;
							break;
						case DMSStorageType.Receivables:
							if(_newDMSManager.ReceivablesSettings != null && (_manager.ReceivablesSettings == null || _manager.ReceivablesSettings.ID != _newDMSManager.ReceivablesSettings.ID))
								newSettings = _newDMSManager.ReceivablesSettings;
							break;
						case DMSStorageType.Client:
							if(_newDMSManager.ClientSettings != null && (_manager.ClientSettings == null || _manager.ClientSettings.ID != _newDMSManager.ClientSettings.ID))
								newSettings = _newDMSManager.ClientSettings;
							break;
					}
					if(newSettings != null)
					{
						item.Text = newSettings.Name;
						item.Tag = newSettings;
						// The replaced row is checked automatically and its Create button is
						// removed. Its Tag now holds settings, so later refreshes leave it alone.
						item.Checked = true;
						var profile = _newDMSManager.GetProfile(newSettings);
						item.SubItems.Add(profile.GeneralSettings.InfoString);
						item.ImageIndex = _imageIndexes[profile.DMSSProviderType];
						var ctrl = lv_TargetStorage.GetEmbeddedControl(0, lv_TargetStorage.Items.IndexOf(item));
						if(ctrl != null) lv_TargetStorage.RemoveEmbeddedControl(ctrl);
					}
				}
			}
			lv_TargetStorage.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			lv_TargetStorage.Select();
		}

		//--------------------
		private void ChooseExportFile()
		{
			_exportFile = SelectTargetFilePath(this, _clientName);
			tb_TargetFilePath.Text = _exportFile;
			// In the export flow (source preselected), cancelling the file dialog closes the whole
			// form, and a chosen file jumps straight to the process page.
			if(_selectedSourceStorage != null)
			{
				if(String.IsNullOrEmpty(_exportFile))
				{
					this.Close();
					return;
				}
				wizard.NextTo(pageProcess);
			}
			// Runs for the non-preselected case to update Next from the text box.
			CheckTargetNextEnabled();
		}
		//--------------------
		private void ChooseImportFile()
		{
			_importFile = SelectSourceFilePath(this, _clientName);
			tb_SourceFile.Text = _importFile;
			// In the import flow, cancelling the dialog closes the form, and a chosen file moves
			// to the target page.
			if(_selectedTargetStorage != null)
			{
				if(String.IsNullOrEmpty(_importFile))
				{
					this.Close();
					return;
				}
				wizard.NextTo(pageTargetStorage);
			}
			CheckSourceNextEnabled();
		}
		//--------------------
		protected override void OnShowed(EventArgs e)
		{
			base.OnShowed(e);
			// Fields filled by Export/Import are copied into the text boxes before any page
			// skipping, so the radio handlers see a non-empty path.
			tb_TargetFilePath.Text = _exportFile;
			tb_SourceFile.Text = _importFile;

			if(_selectedSourceStorage != null)
			{
				foreach(ListViewItem item in lv_SelectStorage.Items)
				{
					// Export: checks the preselected source row and advances.
					// pageTargetStorage_ShowFromNext then selects a file target and, given a file,
					// moves on to processing. If no row matches, the wizard stays on the source
					// page.
					if(item.Tag is IDMSFileSettings && (item.Tag as IDMSFileSettings).ID == _selectedSourceStorage.ID)
					{
						item.Checked = true;
						wizard.NextTo(pageTargetStorage);
						return;
					}
				}
			}
			else if(_selectedTargetStorage != null)
			{
				// Import: switches the source to file. Because the form is now visible, the radio
				// handler runs, but _selectedTargetStorage is set, so it does not open a dialog
				// itself.
				rb_FromFile.Checked = true;
				if(string.IsNullOrEmpty(_importFile))
				{
					this.ChooseImportFile();
					return;
				}
				wizard.NextTo(pageTargetStorage);
				return;
			}
			else if(_syncStorage != null)
			{
				// Sync skips straight to processing, which calls Sync instead of Migrate.
				wizard.NextTo(pageProcess);
			}
		}

		//--------------------
		void btn_CreateStorage_Click(object sender, EventArgs e)
		{
			// Works on _newDMSManager, the copy built when the target page was shown, so the
			// original manager's settings are not changed here.
			var type = (DMSStorageType)(sender as TzButton).Tag;
			switch(type)
			{
				case DMSStorageType.Transaction:
					// Existing settings of this kind in the copy are deactivated before the
					// storage wizard runs. Afterwards CompareRefreshTargetListView compares
					// whatever settings the copy then reports against the original manager.
					if(_newDMSManager.TransactionSettings != null) _newDMSManager.DeactivateSettings(_newDMSManager.TransactionSettings);
					break;
				case DMSStorageType.Payables:
					if(_newDMSManager.PayablesSettings != null) _newDMSManager.DeactivateSettings(_newDMSManager.PayablesSettings);
					break;
				case DMSStorageType.Receivables:
					if(_newDMSManager.ReceivablesSettings != null) _newDMSManager.DeactivateSettings(_newDMSManager.ReceivablesSettings);
					break;
				case DMSStorageType.Client:
					if(_newDMSManager.ClientSettings != null) _newDMSManager.DeactivateSettings(_newDMSManager.ClientSettings);
					break;
			}
			DMS.DMSProfileWizardForm.ShowNewStorageWizard(_newDMSManager, _clientManager, type);
			CompareRefreshTargetListView();
		}

		//--------------------
		private void CheckSourceNextEnabled()
		{
			if(rb_FromFile.Checked)
			{
				// Source Next needs a non-blank file path in file mode, or at least one checked
				// storage in storage mode.
				wizard.NextEnabled = !string.IsNullOrWhiteSpace(tb_SourceFile.Text);
			}
			else
			{
				wizard.NextEnabled = lv_SelectStorage.CheckedItems.Count > 0;
			}
		}
		//--------------------
		private void CheckTargetNextEnabled()
		{
			if(rb_TargetFile.Checked)
			{
				// Target Next follows the same rule with the target text box and the target list.
				wizard.NextEnabled = !string.IsNullOrWhiteSpace(tb_TargetFilePath.Text);
			}
			else
			{
				wizard.NextEnabled = lv_TargetStorage.CheckedItems.Count > 0;
			}
		}
		//--------------------
		private IDMSFileSettings GetTargetFileStorage(DMSStorageType type)
		{
			// Returns the first checked row whose settings match the requested kind.
			// lv_TargetStorage_ItemChecked keeps at most one such row checked per kind, and
			// placeholders are skipped because their Tag is not settings.
			foreach(ListViewItem item in lv_TargetStorage.Items)
			{
				if(item.Checked)
				{
					IDMSFileSettings result = item.Tag as IDMSFileSettings;
					if(result != null && DMSHelper.GetDMSType(result) == type)
					{
						return result;
					}
				}
			}
			return null;
		}
		//--------------------
		private void Migrate()
		{
			try
			{
				this.BeginProcess(TzLocalization.CreateText(312041, "Migration"));

				using(TzQuery q = new TzQuery(this, TzCommand.DMS_RunMigration))
				{
					// The server receives its options as a single-row "Settings" table inside the
					// query's DataSet. The column names below are the keys it reads, so they must
					// stay as spelled.
					DataTable dt = q.DS.Tables.Add("Settings");
					dt.Columns.Add("clientName", typeof(string));
					dt.Columns.Add("sourceManagerSettings", typeof(string));
					dt.Columns.Add("targetMangerSettings", typeof(string));
					dt.Columns.Add("migratePayables", typeof(bool));
					dt.Columns.Add("migrateReceivables", typeof(bool));
					dt.Columns.Add("migrateTransaction", typeof(bool));
					dt.Columns.Add("migrateClient", typeof(bool));
					dt.Columns.Add("removeDuplicatedDocuments", typeof(bool));
					dt.Columns.Add("removeLinkedDocuments", typeof(bool));
					DataRow row = dt.NewRow();
					row["clientName"] = _clientName;
					// The two remove flags start as DBNull: removeDuplicatedDocuments is never
					// assigned, so it takes the default value of a new DataRow. The server may
					// answer with a "needs remove" error, and the user's answer is then written
					// into the row before the query is resent.
					row["removeLinkedDocuments"] = DBNull.Value;
					IDMSFileSettings settings = GetTargetFileStorage(DMSStorageType.Payables);
					// Each chosen target storage is activated in the copy before the copy is
					// serialised below. If this order were reversed, the target settings sent to
					// the server would not include the user's choices.
					if(settings != null) _newDMSManager.ActivateSettings(settings);
					// With a file target all four kinds are migrated. With storage targets only
					// the kinds that have a checked row are migrated.
					row["migratePayables"] = rb_TargetFile.Checked || settings != null;
					settings = GetTargetFileStorage(DMSStorageType.Receivables);
					if(settings != null) _newDMSManager.ActivateSettings(settings);
					row["migrateReceivables"] = rb_TargetFile.Checked || settings != null;
					settings = GetTargetFileStorage(DMSStorageType.Transaction);
					if(settings != null) _newDMSManager.ActivateSettings(settings);
					row["migrateTransaction"] = rb_TargetFile.Checked || settings != null;
					settings = GetTargetFileStorage(DMSStorageType.Client);
					if(settings != null) _newDMSManager.ActivateSettings(settings);
					row["migrateClient"] = rb_TargetFile.Checked || settings != null;
					// An empty string marks the side that is a zip file instead of a storage. For
					// a file source the archive itself travels as the "clientDocs" attachment.
					row["sourceManagerSettings"] = rb_FromFile.Checked ? string.Empty : _manager.GetDMSManagerSettings();
					row["targetMangerSettings"] = rb_TargetFile.Checked ? string.Empty : _newDMSManager.GetDMSManagerSettings();
					dt.Rows.Add(row);
					if(rb_FromFile.Checked)
					{
						// Добавляем аттач - архив с документами
						var attachment = new TzQueryAttachment("clientDocs", tb_SourceFile.Text, false, 0);
						q.Attachments.Add(attachment);
					}

					bool repeat;
					do
					{
						repeat = false;
						// The same query q is reprocessed on each loop pass, and each response is
						// disposed with its using block.
						using(TzQuery query = _clientManager.ProcessQuery(q, false))
						{
							if(query.Result != TzCommandError.OK)
							{
								if(query.Result == TzCommandError.DMS_ERR_UPLOADER_NEEDS_REMOVE_LINKED)
								{
									DialogResult repRes = MessageBox.Show(this,
											$"{TzLocalization.Localize("ID_DMS_STORAGE_HAS_LINKED_DOCUMENTS")}. {TzLocalization.Localize("ID_DO_YOU_WANT_REMOVE_THEM")}",
											TzLocalization.Localize("ID_WARNING"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
									// Cancel sets the dialog result and returns. The finally block
									// still calls EndProcess.
									if(repRes == DialogResult.Cancel)
									{
										this.DialogResult = DialogResult.Cancel;
										return;
									}
									// Yes sends true and No sends false. Either answer causes the
									// query to be resent with the flag filled in.
									q.DS.Tables["Settings"].Rows[0].SetField("removeLinkedDocuments", repRes == DialogResult.Yes);
									repeat = true;
									continue;
								}
								if(query.Result == TzCommandError.DMS_ERR_UPLOADER_NEEDS_REMOVE_DUPLICATED)
								{
									DialogResult repRes = MessageBox.Show(this,
											$"{TzLocalization.Localize("ID_DMS_STORAGE_HAS_DUPLICATED_DOCUMENTS")}. {TzLocalization.Localize("ID_DO_YOU_WANT_REMOVE_THEM")}",
											TzLocalization.Localize("ID_WARNING"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
									if(repRes == DialogResult.Cancel)
									{
										this.DialogResult = DialogResult.Cancel;
										return;
									}
									q.DS.Tables["Settings"].Rows[0].SetField("removeDuplicatedDocuments", repRes == DialogResult.Yes);
									repeat = true;
									continue;
								}
								TzQueryWindowsHelper.ShowMessage(query, this);
								// Any other error is shown to the user. continue jumps to the
								// while test, and since repeat is still false the loop ends.
								continue;
							}

							TzQueryAttachment attach = null;
							try
							{
								if(rb_TargetFile.Checked)
								{
									// Перемещаем файл контента в выбранный путь
									// и делаем аттач непригодным для удаления (переменная removable)
									attach = query.Attachments["clientDocs"];
									// On a file target the returned archive is moved to the chosen
									// path. It is marked non-removable first so it is not treated
									// as disposable.
									attach.removable = false;

									// File.Move throws when the destination exists, so an existing
									// file at the target path is deleted first.
									if(File.Exists(tb_TargetFilePath.Text))
									{
										TzUtils.DeleteFile(tb_TargetFilePath.Text, true);
									}
									File.Move(attach.filePath, tb_TargetFilePath.Text);
								}

								// Only in a plain wizard run (no export, import or sync
								// preselection) with storage targets does the main manager take
								// over the copy's settings, including the storages activated
								// above.
								if(rb_TargetStorage.Checked && _syncStorage == null && _selectedSourceStorage == null && _selectedTargetStorage == null)
								{
									_manager.ResetSettings(_newDMSManager.GetDMSManagerSettings());
								}
							}
							catch
							{
								// If moving or resetting fails, the received archive is deleted
								// from its attachment path before the exception is passed on.
								if(attach != null && File.Exists(attach.filePath))
								{
									TzUtils.DeleteFile(attach.filePath, false);
								}
								throw;
							}
						}
					} while(repeat);
				}
			}
			finally
			{
				EndProcess();
			}
		}
		//--------------------
		private void Sync()
		{
			try
			{
				BeginProcess(TzLocalization.CreateText(312040, "Synchronize"));

				using(TzQuery q = new TzQuery(this, TzCommand.DMS_RunSynchronization))
				{
					DataTable dt = q.DS.Tables.Add("Settings");
					dt.Columns.Add("clientName", typeof(string));
					dt.Columns.Add("managerSettings", typeof(string));
					dt.Columns.Add("syncPayables", typeof(bool));
					dt.Columns.Add("syncReceivables", typeof(bool));
					dt.Columns.Add("syncTransaction", typeof(bool));
					DataRow row = dt.NewRow();
					row["clientName"] = _clientName;
					row["managerSettings"] = _manager.GetDMSManagerSettings();
					// Each kind is synchronised only if its active settings are the sync storage
					// itself, compared by ID. _syncStorage must be non-null here, which
					// pageProcess_ShowFromNext ensures by calling Sync only in that case.
					row["syncPayables"] = _manager.PayablesSettings != null && _manager.PayablesSettings.ID == _syncStorage.ID;
					row["syncReceivables"] = _manager.ReceivablesSettings != null && _manager.ReceivablesSettings.ID == _syncStorage.ID;
					row["syncTransaction"] = _manager.TransactionSettings != null && _manager.TransactionSettings.ID == _syncStorage.ID;
					dt.Rows.Add(row);
					// The response is only disposed. Progress and errors reach the form through
					// netClient_SystemQueryProcessed during processing.
					using(TzQuery query = _clientManager.ProcessQuery(q, true))
					{
					}
				}
			}
			finally
			{
				EndProcess();
			}
		}
		//--------------------
		private void BeginProcess(string text)
		{
			this.progressDocsControl.BeginProcess(text);
			if(_clientManager != null)
			{
				// The handler is subscribed for the duration of one Migrate or Sync call. Removing
				// it with a new delegate instance works because delegate equality compares target
				// and method.
				_clientManager.SystemQueryProcessed += new QueryEventHandler(netClient_SystemQueryProcessed);
			}
		}

		//--------------------
		private void EndProcess()
		{
			this.progressDocsControl.EndProcess();
			if(_clientManager != null)
			{
				_clientManager.SystemQueryProcessed -= new QueryEventHandler(netClient_SystemQueryProcessed);
			}
		}
		//--------------------
		void netClient_SystemQueryProcessed(TzQuery query)
		{
			// Only successful DMS_SyncProcess notifications are used; other system queries passing
			// through the manager are ignored. Progress is read from the first row of an "Info"
			// table, and any "ErrorProtocol" rows are forwarded to the progress control one by
			// one.
			if(query.Cmd == TzCommand.DMS_SyncProcess && query.Result == TzCommandError.OK)
			{
				if(query.DS.Tables.Contains("Info"))
				{
					var row = query.DS.Tables["Info"].Rows[0];
					int value = (int)row["value"];
					int count = (int)row["count"];
					this.progressDocsControl.Progress(value, count);
				}
				if(query.DS.Tables.Contains("ErrorProtocol"))
				{
					var errProtocol = new TzErrorProtocol(TzTable.ErrorProtocol);
					errProtocol.RefreshFromTable(query.DS.Tables["ErrorProtocol"]);
					foreach(TzErrorItem item in errProtocol)
					{
						this.progressDocsControl.Error(item);
					}
				}
			}
		}

		//--------------------
		private void rb_TargetStorage_CheckedChanged(object sender, EventArgs e)
		{
			// Also ignores the events raised by the constructor's defaults. The same handler
			// serves both target radio buttons.
			if(!this.Visible) return;
			tb_TargetFilePath.Enabled = btn_SelectTarget.Enabled = rb_TargetFile.Checked;
			lv_TargetStorage.Enabled = rb_TargetStorage.Checked;
			// A file dialog opens only when the user switches to "To File" with an empty path and
			// outside the export flow, because ChooseExportFile drives that flow itself.
			if(rb_TargetFile.Checked && sender != null && (sender as TzRadioButton).Equals(rb_TargetFile) &&
			   string.IsNullOrWhiteSpace(tb_TargetFilePath.Text) && _selectedSourceStorage == null)
			{
				this.ChooseExportFile();
			}
			CheckTargetNextEnabled();
		}
		//--------------------
		private void rb_FromStorage_CheckedChanged(object sender, EventArgs e)
		{
			if(!this.Visible) return;
			tb_SourceFile.Enabled = btn_ChooseFile.Enabled = rb_FromFile.Checked;
			lv_SelectStorage.Enabled = rb_FromStorage.Checked;
			// Source counterpart of the target handler; the import flow is excluded for the same
			// reason.
			if(rb_FromFile.Checked && sender != null && (sender as TzRadioButton).Equals(rb_FromFile) &&
			   string.IsNullOrWhiteSpace(tb_SourceFile.Text) && _selectedTargetStorage == null)
			{
				this.ChooseImportFile();
			}
			CheckSourceNextEnabled();
		}

		//--------------------
		private void btn_ChooseFile_Click(object sender, EventArgs e)
		{
			this.ChooseImportFile();
		}

		//--------------------
		private void btn_SelectTarget_Click(object sender, EventArgs e)
		{
			this.ChooseExportFile();
		}

		//--------------------
		private void lv_SelectStorage_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			this.CheckSourceNextEnabled();
		}

		//--------------------
		private void lv_TargetStorage_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			this.CheckTargetNextEnabled();
			// Enforces at most one checked storage per DMS type: checking a settings row unchecks
			// other rows of the same type with a different ID. Each such uncheck raises this event
			// again, but an unchecked item only updates the Next button.
			if(e.Item.Checked)
			{
				var settings = e.Item.Tag as IDMSFileSettings;
				if(settings != null)
				{
					foreach(ListViewItem item in lv_TargetStorage.Items)
					{
						var itemSettings = item.Tag as IDMSFileSettings;
						if(itemSettings != null)
						{
							if(DMSHelper.GetDMSType(settings) == DMSHelper.GetDMSType(itemSettings) && settings.ID != itemSettings.ID)
							{
								item.Checked = false;
							}
						}
					}
				}
			}
		}

		//--------------------
		private void pageTargetStorage_ShowFromNext(object sender, EventArgs e)
		{
			// A fresh manager copy is built every time this page is entered going forward.
			// Storages created on an earlier visit are therefore dropped from the copy, and the
			// original _manager is never the one activated here.
			_newDMSManager = new DMSManager(_manager.GetDMSManagerSettings());
			//User new DMSManager for creating settings (not active from source manager)
			InitListView(lv_TargetStorage);
			lv_TargetStorage.Font = new Font(Font.FontFamily, 10.25f);
			rb_TargetStorage.Checked = rb_FromFile.Checked;
			// A file-to-file migration is not offered: with a file source, only storage targets
			// are enabled.
			rb_TargetFile.Enabled = !rb_FromFile.Checked;
			tb_TargetFilePath.Enabled = !rb_FromFile.Checked;
			btn_SelectTarget.Enabled = !rb_FromFile.Checked;
			if(rb_FromFile.Checked)
			{
				// For a file source, each kind that already has assigned settings must be imported
				// into that storage, so only it is listed (unchecked). Kinds without settings get
				// a Create placeholder.
				rb_TargetFile.Checked = false;
				//if payables storage is specified it must be used
				if(_manager.PayablesSettings == null)
				{
					AddTargetStorage(lv_TargetStorage, "gb_Payables", null, DMSStorageType.Payables);
				}
				else
				{
					AddStorage(lv_TargetStorage, "gb_Payables", _manager.PayablesSettings);
				}
				//if Receivables storage is specified it must be used
				if(_manager.ReceivablesSettings == null)
				{
					AddTargetStorage(lv_TargetStorage, "gb_Receivables", null, DMSStorageType.Receivables);
				}
				else
				{
					AddStorage(lv_TargetStorage, "gb_Receivables", _manager.ReceivablesSettings);
				}
				//if Transaction storage is specified it must be used
				if(_manager.TransactionSettings == null)
				{
					AddTargetStorage(lv_TargetStorage, "gb_Transaction", null, DMSStorageType.Transaction);
				}
				else
				{
					AddStorage(lv_TargetStorage, "gb_Transaction", _manager.TransactionSettings);
				}
				//if Client storage is specified it must be used
				if(_manager.ClientSettings == null)
				{
					AddTargetStorage(lv_TargetStorage, "gb_Client", null, DMSStorageType.Client);
				}
				else
				{
					AddStorage(lv_TargetStorage, "gb_Client", _manager.ClientSettings);
				}
			}
			else
			{
				rb_TargetStorage.Checked = true;
				// For storage sources, each checked source kind offers a Create placeholder plus
				// that kind's inactive settings as possible targets.
				if(IsSourceStorage(_manager.PayablesSettings))
				{
					AddTargetStorage(lv_TargetStorage, "gb_Payables", null, DMSStorageType.Payables);
					foreach(IDMSInvoiceFileSettings settings in _manager.GetInactivePayablesSettings())
					{
						AddStorage(lv_TargetStorage, "gb_Payables", settings);
					}
				}
				if(IsSourceStorage(_manager.ReceivablesSettings))
				{
					AddTargetStorage(lv_TargetStorage, "gb_Receivables", null, DMSStorageType.Receivables);
					foreach(IDMSInvoiceFileSettings settings in _manager.GetInactiveReceivablesSettings())
					{
						AddStorage(lv_TargetStorage, "gb_Receivables", settings);
					}
				}
				if(IsSourceStorage(_manager.TransactionSettings))
				{
					AddTargetStorage(lv_TargetStorage, "gb_Transaction", null, DMSStorageType.Transaction);
					foreach(IDMSTransactionFileSettings settings in _manager.GetInactiveTransactionSettings())
					{
						AddStorage(lv_TargetStorage, "gb_Transaction", settings);
					}
				}
				if(IsSourceStorage(_manager.ClientSettings))
				{
					AddTargetStorage(lv_TargetStorage, "gb_Client", null, DMSStorageType.Client);
					foreach(IDMSClientFileSettings settings in _manager.GetInactiveClientSettings())
					{
						AddStorage(lv_TargetStorage, "gb_Client", settings);
					}
				}
			}

			if(_selectedTargetStorage != null)
			{
				rb_TargetStorage.Checked = true;
				foreach(ListViewItem item in lv_TargetStorage.Items)
				{
					// Import flow: checks the preselected target row and jumps to processing.
					// Without a match the user stays on this page.
					if(item.Tag is IDMSFileSettings && (item.Tag as IDMSFileSettings).ID == _selectedTargetStorage.ID)
					{
						item.Checked = true;
						wizard.NextTo(pageProcess);
						return;
					}
				}
			}
			else if(_selectedSourceStorage != null)
			{
				// Export flow: forces a file target, asking for the path if Export did not supply
				// one.
				rb_TargetFile.Checked = true;
				if(string.IsNullOrEmpty(_exportFile))
				{
					this.ChooseExportFile();
					return;
				}
				wizard.NextTo(pageProcess);
			}
		}

		//--------------------
		private void pageSourceStorage_ShowFromBack(object sender, EventArgs e)
		{
			this.CheckSourceNextEnabled();
		}

		//--------------------
		private void pageProcess_ShowFromNext(object sender, EventArgs e)
		{
			// Next is disabled while processing runs and re-enabled afterwards, when this page
			// acts as the finish page.
			wizard.SetFinishPage(pageProcess, true);
			wizard.NextEnabled = false;
			if(_syncStorage == null)
			{
				this.Migrate();
			}
			else
			{
				this.Sync();
			}
			this.btn_CopyErrors.Visible = this.progressDocsControl.ErrorsExists;
			this.btn_CopyErrors.BringToFront();
			// Going back to repeat is allowed only for a plain wizard run. Preselected export,
			// import and sync runs are one-shot.
			this.wizard.BackEnabled = _syncStorage == null && _selectedSourceStorage == null && _selectedTargetStorage == null;
			this.wizard.NextEnabled = true;
		}

		//--------------------
		private void btn_CopyErrors_Click(object sender, EventArgs e)
		{
			string text = progressDocsControl.GetErrors();
			// An empty error text saves nothing. Otherwise the collected errors go to a
			// user-chosen text file, and an existing file is deleted first.
			if(text.Length > 0)
			{
				using(SaveFileDialog dlg = new SaveFileDialog())
				{
					dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
					dlg.DefaultExt = "txt";
					dlg.Filter = "txt (*.txt)|*.txt";
					dlg.FileName = "DMSSyncErrors.txt";
					if(dlg.ShowDialog(this) != DialogResult.OK) return;
					if(File.Exists(dlg.FileName)) File.Delete(dlg.FileName);
					File.WriteAllText(dlg.FileName, text);
				}
			}
		}

		//--------------------
		private void pageProcess_ShowFromBack(object sender, EventArgs e)
		{
			// Returning to this page restores the error button according to the errors already
			// collected.
			btn_CopyErrors.Visible = this.progressDocsControl.ErrorsExists;
			btn_CopyErrors.BringToFront();
		}

		//--------------------
		private void pageProcess_CloseFromBack(object sender, PageEventArgs e)
		{
			this.btn_CopyErrors.Visible = false;
		}
		//--------------------
		private void pageProcess_CloseFromNext(object sender, PageEventArgs e)
		{
			this.btn_CopyErrors.Visible = false;
		}


		//--------------------
		//--------------------
		private DMSManager _manager;
		/// <summary>
		/// Copy of _manager's settings made in pageTargetStorage_ShowFromNext. Target storages are
		/// activated and created here, so the source manager stays unchanged until Migrate's
		/// optional reset.
		/// </summary>
		private DMSManager _newDMSManager;
		private IQueryManager _clientManager;
		private string _clientName;
		private ImageList _il;
		/// <summary>
		/// Maps each provider type to its image index in _il; filled once in the constructor.
		/// </summary>
		private Dictionary<DMSType, int> _imageIndexes = new Dictionary<DMSType, int>();
		/// <summary>
		/// At most one of these three is set by the entry point used (Export, Import or the full
		/// constructor). They drive automatic page skipping, whether Back is allowed after
		/// processing, and the choice between Migrate and Sync.
		/// </summary>
		private IDMSFileSettings _selectedSourceStorage;
		private IDMSFileSettings _selectedTargetStorage;
		private IDMSFileSettings _syncStorage;
		/// <summary>
		/// Empty means no file chosen yet; the choosers also store empty on cancel.
		/// </summary>
		private string _exportFile = string.Empty;
		private string _importFile = string.Empty;

		//--------------------
		private IContainer components;

		//--------------------
		protected override void Dispose(bool disposing)
		{
			// Releases designer components; the controls themselves are disposed by the base form.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.wizard = new PelriDor.TzWizard();
			this.pageSourceStorage = new PelriDor.TzWizardPage();
			this.gb_SelectSource = new PelriDor.TzGroupBox();
			this.btn_ChooseFile = new PelriDor.TzButton();
			this.tb_SourceFile = new PelriDor.TzTextBox();
			this.lv_SelectStorage = new System.Windows.Forms.ListView();
			this.rb_FromStorage = new PelriDor.TzRadioButton();
			this.rb_FromFile = new PelriDor.TzRadioButton();
			this.pageProcess = new PelriDor.TzWizardPage();
			this.progressDocsControl = new TelbeNix.ProgressDocsControl();
			this.pageTargetStorage = new PelriDor.TzWizardPage();
			this.gb_target = new PelriDor.TzGroupBox();
			this.btn_SelectTarget = new PelriDor.TzButton();
			this.tb_TargetFilePath = new PelriDor.TzTextBox();
			this.lv_TargetStorage = new TelbeNix.TzListViewEx();
			this.rb_TargetStorage = new PelriDor.TzRadioButton();
			this.rb_TargetFile = new PelriDor.TzRadioButton();
			this.btn_CopyErrors = new PelriDor.TzButton();
			this.wizard.SuspendLayout();
			this.pageSourceStorage.SuspendLayout();
			this.gb_SelectSource.SuspendLayout();
			this.pageProcess.SuspendLayout();
			this.pageTargetStorage.SuspendLayout();
			this.gb_target.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard
			// 
			this.wizard.Controls.Add(this.pageSourceStorage);
			this.wizard.Controls.Add(this.pageProcess);
			this.wizard.Controls.Add(this.pageTargetStorage);
			this.wizard.Controls.Add(this.btn_CopyErrors);
			this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizard.Location = new System.Drawing.Point(0, 0);
			this.wizard.Name = "wizard";
			this.wizard.Pages.AddRange(new TzWizardPage[] {
            this.pageSourceStorage,
            this.pageTargetStorage,
            this.pageProcess});
			this.wizard.Size = new System.Drawing.Size(847, 468);
			this.wizard.TabIndex = 0;
			this.wizard.UseProcessKeys = true;
			// 
			// pageSourceStorage
			// 
			this.pageSourceStorage.Controls.Add(this.gb_SelectSource);
			this.pageSourceStorage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageSourceStorage.IsFinishPage = false;
			this.pageSourceStorage.Location = new System.Drawing.Point(0, 0);
			this.pageSourceStorage.Name = "pageSourceStorage";
			this.pageSourceStorage.Size = new System.Drawing.Size(847, 420);
			this.pageSourceStorage.TabIndex = 1;
			this.pageSourceStorage.ShowFromBack += new System.EventHandler(this.pageSourceStorage_ShowFromBack);
			// 
			// gb_SelectSource
			// 
			this.gb_SelectSource.Controls.Add(this.btn_ChooseFile);
			this.gb_SelectSource.Controls.Add(this.tb_SourceFile);
			this.gb_SelectSource.Controls.Add(this.lv_SelectStorage);
			this.gb_SelectSource.Controls.Add(this.rb_FromStorage);
			this.gb_SelectSource.Controls.Add(this.rb_FromFile);
			this.gb_SelectSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gb_SelectSource.Location = new System.Drawing.Point(0, 0);
			this.gb_SelectSource.Name = "gb_SelectSource";
			this.gb_SelectSource.Size = new System.Drawing.Size(847, 420);
			this.gb_SelectSource.TabIndex = 0;
			this.gb_SelectSource.TabStop = false;
			this.gb_SelectSource.Text = "Select Source:";
			this.gb_SelectSource.TextID = 0;
			// 
			// btn_ChooseFile
			// 
			this.btn_ChooseFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_ChooseFile.BackColor = System.Drawing.SystemColors.Control;
			this.btn_ChooseFile.Location = new System.Drawing.Point(796, 52);
			this.btn_ChooseFile.Name = "btn_ChooseFile";
			this.btn_ChooseFile.Size = new System.Drawing.Size(35, 23);
			this.btn_ChooseFile.TabIndex = 4;
			this.btn_ChooseFile.Text = "...";
			this.btn_ChooseFile.TextID = 0;
			this.btn_ChooseFile.TooltipText = "";
			this.btn_ChooseFile.UseVisualStyleBackColor = false;
			this.btn_ChooseFile.Click += new System.EventHandler(this.btn_ChooseFile_Click);
			// 
			// tb_SourceFile
			// 
			this.tb_SourceFile.AllowPaste = true;
			this.tb_SourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tb_SourceFile.Location = new System.Drawing.Point(15, 54);
			this.tb_SourceFile.MaxLength = 4000;
			this.tb_SourceFile.Name = "tb_SourceFile";
			this.tb_SourceFile.Size = new System.Drawing.Size(775, 21);
			this.tb_SourceFile.TabIndex = 3;
			this.tb_SourceFile.WithTooltip = true;
			// 
			// lv_SelectStorage
			// 
			this.lv_SelectStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lv_SelectStorage.CheckBoxes = true;
			this.lv_SelectStorage.HideSelection = false;
			this.lv_SelectStorage.Location = new System.Drawing.Point(17, 118);
			this.lv_SelectStorage.Name = "lv_SelectStorage";
			this.lv_SelectStorage.Size = new System.Drawing.Size(816, 296);
			this.lv_SelectStorage.TabIndex = 2;
			this.lv_SelectStorage.UseCompatibleStateImageBehavior = false;
			this.lv_SelectStorage.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lv_SelectStorage_ItemChecked);
			// 
			// rb_FromStorage
			// 
			this.rb_FromStorage.AutoSize = true;
			this.rb_FromStorage.Location = new System.Drawing.Point(17, 81);
			this.rb_FromStorage.Name = "rb_FromStorage";
			this.rb_FromStorage.Size = new System.Drawing.Size(90, 17);
			this.rb_FromStorage.TabIndex = 1;
			this.rb_FromStorage.TabStop = true;
			this.rb_FromStorage.Text = "From Storage";
			this.rb_FromStorage.TextID = 0;
			this.rb_FromStorage.UseVisualStyleBackColor = true;
			this.rb_FromStorage.CheckedChanged += new System.EventHandler(this.rb_FromStorage_CheckedChanged);
			// 
			// rb_FromFile
			// 
			this.rb_FromFile.AutoSize = true;
			this.rb_FromFile.Location = new System.Drawing.Point(17, 22);
			this.rb_FromFile.Name = "rb_FromFile";
			this.rb_FromFile.Size = new System.Drawing.Size(68, 17);
			this.rb_FromFile.TabIndex = 0;
			this.rb_FromFile.TabStop = true;
			this.rb_FromFile.Text = "From File";
			this.rb_FromFile.TextID = 0;
			this.rb_FromFile.UseVisualStyleBackColor = true;
			this.rb_FromFile.CheckedChanged += new System.EventHandler(this.rb_FromStorage_CheckedChanged);
			// 
			// pageProcess
			// 
			this.pageProcess.Controls.Add(this.progressDocsControl);
			this.pageProcess.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageProcess.IsFinishPage = false;
			this.pageProcess.Location = new System.Drawing.Point(0, 0);
			this.pageProcess.Name = "pageProcess";
			this.pageProcess.Size = new System.Drawing.Size(847, 420);
			this.pageProcess.TabIndex = 3;
			this.pageProcess.CloseFromBack += new PelriDor.PageEventHandler(this.pageProcess_CloseFromBack);
			this.pageProcess.CloseFromNext += new PelriDor.PageEventHandler(this.pageProcess_CloseFromNext);
			this.pageProcess.ShowFromBack += new System.EventHandler(this.pageProcess_ShowFromBack);
			this.pageProcess.ShowFromNext += new System.EventHandler(this.pageProcess_ShowFromNext);
			// 
			// progressDocsControl
			// 
			this.progressDocsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressDocsControl.Location = new System.Drawing.Point(0, 0);
			this.progressDocsControl.Name = "progressDocsControl";
			this.progressDocsControl.Size = new System.Drawing.Size(847, 420);
			this.progressDocsControl.TabIndex = 0;
			// 
			// pageTargetStorage
			// 
			this.pageTargetStorage.Controls.Add(this.gb_target);
			this.pageTargetStorage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageTargetStorage.IsFinishPage = false;
			this.pageTargetStorage.Location = new System.Drawing.Point(0, 0);
			this.pageTargetStorage.Name = "pageTargetStorage";
			this.pageTargetStorage.Size = new System.Drawing.Size(847, 420);
			this.pageTargetStorage.TabIndex = 2;
			this.pageTargetStorage.ShowFromNext += new System.EventHandler(this.pageTargetStorage_ShowFromNext);
			// 
			// gb_target
			// 
			this.gb_target.Controls.Add(this.btn_SelectTarget);
			this.gb_target.Controls.Add(this.tb_TargetFilePath);
			this.gb_target.Controls.Add(this.lv_TargetStorage);
			this.gb_target.Controls.Add(this.rb_TargetStorage);
			this.gb_target.Controls.Add(this.rb_TargetFile);
			this.gb_target.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gb_target.Location = new System.Drawing.Point(0, 0);
			this.gb_target.Name = "gb_target";
			this.gb_target.Size = new System.Drawing.Size(847, 420);
			this.gb_target.TabIndex = 0;
			this.gb_target.TabStop = false;
			this.gb_target.Text = "Select Target ";
			this.gb_target.TextID = 0;
			// 
			// btn_SelectTarget
			// 
			this.btn_SelectTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_SelectTarget.BackColor = System.Drawing.SystemColors.Control;
			this.btn_SelectTarget.Location = new System.Drawing.Point(799, 52);
			this.btn_SelectTarget.Name = "btn_SelectTarget";
			this.btn_SelectTarget.Size = new System.Drawing.Size(35, 23);
			this.btn_SelectTarget.TabIndex = 9;
			this.btn_SelectTarget.Text = "...";
			this.btn_SelectTarget.TextID = 0;
			this.btn_SelectTarget.TooltipText = "";
			this.btn_SelectTarget.UseVisualStyleBackColor = false;
			this.btn_SelectTarget.Click += new System.EventHandler(this.btn_SelectTarget_Click);
			// 
			// tb_TargetFilePath
			// 
			this.tb_TargetFilePath.AllowPaste = true;
			this.tb_TargetFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tb_TargetFilePath.Location = new System.Drawing.Point(17, 54);
			this.tb_TargetFilePath.MaxLength = 4000;
			this.tb_TargetFilePath.Name = "tb_TargetFilePath";
			this.tb_TargetFilePath.Size = new System.Drawing.Size(776, 21);
			this.tb_TargetFilePath.TabIndex = 8;
			this.tb_TargetFilePath.WithTooltip = true;
			// 
			// lv_TargetStorage
			// 
			this.lv_TargetStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lv_TargetStorage.CheckBoxes = true;
			this.lv_TargetStorage.HideSelection = false;
			this.lv_TargetStorage.Location = new System.Drawing.Point(17, 116);
			this.lv_TargetStorage.Name = "lv_TargetStorage";
			this.lv_TargetStorage.Size = new System.Drawing.Size(817, 295);
			this.lv_TargetStorage.TabIndex = 7;
			this.lv_TargetStorage.UseCompatibleStateImageBehavior = false;
			this.lv_TargetStorage.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lv_TargetStorage_ItemChecked);
			// 
			// rb_TargetStorage
			// 
			this.rb_TargetStorage.AutoSize = true;
			this.rb_TargetStorage.Location = new System.Drawing.Point(17, 81);
			this.rb_TargetStorage.Name = "rb_TargetStorage";
			this.rb_TargetStorage.Size = new System.Drawing.Size(78, 17);
			this.rb_TargetStorage.TabIndex = 6;
			this.rb_TargetStorage.TabStop = true;
			this.rb_TargetStorage.Text = "To Storage";
			this.rb_TargetStorage.TextID = 0;
			this.rb_TargetStorage.UseVisualStyleBackColor = true;
			this.rb_TargetStorage.CheckedChanged += new System.EventHandler(this.rb_TargetStorage_CheckedChanged);
			// 
			// rb_TargetFile
			// 
			this.rb_TargetFile.AutoSize = true;
			this.rb_TargetFile.Location = new System.Drawing.Point(17, 22);
			this.rb_TargetFile.Name = "rb_TargetFile";
			this.rb_TargetFile.Size = new System.Drawing.Size(56, 17);
			this.rb_TargetFile.TabIndex = 5;
			this.rb_TargetFile.TabStop = true;
			this.rb_TargetFile.Text = "To File";
			this.rb_TargetFile.TextID = 0;
			this.rb_TargetFile.UseVisualStyleBackColor = true;
			this.rb_TargetFile.CheckedChanged += new System.EventHandler(this.rb_TargetStorage_CheckedChanged);
			// 
			// btn_CopyErrors
			// 
			this.btn_CopyErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))); 
			this.btn_CopyErrors.BackColor = System.Drawing.SystemColors.Control;
			this.btn_CopyErrors.Location = new System.Drawing.Point(18, 434);
			this.btn_CopyErrors.Name = "btn_CopyErrors";
			this.btn_CopyErrors.Size = new System.Drawing.Size(137, 23);
			this.btn_CopyErrors.TabIndex = 4;
			this.btn_CopyErrors.Text = "Copy errors";
			this.btn_CopyErrors.TextID = 0;
			this.btn_CopyErrors.TooltipText = "";
			this.btn_CopyErrors.UseVisualStyleBackColor = false;
			this.btn_CopyErrors.Visible = false;
			this.btn_CopyErrors.Click += new System.EventHandler(this.btn_CopyErrors_Click);
			// 
			// FormDMSMigration
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(847, 468);
			this.Controls.Add(this.wizard);
			this.MinimumSize = new System.Drawing.Size(480, 320);
			this.Name = "FormDMSMigration";
			this.Text = "FormDMSMigration";
			this.wizard.ResumeLayout(false);
			this.pageSourceStorage.ResumeLayout(false);
			this.gb_SelectSource.ResumeLayout(false);
			this.gb_SelectSource.PerformLayout();
			this.pageProcess.ResumeLayout(false);
			this.pageTargetStorage.ResumeLayout(false);
			this.gb_target.ResumeLayout(false);
			this.gb_target.PerformLayout();
			this.ResumeLayout(false);

		}

		private TzWizard wizard;
		private TzWizardPage pageSourceStorage;
		private TzGroupBox gb_SelectSource;
		private TzRadioButton rb_FromFile;
		private TzWizardPage pageTargetStorage;
		private TzButton btn_ChooseFile;
		private TzTextBox tb_SourceFile;
		private ListView lv_SelectStorage;
		private TzRadioButton rb_FromStorage;
		private TzGroupBox gb_target;
		private TzButton btn_SelectTarget;
		private TzTextBox tb_TargetFilePath;
		/// <summary>
		/// Uses the extended list view because target rows can host embedded Create buttons in
		/// column 0.
		/// </summary>
		private TzListViewEx lv_TargetStorage;
		private TzRadioButton rb_TargetStorage;
		private TzRadioButton rb_TargetFile;
		/// <summary>
		/// Finish page, set in pageProcess_ShowFromNext; entering it going forward runs the
		/// migration or synchronisation.
		/// </summary>
		private TzWizardPage pageProcess;
		private TelbeNix.ProgressDocsControl progressDocsControl;
		private TzButton btn_CopyErrors;
		#endregion
	}
}
