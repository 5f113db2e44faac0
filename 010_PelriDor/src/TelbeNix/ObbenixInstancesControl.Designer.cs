namespace TelbeNix
{
	partial class ObbenixInstancesControl
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObbenixInstancesControl));
			this.gridInstances = new PelriDor.TzGrid();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.tb_InstanceInfo = new PelriDor.TzTextBox();
			this.tzGrid1 = new PelriDor.TzGrid();
			this.tzToolStrip1 = new PelriDor.TzToolStrip();
			this.tsb_RefreshInstances = new PelriDor.TzToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsb_NewInstance = new PelriDor.TzToolStripButton();
			this.tableLayoutPanel.SuspendLayout();
			this.tzToolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridInstances
			// 
			this.gridInstances.ActivateFirstCellOnEnter = true;
			this.gridInstances.AllowDelete = true;
			this.gridInstances.AllowDrop = true;
			this.gridInstances.AllowFiltering = true;
			this.gridInstances.AllowMultiSelect = true;
			this.gridInstances.BackColor = System.Drawing.Color.White;
			this.gridInstances.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.gridInstances.CanAddNewRow = true;
			this.gridInstances.CanSearch = false;
			this.gridInstances.ColumnBackColor = System.Drawing.Color.LightGray;
			this.gridInstances.ConfigActive = true;
			this.gridInstances.ConfirmDelete = true;
			this.gridInstances.CopyCellVisibleWhenCreateNewRow = false;
			this.gridInstances.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this.gridInstances.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridInstances.DoNotShowCaptionCreateNewRow = false;
			this.gridInstances.FirstVisibleRowNumber = 0;
			this.gridInstances.LineColor = System.Drawing.Color.LightGray;
			this.gridInstances.Location = new System.Drawing.Point(3, 3);
			this.gridInstances.Name = "gridInstances";
			this.gridInstances.ReadOnly = false;
			this.gridInstances.RowsCount = 0;
			this.gridInstances.RowsCountToSendRequest = 5;
			this.gridInstances.ShowExportExcel = true;
			this.gridInstances.Size = new System.Drawing.Size(419, 356);
			this.gridInstances.Sortable = true;
			this.gridInstances.TabIndex = 7;
			this.gridInstances.UnFocusedSelectedColor = System.Drawing.Color.Gray;
			this.gridInstances.VirtualSorting = false;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.tb_InstanceInfo, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.gridInstances, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 25);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(425, 410);
			this.tableLayoutPanel.TabIndex = 10;
			// 
			// tb_InstanceInfo
			// 
			this.tb_InstanceInfo.AllowPaste = true;
			this.tb_InstanceInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tb_InstanceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_InstanceInfo.Location = new System.Drawing.Point(3, 365);
			this.tb_InstanceInfo.Multiline = true;
			this.tb_InstanceInfo.Name = "tb_InstanceInfo";
			this.tb_InstanceInfo.ReadOnly = true;
			this.tb_InstanceInfo.Size = new System.Drawing.Size(419, 42);
			this.tb_InstanceInfo.TabIndex = 9;
			this.tb_InstanceInfo.TabStop = false;
			// 
			// tzGrid1
			// 
			this.tzGrid1.ActivateFirstCellOnEnter = true;
			this.tzGrid1.AllowDelete = true;
			this.tzGrid1.AllowDrop = true;
			this.tzGrid1.AllowFiltering = true;
			this.tzGrid1.AllowMultiSelect = true;
			this.tzGrid1.BackColor = System.Drawing.Color.White;
			this.tzGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tzGrid1.CanAddNewRow = true;
			this.tzGrid1.CanSearch = false;
			this.tzGrid1.ColumnBackColor = System.Drawing.Color.LightGray;
			this.tzGrid1.ConfigActive = true;
			this.tzGrid1.ConfirmDelete = true;
			this.tzGrid1.CopyCellVisibleWhenCreateNewRow = false;
			this.tzGrid1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this.tzGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tzGrid1.DoNotShowCaptionCreateNewRow = false;
			this.tzGrid1.FirstVisibleRowNumber = 0;
			this.tzGrid1.LineColor = System.Drawing.Color.LightGray;
			this.tzGrid1.Location = new System.Drawing.Point(3, 370);
			this.tzGrid1.Name = "tzGrid1";
			this.tzGrid1.ReadOnly = false;
			this.tzGrid1.RowsCount = 0;
			this.tzGrid1.RowsCountToSendRequest = 5;
			this.tzGrid1.ShowExportExcel = true;
			this.tzGrid1.Size = new System.Drawing.Size(419, 42);
			this.tzGrid1.Sortable = true;
			this.tzGrid1.TabIndex = 10;
			this.tzGrid1.UnFocusedSelectedColor = System.Drawing.Color.Gray;
			this.tzGrid1.VirtualSorting = false;
			// 
			// tzToolStrip1
			// 
			this.tzToolStrip1.ConfigActive = true;
			this.tzToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsb_RefreshInstances,
			this.toolStripSeparator1,
			this.tsb_NewInstance});
			this.tzToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.tzToolStrip1.Name = "tzToolStrip1";
			this.tzToolStrip1.Size = new System.Drawing.Size(425, 25);
			this.tzToolStrip1.TabIndex = 11;
			this.tzToolStrip1.Text = "tzToolStrip1";
			this.tzToolStrip1.TextID = -1;
			// 
			// tsb_RefreshInstances
			// 
			this.tsb_RefreshInstances.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsb_RefreshInstances.Image = ((System.Drawing.Image)(resources.GetObject("tsb_RefreshInstances.Image")));
			this.tsb_RefreshInstances.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_RefreshInstances.Name = "tsb_RefreshInstances";
			this.tsb_RefreshInstances.Size = new System.Drawing.Size(102, 22);
			this.tsb_RefreshInstances.Text = "Refresh Instances";
			this.tsb_RefreshInstances.TextID = -1;
			this.tsb_RefreshInstances.UseSelfToolTip = false;
			this.tsb_RefreshInstances.Click += new System.EventHandler(this.tsb_RefreshInstances_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsb_NewInstance
			// 
			this.tsb_NewInstance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsb_NewInstance.Image = ((System.Drawing.Image)(resources.GetObject("tsb_NewInstance.Image")));
			this.tsb_NewInstance.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsb_NewInstance.Name = "tsb_NewInstance";
			this.tsb_NewInstance.Size = new System.Drawing.Size(148, 22);
			this.tsb_NewInstance.Text = "New Obbenix Server Instance";
			this.tsb_NewInstance.TextID = -1;
			this.tsb_NewInstance.UseSelfToolTip = false;
			this.tsb_NewInstance.Click += new System.EventHandler(this.tsb_NewInstance_Click);
			// 
			// ObbenixInstancesControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.Controls.Add(this.tzToolStrip1);
			this.Name = "ObbenixInstancesControl";
			this.Size = new System.Drawing.Size(425, 435);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.tzToolStrip1.ResumeLayout(false);
			this.tzToolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private PelriDor.TzGrid gridInstances;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private PelriDor.TzGrid tzGrid1;
		private PelriDor.TzTextBox tb_InstanceInfo;
		private PelriDor.TzToolStrip tzToolStrip1;
		private PelriDor.TzToolStripButton tsb_RefreshInstances;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private PelriDor.TzToolStripButton tsb_NewInstance;
	}
}
