/*
 * A modal dialog that asks for a license name, titled for creating or renaming by a flag, and
 * refuses names already in a given list. OK is enabled only while the trimmed text is non-empty.
 * On click, the lower-cased name is looked up in the list: a match shows a warning and keeps the
 * dialog open, otherwise it closes with DialogResult.OK. Captions come from numeric text IDs set
 * in Localization.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using FormsLabel = System.Windows.Forms.Label;

namespace IxtaVik
{
    public class TzFormCompanyLicenseName : TzForm
    {
        TzTextBox tb_CompanyName;
        TzButton btn_OK;
        TzButton btn_Cancel;
        TzLabel lbl_CompanyName;

        /// <summary>
        /// Names to reject; the lookup is exact against the lower-cased input, so only lowercase
        /// entries can match.
        /// </summary>
        List<string> list_existing;

        bool toRenameLicenseName;

        #region Properties

        public string LicenseName
        {
            get { return tb_CompanyName.Text.Trim(); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds no controls; only the two-argument constructor calls InitForm.
        /// </summary>
        public TzFormCompanyLicenseName() : base() { }

        public TzFormCompanyLicenseName(List<string> list, bool toRenameLicenseName) : base(false, true)
        {
            list_existing = list;
            this.toRenameLicenseName = toRenameLicenseName;            
            this.InitForm();        
        }
        #endregion

        #region Localization

        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();
        }

        protected override void Localization()
        {
            base.Localization();

            // The title ID depends on whether an existing license is being renamed.
            base.TextID = toRenameLicenseName ? 200155 : 200152;
            lbl_CompanyName.TextID = 200151;
            btn_OK.TextID = 520000; // OK
            btn_Cancel.TextID = 520001; // Cancel
        }

        #endregion

        #region EventHandlers

        private void tb_CompanyName_TextChanged(object sender, EventArgs e)
        {
            btn_OK.Enabled = LicenseName.Length > 0;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Input " Main " is trimmed and lowered to "main" before the lookup.
            if (list_existing.IndexOf(LicenseName.ToLower()) > -1)
            {
                MessageBox.Show(this, 
                                TzLocalization.CreateText(200150, "There is already license with such name!"),
                                TzLocalization.CreateText(520040, "Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_CompanyName = new PelriDor.TzLabel();
            this.tb_CompanyName = new PelriDor.TzTextBox();
            this.btn_OK = new PelriDor.TzButton();
            this.btn_Cancel = new PelriDor.TzButton();
            this.SuspendLayout();
            // 
            // lbl_CompanyName
            // 
            this.lbl_CompanyName.AutoEllipsis = true;
            this.lbl_CompanyName.AutoSize = true;
            this.lbl_CompanyName.Location = new System.Drawing.Point(10, 9);
            this.lbl_CompanyName.Name = "lbl_CompanyName";
            this.lbl_CompanyName.Size = new System.Drawing.Size(101, 13);
            this.lbl_CompanyName.TabIndex = 0;
            this.lbl_CompanyName.Text = "Set Company Name";
            this.lbl_CompanyName.TextID = 0;
            this.lbl_CompanyName.TooltipText = "";
            // 
            // tb_CompanyName
            // 
            this.tb_CompanyName.AllowPaste = true;
            this.tb_CompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_CompanyName.Location = new System.Drawing.Point(12, 25);
            this.tb_CompanyName.Name = "tb_CompanyName";
            this.tb_CompanyName.Size = new System.Drawing.Size(232, 20);
            this.tb_CompanyName.TabIndex = 1;
            this.tb_CompanyName.TextChanged += new System.EventHandler(this.tb_CompanyName_TextChanged);
            // 
            // btn_OK
            // 
            this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(19, 65);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(92, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.TooltipText = "";
            this.btn_OK.TextID = 0;
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(139, 65);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(96, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // TzFormCompanyLicenseName
            // 
            this.AcceptButton = this.btn_OK;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(248, 96);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.tb_CompanyName);
            this.Controls.Add(this.lbl_CompanyName);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(264, 134);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(264, 134);
            this.Name = "TzFormCompanyLicenseName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create New License";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
