namespace RenvaVex
{
    partial class AutomationControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomationControl));
            this.toolBar = new PelriDor.TzToolStrip();
            this.btn_Refresh = new PelriDor.TzToolStripButton();
            this.btn_addTask = new PelriDor.TzToolStripDropDownButton();
            this.mi_SynchronizationTasks = new PelriDor.TzMenuItem();
            this.mi_synchronizeBanks = new PelriDor.TzMenuItem();
            this.mi_synchronizeRates = new PelriDor.TzMenuItem();
            this.mi_Report = new PelriDor.TzMenuItem();
            this.mi_MaintainsTask = new PelriDor.TzMenuItem();
            this.rebuildDBIndexesToolStripMenuItem = new PelriDor.TzMenuItem();
            this.backupDBToolStripMenuItem = new PelriDor.TzMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.backupDBSettingsToolStripMenuItem = new PelriDor.TzMenuItem();
            this.backupCustomReportsMenuItem = new PelriDor.TzMenuItem();
            this.backupReportJobsMenuItem = new PelriDor.TzMenuItem();
            this.backupAttachmentsMenuItem = new PelriDor.TzMenuItem();
            this.mi_AccountSynchronization = new PelriDor.TzMenuItem();
            this.mi_DMSTransactionSynchronization = new PelriDor.TzMenuItem();
            this.panel = new System.Windows.Forms.Panel();
            this.tabControl = new PelriDor.TzTabControl();
            this.pageTasks = new PelriDor.TzTabPage();
            this.pageLog = new PelriDor.TzTabPage();
            this.toolBar.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.pageTasks.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.ConfigActive = true;
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Refresh,
            this.btn_addTask});
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(781, 25);
            this.toolBar.TabIndex = 0;
            this.toolBar.Text = "tzToolStrip1";
            this.toolBar.TextID = -1;
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_Refresh.Image = ((System.Drawing.Image)(resources.GetObject("btn_Refresh.Image")));
            this.btn_Refresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(50, 22);
            this.btn_Refresh.Text = "Refresh";
            this.btn_Refresh.TextID = -1;
            this.btn_Refresh.UseSelfToolTip = false;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // btn_addTask
            // 
            this.btn_addTask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btn_addTask.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_SynchronizationTasks,
            this.mi_MaintainsTask,
            this.mi_Report,
            this.mi_AccountSynchronization,
            this.mi_DMSTransactionSynchronization});
            this.btn_addTask.Image = ((System.Drawing.Image)(resources.GetObject("btn_addTask.Image")));
            this.btn_addTask.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_addTask.Name = "btn_addTask";
            this.btn_addTask.Size = new System.Drawing.Size(68, 22);
            this.btn_addTask.Text = "Add Task";
            this.btn_addTask.TextID = -1;
            // 
            // mi_SynchronizationTasks
            // 
            this.mi_SynchronizationTasks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mi_synchronizeBanks,
            this.mi_synchronizeRates});
            this.mi_SynchronizationTasks.Name = "mi_SynchronizationTasks";
            this.mi_SynchronizationTasks.Size = new System.Drawing.Size(203, 22);
            this.mi_SynchronizationTasks.Text = "Synchronization Tasks";
            this.mi_SynchronizationTasks.TextID = -1;
            // 
            // mi_synchronizeBanks
            // 
            this.mi_synchronizeBanks.Name = "mi_synchronizeBanks";
            this.mi_synchronizeBanks.Size = new System.Drawing.Size(172, 22);
            this.mi_synchronizeBanks.Text = "Synchronize Banks";
            this.mi_synchronizeBanks.TextID = -1;
            this.mi_synchronizeBanks.Click += new System.EventHandler(this.mi_synchronizeBanks_Click);
            // 
            // mi_synchronizeRates
            // 
            this.mi_synchronizeRates.Name = "mi_synchronizeRates";
            this.mi_synchronizeRates.Size = new System.Drawing.Size(172, 22);
            this.mi_synchronizeRates.Text = "Synchronize Rates";
            this.mi_synchronizeRates.TextID = -1;
            this.mi_synchronizeRates.Click += new System.EventHandler(this.mi_synchronizeRates_Click);
            // 
            // mi_Report
            // 
            this.mi_Report.Name = "reportToolStripMenuItem";
            this.mi_Report.Size = new System.Drawing.Size(203, 22);
            this.mi_Report.Text = "Report";
            this.mi_Report.TextID = -1;
            this.mi_Report.Click += new System.EventHandler(this.reportToolStripMenuItem_Click);
            this.mi_Report.Visible = false;
            // 
            // mi_MaintainsTask
            // 
            this.mi_MaintainsTask.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rebuildDBIndexesToolStripMenuItem,
            this.backupDBToolStripMenuItem,
            this.toolStripMenuItem1,
            this.backupDBSettingsToolStripMenuItem,
            this.backupCustomReportsMenuItem,
            this.backupAttachmentsMenuItem});
            this.mi_MaintainsTask.Name = "databaseMaintainsTaskToolStripMenuItem";
            this.mi_MaintainsTask.Size = new System.Drawing.Size(203, 22);
            this.mi_MaintainsTask.Text = "Database Maintains Task";
            this.mi_MaintainsTask.TextID = -1;
            // 
            // rebuildDBIndexesToolStripMenuItem
            // 
            this.rebuildDBIndexesToolStripMenuItem.Name = "rebuildDBIndexesToolStripMenuItem";
            this.rebuildDBIndexesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.rebuildDBIndexesToolStripMenuItem.Text = "Rebuild DB Indexes";
            this.rebuildDBIndexesToolStripMenuItem.TextID = -1;
            this.rebuildDBIndexesToolStripMenuItem.Click += new System.EventHandler(this.rebuildDBIndexesToolStripMenuItem_Click);
            // 
            // backupDBToolStripMenuItem
            // 
            this.backupDBToolStripMenuItem.Name = "backupDBToolStripMenuItem";
            this.backupDBToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.backupDBToolStripMenuItem.Text = "Backup DB";
            this.backupDBToolStripMenuItem.TextID = -1;
            this.backupDBToolStripMenuItem.Click += new System.EventHandler(this.backupDBToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // backupDBSettingsToolStripMenuItem
            // 
            this.backupDBSettingsToolStripMenuItem.Name = "backupDBSettingsToolStripMenuItem";
            this.backupDBSettingsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.backupDBSettingsToolStripMenuItem.Text = "Backup DB Settings";
            this.backupDBSettingsToolStripMenuItem.TextID = -1;
            this.backupDBSettingsToolStripMenuItem.Click += new System.EventHandler(this.backupDBSettingsToolStripMenuItem_Click);
            // 
            // backupCustomReportsMenuItem
            // 
            this.backupCustomReportsMenuItem.Name = "backupCustomReportsMenuItem";
            this.backupCustomReportsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.backupCustomReportsMenuItem.Text = "Backup custom reports";
            this.backupCustomReportsMenuItem.Click += new System.EventHandler(this.backupCustomReportsMenuItem_Click);
            // 
            // backupReportJobsMenuItem
            // 
            this.backupReportJobsMenuItem.Name = "backupCustomReportsMenuItem";
            this.backupReportJobsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.backupReportJobsMenuItem.Text = "Backup report jobs";
            this.backupReportJobsMenuItem.Click += new System.EventHandler(this.backupReportJobsMenuItem_Click);
            // 
            // backupAttachmentsMenuItem
            // 
            this.backupAttachmentsMenuItem.Name = "backupDBSettingsToolStripMenuItem";
            this.backupAttachmentsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.backupAttachmentsMenuItem.Text = "Backup Attachments";
            this.backupAttachmentsMenuItem.Click += new System.EventHandler(this.backupAttachmentsMenuItem_Click);
            // 
            // mi_AccountSynchronization
            // 
            this.mi_AccountSynchronization.Name = "mi_AccountSynchronization";
            this.mi_AccountSynchronization.Size = new System.Drawing.Size(203, 22);
            this.mi_AccountSynchronization.Text = "Account synchronization";
            this.mi_AccountSynchronization.TextID = -1;
            this.mi_AccountSynchronization.Click += new System.EventHandler(this.mi_AccountSynchronization_Click);
            // 
            // mi_DMSTransactionSynchronization
            // 
            this.mi_DMSTransactionSynchronization.Name = "mi_DMSTransactionSynchronization";
            this.mi_DMSTransactionSynchronization.Size = new System.Drawing.Size(203, 22);
            this.mi_DMSTransactionSynchronization.Text = "DMS transaction synchronization";
            this.mi_DMSTransactionSynchronization.TextID = -1;
            this.mi_DMSTransactionSynchronization.Click += new System.EventHandler(this.mi_DMSTransactionSynchronization_Click);
            // 
            // panel
            // 
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 3);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(767, 341);
            this.panel.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.pageTasks);
            this.tabControl.Controls.Add(this.pageLog);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(20, 20);
            this.tabControl.Location = new System.Drawing.Point(0, 25);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(781, 375);
            this.tabControl.TabIndex = 1;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // pageTasks
            // 
            this.pageTasks.AccessArea = IxtaVik.TzAccessArea.NONE;
            this.pageTasks.BackColor = System.Drawing.Color.Transparent;
            this.pageTasks.Controls.Add(this.panel);
            this.pageTasks.Location = new System.Drawing.Point(4, 24);
            this.pageTasks.Name = "pageTasks";
            this.pageTasks.Padding = new System.Windows.Forms.Padding(3);
            this.pageTasks.Size = new System.Drawing.Size(773, 347);
            this.pageTasks.TabIndex = 0;
            this.pageTasks.Text = "Tasks";
            this.pageTasks.TooltipText = "";
            this.pageTasks.UseVisualStyleBackColor = true;
            // 
            // pageLog
            // 
            this.pageLog.AccessArea = IxtaVik.TzAccessArea.NONE;
            this.pageLog.BackColor = System.Drawing.Color.Transparent;
            this.pageLog.Location = new System.Drawing.Point(4, 24);
            this.pageLog.Name = "pageLog";
            this.pageLog.Padding = new System.Windows.Forms.Padding(3);
            this.pageLog.Size = new System.Drawing.Size(773, 347);
            this.pageLog.TabIndex = 1;
            this.pageLog.Text = "Log";
            this.pageLog.TooltipText = "";
            this.pageLog.UseVisualStyleBackColor = true;
            // 
            // AutomationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.toolBar);
            this.Name = "AutomationControl";
            this.Size = new System.Drawing.Size(781, 400);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.pageTasks.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PelriDor.TzToolStrip toolBar;
        private PelriDor.TzToolStripButton btn_Refresh;
        private PelriDor.TzToolStripDropDownButton btn_addTask;
        private System.Windows.Forms.Panel panel;
        private PelriDor.TzMenuItem mi_Report;
        private PelriDor.TzTabControl tabControl;
        private PelriDor.TzTabPage pageTasks;
        private PelriDor.TzTabPage pageLog;
        private PelriDor.TzMenuItem mi_MaintainsTask;
        private PelriDor.TzMenuItem rebuildDBIndexesToolStripMenuItem;
        private PelriDor.TzMenuItem backupDBToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private PelriDor.TzMenuItem backupDBSettingsToolStripMenuItem;
        private PelriDor.TzMenuItem backupCustomReportsMenuItem;
        private PelriDor.TzMenuItem backupReportJobsMenuItem;
        private PelriDor.TzMenuItem backupAttachmentsMenuItem;
        private PelriDor.TzMenuItem mi_SynchronizationTasks;
        private PelriDor.TzMenuItem mi_synchronizeBanks;
        private PelriDor.TzMenuItem mi_synchronizeRates;
        private PelriDor.TzMenuItem mi_AccountSynchronization;
        private PelriDor.TzMenuItem mi_DMSTransactionSynchronization;
    }
}
