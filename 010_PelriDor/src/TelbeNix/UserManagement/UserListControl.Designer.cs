using PelriDor.Base.Localization;
using IxtaVik;
using PelriDor;

namespace TelbeNix.UserManagement
{
    partial class UserListControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserListControl));
            this.dg_Users = new PelriDor.TzGrid();
            this.toolStrip = new PelriDor.TzToolStrip();
            this.tsbRefresh = new PelriDor.TzToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_Create = new PelriDor.TzToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_Delete = new PelriDor.TzToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAssingClients = new PelriDor.TzToolStripButton();
            this.statusStrip = new PelriDor.TzStatusStrip();
            this.tslInfo = new PelriDor.TzToolStripStatusLabel();
            this.tzToolStripStatusLabel1 = new PelriDor.TzToolStripStatusLabel();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dg_Users
            // 
            this.dg_Users.ActivateFirstCellOnEnter = true;
            this.dg_Users.AllowDelete = true;
            this.dg_Users.AllowDrop = true;
            this.dg_Users.AllowFiltering = true;
            this.dg_Users.AllowMultiSelect = false;
            this.dg_Users.BackColor = System.Drawing.Color.White;
            this.dg_Users.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dg_Users.CanAddNewRow = false;
            this.dg_Users.CanSearch = true;
            this.dg_Users.ColumnBackColor = System.Drawing.Color.LightGray;
            this.dg_Users.ConfigActive = true;
            this.dg_Users.ConfirmDelete = true;
            this.dg_Users.CopyCellVisibleWhenCreateNewRow = false;
            this.dg_Users.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.dg_Users.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg_Users.DoNotShowCaptionCreateNewRow = false;
            this.dg_Users.FirstVisibleRowNumber = 0;
            this.dg_Users.LineColor = System.Drawing.Color.LightGray;
            this.dg_Users.Location = new System.Drawing.Point(0, 25);
            this.dg_Users.Name = "dg_Users";
            this.dg_Users.Padding = new System.Windows.Forms.Padding(2);
            this.dg_Users.ReadOnly = false;
            this.dg_Users.RowsCount = 0;
            this.dg_Users.RowsCountToSendRequest = 5;
            this.dg_Users.ShowExportExcel = true;
            this.dg_Users.Size = new System.Drawing.Size(741, 351);
            this.dg_Users.Sortable = true;
            this.dg_Users.TabIndex = 3;
            this.dg_Users.UnFocusedSelectedColor = System.Drawing.Color.Gray;
            this.dg_Users.VirtualSorting = false;
            this.dg_Users.BeforeRowsDeleted += new PelriDor.RowsBeforeEventHandler(this.gridUsers_BeforeRowsDeleted);
            this.dg_Users.BeforeRowEdited += new PelriDor.RowBeforeEditedEventHandler(this.gridUsers_BeforeRowEdited);
            this.dg_Users.DoubleClick += new System.EventHandler(this.gridUsers_DoubleClick);
            // 
            // toolStrip
            // 
            this.toolStrip.ConfigActive = true;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefresh,
            this.toolStripSeparator1,
            this.tsb_Create,
            this.toolStripSeparator2,
            this.tsb_Delete,
            this.toolStripSeparator3,
            this.tsbAssingClients});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(741, 25);
            this.toolStrip.TabIndex = 4;
            this.toolStrip.Text = "tzToolStrip1";
            this.toolStrip.TextID = -1;
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefresh.Image")));
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(50, 22);
            this.tsbRefresh.Text = "Refresh";
            this.tsbRefresh.TextID = -1;
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsb_Create
            // 
            this.tsb_Create.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_Create.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Create.Image")));
            this.tsb_Create.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Create.Name = "tsb_Create";
            this.tsb_Create.Size = new System.Drawing.Size(96, 22);
            this.tsb_Create.Text = "Create new User";
            this.tsb_Create.TextID = -1;
            this.tsb_Create.Click += new System.EventHandler(this.tsb_Create_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsb_Delete
            // 
            this.tsb_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb_Delete.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Delete.Image")));
            this.tsb_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Delete.Name = "tsb_Delete";
            this.tsb_Delete.Size = new System.Drawing.Size(74, 22);
            this.tsb_Delete.Text = "Delete users";
            this.tsb_Delete.TextID = -1;
            this.tsb_Delete.Click += new System.EventHandler(this.tsb_Delete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAssingClients
            // 
            this.tsbAssingClients.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAssingClients.Image = ((System.Drawing.Image)(resources.GetObject("tsbAssingClients.Image")));
            this.tsbAssingClients.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAssingClients.Name = "tsbAssingClients";
            this.tsbAssingClients.Size = new System.Drawing.Size(83, 22);
            this.tsbAssingClients.Text = "Assign clients";
            this.tsbAssingClients.TextID = -1;
            this.tsbAssingClients.ToolTipText = "Assign selected users to clients";
            this.tsbAssingClients.Click += new System.EventHandler(this.tsbAssingClients_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslInfo,
            this.tzToolStripStatusLabel1});
            this.statusStrip.Location = new System.Drawing.Point(0, 376);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(741, 22);
            this.statusStrip.TabIndex = 5;
            this.statusStrip.Text = "tzStatusStrip1";
            this.statusStrip.TextID = -1;
            // 
            // tslInfo
            // 
            this.tslInfo.Name = "tslInfo";
            this.tslInfo.Size = new System.Drawing.Size(0, 17);
            this.tslInfo.TextID = -1;
            // 
            // tzToolStripStatusLabel1
            // 
            this.tzToolStripStatusLabel1.Name = "tzToolStripStatusLabel1";
            this.tzToolStripStatusLabel1.Size = new System.Drawing.Size(695, 17);
            this.tzToolStripStatusLabel1.Spring = true;
            this.tzToolStripStatusLabel1.TextID = -1;
            // 
            // UserListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.dg_Users);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Name = "UserListControl";
            this.Size = new System.Drawing.Size(741, 398);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TzGrid dg_Users;
        private TzToolStrip toolStrip;
        private TzToolStripButton tsb_Create;
        private TzStatusStrip statusStrip;
        private TzToolStripStatusLabel tslInfo;
        private TzToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private TzToolStripButton tsbAssingClients;
        private TzToolStripButton tsb_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private TzToolStripStatusLabel tzToolStripStatusLabel1;
    }
}
