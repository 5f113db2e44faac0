namespace TelbeNix.UserManagement
{
	partial class UserGroupsListControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vartiabili private della classe
		#region Controlli utilizzati

		private PelriDor.TzGrid gridGroups;
        private PelriDor.TzToolStrip tzToolStrip1;
        private PelriDor.TzToolStripButton tsbCreate;
        private PelriDor.TzStatusStrip tzStatusStrip1;
        private PelriDor.TzToolStripStatusLabel tslInfo;
        private PelriDor.TzToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private PelriDor.TzToolStripButton tsb_Delete;

		#endregion
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserGroupsListControl));
            this.gridGroups = new PelriDor.TzGrid();
            this.tzToolStrip1 = new PelriDor.TzToolStrip();
            this.tsbRefresh = new PelriDor.TzToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCreate = new PelriDor.TzToolStripButton();
            this.tzStatusStrip1 = new PelriDor.TzStatusStrip();
            this.tslInfo = new PelriDor.TzToolStripStatusLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_Delete = new PelriDor.TzToolStripButton();
            this.tzToolStrip1.SuspendLayout();
            this.tzStatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridGroups
            // 
            this.gridGroups.ActivateFirstCellOnEnter = true;
            this.gridGroups.AllowDelete = true;
            this.gridGroups.AllowDrop = true;
            this.gridGroups.AllowFiltering = true;
            this.gridGroups.AllowMultiSelect = true;
            this.gridGroups.BackColor = System.Drawing.Color.White;
            this.gridGroups.CanAddNewRow = true;
            this.gridGroups.CanSearch = false;
            this.gridGroups.ColumnBackColor = System.Drawing.Color.LightGray;
            this.gridGroups.ConfigActive = true;
            this.gridGroups.ConfirmDelete = true;
            this.gridGroups.CopyCellVisibleWhenCreateNewRow = false;
            this.gridGroups.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.gridGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGroups.DoNotShowCaptionCreateNewRow = false;
            this.gridGroups.FirstVisibleRowNumber = 0;
            this.gridGroups.LineColor = System.Drawing.Color.LightGray;
            this.gridGroups.Location = new System.Drawing.Point(0, 25);
            this.gridGroups.Name = "gridGroups";
            this.gridGroups.ReadOnly = false;
            this.gridGroups.RowsCount = 0;
            this.gridGroups.RowsCountToSendRequest = 5;
            this.gridGroups.ShowExportExcel = true;
            this.gridGroups.Size = new System.Drawing.Size(676, 334);
            this.gridGroups.Sortable = true;
            this.gridGroups.TabIndex = 0;
            this.gridGroups.UnFocusedSelectedColor = System.Drawing.Color.Gray;
            this.gridGroups.VirtualSorting = false;
            this.gridGroups.BeforeRowsDeleted += new PelriDor.RowsBeforeEventHandler(this.gridGroups_BeforeRowsDeleted);
            this.gridGroups.BeforeRowEdited += new PelriDor.RowBeforeEditedEventHandler(this.gridGroups_BeforeRowEdited);
            // 
            // tzToolStrip1
            // 
            this.tzToolStrip1.ConfigActive = true;
            this.tzToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefresh,
            this.toolStripSeparator1,
            this.tsbCreate,
            this.toolStripSeparator2,
            this.tsb_Delete});
            this.tzToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.tzToolStrip1.Name = "tzToolStrip1";
            this.tzToolStrip1.Size = new System.Drawing.Size(676, 25);
            this.tzToolStrip1.TabIndex = 1;
            this.tzToolStrip1.Text = "tzToolStrip1";
            this.tzToolStrip1.TextID = -1;
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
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
            // tsbCreate
            // 
            this.tsbCreate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCreate.Image = ((System.Drawing.Image)(resources.GetObject("tsbCreate.Image")));
            this.tsbCreate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCreate.Name = "tsbCreate";
            this.tsbCreate.Size = new System.Drawing.Size(132, 22);
            this.tsbCreate.Text = "Create new User Group";
            this.tsbCreate.TextID = -1;
            this.tsbCreate.Click += new System.EventHandler(this.tsbCreate_Click);
            // 
            // tzStatusStrip1
            // 
            this.tzStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslInfo});
            this.tzStatusStrip1.Location = new System.Drawing.Point(0, 359);
            this.tzStatusStrip1.Name = "tzStatusStrip1";
            this.tzStatusStrip1.Size = new System.Drawing.Size(676, 22);
            this.tzStatusStrip1.TabIndex = 2;
            this.tzStatusStrip1.Text = "tzStatusStrip1";
            this.tzStatusStrip1.TextID = -1;
            // 
            // tslInfo
            // 
            this.tslInfo.Name = "tslInfo";
            this.tslInfo.Size = new System.Drawing.Size(0, 17);
            this.tslInfo.TextID = -1;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsb_Delete
            // 
            this.tsb_Delete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_Delete.Image = ((System.Drawing.Image)(resources.GetObject("tsb_Delete.Image")));
            this.tsb_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_Delete.Name = "tsb_Delete";
            this.tsb_Delete.Size = new System.Drawing.Size(109, 22);
            this.tsb_Delete.Text = "Delete user groups";
            this.tsb_Delete.TextID = -1;
            this.tsb_Delete.Click += new System.EventHandler(this.tsb_Delete_Click);
            // 
            // UserGroupsListControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gridGroups);
            this.Controls.Add(this.tzStatusStrip1);
            this.Controls.Add(this.tzToolStrip1);
            this.Name = "UserGroupsListControl";
            this.Size = new System.Drawing.Size(676, 381);
            this.tzToolStrip1.ResumeLayout(false);
            this.tzToolStrip1.PerformLayout();
            this.tzStatusStrip1.ResumeLayout(false);
            this.tzStatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
