/*
 * Lets the user pick a certificate from a grouped list and hands the choice to an
 * ICertificateManager. The manager supplies the list, decides whether "no certificate" is an
 * allowed answer, may import new certificates and accepts or rejects the final choice.
 * GetCertificates fills the list when the form is first shown, again when the compatibility filter
 * changes and after a successful import. Each fill preselects the row whose thumbprint matches the
 * stored certThumbprint. The use-client-certificate check box only matters when the manager allows
 * an empty certificate: unchecked, it disables the list and makes SelectedCertificate and
 * CertThumbprint return null, and CheckButtons keeps OK enabled only while the current state is a
 * valid answer.
 */
namespace IxtaVik
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Security.Cryptography.X509Certificates;
    using System.Windows.Forms;
    using PelriDor;

    public class TzFormCertificate : TzForm
    {
        /// <summary>
        /// Set only by the constructor that takes a manager; the parameterless constructor neither
        /// sets it nor builds the controls.
        /// </summary>
        private ICertificateManager manager;
        /// <summary>
        /// Thumbprint to preselect at the next list fill, set through CertThumbprint or by a
        /// successful import.
        /// </summary>
        private string certThumbprint;
        private ListViewGroup groupClientCert;
        private ListViewGroup groupServerCert;
        private ListViewGroup groupOtherCert;
        private IContainer components;
        private TzPanel panel_Bottom;
        private TzButton btn_OK;
        private TzButton btn_Cancel;
        private TzButton btn_Import;
        private TzCheckBox chb_Compatible;
        private TzContextMenuStrip contextMenu;
        private ToolStripMenuItem mi_ShowDetails;
        private ToolStripMenuItem mi_Select;
        private ListView lv_certificates;
        private TableLayoutPanel tableLayoutPanel;
        private TzCheckBox chb_UseClientCertificate;
        private TzPanel pn_Import;

        public TzFormCertificate()
        { }

        /// <summary>
        /// manager is assigned before InitForm because InitForm reads AllowEmptyCertificate.
        /// </summary>
        public TzFormCertificate(ICertificateManager manager) : base(false, true)
        {
            this.manager = manager;
            InitForm();
            pn_Import.Visible = manager.CanImportCertificate;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public X509Certificate2 SelectedCertificate
        {
            get
            {
                // Null stands for "no certificate". Example: with AllowEmptyCertificate true and
                // the check box off, the result is null even if a row is still selected.
                if (lv_certificates.SelectedItems.Count == 0 || (!chb_UseClientCertificate.Checked && manager.AllowEmptyCertificate))
                    return null;
                return (lv_certificates.SelectedItems[0].Tag as X509Certificate2Data).Certificate;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CertThumbprint
        {
            get
            {
                if (lv_certificates.SelectedItems.Count == 0 || (!chb_UseClientCertificate.Checked && manager.AllowEmptyCertificate))
                    return null;
                return (lv_certificates.SelectedItems[0].Tag as X509Certificate2Data).Thumbprint;
            }
            set
            {
                // Only stored here; the list shows it as selected at the next GetCertificates, not
                // immediately.
                certThumbprint = value;
                // A change of Checked raises chb_UseClientCertificate_CheckedChanged, which sets
                // the list's Enabled to Checked. The next line then recomputes it so that, when an
                // empty certificate is not allowed, the list stays enabled even with the box
                // unchecked.
                chb_UseClientCertificate.Checked = !string.IsNullOrEmpty(certThumbprint);
                lv_certificates.Enabled = chb_UseClientCertificate.Checked || !manager.AllowEmptyCertificate;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseClientCertificateEnabled
        {
            get { return chb_UseClientCertificate.Enabled; }
            set { chb_UseClientCertificate.Enabled = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseClientCertificate
        {
            get { return chb_UseClientCertificate.Checked; }
            set { chb_UseClientCertificate.Checked = value; }
        }

        protected override void InitForm()
        {
            base.InitForm();

            InitializeComponent();
            groupClientCert = new ListViewGroup("Client Certificates");
            groupServerCert = new ListViewGroup("Server Certificates");
            groupOtherCert = new ListViewGroup("Other Certificates");
            lv_certificates.Groups.AddRange(new ListViewGroup[] { groupClientCert, groupServerCert, groupOtherCert });
            // A width of -2 sizes each column to its header text.
            lv_certificates.Columns.Add(TzLocalization.CreateText(308003, "Subject Name"), -2, HorizontalAlignment.Left);
            lv_certificates.Columns.Add(TzLocalization.CreateText(308004, "Issuer Name"), -2, HorizontalAlignment.Left);
            lv_certificates.Columns.Add(TzLocalization.CreateText(308005, "Expiration Date"), -2, HorizontalAlignment.Left);
            lv_certificates.Columns.Add(TzLocalization.CreateText(308006, "Name"), -2, HorizontalAlignment.Left);
            lv_certificates.Columns.Add(TzLocalization.CreateText(308007, "Purpose"), -2, HorizontalAlignment.Left);
            // With no empty answer allowed, the first table row holding the check box collapses to
            // zero height and the box is disabled, so the list alone decides.
            if (!manager.AllowEmptyCertificate)
            {
                tableLayoutPanel.RowStyles[0].Height = 0;
                chb_UseClientCertificate.Enabled = false;
            }
        }

        protected override void Localization()
        {
            base.Localization();

            TextID = 308000;
            btn_OK.TextID = TzLocStrings.BTN_OK;
            btn_Cancel.TextID = TzLocStrings.BTN_CANCEL;
            btn_Import.TextID = 308001;
            chb_Compatible.TextID = 308002;
            chb_UseClientCertificate.TextID = 308015;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Loading here rather than in the constructor queries the manager once the window is
            // on screen.
            GetCertificates();
        }

        private void GetCertificates()
        {
            // The filter box starts checked, so the first load asks the manager for compatible
            // certificates only.
            List<X509Certificate2Data> certificates = manager.GetCertificates(chb_Compatible.Checked);

            lv_certificates.Items.Clear();
            try
            {
                foreach (X509Certificate2Data data in certificates)
                {
                    ListViewItem item = new ListViewItem();
                    // A type other than the three listed leaves the item without a group.
                    switch (data.Type)
                    {
                        case X509CertificateEnum.Other:
                            item.Group = groupOtherCert;
                            break;
                        case X509CertificateEnum.Client:
                            item.Group = groupClientCert;
                            break;
                        case X509CertificateEnum.Server:
                            item.Group = groupServerCert;
                            break;
                        default:
                            break;
                    }
                    item.Tag = data;
                    // An entry without a certificate object gets only a first column, taken from
                    // the data's ToString.
                    if (data.Certificate == null)
                    {
                        item.Text = data.ToString();
                    }
                    else
                    {
                        item.Text = data.Certificate.GetNameInfo(X509NameType.SimpleName, false); //Issued to
                        item.SubItems.Add(data.Certificate.GetNameInfo(X509NameType.SimpleName, true));//Issued By
                        item.SubItems.Add(data.Certificate.GetExpirationDateString());//Expiration Date
                        item.SubItems.Add(data.Certificate.FriendlyName); //Friendly Name

                        // Collects the friendly names of all enhanced key usage OIDs, separated by
                        // commas. For example, client and server authentication usages give
                        // "Client Authentication,Server Authentication", and a certificate without
                        // that extension gets an empty column.
                        string enhancedKeyUsages = string.Empty;
                        foreach (X509Extension extension in data.Certificate.Extensions)
                        {
                            if (extension as X509EnhancedKeyUsageExtension is X509EnhancedKeyUsageExtension enhanced)
                            {
                                System.Collections.IEnumerator enumerator = enhanced.EnhancedKeyUsages.GetEnumerator();
                                while (enumerator.MoveNext())
                                {
                                    System.Security.Cryptography.Oid oid = (System.Security.Cryptography.Oid)enumerator.Current;
                                    enhancedKeyUsages += (enhancedKeyUsages == string.Empty ? string.Empty : ",") + oid.FriendlyName;
                                }
                            }
                        }
                        item.SubItems.Add(enhancedKeyUsages);// enhancedKeyUsages
                    }
                    lv_certificates.Items.Add(item);
                    // This row matches the stored thumbprint; Select moves focus to the list.
                    if (data.Thumbprint == certThumbprint)
                    {
                        item.Selected = true;
                        lv_certificates.Select();
                    }
                }
            }
            finally
            {
                // Runs even if building an item throws. When a certificate is required and nothing
                // matched, it selects the first row so that OK can be enabled.
                if (!manager.AllowEmptyCertificate && lv_certificates.SelectedItems.Count == 0 && lv_certificates.Items.Count > 0)
                {
                    lv_certificates.Items[0].Selected = true;
                    lv_certificates.Select();
                }
                lv_certificates.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }

            // OK gets focus when the state is already a valid answer, otherwise Import.
            CheckButtons();
            if (btn_OK.Enabled)
                btn_OK.Focus();
            else
                btn_Import.Focus();
        }

        private void ViewCertificate()
        {
            X509Certificate2 certificate = SelectedCertificate;
            if (certificate != null)
            {
                CertificateManager.ShowCertificate(certificate);
            }
        }

        private void CheckButtons()
        {
            // The state is valid when a certificate is selected, or when the box is off and the
            // manager accepts no certificate.
            btn_OK.Enabled = SelectedCertificate != null || (!chb_UseClientCertificate.Checked && manager.AllowEmptyCertificate);
        }

        private void SetCertificate()
        {
            // btn_OK's DialogResult is OK, and a button sets the form's DialogResult before its
            // Click handler runs. Resetting it to None keeps the modal form open unless the
            // manager accepts the choice, which may be null for "no certificate".
            DialogResult = DialogResult.None;
            if (manager.SetCertificate(SelectedCertificate))
                DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            SetCertificate();
        }

        private void btn_Import_Click(object sender, EventArgs e)
        {
            // On success the out parameter holds the imported thumbprint, so the reload preselects
            // it.
            if (manager.ImportCertificate(out certThumbprint))
                GetCertificates();
        }

        private void chb_Compatible_CheckedChanged(object sender, EventArgs e)
        {
            GetCertificates();
        }

        private void lv_certificates_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SetCertificate();
        }

        private void mi_ShowDetails_Click(object sender, EventArgs e)
        {
            ViewCertificate();
        }

        private void mi_Select_Click(object sender, EventArgs e)
        {
            // Closes with OK without calling manager.SetCertificate, unlike the OK button and a
            // double-click.
            if (SelectedCertificate != null)
                DialogResult = DialogResult.OK;
        }

        private void lv_certificates_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtons();
        }

        private void chb_UseClientCertificate_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking disables the list and clears every selection, so SelectedCertificate
            // becomes null; checking selects the first row if none is selected.
            lv_certificates.Enabled = chb_UseClientCertificate.Checked;
            if (lv_certificates.Enabled)
            {
                if (lv_certificates.SelectedItems.Count == 0 && lv_certificates.Items.Count > 0)
                    lv_certificates.Items[0].Selected = true;
            }
            else
            {
                if (lv_certificates.SelectedItems.Count > 0)
                {
                    foreach (var item in lv_certificates.SelectedItems)
                        (item as ListViewItem).Selected = false;
                }
            }
            CheckButtons();
        }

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
            panel_Bottom = new TzPanel();
            chb_Compatible = new TzCheckBox();
            btn_Import = new TzButton();
            btn_OK = new TzButton();
            btn_Cancel = new TzButton();
            contextMenu = new TzContextMenuStrip();
            mi_ShowDetails = new ToolStripMenuItem();
            mi_Select = new ToolStripMenuItem();
            lv_certificates = new ListView();
            tableLayoutPanel = new TableLayoutPanel();
            chb_UseClientCertificate = new TzCheckBox();
            pn_Import = new TzPanel();
            panel_Bottom.SuspendLayout();
            contextMenu.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            pn_Import.SuspendLayout();
            SuspendLayout();

            // panel_Bottom
            panel_Bottom.Controls.Add(pn_Import);
            panel_Bottom.Controls.Add(chb_Compatible);
            panel_Bottom.Controls.Add(btn_OK);
            panel_Bottom.Controls.Add(btn_Cancel);
            panel_Bottom.Dock = DockStyle.Bottom;
            panel_Bottom.Location = new Point(4, 245);
            panel_Bottom.Name = "panel_Bottom";
            panel_Bottom.Size = new Size(696, 37);
            panel_Bottom.TabIndex = 1;

            // chb_Compatible
            chb_Compatible.AutoSize = true;
            chb_Compatible.Checked = true;
            chb_Compatible.CheckState = CheckState.Checked;
            chb_Compatible.Dock = DockStyle.Left;
            chb_Compatible.Location = new Point(0, 0);
            chb_Compatible.Name = "chb_Compatible";
            chb_Compatible.Size = new Size(134, 37);
            chb_Compatible.TabIndex = 1;
            chb_Compatible.TabStop = false;
            chb_Compatible.Text = "Show only compatibles";
            chb_Compatible.TextID = 0;
            chb_Compatible.UseVisualStyleBackColor = true;
            chb_Compatible.CheckedChanged += new EventHandler(chb_Compatible_CheckedChanged);

            // btn_Import
            btn_Import.BackColor = SystemColors.Control;
            btn_Import.Location = new Point(6, 6);
            btn_Import.MaximumSize = new Size(88, 23);
            btn_Import.Name = "btn_Import";
            btn_Import.Size = new Size(88, 23);
            btn_Import.TabIndex = 0;
            btn_Import.Text = "Import";
            btn_Import.TextID = 0;
            btn_Import.TooltipText = "";
            btn_Import.UseVisualStyleBackColor = false;
            btn_Import.Click += new EventHandler(btn_Import_Click);

            // btn_OK
            btn_OK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_OK.BackColor = SystemColors.Control;
            btn_OK.DialogResult = DialogResult.OK;
            btn_OK.Enabled = false;
            btn_OK.Location = new Point(500, 6);
            btn_OK.Name = "btn_OK";
            btn_OK.Size = new Size(88, 23);
            btn_OK.TabIndex = 2;
            btn_OK.Text = "OK";
            btn_OK.TextID = 0;
            btn_OK.TooltipText = "";
            btn_OK.UseVisualStyleBackColor = false;
            btn_OK.Click += new EventHandler(btn_OK_Click);

            // btn_Cancel
            btn_Cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_Cancel.BackColor = SystemColors.Control;
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_Cancel.Location = new Point(596, 6);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new Size(88, 23);
            btn_Cancel.TabIndex = 3;
            btn_Cancel.Text = "Cancel";
            btn_Cancel.TextID = 0;
            btn_Cancel.TooltipText = "";
            btn_Cancel.UseVisualStyleBackColor = false;
            btn_Cancel.Click += new EventHandler(btn_Cancel_Click);

            // contextMenu
            contextMenu.Items.AddRange(new ToolStripItem[] { mi_ShowDetails, mi_Select });
            contextMenu.Name = "contextMenu";
            contextMenu.Size = new Size(142, 48);

            // mi_ShowDetails
            mi_ShowDetails.Name = "mi_ShowDetails";
            mi_ShowDetails.Size = new Size(141, 22);
            mi_ShowDetails.Text = "Show Details";
            mi_ShowDetails.Click += new EventHandler(mi_ShowDetails_Click);

            // mi_Select
            mi_Select.Name = "mi_Select";
            mi_Select.Size = new Size(141, 22);
            mi_Select.Text = "Select";
            mi_Select.Click += new EventHandler(mi_Select_Click);

            // lv_certificates
            lv_certificates.ContextMenuStrip = contextMenu;
            lv_certificates.Dock = DockStyle.Fill;
            lv_certificates.FullRowSelect = true;
            lv_certificates.HideSelection = false;
            lv_certificates.Location = new Point(3, 27);
            lv_certificates.Name = "lv_certificates";
            lv_certificates.Size = new Size(690, 211);
            lv_certificates.TabIndex = 2;
            lv_certificates.UseCompatibleStateImageBehavior = false;
            lv_certificates.View = View.Details;
            lv_certificates.SelectedIndexChanged += new EventHandler(lv_certificates_SelectedIndexChanged);
            lv_certificates.MouseDoubleClick += new MouseEventHandler(lv_certificates_MouseDoubleClick);

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(lv_certificates, 0, 1);
            tableLayoutPanel.Controls.Add(chb_UseClientCertificate, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(4, 4);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.Size = new Size(696, 241);
            tableLayoutPanel.TabIndex = 3;

            // chb_UseClientCertificate
            chb_UseClientCertificate.AutoSize = true;
            chb_UseClientCertificate.Location = new Point(3, 3);
            chb_UseClientCertificate.Name = "chb_UseClientCertificate";
            chb_UseClientCertificate.Size = new Size(184, 17);
            chb_UseClientCertificate.TabIndex = 3;
            chb_UseClientCertificate.TabStop = false;
            chb_UseClientCertificate.Text = "Use Client Certificate (2-way SSL)";
            chb_UseClientCertificate.TextID = 0;
            chb_UseClientCertificate.UseVisualStyleBackColor = true;
            chb_UseClientCertificate.CheckedChanged += new EventHandler(chb_UseClientCertificate_CheckedChanged);

            // pn_Import
            pn_Import.Controls.Add(btn_Import);
            pn_Import.Dock = DockStyle.Left;
            pn_Import.Location = new Point(134, 0);
            pn_Import.Name = "pn_Import";
            pn_Import.Size = new Size(102, 37);
            pn_Import.TabIndex = 4;

            // TzFormCertificate
            AcceptButton = btn_OK;
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btn_Cancel;
            ClientSize = new Size(704, 286);
            Controls.Add(tableLayoutPanel);
            Controls.Add(panel_Bottom);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimumSize = new Size(480, 320);
            Name = "TzFormCertificate";
            Padding = new Padding(4);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Certificates";

            panel_Bottom.ResumeLayout(false);
            panel_Bottom.PerformLayout();
            contextMenu.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            pn_Import.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
