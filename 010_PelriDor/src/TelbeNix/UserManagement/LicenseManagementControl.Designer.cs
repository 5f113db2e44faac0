using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;
using IxtaVik;
using IxtaVik.Shared.Helpers;
using System.Runtime.CompilerServices;

namespace TelbeNix.UserManagement
{
	public class LicenseManagementControl : UserControl
	{
		#region Конструкторы и инициализация

		#region Конструктор по умолчанию
		public LicenseManagementControl()
		{
			InitializeComponent();

			if (DesignMode)
				return;

			#region Установка атрибутов на контролы с пакета Obbenix

			grid_CompanyLicense.BeginUpdate();

            grid_CompanyLicense.AllowDelete = true;
			grid_CompanyLicense.ConfirmDelete = true;
			grid_CompanyLicense.BeforeRowsDeleted += grid_CompanyLicense_BeforeRowsDeleted;
			grid_CompanyLicense.MouseDoubleClicked += grid_CompanyLicense_MouseDoubleClicked;

			TzColumn column;
            column = new TzColumn("license", "License");
			column.Width = 80;
			column.AllowResize = true;
			column.AllowEdit = false;
			column.CaptionID = 200143;
            grid_CompanyLicense.Columns.Add(column);

            column = new TzColumn("licenseCode", "License Code");
            column.Width = 80;
            column.AllowResize = true;
            column.AllowEdit = false;
            column.CaptionID = 200154;
            grid_CompanyLicense.Columns.Add(column);

            column = new TzColumn("companyName", "Company Name");
            column.Width = 120;
			column.AllowEdit = false;
            column.AllowResize = true;
            column.CaptionID = 200144;
			grid_CompanyLicense.Columns.Add(column);

            column = new TzColumn("licensedUsers", "Licensed Users");
			column.Width = 80;
			column.AllowResize = true;
			column.AllowEdit = false;
			column.CaptionID = 200145;
			grid_CompanyLicense.Columns.Add(column);

			TzGridNumberEdit countEdit = new TzGridNumberEdit();
			countEdit.InputType = TzInputType.NonNegative;

			column = new TzColumn("usedLicenses", "Used Licenses");
			column.Width = 80;
			column.AllowResize = true;
			column.AllowEdit = false;
			column.EditControl = countEdit;
			column.CaptionID = 200146;
			grid_CompanyLicense.Columns.Add(column);

            column = new TzColumn("freeLicenses", "Free Licenses");
            column.Width = 80;
            column.AllowResize = true;
            column.AllowEdit = false;
            column.EditControl = countEdit;
            column.CaptionID = 200147;
            grid_CompanyLicense.Columns.Add(column);

            column = new TzColumn("date", "Date");
			column.Width = 70;
            column.AllowResize = true;
            column.AllowEdit = false;
			column.EditControl = new TzGridDatePicker();
			column.CaptionID = 200148;
			grid_CompanyLicense.Columns.Add(column);

			grid_CompanyLicense.EndUpdate();

            TzMenuItem miUpdLicense = new TzMenuItem("Update License", new EventHandler(mi_UpdateLicense_Click));
            miUpdLicense.TextID = 200149;
            grid_CompanyLicense.AddMenuItem(miUpdLicense, TzContextMenuItemEnabled.OnRow);

            TzMenuItem miRenameLicense = new TzMenuItem("Rename License", new EventHandler(mi_RenameLicense_Click));
            miRenameLicense.TextID = 200156;
            grid_CompanyLicense.AddMenuItem(miRenameLicense, TzContextMenuItemEnabled.OnRow);

            #endregion

            #region Локализация контролов

            tsb_NewLicense.TextID = 200142;
            tsb_UpdateAllLicenses.TextID = 200158;
			tsl_BaseLicenseKey.TextID = 200162;
            #endregion

        }
		#endregion

		#endregion

		#region Приватные методы

		#region Обновление данных

		public void RefreshData(TzBaseClientManager manager)
		{
			_manager = manager;
            
			using (TzQuery inputQuery = new TzQuery(this, TzCommands.COMMAND_GET_LICENCE_COMPANY_LIST))
			{
				using (TzQuery readQuery = _manager.ProcessQuery(inputQuery))
				{
					if (readQuery.Result == TzCommandError.Ok)
						FillCompanyLicenses(readQuery);
				}
			}
		}

		private void FillCompanyLicenses(TzQuery readQuery)
		{
			DataTable table = readQuery.DS.Tables["CompanyLicense"];

			string selectedLicName = "";
			if (grid_CompanyLicense.SelectedRow != null)
				selectedLicName = (string)grid_CompanyLicense.SelectedRow["license"].Value;

			TzRow selectedRow = null;
			grid_CompanyLicense.Rows.Clear();

			List<TzRow> rows = new List<TzRow>();
			foreach (DataRow row in table.Rows)
			{
				TzCompanyLicenseInfo cl_info = new TzCompanyLicenseInfo();
				cl_info.Import(table, row);

				TzRow gridRow = grid_CompanyLicense.NewRow();

                gridRow["license"].Value = cl_info["licenseName"].StringTrimValue;
                gridRow["licenseCode"].Value = cl_info["licenseCode"].StringTrimValue;
				gridRow["companyName"].Value = cl_info["companyName"].StringTrimValue;
				gridRow["licensedUsers"].Value = cl_info["usersCount"].IntValue;
				gridRow["usedLicenses"].Value = cl_info["usedUsers"].IntValue;
                gridRow["freeLicenses"].Value = cl_info["freeUsers"].IntValue;
                gridRow["date"].Value = cl_info["expirationDate"].DateTimeValue;

                if (cl_info["expirationDate"].DateTimeValue == DateTime.MaxValue)
                    gridRow["date"].Visible = false;

                gridRow.Tag = cl_info;

				if (cl_info["isActive"].BooleanValue == false)
					gridRow["licenseCode"].ForeColor = Color.Red;

				if (selectedLicName != "" && selectedLicName == cl_info["licenseName"].StringTrimValue)
					selectedRow = gridRow;

				rows.Add(gridRow);
			}

			grid_CompanyLicense.Rows.AddRange(rows);

			if (selectedRow != null)
				grid_CompanyLicense.SelectedRow = selectedRow;

            table = readQuery.DS.Tables["LicenseInfo"];
            string licenseXml = Convert.ToString(table.Rows[0]["licenseXML"]);

            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            xml.LoadXml(licenseXml);

            tb_licenseKey.Text = NodeValue("/license/installation/licensekey", xml);
            
            CheckCompanyLicensesForDuplication();
		}

        private string NodeValue(string path, System.Xml.XmlDocument xml)
        {
            string value = String.Empty;
            System.Xml.XmlNode node = xml.SelectSingleNode(path);
            if (node != null)
                value = node.InnerText;

            return value;
        }

        private void CheckCompanyLicensesForDuplication()
        {
            var newLockCodeDictionary = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            newLockCodeDictionary.Add(TzLicenseManager.LicenseInstance.InstallCode);
            foreach (TzRow row in grid_CompanyLicense.Rows)
            {
                string newLockCode = ((string)row["licenseCode"].Value).ToLower();
                if (newLockCodeDictionary.Contains(newLockCode))
                {
                    MessageBox.Show(this, TzLocalization.CreateText(501431, "There are company licenses with same license code. Please remove duplication"), 
                        TzLocalization.CreateText(520040, "Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                }

                newLockCodeDictionary.Add(newLockCode);
            }
        }

		#endregion Обновление данных

		#region Обновление лицензии
	    private string SetLicense(string licenseName, bool isNew, TzRow gridRow = null, bool byDialog = true)
		{
		    var logMessage = string.Empty;

            int hwnd = Handle.ToInt32();

            using (TzQuery inputQuery = new TzQuery(this, TzCommands.COMMAND_GET_LICENSER_INFO))
			{
				DataTable dt = inputQuery.DS.Tables.Add("LicenseInfo");
				dt.Columns.Add("companyName", typeof(string));

				DataRow dr = dt.NewRow();
				dr["companyName"] = licenseName;

				dt.Rows.Add(dr);

				using (TzQuery readQuery = _manager.ProcessQuery(inputQuery))
				{
                    if (readQuery.Result != TzCommandError.Ok)
                    {
                        return logMessage;
                    }

					dt = readQuery.DS.Tables["LicenseInfo"];

					dr = dt.Rows[0];
                    string connString = Convert.ToString(dr["connectionString"]);
					string xmlBefore = Convert.ToString(dr["licenseXML"]);
					string xmlAfter = string.Empty;

					int retCode = 0;

					using (Obbenix.License.LicenseService service = new Obbenix.License.LicenseService())
					{
						retCode = byDialog
							? service.GetLicenseDataByDialog(hwnd, ref connString, ref xmlBefore, ref xmlAfter)
							: service.GetLicenseDataFromWeb(hwnd, ref connString, ref xmlBefore, ref xmlAfter);

                        if (retCode != 0 && retCode != 1 && retCode != 2)
                        {
                            LicenseUtils.ShowLicenseErrorMessage(service, FindForm());
                        }

						if (retCode == 0)
						{
							using (TzQuery setQuery = new TzQuery(this, TzCommands.COMMAND_SET_LICENSER_INFO))
							{
								dt = setQuery.DS.Tables.Add("LicenseInfo");
								dt.Columns.Add("licenseXML", typeof(string));
								dt.Columns.Add("companyName", typeof(string));

								dr = dt.NewRow();
								dr["licenseXML"] = xmlAfter;
								dr["companyName"] = licenseName;

								dt.Rows.Add(dr);

								using (TzQuery queryResult = _manager.ProcessQuery(setQuery))
								{
									if (queryResult.Result == TzCommandError.Ok)
									{
										dt = queryResult.DS.Tables["CompanyLicense"];

										dr = dt.Rows[0];
										TzCompanyLicenseInfo cl_info = new TzCompanyLicenseInfo();
										cl_info.Import(dt, dr);

										if (isNew)
											gridRow = grid_CompanyLicense.NewRow();

										gridRow["license"].Value = cl_info["licenseName"].StringTrimValue;
										gridRow["licenseCode"].Value = cl_info["licenseCode"].StringTrimValue;
                                        gridRow["companyName"].Value = cl_info["companyName"].StringTrimValue;
										gridRow["licensedUsers"].Value = cl_info["usersCount"].IntValue;
										gridRow["usedLicenses"].Value = cl_info["usedUsers"].IntValue;
                                        gridRow["freeLicenses"].Value = cl_info["freeUsers"].IntValue;
                                        gridRow["date"].Value = cl_info["date"].DateTimeValue;

										gridRow.Tag = cl_info;
										if (isNew)
											grid_CompanyLicense.Rows.Add(gridRow);

                                        logMessage = TzLocalization.CreateText(200159, "License {0} updated succesfully", licenseName);

                                        CheckCompanyLicensesForDuplication();
									}
                                    else
                                    {
                                        logMessage = TzLocalization.CreateText(200160, "Error saving license {0} info to server", licenseName);
                                    }
								}
							}
                        }
                        else
                        {
                            logMessage = TzLocalization.CreateText(200161, "Error updating license {0}", licenseName);
                        }
					}
				}
			}

		    return logMessage;
		}
		#endregion Обновление лицензии

		#region Удаление лицензии

		private void grid_CompanyLicense_BeforeRowsDeleted(GridRowsEventArgs args, TzRow[] rows)
		{
			using (TzQuery inputQuery = new TzQuery(this, TzCommands.COMMAND_DELETE_LICENSE))
			{
				DataTable dt = inputQuery.DS.Tables.Add("LicenseInfo");
				dt.Columns.Add("companyName", typeof(string));

				foreach (TzRow row in grid_CompanyLicense.SelectedRows)
				{
					TzCompanyLicenseInfo cl_info = grid_CompanyLicense.SelectedRow.Tag as TzCompanyLicenseInfo;

					dt.Rows.Add(new string[] { cl_info["licenseName"].StringTrimValue });
				}

				using (TzQuery readQuery = _manager.ProcessQuery(inputQuery))
				{
					if (readQuery.Result != TzCommandError.Ok)
						args.Cancel = true;
				}
			}
		}

		#endregion Удаление лицензии

		#region Редактирование лицензии

		private void grid_CompanyLicense_MouseDoubleClicked(object sender, EventArgs e)
		{
			if (grid_CompanyLicense.SelectedRow == null)
				return;

			TzCompanyLicenseInfo cl_info = grid_CompanyLicense.SelectedRow.Tag as TzCompanyLicenseInfo;

			using (TzFormLicenseInfo licenseInfo = new TzFormLicenseInfo(_manager, cl_info["licenseName"].StringTrimValue))
				licenseInfo.ShowDialog();
		}

		private void mi_RenameLicense_Click(object sender, EventArgs args)
		{
			if (grid_CompanyLicense.SelectedRow == null)
				return;

			TzCompanyLicenseInfo cl_info = grid_CompanyLicense.SelectedRow.Tag as TzCompanyLicenseInfo;
			string oldCompanyName = cl_info["licenseName"].StringTrimValue;

			List<string> lic_list = new List<string>();
			foreach (TzRow row in grid_CompanyLicense.Rows)
				lic_list.Add(((string)row["license"].Value).ToLower());

			using (TzFormCompanyLicenseName formLicNameEdit = new TzFormCompanyLicenseName(lic_list, true))
			{
				if (formLicNameEdit.ShowDialog() == DialogResult.OK)
				{
                    string newLicenseName = formLicNameEdit.LicenseName;

                    using (TzQuery inputQuery = new TzQuery(this, TzCommands.COMMAND_SET_LICENSER_INFO))
					{
						DataTable dt = inputQuery.DS.Tables.Add("LicenseInfo");
						dt.Columns.Add("companyName", typeof(string));
						dt.Columns.Add("newCompanyName", typeof(string));

						DataRow dr = dt.NewRow();
						dr["companyName"] = oldCompanyName;
						dr["newCompanyName"] = newLicenseName;

						dt.Rows.Add(dr);

						using (TzQuery readQuery = _manager.ProcessQuery(inputQuery))
						{
                            if (readQuery.Result == TzCommandError.Ok)
                            {
                                grid_CompanyLicense.BeginUpdate();
                                cl_info["licenseName"].Value = newLicenseName;
                                grid_CompanyLicense.SelectedRow["license"].Value = newLicenseName;
                                grid_CompanyLicense.EndUpdate();
                            }
						}
					}
				}
			}
		}

		private void mi_UpdateLicense_Click(object sender, EventArgs args)
		{
			if (grid_CompanyLicense.SelectedRow == null)
				return;

			TzCompanyLicenseInfo cl_info = grid_CompanyLicense.SelectedRow.Tag as TzCompanyLicenseInfo;

		    SetLicense(cl_info["licenseName"].StringTrimValue, false, grid_CompanyLicense.SelectedRow);
		}

		private void tsb_NewLicense_Click(object sender, EventArgs e)
		{
			List<string> lic_list = new List<string>();
			foreach (TzRow row in grid_CompanyLicense.Rows)
				lic_list.Add(((string)row["license"].Value).ToLower());

			using (TzFormCompanyLicenseName formLicNameEdit = new TzFormCompanyLicenseName(lic_list, false))
			{
				if (formLicNameEdit.ShowDialog() == DialogResult.OK)
					SetLicense(formLicNameEdit.LicenseName, true);
			}
		}

		#endregion Редактирование лицензии

		#region Обновление семейства лицензий
		private void tsb_UpdateAllLicenses_Click(object sender, EventArgs e)
        {
            if(grid_CompanyLicense.Rows.Count == 0)
                return;

            List<string> logMessages = new List<string>();
            foreach (TzRow row in grid_CompanyLicense.Rows)
			{
				TzCompanyLicenseInfo cl_info = row.Tag as TzCompanyLicenseInfo;

                logMessages.Add(SetLicense(cl_info["licenseName"].StringTrimValue, false, row, false));
			}

		    TextWriter tw = null;
            var logFile = string.Format("{0}\\{1}.log", TzTypesSettings.GetTempDirectory(), "log");
		    try
		    {
                // create a writer and open the file
                tw = File.CreateText(logFile);

                foreach (string logMessage in logMessages)
                {
                    // write a line of text to the file
                    tw.WriteLine(logMessage);
                }
            }
		    catch
            {
            }
		    finally
            {
                if (tw != null)
                    tw.Close();
            }

            ProcessHelper.Start("notepad.exe", logFile);
		}
		#endregion Обновление семейства лицензий
		#endregion Приватные методы

	    #region Данные

	    private TzBaseClientManager _manager;

	    #endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseManagementControl));
			this.grid_CompanyLicense = new PelriDor.TzGrid();
			this.toolStrip = new PelriDor.TzToolStrip();
			this.tsb_NewLicense = new PelriDor.TzToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsl_BaseLicenseKey = new PelriDor.TzToolStripLabel();
			this.tb_licenseKey = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_UpdateAllLicenses = new PelriDor.TzToolStripButton();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid_CompanyLicense
			// 
			this.grid_CompanyLicense.ActivateFirstCellOnEnter = true;
			this.grid_CompanyLicense.AllowDelete = true;
			this.grid_CompanyLicense.AllowDrop = true;
			this.grid_CompanyLicense.AllowFiltering = false;
			this.grid_CompanyLicense.AllowMultiSelect = false;
			this.grid_CompanyLicense.BackColor = System.Drawing.Color.White;
			this.grid_CompanyLicense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grid_CompanyLicense.CanAddNewRow = false;
			this.grid_CompanyLicense.CanSearch = false;
			this.grid_CompanyLicense.ColumnBackColor = System.Drawing.Color.LightGray;
			this.grid_CompanyLicense.ConfigActive = true;
			this.grid_CompanyLicense.ConfirmDelete = false;
			this.grid_CompanyLicense.CopyCellVisibleWhenCreateNewRow = false;
			this.grid_CompanyLicense.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this.grid_CompanyLicense.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid_CompanyLicense.DoNotShowCaptionCreateNewRow = false;
			this.grid_CompanyLicense.FirstVisibleRowNumber = 0;
			this.grid_CompanyLicense.LineColor = System.Drawing.Color.LightGray;
			this.grid_CompanyLicense.Location = new System.Drawing.Point(0, 25);
			this.grid_CompanyLicense.Name = "grid_CompanyLicense";
			this.grid_CompanyLicense.ReadOnly = false;
			this.grid_CompanyLicense.RowsCount = 0;
			this.grid_CompanyLicense.RowsCountToSendRequest = 5;
			this.grid_CompanyLicense.ShowExportExcel = true;
			this.grid_CompanyLicense.Size = new System.Drawing.Size(744, 406);
			this.grid_CompanyLicense.Sortable = true;
			this.grid_CompanyLicense.TabIndex = 1;
			this.grid_CompanyLicense.UnFocusedSelectedColor = System.Drawing.Color.Gray;
			this.grid_CompanyLicense.VirtualSorting = false;
			// 
			// toolStrip
			// 
			this.toolStrip.ConfigActive = true;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsb_NewLicense,
				this.toolStripSeparator1,
				this.tsl_BaseLicenseKey,
				this.tb_licenseKey,
				this.toolStripSeparator2,
				this.tsb_UpdateAllLicenses});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "tzToolStrip1";
			this.toolStrip.Size = new System.Drawing.Size(744, 25);
			this.toolStrip.TabIndex = 14;
			this.toolStrip.Text = "tzToolStrip1";
			this.toolStrip.TextID = -1;
			// 
			// tsb_NewLicense
			// 
			this.tsb_NewLicense.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsb_NewLicense.Image = ((System.Drawing.Image)(resources.GetObject("tsb_NewLicense.Image")));
			this.tsb_NewLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_NewLicense.Name = "tsb_NewLicense";
			this.tsb_NewLicense.Size = new System.Drawing.Size(74, 22);
			this.tsb_NewLicense.Text = "New license";
			this.tsb_NewLicense.TextID = -1;
			this.tsb_NewLicense.UseSelfToolTip = false;
			this.tsb_NewLicense.Click += new System.EventHandler(this.tsb_NewLicense_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsl_BaseLicenseKey
			// 
			this.tsl_BaseLicenseKey.Name = "tsl_BaseLicenseKey";
			this.tsl_BaseLicenseKey.Size = new System.Drawing.Size(91, 22);
			this.tsl_BaseLicenseKey.Text = "Base license key";
			this.tsl_BaseLicenseKey.TextID = -1;
			// 
			// tb_licenseKey
			// 
			this.tb_licenseKey.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.tb_licenseKey.Name = "tb_licenseKey";
			this.tb_licenseKey.ReadOnly = true;
			this.tb_licenseKey.Size = new System.Drawing.Size(100, 25);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// tsb_UpdateAllLicenses
			// 
			this.tsb_UpdateAllLicenses.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsb_UpdateAllLicenses.Image = ((System.Drawing.Image)(resources.GetObject("tsb_UpdateAllLicenses.Image")));
			this.tsb_UpdateAllLicenses.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_UpdateAllLicenses.Name = "tsb_UpdateAllLicenses";
			this.tsb_UpdateAllLicenses.Size = new System.Drawing.Size(108, 22);
			this.tsb_UpdateAllLicenses.Text = "Update all licenses";
			this.tsb_UpdateAllLicenses.TextID = -1;
			this.tsb_UpdateAllLicenses.UseSelfToolTip = false;
			this.tsb_UpdateAllLicenses.Click += new System.EventHandler(this.tsb_UpdateAllLicenses_Click);
			// 
			// LicenseManagementControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grid_CompanyLicense);
			this.Controls.Add(this.toolStrip);
			this.Name = "LicenseManagementControl";
			this.Size = new System.Drawing.Size(744, 431);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private PelriDor.TzGrid grid_CompanyLicense;
		private PelriDor.TzToolStrip toolStrip;
		private PelriDor.TzToolStripButton tsb_NewLicense;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private PelriDor.TzToolStripLabel tsl_BaseLicenseKey;
		private System.Windows.Forms.ToolStripTextBox tb_licenseKey;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private PelriDor.TzToolStripButton tsb_UpdateAllLicenses;
	}
}
