/*
 * A Windows Forms control that asks a query manager for the server license, parses the returned
 * XML, and shows it in read-only text boxes and a tree. ShowLicenseInfo sends a GetServerLicense
 * query, optionally carrying a company name, and loads licenseXML from the first row of the
 * LicenseInfo table. It then fills the key, code, computer name, emergency and validity fields. It
 * builds the tree by walking AddMode, AddProduct, AddModul and AddVersion with check false, using
 * ht_Versions and list_nodes, which it creates before the walk and clears after it. The manager
 * field must be set before ShowLicenseInfo runs, and both toolbar buttons hand that manager to
 * LicenseUtils.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using PelriDor;
using Obbenix.Fa.Communication.ComTopServices;

namespace IxtaVik
{
	public class TzControlLicenseInfo : System.Windows.Forms.UserControl
	{
		private PelriDor.TzTextBox tb_regInstallationCode;
		private PelriDor.TzLabel lbl_regInstallationCode;
		private PelriDor.TzTextBox tb_ComputerName;
		private PelriDor.TzLabel lbl_ComputerName;
		private PelriDor.TzTextBox tb_EmergencyMode;
		private PelriDor.TzTextBox tb_LicenseValid;
		private PelriDor.TzTextBox tb_installationCode;
		private PelriDor.TzTextBox tb_licenseKey;
		private PelriDor.TzLabel lbl_EmergencyMode;
		private PelriDor.TzLabel lbl_LicenseValid;
		private PelriDor.TzLabel lbl_installationCode;
		private System.Windows.Forms.TreeView tv_Modes;
		private PelriDor.TzLabel lbl_licenseKey;
		private TzLocalizationString str_Version;
		private TzLocalizationString str_LicenseCount;
		private TzLocalizationString str_ErrorLoading;
		private TzLocalizationString str_Active;
		private TzLocalizationString str_Code;
		private TzLocalizationString str_InActive;
		private TzLocalizationString str_Yes;
		private TzLocalizationString str_No;
		/// <summary>
		/// Replaced by a fresh document on each Ok query, before parsing, so a parse failure leaves
		/// it empty rather than holding the previous license.
		/// </summary>
		private System.Xml.XmlDocument xmlServerLicense;
		/// <summary>
		/// Holds nodes recorded when the tree walk runs with check true; CheckNodeEnabled greys out
		/// every node that is missing from it.
		/// </summary>
		private System.Collections.ArrayList list_nodes;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		/// <summary>
		/// Maps a module tree node to the "major.minor" texts added under it, in the same order as
		/// its child nodes, so an index in the list is also the index of that version node.
		/// </summary>
		private Hashtable ht_Versions;
		private TzToolStrip toolStrip;
		private TzToolStripButton tsb_UpdateLicense;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private TzToolStripButton tsb_LicenseEmergency;
	
		/// <summary>
		/// Must be assigned before ShowLicenseInfo; it is dereferenced there without a null check.
		/// </summary>
		public IQueryManager manager;
		/// <summary>
		/// Keeps the last value passed to ShowLicenseInfo, possibly null, for the update button.
		/// </summary>
		private string _companyName = string.Empty;

	
		public TzControlLicenseInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// These are created after InitializeComponent so that Localization, called next, can
			// give them their IDs.
			str_Active = new TzLocalizationString("Active");
			str_Code = new TzLocalizationString("code");
			str_ErrorLoading = new TzLocalizationString("Error loading license");
			str_InActive = new TzLocalizationString("Inactive");
			str_LicenseCount = new TzLocalizationString("License Count");
			str_No = new TzLocalizationString("No");
			str_Version = new TzLocalizationString("Version");
			str_Yes = new TzLocalizationString("Yes");
			Localization();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Each string is nulled after disposal, so a repeated Dispose call skips it.
			if (str_Active != null) { str_Active.Dispose(); str_Active = null; }
			if (str_Code != null) { str_Code.Dispose(); str_Code = null; }
			if (str_ErrorLoading != null) { str_ErrorLoading.Dispose(); str_ErrorLoading = null; }
			if (str_InActive != null) { str_InActive.Dispose(); str_InActive = null; }
			if (str_LicenseCount != null) { str_LicenseCount.Dispose(); str_LicenseCount = null; }
			if (str_No != null) { str_No.Dispose(); str_No = null; }
			if (str_Version != null) { str_Version.Dispose(); str_Version = null; }
			if (str_Yes != null) { str_Yes.Dispose(); str_Yes = null; }
			base.Dispose( disposing );
		}

		public void ShowLicenseInfo()
		{
			// A null name sends the query without any LicenseInfo table.
			this.ShowLicenseInfo(null);
		}
		/// <summary>
		/// Zeigt Lizenzinformationen an
		/// </summary>
		public void ShowLicenseInfo(string license)
		{
			// Stored before the query runs, so the update button uses this name even when loading
			// fails.
			this._companyName = license;
			using (TzQuery temp_Query = new TzQuery(this, TzCommand.GetServerLicense))
			{
				// Only a non-empty name adds a one-row LicenseInfo table with a companyName
				// column.
				if (!string.IsNullOrEmpty(license))
				{
					DataTable temp_DataTable = temp_Query.DS.Tables.Add("LicenseInfo");
					temp_DataTable.Columns.Add("companyName", typeof(string));

					DataRow temp_DataRow = temp_DataTable.NewRow();
					temp_DataRow["companyName"] = license;
					temp_DataTable.Rows.Add(temp_DataRow);
				}
			
				// Any result other than Ok leaves every field and the tree unchanged and shows no
				// message.
				using (TzQuery temp_Query2 = manager.ProcessQuery(temp_Query, true, null))
				{
					if (temp_Query2.Result == TzCommandError.Ok)
					{				
						try
						{
							// A missing table, row or column, or malformed XML, throws here; the
							// catch shows the message and returns before any field or the tree is
							// touched.
							this.xmlServerLicense = new System.Xml.XmlDocument();
							this.xmlServerLicense.LoadXml(temp_Query2.DS.Tables["LicenseInfo"].Rows[0]["licenseXML"].ToString());
						}
						catch (Exception e)
						{
							MessageBox.Show(this, e.Message, str_ErrorLoading.Text);
							return;
						}
						XmlDocument xDoc = this.xmlServerLicense;
						
						// NodeValue yields an empty string for an absent element, so a missing
						// value blanks its box instead of throwing.
						this.tb_licenseKey.Text = NodeValue("/license/installation/licensekey", xDoc);
						this.tb_installationCode.Text = NodeValue("/license/status/currentinstallationcode", xDoc);
						this.tb_regInstallationCode.Text = NodeValue("/license/installation/installationcode", xDoc);
						this.tb_ComputerName.Text = NodeValue("/license/network/server/computername", xDoc);

						// Only the exact text "1" counts as active; a missing element or any other
						// value shows Inactive.
						if (NodeValue("/license/status/emergencymode/active", xDoc) == "1")
						{
							double vTill = 0;
							string _gueltigkeit = string.Empty;
							// The till value is read as an OLE Automation date; if it is missing
							// or unparsable, the date suffix stays empty and is omitted.
							if (double.TryParse(NodeValue("/license/status/emergencymode/till", xDoc), out vTill))
							{
								_gueltigkeit = (DateTime.FromOADate(vTill)).ToShortDateString();
							}
							this.tb_EmergencyMode.Text =  str_Active.Text + " (" + str_Code.Text + ": " + NodeValue("/license/emergency/emergencycode", xDoc) + ")" + _gueltigkeit;
						}
						else
						{
							this.tb_EmergencyMode.Text = str_InActive.Text;
						}
						if (NodeValue("/license/status/validinstallation", xDoc) == "1")
						{
							this.tb_LicenseValid.Text = str_Yes.Text;
						}
						else
						{
							this.tb_LicenseValid.Text = str_No.Text;
						}
					
						// Redraw is suspended while the tree is cleared and rebuilt, and the
						// helper collections are recreated on every call.
						tv_Modes.BeginUpdate();

						tv_Modes.Nodes.Clear();
						ht_Versions = new Hashtable();
						list_nodes = new ArrayList();

						XmlNode modesNode = this.xmlServerLicense.SelectSingleNode("/license/productgroups");
						if (modesNode != null)
						{
							// Every child of productgroups, whatever its node type, is passed to
							// AddMode and becomes a root node.
							modesNode = modesNode.FirstChild;
							for (;modesNode != null; modesNode = modesNode.NextSibling)
							{
								AddMode(modesNode, false);
							}
						
						}
						tv_Modes.ExpandAll();
						if (tv_Modes.Nodes.Count > 0)
						{
							tv_Modes.SelectedNode = tv_Modes.Nodes[0];
							tv_Modes.SelectedNode.EnsureVisible();
						}
						tv_Modes.EndUpdate();

						// The helpers are needed only during the build; ht_Versions stays null
						// until the next call.
						list_nodes.Clear();
						ht_Versions.Clear();
						ht_Versions = null;
					}
				}
			}
		}

		/// <summary>
		/// This must run after InitializeComponent, because the designer sets TextID to 0 or -1 and
		/// would overwrite these IDs.
		/// </summary>
		private void Localization()
		{

			// TzLabel
			this.lbl_EmergencyMode.TextID = 262502;
			this.lbl_installationCode.TextID = 262503;
			this.lbl_regInstallationCode.TextID = 262512;
			this.lbl_licenseKey.TextID = 262504;
			this.lbl_LicenseValid.TextID = 262505;
			this.lbl_ComputerName.TextID = 200129;

			// TzLocalize
			this.str_Active.LocalizationID = 262506;
			this.str_Code.LocalizationID = 262507;
			this.str_ErrorLoading.LocalizationID = 262508;
			this.str_InActive.LocalizationID = 262509;
			this.str_LicenseCount.LocalizationID = 262510;
			this.str_No.LocalizationID = 262511;
			this.str_Version.LocalizationID = 262513;
			this.str_Yes.LocalizationID = 262514;

			// TzToolStripButton
			tsb_UpdateLicense.TextID = 284140;
			tsb_LicenseEmergency.TextID = 284142;
		}

		private void CheckNodeEnabled(System.Windows.Forms.TreeNode node, bool toDisable)
		{
			// The flag is ORed downward, so once a node is greyed, all of its descendants are
			// greyed too; no colour is ever restored.
			toDisable = toDisable || (!(this.list_nodes.Contains(node)));
			if (toDisable) node.ForeColor = Color.LightGray;
			foreach (TreeNode _childNode in node.Nodes)
			{
				this.CheckNodeEnabled(_childNode, toDisable);
			}
		}

		/// <summary>
		/// Returns InnerText from an absolute path, whereas GetValue returns InnerXml from a
		/// relative path, so a name stored as "A&amp;amp;B" stays "A&amp;amp;B" there.
		/// </summary>
		private string NodeValue(string path, XmlDocument xml)
		{
			string _value = string.Empty;
			XmlNode node = xml.SelectSingleNode(path);
			if (node != null)
			{
				_value = node.InnerText;
			}
			return _value;
		}
		private string GetValue(XmlNode node, string path)
		{
			string _value = string.Empty;
			node = node.SelectSingleNode(path);
			if (node != null)
			{
				_value = node.InnerXml;
			}
			return _value;
		}
		/// <summary>
		/// Matches the first direct child whose text is exactly equal, case-sensitively; a null
		/// parent searches the root nodes.
		/// </summary>
		private TreeNode FindTreeNode(TreeNode parent, string value)
		{
			if (parent != null)
			{
				foreach (TreeNode _childNode in parent.Nodes)
				{
					if (_childNode.Text.Equals(value))
					{
						return _childNode;
					}
				}
			}
			else
			{
				foreach (TreeNode _childNode in tv_Modes.Nodes)
				{
					if (_childNode.Text.Equals(value))
					{
						return _childNode;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Compares the numbers stored in Tag; a null Tag converts to 0, and a null parent returns
		/// null without searching the roots.
		/// </summary>
		private TreeNode FindTreeNode(TreeNode parent, int value)
		{
			if (parent != null)
			{
				foreach (TreeNode _childNode in parent.Nodes)
				{
					if (Convert.ToInt32(_childNode.Tag) == value)
					{
						return _childNode;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// With check false, a new root is always added, even when one with the same name already
		/// exists; with check true, only an existing root is reused and recorded.
		/// </summary>
		private void AddMode(XmlNode node, bool check)
		{
			string name =  GetValue(node, "name");
			if (check)
			{
				if (FindTreeNode(null, name) == null)
				{
					return;
				}
			}
			TreeNode treeNode = check ? FindTreeNode(null, name) : tv_Modes.Nodes.Add(name);
			if (check) this.list_nodes.Add(treeNode);

			// Only the first product is selected by name; every following sibling is then treated
			// as a product.
			XmlNode productsNode = node.SelectSingleNode("products/product");
			for (;productsNode != null; productsNode = productsNode.NextSibling)
			{
				AddProduct(treeNode, productsNode, check);
			}
		}
		private void AddProduct(TreeNode treeNode, XmlNode node, bool check)
		{
			// A missing or non-numeric nr makes Convert.ToInt32 throw FormatException, which
			// ShowLicenseInfo does not catch.
			int nr =  Convert.ToInt32(GetValue(node, "nr"));
			string name =  GetValue(node, "name");
			// For example, nr 12 and name "Base" give "12 : Base", and Tag keeps 12 for the
			// numeric lookup.
			string displayText = nr.ToString() + " : " + name;
			if (check)
			{
				if (FindTreeNode(treeNode, nr) == null)
				{
					return;
				}
			}
			TreeNode childNode = check ? FindTreeNode(treeNode, displayText) : treeNode.Nodes.Add(displayText);
			childNode.Tag = nr;
			if (check) this.list_nodes.Add(childNode);

			XmlNode moduleNode = node.SelectSingleNode("modules/module");
			for (;moduleNode != null; moduleNode = moduleNode.NextSibling)
			{
				AddModul(childNode, moduleNode, check);
			}
		}
		private void AddModul(TreeNode treeNode, XmlNode node, bool check)
		{
			int nr =  Convert.ToInt32(GetValue(node, "nr"));
			string name =  GetValue(node, "name");
			string displayText = nr.ToString() + " : " + name;
			if (check)
			{
				if (FindTreeNode(treeNode, nr) == null)
				{
					return;
				}
			}
			TreeNode childNode = check ? FindTreeNode(treeNode, displayText) : treeNode.Nodes.Add(displayText);
			childNode.Tag = nr;
			if (check) this.list_nodes.Add(childNode);

			// The first version is selected, and the NextSibling walk then takes all of its
			// siblings.
			XmlNode versionNode = node.SelectSingleNode("versions/version");
			for (;versionNode != null; versionNode = versionNode.NextSibling)
			{
				AddVersion(childNode, versionNode, check);
			}
		}
		private void AddVersion(TreeNode treeNode, XmlNode node, bool check)
		{
			TreeNode editNode;

			// Missing licensecount, major or minor attributes throw NullReferenceException.
			int licenseCount =  Convert.ToInt32(node.Attributes["licensecount"].Value);
			string versionText = node.Attributes["major"].Value + "." + node.Attributes["minor"].Value;
			// For example, major 3, minor 1 and count 5 give "Version 3.1     License Count: 5",
			// using the localized words.
			string displayText = this.str_Version.Text + " " + versionText + "     " + this.str_LicenseCount.Text + ": " +  licenseCount.ToString();
			bool found = false;

			if (check)
			{
				if (treeNode.Nodes.Count == 0)
				{
					return;
				}
				// Test ob der Knoten innerhalb der Knoten-Hierarchie höher (also zu Modulknoten) aufgetaucht ist 
				// (ansonsten traten doppelte Knoten auf, wenn Client selbst nicht PDE_View installiert hat uns jedoch auf einen Dienstklienten mit PDE_View angewiesen ist um zu funktionieren)
				ArrayList associatedVersionTexts = (ArrayList)ht_Versions[treeNode];
				// The list index equals the child index because build mode adds each text and its
				// node together.
				if (associatedVersionTexts.Contains(versionText))
				{
					editNode = (TreeNode)treeNode.Nodes[associatedVersionTexts.IndexOf(versionText)];
					int edit_licenseCount = Convert.ToInt32(editNode.Tag);
					// For example, an existing count of 5 and a new count of 10 strip the trailing
					// "5" and append "5(10)", always putting the smaller count first.
					if (edit_licenseCount != licenseCount)
					{
						string newText = editNode.Text;
						int minValue = Math.Min(edit_licenseCount, licenseCount);
						int maxValue = Math.Max(edit_licenseCount, licenseCount);
						string oldLicenseNumberString = edit_licenseCount.ToString();
						newText = newText.Remove(newText.Length - oldLicenseNumberString.Length);
						string newLicenseNumberString = minValue.ToString() + "(" + maxValue.ToString() + ")";
						newText += newLicenseNumberString;
						editNode.Text = newText;
					}
					found = true;
				}
				else
				{
					found = false;
				}
			}
			else
			{
				// Build mode records each version text against its module node, in the same order
				// as the nodes are added.
				if (!ht_Versions.ContainsKey(treeNode)) ht_Versions.Add(treeNode, new ArrayList());
				((ArrayList)ht_Versions[treeNode]).Add(versionText);
			}

			// In check mode, the first child receives the Tag and the list entry, not necessarily
			// the node matched above.
			editNode = check ? treeNode.Nodes[0] : treeNode.Nodes.Add(displayText);
			editNode.Tag = licenseCount;
			if (check & (found)) this.list_nodes.Add(editNode);
		}

		private void tsb_UpdateLicense_Click(object sender, EventArgs e)
		{
			// Passes the owning form, the manager and the last company name, which may be null.
			LicenseUtils.LicenseUpdate(this.FindForm(),
				this.manager,
				TzGetLicenseType.License,
				this._companyName);
		}

		private void tsb_LicenseEmergency_Click(object sender, EventArgs e)
		{
			LicenseUtils.LicenseEmergency(this.FindForm(),
				this.manager);
		}

		#region Code generated by the designer
		/// <summary>
		/// The tree is added first, so the docking pass lays out the tool strip at the top and the
		/// 3x5 table at the bottom, and the Fill-docked tree takes the remaining space.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzControlLicenseInfo));
			this.tv_Modes = new System.Windows.Forms.TreeView();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lbl_licenseKey = new PelriDor.TzLabel();
			this.lbl_ComputerName = new PelriDor.TzLabel();
			this.tb_regInstallationCode = new PelriDor.TzTextBox();
			this.lbl_installationCode = new PelriDor.TzLabel();
			this.tb_EmergencyMode = new PelriDor.TzTextBox();
			this.lbl_regInstallationCode = new PelriDor.TzLabel();
			this.tb_LicenseValid = new PelriDor.TzTextBox();
			this.tb_licenseKey = new PelriDor.TzTextBox();
			this.tb_ComputerName = new PelriDor.TzTextBox();
			this.tb_installationCode = new PelriDor.TzTextBox();
			this.lbl_EmergencyMode = new PelriDor.TzLabel();
			this.lbl_LicenseValid = new PelriDor.TzLabel();
			this.toolStrip = new PelriDor.TzToolStrip();
			this.tsb_UpdateLicense = new PelriDor.TzToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_LicenseEmergency = new PelriDor.TzToolStripButton();
			this.tableLayoutPanel.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// tv_Modes
			// 
			this.tv_Modes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tv_Modes.Location = new System.Drawing.Point(0, 25);
			this.tv_Modes.Name = "tv_Modes";
			this.tv_Modes.Size = new System.Drawing.Size(560, 221);
			this.tv_Modes.TabIndex = 26;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 5;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.lbl_licenseKey, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.lbl_ComputerName, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.tb_regInstallationCode, 3, 2);
			this.tableLayoutPanel.Controls.Add(this.lbl_installationCode, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.tb_EmergencyMode, 3, 1);
			this.tableLayoutPanel.Controls.Add(this.lbl_regInstallationCode, 2, 2);
			this.tableLayoutPanel.Controls.Add(this.tb_LicenseValid, 3, 0);
			this.tableLayoutPanel.Controls.Add(this.tb_licenseKey, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.tb_ComputerName, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.tb_installationCode, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.lbl_EmergencyMode, 2, 1);
			this.tableLayoutPanel.Controls.Add(this.lbl_LicenseValid, 2, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 246);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 3;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(560, 74);
			this.tableLayoutPanel.TabIndex = 27;
			// 
			// lbl_licenseKey
			// 
			this.lbl_licenseKey.AutoEllipsis = true;
			this.lbl_licenseKey.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_licenseKey.Location = new System.Drawing.Point(3, 0);
			this.lbl_licenseKey.Name = "lbl_licenseKey";
			this.lbl_licenseKey.Size = new System.Drawing.Size(174, 24);
			this.lbl_licenseKey.TabIndex = 14;
			this.lbl_licenseKey.Text = "License Key";
			this.lbl_licenseKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_licenseKey.TextID = 0;
			this.lbl_licenseKey.TooltipText = "";
			// 
			// lbl_ComputerName
			// 
			this.lbl_ComputerName.AutoEllipsis = true;
			this.lbl_ComputerName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_ComputerName.Location = new System.Drawing.Point(3, 24);
			this.lbl_ComputerName.Name = "lbl_ComputerName";
			this.lbl_ComputerName.Size = new System.Drawing.Size(174, 24);
			this.lbl_ComputerName.TabIndex = 22;
			this.lbl_ComputerName.Text = "Computer Name";
			this.lbl_ComputerName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_ComputerName.TextID = 0;
			this.lbl_ComputerName.TooltipText = "";
			// 
			// tb_regInstallationCode
			// 
			this.tb_regInstallationCode.AllowPaste = true;
			this.tb_regInstallationCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_regInstallationCode.Location = new System.Drawing.Point(463, 51);
			this.tb_regInstallationCode.Name = "tb_regInstallationCode";
			this.tb_regInstallationCode.ReadOnly = true;
			this.tb_regInstallationCode.Size = new System.Drawing.Size(94, 20);
			this.tb_regInstallationCode.TabIndex = 25;
			this.tb_regInstallationCode.TabStop = false;
			// 
			// lbl_installationCode
			// 
			this.lbl_installationCode.AutoEllipsis = true;
			this.lbl_installationCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_installationCode.Location = new System.Drawing.Point(3, 48);
			this.lbl_installationCode.Name = "lbl_installationCode";
			this.lbl_installationCode.Size = new System.Drawing.Size(174, 26);
			this.lbl_installationCode.TabIndex = 15;
			this.lbl_installationCode.Text = "Installation Code";
			this.lbl_installationCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_installationCode.TextID = 0;
			this.lbl_installationCode.TooltipText = "";
			// 
			// tb_EmergencyMode
			// 
			this.tb_EmergencyMode.AllowPaste = true;
			this.tb_EmergencyMode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_EmergencyMode.Location = new System.Drawing.Point(463, 27);
			this.tb_EmergencyMode.Name = "tb_EmergencyMode";
			this.tb_EmergencyMode.ReadOnly = true;
			this.tb_EmergencyMode.Size = new System.Drawing.Size(94, 20);
			this.tb_EmergencyMode.TabIndex = 21;
			this.tb_EmergencyMode.TabStop = false;
			// 
			// lbl_regInstallationCode
			// 
			this.lbl_regInstallationCode.AutoEllipsis = true;
			this.lbl_regInstallationCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_regInstallationCode.Location = new System.Drawing.Point(283, 48);
			this.lbl_regInstallationCode.Name = "lbl_regInstallationCode";
			this.lbl_regInstallationCode.Size = new System.Drawing.Size(174, 26);
			this.lbl_regInstallationCode.TabIndex = 24;
			this.lbl_regInstallationCode.Text = "Reg Installation Code";
			this.lbl_regInstallationCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_regInstallationCode.TextID = 0;
			this.lbl_regInstallationCode.TooltipText = "";
			// 
			// tb_LicenseValid
			// 
			this.tb_LicenseValid.AllowPaste = true;
			this.tb_LicenseValid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_LicenseValid.Location = new System.Drawing.Point(463, 3);
			this.tb_LicenseValid.Name = "tb_LicenseValid";
			this.tb_LicenseValid.ReadOnly = true;
			this.tb_LicenseValid.Size = new System.Drawing.Size(94, 20);
			this.tb_LicenseValid.TabIndex = 20;
			this.tb_LicenseValid.TabStop = false;
			// 
			// tb_licenseKey
			// 
			this.tb_licenseKey.AllowPaste = true;
			this.tb_licenseKey.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_licenseKey.Location = new System.Drawing.Point(183, 3);
			this.tb_licenseKey.Name = "tb_licenseKey";
			this.tb_licenseKey.ReadOnly = true;
			this.tb_licenseKey.Size = new System.Drawing.Size(94, 20);
			this.tb_licenseKey.TabIndex = 18;
			this.tb_licenseKey.TabStop = false;
			// 
			// tb_ComputerName
			// 
			this.tb_ComputerName.AllowPaste = true;
			this.tb_ComputerName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_ComputerName.Location = new System.Drawing.Point(183, 27);
			this.tb_ComputerName.Name = "tb_ComputerName";
			this.tb_ComputerName.ReadOnly = true;
			this.tb_ComputerName.Size = new System.Drawing.Size(94, 20);
			this.tb_ComputerName.TabIndex = 23;
			this.tb_ComputerName.TabStop = false;
			// 
			// tb_installationCode
			// 
			this.tb_installationCode.AllowPaste = true;
			this.tb_installationCode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_installationCode.Location = new System.Drawing.Point(183, 51);
			this.tb_installationCode.Name = "tb_installationCode";
			this.tb_installationCode.ReadOnly = true;
			this.tb_installationCode.Size = new System.Drawing.Size(94, 20);
			this.tb_installationCode.TabIndex = 19;
			this.tb_installationCode.TabStop = false;
			// 
			// lbl_EmergencyMode
			// 
			this.lbl_EmergencyMode.AutoEllipsis = true;
			this.lbl_EmergencyMode.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_EmergencyMode.Location = new System.Drawing.Point(283, 24);
			this.lbl_EmergencyMode.Name = "lbl_EmergencyMode";
			this.lbl_EmergencyMode.Size = new System.Drawing.Size(174, 24);
			this.lbl_EmergencyMode.TabIndex = 17;
			this.lbl_EmergencyMode.Text = "Emergency Mode";
			this.lbl_EmergencyMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_EmergencyMode.TextID = 0;
			this.lbl_EmergencyMode.TooltipText = "";
			// 
			// lbl_LicenseValid
			// 
			this.lbl_LicenseValid.AutoEllipsis = true;
			this.lbl_LicenseValid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbl_LicenseValid.Location = new System.Drawing.Point(283, 0);
			this.lbl_LicenseValid.Name = "lbl_LicenseValid";
			this.lbl_LicenseValid.Size = new System.Drawing.Size(174, 24);
			this.lbl_LicenseValid.TabIndex = 16;
			this.lbl_LicenseValid.Text = "License Valid";
			this.lbl_LicenseValid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_LicenseValid.TextID = 0;
			this.lbl_LicenseValid.TooltipText = "";
			// 
			// toolStrip
			// 
			this.toolStrip.ConfigActive = true;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_UpdateLicense,
            this.toolStripSeparator,
            this.tsb_LicenseEmergency});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(560, 25);
			this.toolStrip.TabIndex = 28;
			this.toolStrip.Text = "tzToolStrip1";
			this.toolStrip.TextID = -1;
			// 
			// tsb_UpdateLicense
			// 
			this.tsb_UpdateLicense.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsb_UpdateLicense.Image = ((System.Drawing.Image)(resources.GetObject("tsb_UpdateLicense.Image")));
			this.tsb_UpdateLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_UpdateLicense.Name = "tsb_UpdateLicense";
			this.tsb_UpdateLicense.Size = new System.Drawing.Size(88, 22);
			this.tsb_UpdateLicense.Text = "Update license";
			this.tsb_UpdateLicense.TextID = -1;
			this.tsb_UpdateLicense.UseSelfToolTip = false;
			this.tsb_UpdateLicense.Click += new System.EventHandler(this.tsb_UpdateLicense_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// tsb_LicenseEmergency
			// 
			this.tsb_LicenseEmergency.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsb_LicenseEmergency.Image = ((System.Drawing.Image)(resources.GetObject("tsb_LicenseEmergency.Image")));
			this.tsb_LicenseEmergency.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_LicenseEmergency.Name = "tsb_LicenseEmergency";
			this.tsb_LicenseEmergency.Size = new System.Drawing.Size(112, 22);
			this.tsb_LicenseEmergency.Text = "License emergency";
			this.tsb_LicenseEmergency.TextID = -1;
			this.tsb_LicenseEmergency.UseSelfToolTip = false;
			this.tsb_LicenseEmergency.Click += new System.EventHandler(this.tsb_LicenseEmergency_Click);
			// 
			// TzControlLicenseInfo
			// 
			this.Controls.Add(this.tv_Modes);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.tableLayoutPanel);
			this.MinimumSize = new System.Drawing.Size(560, 320);
			this.Name = "TzControlLicenseInfo";
			this.Size = new System.Drawing.Size(560, 320);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
