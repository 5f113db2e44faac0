namespace TelbeNix.DMS
{
    partial class DMSStoragesControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DMSStoragesControl));
            mi_AddPayables = new PelriDor.TzMenuItem();
            mi_AddReceivables = new PelriDor.TzMenuItem();
            mi_AddTransaction = new PelriDor.TzMenuItem();
            mi_AddReport = new PelriDor.TzMenuItem();
            panelTop = new PelriDor.TzPanel();
            tb_Main = new PelriDor.TzToolStrip();
            btn_AddStorage = new PelriDor.TzToolStripDropDownButton();
            addPayablesStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            addReceivablesStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            addTransactionStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            addReportStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            addClientStorageToolStripMenuItem1 = new PelriDor.TzMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            addProfileToolStripMenuItem = new PelriDor.TzMenuItem();
            btn_Migration = new PelriDor.TzToolStripButton();
            menu_listView = new PelriDor.TzContextMenuStrip();
            editStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            deleteToolStripMenuItem = new PelriDor.TzMenuItem();
            deactivateToolStripMenuItem = new PelriDor.TzMenuItem();
            activateToolStripMenuItem = new PelriDor.TzMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            exportStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            importStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            synchronizeStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            menu_Profiles = new PelriDor.TzContextMenuStrip();
            addPayablesStorageToolStripMenuItem1 = new PelriDor.TzMenuItem();
            addReceivablesStorageToolStripMenuItem1 = new PelriDor.TzMenuItem();
            addTransactionStorageToolStripMenuItem1 = new PelriDor.TzMenuItem();
            addReportStorageToolStripMenuItem1 = new PelriDor.TzMenuItem();
            addClientStorageToolStripMenuItem = new PelriDor.TzMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            mi_EditProfile = new PelriDor.TzMenuItem();
            mi_DeleteProfile = new PelriDor.TzMenuItem();
            tv_Storages = new PelriDor.TzTreeView();
            panelTop.SuspendLayout();
            tb_Main.SuspendLayout();
            menu_listView.SuspendLayout();
            menu_Profiles.SuspendLayout();
            SuspendLayout();
            // 
            // mi_AddPayables
            // 
            mi_AddPayables.Name = "mi_AddPayables";
            mi_AddPayables.Size = new System.Drawing.Size(32, 19);
            mi_AddPayables.TextID = -1;
            // 
            // mi_AddReceivables
            // 
            mi_AddReceivables.Name = "mi_AddReceivables";
            mi_AddReceivables.Size = new System.Drawing.Size(32, 19);
            mi_AddReceivables.TextID = -1;
            // 
            // mi_AddTransaction
            // 
            mi_AddTransaction.Name = "mi_AddTransaction";
            mi_AddTransaction.Size = new System.Drawing.Size(32, 19);
            mi_AddTransaction.TextID = -1;
            // 
            // mi_AddReport
            // 
            mi_AddReport.Name = "mi_AddReport";
            mi_AddReport.Size = new System.Drawing.Size(32, 19);
            mi_AddReport.TextID = -1;
            // 
            // panelTop
            // 
            panelTop.Controls.Add(tb_Main);
            panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            panelTop.Location = new System.Drawing.Point(0, 0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(627, 30);
            panelTop.TabIndex = 0;
            // 
            // tb_Main
            // 
            tb_Main.ConfigActive = true;
            tb_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btn_AddStorage, btn_Migration });
            tb_Main.Location = new System.Drawing.Point(0, 0);
            tb_Main.Name = "tb_Main";
            tb_Main.Size = new System.Drawing.Size(627, 25);
            tb_Main.TabIndex = 2;
            tb_Main.Text = "tzToolStrip1";
            tb_Main.TextID = -1;
            // 
            // btn_AddStorage
            // 
            btn_AddStorage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btn_AddStorage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { addPayablesStorageToolStripMenuItem, addReceivablesStorageToolStripMenuItem, addTransactionStorageToolStripMenuItem, addReportStorageToolStripMenuItem, addClientStorageToolStripMenuItem, toolStripSeparator1, addProfileToolStripMenuItem });
            btn_AddStorage.Image = (System.Drawing.Image)resources.GetObject("btn_AddStorage.Image");
            btn_AddStorage.ImageTransparentColor = System.Drawing.Color.Magenta;
            btn_AddStorage.Name = "btn_AddStorage";
            btn_AddStorage.Size = new System.Drawing.Size(124, 22);
            btn_AddStorage.Text = "Add Storage/Profile";
            btn_AddStorage.TextID = -1;
            // 
            // addPayablesStorageToolStripMenuItem
            // 
            addPayablesStorageToolStripMenuItem.Name = "addPayablesStorageToolStripMenuItem";
            addPayablesStorageToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            addPayablesStorageToolStripMenuItem.Text = "Add Payables Storage";
            addPayablesStorageToolStripMenuItem.TextID = -1;
            addPayablesStorageToolStripMenuItem.Click += addPayablesStorageToolStripMenuItem_Click;
            // 
            // addReceivablesStorageToolStripMenuItem
            // 
            addReceivablesStorageToolStripMenuItem.Name = "addReceivablesStorageToolStripMenuItem";
            addReceivablesStorageToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            addReceivablesStorageToolStripMenuItem.Text = "Add Receivables Storage";
            addReceivablesStorageToolStripMenuItem.TextID = -1;
            addReceivablesStorageToolStripMenuItem.Click += addReceivablesStorageToolStripMenuItem_Click;
            // 
            // addTransactionStorageToolStripMenuItem
            // 
            addTransactionStorageToolStripMenuItem.Name = "addTransactionStorageToolStripMenuItem";
            addTransactionStorageToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            addTransactionStorageToolStripMenuItem.Text = "Add Transaction Storage";
            addTransactionStorageToolStripMenuItem.TextID = -1;
            addTransactionStorageToolStripMenuItem.Click += addTransactionStorageToolStripMenuItem_Click;
            // 
            // addReportStorageToolStripMenuItem
            // 
            addReportStorageToolStripMenuItem.Name = "addReportStorageToolStripMenuItem";
            addReportStorageToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            addReportStorageToolStripMenuItem.Text = "Add Report Storage";
            addReportStorageToolStripMenuItem.TextID = -1;
            addReportStorageToolStripMenuItem.Click += addReportStorageToolStripMenuItem_Click;
            // 
            // addClientStorageToolStripMenuItem1
            // 
            addClientStorageToolStripMenuItem1.Name = "addClientStorageToolStripMenuItem1";
            addClientStorageToolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            addClientStorageToolStripMenuItem1.Text = "Add Client Storage";
            addClientStorageToolStripMenuItem1.Click += addClientStorageToolStripMenuItem1_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // addProfileToolStripMenuItem
            // 
            addProfileToolStripMenuItem.Name = "addProfileToolStripMenuItem";
            addProfileToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            addProfileToolStripMenuItem.Text = "Add Profile";
            addProfileToolStripMenuItem.TextID = -1;
            addProfileToolStripMenuItem.Click += addProfileToolStripMenuItem_Click;
            // 
            // btn_Migration
            // 
            btn_Migration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btn_Migration.Image = (System.Drawing.Image)resources.GetObject("btn_Migration.Image");
            btn_Migration.ImageTransparentColor = System.Drawing.Color.Magenta;
            btn_Migration.Name = "btn_Migration";
            btn_Migration.Size = new System.Drawing.Size(86, 22);
            btn_Migration.Text = "Import/Export";
            btn_Migration.TextID = -1;
            btn_Migration.UseSelfToolTip = false;
            btn_Migration.Click += btn_Migration_Click;
            // 
            // menu_listView
            // 
            menu_listView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { editStorageToolStripMenuItem, deleteToolStripMenuItem, deactivateToolStripMenuItem, activateToolStripMenuItem, toolStripMenuItem2, exportStorageToolStripMenuItem, importStorageToolStripMenuItem, synchronizeStorageToolStripMenuItem });
            menu_listView.Name = "menu_listView";
            menu_listView.Size = new System.Drawing.Size(182, 164);
            // 
            // editStorageToolStripMenuItem
            // 
            editStorageToolStripMenuItem.Name = "editStorageToolStripMenuItem";
            editStorageToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            editStorageToolStripMenuItem.Text = "Edit Storage";
            editStorageToolStripMenuItem.TextID = -1;
            editStorageToolStripMenuItem.Click += editStorageToolStripMenuItem_Click;
            // 
            // deleteToolStripMenuItem
            // 
            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            deleteToolStripMenuItem.Text = "Delete Storage";
            deleteToolStripMenuItem.TextID = -1;
            deleteToolStripMenuItem.Click += deleteToolStripMenuItem_Click;
            // 
            // deactivateToolStripMenuItem
            // 
            deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
            deactivateToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            deactivateToolStripMenuItem.Text = "Deactivate Storage";
            deactivateToolStripMenuItem.TextID = -1;
            deactivateToolStripMenuItem.Click += deactivateToolStripMenuItem_Click;
            // 
            // activateToolStripMenuItem
            // 
            activateToolStripMenuItem.Name = "activateToolStripMenuItem";
            activateToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            activateToolStripMenuItem.Text = "Activate Storage";
            activateToolStripMenuItem.TextID = -1;
            activateToolStripMenuItem.Click += activateToolStripMenuItem_Click;
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(178, 6);
            // 
            // exportStorageToolStripMenuItem
            // 
            exportStorageToolStripMenuItem.Name = "exportStorageToolStripMenuItem";
            exportStorageToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            exportStorageToolStripMenuItem.Text = "Export Storage";
            exportStorageToolStripMenuItem.TextID = -1;
            exportStorageToolStripMenuItem.Click += exportStorageToolStripMenuItem_Click;
            // 
            // importStorageToolStripMenuItem
            // 
            importStorageToolStripMenuItem.Name = "importStorageToolStripMenuItem";
            importStorageToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            importStorageToolStripMenuItem.Text = "Import From File";
            importStorageToolStripMenuItem.TextID = -1;
            importStorageToolStripMenuItem.Click += importStorageToolStripMenuItem_Click;
            // 
            // synchronizeStorageToolStripMenuItem
            // 
            synchronizeStorageToolStripMenuItem.Name = "synchronizeStorageToolStripMenuItem";
            synchronizeStorageToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            synchronizeStorageToolStripMenuItem.Text = "Synchronize Storage";
            synchronizeStorageToolStripMenuItem.TextID = -1;
            synchronizeStorageToolStripMenuItem.Click += synchronizeStorageToolStripMenuItem_Click;
            // 
            // menu_Profiles
            // 
            menu_Profiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { addPayablesStorageToolStripMenuItem1, addReceivablesStorageToolStripMenuItem1, addTransactionStorageToolStripMenuItem1, addReportStorageToolStripMenuItem1, addClientStorageToolStripMenuItem1, toolStripMenuItem1, mi_EditProfile, mi_DeleteProfile });
            menu_Profiles.Name = "menu_listView";
            menu_Profiles.Size = new System.Drawing.Size(204, 164);
            // 
            // addPayablesStorageToolStripMenuItem1
            // 
            addPayablesStorageToolStripMenuItem1.Name = "addPayablesStorageToolStripMenuItem1";
            addPayablesStorageToolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            addPayablesStorageToolStripMenuItem1.Text = "Add Payables Storage";
            addPayablesStorageToolStripMenuItem1.TextID = -1;
            addPayablesStorageToolStripMenuItem1.Click += addPayablesStorageToolStripMenuItem1_Click;
            // 
            // addReceivablesStorageToolStripMenuItem1
            // 
            addReceivablesStorageToolStripMenuItem1.Name = "addReceivablesStorageToolStripMenuItem1";
            addReceivablesStorageToolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            addReceivablesStorageToolStripMenuItem1.Text = "Add Receivables Storage";
            addReceivablesStorageToolStripMenuItem1.TextID = -1;
            addReceivablesStorageToolStripMenuItem1.Click += addReceivablesStorageToolStripMenuItem1_Click;
            // 
            // addTransactionStorageToolStripMenuItem1
            // 
            addTransactionStorageToolStripMenuItem1.Name = "addTransactionStorageToolStripMenuItem1";
            addTransactionStorageToolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            addTransactionStorageToolStripMenuItem1.Text = "Add Transaction Storage";
            addTransactionStorageToolStripMenuItem1.TextID = -1;
            addTransactionStorageToolStripMenuItem1.Click += addTransactionStorageToolStripMenuItem1_Click;
            // 
            // addReportStorageToolStripMenuItem1
            // 
            addReportStorageToolStripMenuItem1.Name = "addReportStorageToolStripMenuItem1";
            addReportStorageToolStripMenuItem1.Size = new System.Drawing.Size(203, 22);
            addReportStorageToolStripMenuItem1.Text = "Add Report Storage";
            addReportStorageToolStripMenuItem1.TextID = -1;
            addReportStorageToolStripMenuItem1.Click += addReportStorageToolStripMenuItem1_Click;
            // 
            // addClientStorageToolStripMenuItem
            // 
            addClientStorageToolStripMenuItem.Name = "addClientStorageToolStripMenuItem";
            addClientStorageToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            addClientStorageToolStripMenuItem.Text = "Add Client Storage";
            addClientStorageToolStripMenuItem.Click += addClientStorageToolStripMenuItem_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(200, 6);
            // 
            // mi_EditProfile
            // 
            mi_EditProfile.Name = "mi_EditProfile";
            mi_EditProfile.Size = new System.Drawing.Size(203, 22);
            mi_EditProfile.Text = "Edit Profile";
            mi_EditProfile.TextID = -1;
            mi_EditProfile.Click += mi_EditProfile_Click;
            // 
            // mi_DeleteProfile
            // 
            mi_DeleteProfile.Name = "mi_DeleteProfile";
            mi_DeleteProfile.Size = new System.Drawing.Size(203, 22);
            mi_DeleteProfile.Text = "Delete Profile";
            mi_DeleteProfile.TextID = -1;
            mi_DeleteProfile.Click += mi_DeleteProfile_Click;
            // 
            // tv_Storages
            // 
            tv_Storages.Dock = System.Windows.Forms.DockStyle.Fill;
            tv_Storages.Location = new System.Drawing.Point(0, 30);
            tv_Storages.Name = "tv_Storages";
            tv_Storages.Size = new System.Drawing.Size(627, 88);
            tv_Storages.TabIndex = 4;
            tv_Storages.AfterSelect += tv_Storages_AfterSelect;
            tv_Storages.MouseClick += tv_Storages_MouseClick;
            tv_Storages.MouseDoubleClick += lvStorages_MouseDoubleClick;
            tv_Storages.PreviewKeyDown += tvStorages_PreviewKeyDown;
            // 
            // DMSStoragesControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tv_Storages);
            Controls.Add(panelTop);
            Name = "DMSStoragesControl";
            Size = new System.Drawing.Size(627, 118);
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            tb_Main.ResumeLayout(false);
            tb_Main.PerformLayout();
            menu_listView.ResumeLayout(false);
            menu_Profiles.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private PelriDor.TzMenuItem mi_AddPayables;
        private PelriDor.TzMenuItem mi_AddReceivables;
        private PelriDor.TzMenuItem mi_AddTransaction;
        private PelriDor.TzMenuItem mi_AddReport;
        private PelriDor.TzPanel panelTop;
        private PelriDor.TzContextMenuStrip menu_listView;
        private PelriDor.TzMenuItem deleteToolStripMenuItem;
        private PelriDor.TzMenuItem deactivateToolStripMenuItem;
        private PelriDor.TzMenuItem activateToolStripMenuItem;
        private PelriDor.TzToolStrip tb_Main;
        private PelriDor.TzToolStripDropDownButton btn_AddStorage;
        private PelriDor.TzMenuItem addPayablesStorageToolStripMenuItem;
        private PelriDor.TzMenuItem addReceivablesStorageToolStripMenuItem;
        private PelriDor.TzMenuItem addTransactionStorageToolStripMenuItem;
        private PelriDor.TzMenuItem addReportStorageToolStripMenuItem;
        private PelriDor.TzMenuItem editStorageToolStripMenuItem;
        private PelriDor.TzContextMenuStrip menu_Profiles;
        private PelriDor.TzMenuItem mi_EditProfile;
        private PelriDor.TzMenuItem mi_DeleteProfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private PelriDor.TzMenuItem addProfileToolStripMenuItem;
        private PelriDor.TzTreeView tv_Storages;
        private PelriDor.TzMenuItem addPayablesStorageToolStripMenuItem1;
        private PelriDor.TzMenuItem addReceivablesStorageToolStripMenuItem1;
        private PelriDor.TzMenuItem addTransactionStorageToolStripMenuItem1;
        private PelriDor.TzMenuItem addReportStorageToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private PelriDor.TzToolStripButton btn_Migration;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private PelriDor.TzMenuItem exportStorageToolStripMenuItem;
        private PelriDor.TzMenuItem importStorageToolStripMenuItem;
        private PelriDor.TzMenuItem synchronizeStorageToolStripMenuItem;
        private PelriDor.TzMenuItem addClientStorageToolStripMenuItem1;
        private PelriDor.TzMenuItem addClientStorageToolStripMenuItem;
    }
}
