/*
 * Runs a wizard form that lists instances and creates new ones. The constructor hands one query
 * manager to the form and to both child controls. On first show, the action decides whether the
 * wizard opens on the creation page or on the instance list. Creating an instance takes two steps:
 * leaving the name page checks the name and passes SQL settings, with a database name built from
 * that name, to the database control. Finishing the SQL page creates and checks the database
 * unless Portable is set, then registers the instance through the manager. Choosing, removing and
 * refreshing instances in the list control are raised again as this form's own events, and
 * choosing one also closes the form with OK.
 */
using System;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;
using TelbeNix.Controls;
using Obbenix.Fa.Legacy.Types.Windows;

namespace TelbeNix
{
    public class TzFormObbenixInstances : TzForm
    {
        /// <summary>
        /// Read only once, on the first call to InitPageMain, to pick the page the wizard starts
        /// on.
        /// </summary>
        private ObbenixInstanceActionEnum action;
        /// <summary>
        /// The same manager object is also given to instancesControl and dbManagementControl, so
        /// all three work against one source.
        /// </summary>
        private IObbenixInstanceQueryManager manager = null;
        
        #region Constructor    
        
        private ToolStripStatusLabel tsl_Version;
        private Panel panel2;
        private Line lineOptions;
        private Panel panel3;
        private Line lineSystemLogin;
        private TzTextBox tb_SysPassword;
        private TzLabel lbl_SysPassword;
        private ToolStripProgressBar toolStripProgressBar;
        private ToolStripStatusLabel toolStripStatusLabel;
        private TzTextBox tb_SysLogin;
        private TzLabel lbl_SysLogin;
        private TzCheckBox chb_RemoteConnections;
        /// <summary>
        /// Builds and checks the database for a new instance, and reports progress through the
        /// status label and progress bar that InitForm assigns to it.
        /// </summary>
        private DBManagementControl dbManagementControl;

        public TzFormObbenixInstances(IObbenixInstanceQueryManager manager = null, ObbenixInstanceActionEnum action = ObbenixInstanceActionEnum.New)
            : base(false, true)
        {
            this.action = action;
            // InitForm runs before the manager is stored, so nothing reached from InitForm can use
            // manager yet.
            InitForm();
            this.manager = manager;
            this.instancesControl.manager = manager;
            dbManagementControl.manager = manager;
        }
        #endregion
        #region HelpTopic
        public override TzHelpTopic HelpTopic { get { return TzHelpTopic.CE_ObbenixInstancesWizard; } }
        #endregion
        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();

            // The status label and progress bar are handed over only after InitializeComponent has
            // created them.
            if (dbManagementControl != null)
            {
                dbManagementControl.label = toolStripStatusLabel;
                dbManagementControl.progressBar = toolStripProgressBar;
            }

            tsl_Version.Visible = false;
            tb_SysLogin.Text = TzTypesSettings.SysLogin;
            tb_SysPassword.Text = TzTypesSettings.SysPassword;

            this.instancesControl.OnCreateInstance += new NullEventHandler(instancesControl_OnCreateInstance);
            this.instancesControl.OnRemoveInstance += new ObbenixInstanceEventHandler(instancesControl_OnRemoveInstance);
            this.instancesControl.OnSetInstance += new ObbenixInstanceEventHandler(instancesControl_OnSetInstance);
            this.instancesControl.OnRefreshInstances += new NullEventHandler(instancesControl_OnRefreshInstances);

            // Loads the setup path that was last chosen, so a Portable instance can reuse it
            // without browsing again.
            tb_SetupPath.Text = TzTypesSettings.CurrentSetupPath;
        }
        protected override void Localization()
        {
            base.Localization();
            TextID = 302100;
            lbl_InstanceName.TextID = 302101;   // Instance name
            line_NewInstance.TextID = 302136;   // New Instance
            chb_AutoStart.TextID = 302135;      // Autostart with Obbenix Service
            chb_RemoteConnections.TextID = 284138;  // Allow Remote Connections
            lbl_SysLogin.TextID = 284135;   // System Login
            lbl_SysPassword.TextID = 284137;    // System Password
            lineSystemLogin.TextID = 284135;    // System Login
            lineOptions.TextID = 302140;
            // chb_Portable is localized by the helper instead of being given a TextID like the
            // other controls.
            TzWindowsLocalizationHelper.Localize(chb_Portable);
		}
        
        protected override void OnShown(EventArgs e)
        {
            // The Portable option is shown only in debug mode; otherwise it keeps its unchecked
            // default.
            chb_Portable.Visible = TzTypesSettings.isDebugMode;
            base.OnShown(e);
            // Runs after base.OnShown, so the list refreshes and the wizard jumps only once the
            // form is on screen.
            InitPageMain();
        }
        /// <summary>
        /// Refreshes the list on every call, but jumps to a page only on the first call; an action
        /// other than New or Manage leaves the wizard on its current page.
        /// </summary>
        private void InitPageMain()
        {
            this.instancesControl.RefreshInstances();
            if (isFirst)
            {
                this.isFirst = false;
                switch (action)
                {
                    case ObbenixInstanceActionEnum.New: wizard.NextTo(pageCreateInstance); break;
                    case ObbenixInstanceActionEnum.Manage: wizard.NextTo(pageMain); break;
                }
                // Remote connections start unchecked only when the form first opens; later visits
                // keep whatever the user chose.
                chb_RemoteConnections.Checked = false;
            }
        }
        /// <summary>
        /// Stops a later ShowFromBack on pageMain from doing the first-show jump again.
        /// </summary>
        private bool isFirst = true;
        
        #region Page Wizard
        
        #region pageMain
        private void pageMain_CloseFromNext(object sender, PageEventArgs e)
        {
        }
        private void pageMain_ShowFromBack(object sender, EventArgs e)
        {
            this.InitPageMain();
            this.helpProvider.SetHelpKeyword(wizard, WZ_Topics.ObbenixInstances);
        }
        #endregion
        #region pageCreateInstance
        private void pageCreateInstance_CloseFromBack(object sender, PageEventArgs e)
        {
            // Back from the creation page always returns to the instance list.
            e.Page = pageMain;
        }
        private void pageCreateInstance_ShowFromNext(object sender, EventArgs e)
        {
            // The name resets to "New" each time the page is entered through Next, so an earlier
            // entry is not kept.
            tb_InstanceName.Text = "New";
            tb_InstanceName.Focus();
            this.helpProvider.SetHelpKeyword(wizard, WZ_Topics.CreateObbenix);
        }
        private async void pageCreateInstance_BeforeCloseFromNext(object sender, PageEventArgs e)
        {
            // The trimmed name that CheckInstanceName returns is what the database name is built
            // from. For "Shop" the database is "OBBENIX_Shop".
            string instanceName = manager.CheckInstanceName(tb_InstanceName.Text.Trim(), out string error);
            // On a bad name, Cancel is set before the first await, so the wizard stays on this
            // page. SetSqlSettings runs only for a valid name.
            if (!String.IsNullOrEmpty(error))
            {
                e.Cancel = true;
                TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.DIC_Error_Name, error);
                return;
            }
            
            var instance = new ObbenixDB()
            {
                Instance = manager.SqlInstance,
                Login = manager.SqlLogin,
                Password = manager.SqlPassword,
                SSPI = manager.SqlSSPI,
                WithData = true,
                IncludeTemplateClients = false,
                Database = "OBBENIX_" + instanceName
            };
            await dbManagementControl.SetSqlSettings(instanceName, instance);
        }
        #endregion
        #region pageInstances
        /// <summary>
        /// Back from this page returns to the instance list.
        /// </summary>
        private void pageInstances_CloseFromBack(object sender, PageEventArgs e)
        {
            e.Page = pageMain;
        }
        private void pageInstances_ShowFromNext(object sender, EventArgs e)
        {
            this.instancesControl.RefreshInstances();
            this.helpProvider.SetHelpKeyword(wizard, WZ_Topics.ObbenixInstances);
        }
        #endregion
        #region pageSQL

        private void pageSQL_ShowFromNext(object sender, EventArgs e)
        {
            this.helpProvider.SetHelpKeyword(wizard, WZ_Topics.CreateObbenix);
        }

        private async void pageSQL_BeforeCloseFromNext(object sender, PageEventArgs e)
        {
            // Cancel is set before any await, because an async void handler hands control back to
            // the wizard at its first await. This page never advances by itself; on success,
            // NextTo at the end moves to pageMain.
            e.Cancel = true;
            ObbenixInstance instance = new ObbenixInstance(tb_InstanceName.Text.Trim(), true, dbManagementControl.DB)
            {
                AutoStart = chb_AutoStart.Checked,
                AllowRemoteConnections = chb_RemoteConnections.Checked,
                SysLogin = tb_SysLogin.Text.Trim(),
                SysPassword = tb_SysPassword.Text.Trim(),
                Portable = chb_Portable.Checked,
                SetupPath = tb_SetupPath.Text,
            };
            // A Portable instance skips creating and checking the database and is registered
            // straight away.
            if (instance.Portable == false)
            {
                if (dbManagementControl.IsDatabaseNew)
                {
                    bool created = await dbManagementControl.CreateDBAsync(false).ConfigureAwait(true);
                    // The form may be closed while the await runs, so IsDisposed is checked before
                    // the form is touched again. A failed creation stops here and leaves the
                    // wizard on this page.
                    if (IsDisposed || !created) { return; }
                }
                TzCommandError checkResult = await dbManagementControl.CheckDBAsync().ConfigureAwait(true);
                if (IsDisposed || checkResult != TzCommandError.NoError)
                {
                    return;
                }
            }

            string error = null;
            // Registers the instance only after the database step above has succeeded or been
            // skipped.
            manager.NewInstance(instance, out error);
            if (!String.IsNullOrEmpty(error))
            {
                TzWindowsUtils.ShowErrorMessage(this, TzLocTextEnum.DIC_Error_Name, error);
                return;
            }
            if (instance != null)
            {   //Refresh instances list and move to the main page
                this.instancesControl.RefreshInstances();
                this.wizard.NextTo(pageMain);
            }
        }        
        #endregion
        
        #endregion
        #region LBL/NUM_... LEAVE
        /// <summary>
        /// Shows the full instance name as a preview when the name box loses focus. On an error, it
        /// shows the message and puts focus back on the box.
        /// </summary>
        private void tb_InstanceName_Leave(object sender, EventArgs e)
        {
            string instanceName = manager.CheckInstanceName(tb_InstanceName.Text, out string error);
            if (String.IsNullOrEmpty(error))
            {
                this.tb_InstanceFullName.Text = TzTypesSettings.GetFullInstanceName(instanceName);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, error);
                tb_InstanceName.Focus();
            }
        }
        #endregion
        #region InstancesControl Events
        private void instancesControl_OnCreateInstance()
        {
            wizard.NextTo(pageCreateInstance);
        }
        private void instancesControl_OnRemoveInstance(ObbenixInstance instance)
        {
            if (this.OnRemoveInstance != null)
                this.OnRemoveInstance(instance);
        }
        /// <summary>
        /// The listener is told first, then the dialog closes with OK.
        /// </summary>
        private void instancesControl_OnSetInstance(ObbenixInstance instance)
        {
            if (this.OnSetInstance != null)
                this.OnSetInstance(instance);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void instancesControl_OnRefreshInstances()
        {
            if(this.OnRefreshInstances != null)
                this.OnRefreshInstances();
        }
        #endregion InstancesControl Events

        private void btn_SetupPath_Click(object sender, EventArgs e)
        {
            // SelectSetupFile writes the chosen file straight into the shared setting through ref.
            if (SetupFileHelperWindows.SelectSetupFile(this, ref TzTypesSettings.CurrentSetupPath))
            {
                tb_SetupPath.Text = TzTypesSettings.CurrentSetupPath;
            }
            else
            {
                // On a cancelled dialog with no file that exists, Portable is unchecked. That runs
                // chb_Portable_CheckedChanged, which disables the path controls and, since Checked
                // is now false, does not open the dialog again.
                if (String.IsNullOrEmpty(TzTypesSettings.CurrentSetupPath) || !System.IO.File.Exists(TzTypesSettings.CurrentSetupPath))
                {
                    chb_Portable.Checked = false;
                }
            }
        }

        private void chb_Portable_CheckedChanged(object sender, EventArgs e)
        {
            // The button is enabled before PerformClick below, because PerformClick does nothing
            // on a disabled button.
            tb_SetupPath.Enabled = btn_SetupPath.Enabled = chb_Portable.Checked;
            if (chb_Portable.Checked)
            {
                if (String.IsNullOrEmpty(tb_SetupPath.Text) || !System.IO.File.Exists(tb_SetupPath.Text))
                {
                    // Checking Portable without a setup file that exists opens the file dialog at
                    // once.
                    btn_SetupPath.PerformClick();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_InstanceName = new TzLabel();
            this.tb_InstanceName = new TzTextBox();
            this.wizard = new TzWizard();
            this.pageCreateInstance = new TzWizardPage();
            this.panel3 = new Panel();
            this.tb_SysPassword = new TzTextBox();
            this.lbl_SysPassword = new TzLabel();
            this.tb_SysLogin = new TzTextBox();
            this.lbl_SysLogin = new TzLabel();
            this.lineSystemLogin = new Line();
            this.panel2 = new Panel();
            this.chb_AutoStart = new TzCheckBox();
            this.chb_RemoteConnections = new TzCheckBox();
            this.lineOptions = new Line();
            this.panel1 = new Panel();
            this.tb_InstanceFullName = new TzTextBox();
            this.line_NewInstance = new Line();
            this.pageMain = new TzWizardPage();
            this.instancesControl = new ObbenixInstancesControl();
            this.pageSQL = new TzWizardPage();
            this.dbManagementControl = new DBManagementControl();
            this.tb_InstanceInfo = new TzTextBox();
            this.statusStrip = new TzStatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.toolStripProgressBar = new ToolStripProgressBar();
            this.tsl_Version = new ToolStripStatusLabel();
            this.chb_Portable = new TzCheckBox();
            this.tb_SetupPath = new TzTextBox();
            this.btn_SetupPath = new TzButton();
            this.wizard.SuspendLayout();
            this.pageCreateInstance.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pageMain.SuspendLayout();
            this.pageSQL.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_InstanceName
            // 
            this.lbl_InstanceName.AutoEllipsis = true;
            this.lbl_InstanceName.Location = new System.Drawing.Point(11, 15);
            this.lbl_InstanceName.Name = "lbl_InstanceName";
            this.lbl_InstanceName.Size = new System.Drawing.Size(119, 21);
            this.lbl_InstanceName.TabIndex = 0;
            this.lbl_InstanceName.Text = "Name of Instance";
            this.lbl_InstanceName.TextID = 0;
            this.lbl_InstanceName.TooltipText = "";
            // 
            // tb_InstanceName
            // 
            this.tb_InstanceName.AllowPaste = true;
            this.tb_InstanceName.InputType = TzInputType.name;
            this.tb_InstanceName.Location = new System.Drawing.Point(143, 15);
            this.tb_InstanceName.MaxLength = 64;
            this.tb_InstanceName.Name = "tb_InstanceName";
            this.tb_InstanceName.Size = new System.Drawing.Size(159, 21);
            this.tb_InstanceName.TabIndex = 1;
            // 
            // wizard
            // 
            this.wizard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wizard.Controls.Add(this.pageCreateInstance);
            this.wizard.Controls.Add(this.pageMain);
            this.wizard.Controls.Add(this.pageSQL);
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new TzWizardPage[] {
            this.pageMain,
            this.pageCreateInstance,
            this.pageSQL});
            this.wizard.Size = new System.Drawing.Size(494, 474);
            this.wizard.TabIndex = 18;
            // 
            // pageCreateInstance
            // 
            this.pageCreateInstance.Controls.Add(this.panel3);
            this.pageCreateInstance.Controls.Add(this.lineSystemLogin);
            this.pageCreateInstance.Controls.Add(this.panel2);
            this.pageCreateInstance.Controls.Add(this.lineOptions);
            this.pageCreateInstance.Controls.Add(this.panel1);
            this.pageCreateInstance.Controls.Add(this.line_NewInstance);
            this.pageCreateInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCreateInstance.IsFinishPage = false;
            this.pageCreateInstance.Location = new System.Drawing.Point(0, 0);
            this.pageCreateInstance.Name = "pageCreateInstance";
            this.pageCreateInstance.Size = new System.Drawing.Size(492, 424);
            this.pageCreateInstance.TabIndex = 3;
            this.pageCreateInstance.CloseFromBack += new PageEventHandler(this.pageCreateInstance_CloseFromBack);
            this.pageCreateInstance.BeforeCloseFromNext += new PageEventHandler(this.pageCreateInstance_BeforeCloseFromNext);
            this.pageCreateInstance.ShowFromNext += new System.EventHandler(this.pageCreateInstance_ShowFromNext);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tb_SysPassword);
            this.panel3.Controls.Add(this.lbl_SysPassword);
            this.panel3.Controls.Add(this.tb_SysLogin);
            this.panel3.Controls.Add(this.lbl_SysLogin);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 206);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(492, 75);
            this.panel3.TabIndex = 5;
            // 
            // tb_SysPassword
            // 
            this.tb_SysPassword.AllowPaste = true;
            this.tb_SysPassword.Location = new System.Drawing.Point(143, 40);
            this.tb_SysPassword.MaxLength = 64;
            this.tb_SysPassword.Name = "tb_SysPassword";
            this.tb_SysPassword.PasswordChar = '*';
            this.tb_SysPassword.Size = new System.Drawing.Size(159, 21);
            this.tb_SysPassword.TabIndex = 3;
            // 
            // lbl_SysPassword
            // 
            this.lbl_SysPassword.AutoEllipsis = true;
            this.lbl_SysPassword.AutoSize = true;
            this.lbl_SysPassword.Location = new System.Drawing.Point(11, 40);
            this.lbl_SysPassword.Name = "lbl_SysPassword";
            this.lbl_SysPassword.Size = new System.Drawing.Size(91, 13);
            this.lbl_SysPassword.TabIndex = 2;
            this.lbl_SysPassword.Text = "System Password";
            this.lbl_SysPassword.TextID = 0;
            this.lbl_SysPassword.TooltipText = "";
            // 
            // tb_SysLogin
            // 
            this.tb_SysLogin.AllowPaste = true;
            this.tb_SysLogin.Location = new System.Drawing.Point(143, 13);
            this.tb_SysLogin.MaxLength = 64;
            this.tb_SysLogin.Name = "tb_SysLogin";
            this.tb_SysLogin.Size = new System.Drawing.Size(159, 21);
            this.tb_SysLogin.TabIndex = 1;
            // 
            // lbl_SysLogin
            // 
            this.lbl_SysLogin.AutoEllipsis = true;
            this.lbl_SysLogin.AutoSize = true;
            this.lbl_SysLogin.Location = new System.Drawing.Point(11, 13);
            this.lbl_SysLogin.Name = "lbl_SysLogin";
            this.lbl_SysLogin.Size = new System.Drawing.Size(70, 13);
            this.lbl_SysLogin.TabIndex = 0;
            this.lbl_SysLogin.Text = "System Login";
            this.lbl_SysLogin.TextID = 0;
            this.lbl_SysLogin.TooltipText = "";
            // 
            // lineSystemLogin
            // 
            this.lineSystemLogin.Caption = "System Login";
            this.lineSystemLogin.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineSystemLogin.ForeColor = System.Drawing.Color.Blue;
            this.lineSystemLogin.LineColor = System.Drawing.Color.Gray;
            this.lineSystemLogin.LineOrientation = LineOrientation.horizontal;
            this.lineSystemLogin.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.lineSystemLogin.LineWidth = ((byte)(1));
            this.lineSystemLogin.Location = new System.Drawing.Point(0, 188);
            this.lineSystemLogin.Name = "lineSystemLogin";
            this.lineSystemLogin.Size = new System.Drawing.Size(492, 18);
            this.lineSystemLogin.TabIndex = 4;
            this.lineSystemLogin.Text = "System Login";
            this.lineSystemLogin.TextID = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_SetupPath);
            this.panel2.Controls.Add(this.tb_SetupPath);
            this.panel2.Controls.Add(this.chb_Portable);
            this.panel2.Controls.Add(this.chb_AutoStart);
            this.panel2.Controls.Add(this.chb_RemoteConnections);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 84);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(492, 104);
            this.panel2.TabIndex = 3;
            // 
            // chb_AutoStart
            // 
            this.chb_AutoStart.Checked = true;
            this.chb_AutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_AutoStart.Location = new System.Drawing.Point(11, 6);
            this.chb_AutoStart.Name = "chb_AutoStart";
            this.chb_AutoStart.Size = new System.Drawing.Size(470, 18);
            this.chb_AutoStart.TabIndex = 0;
            this.chb_AutoStart.TabStop = false;
            this.chb_AutoStart.Text = "Autostart with Obbenix Service";
            this.chb_AutoStart.TextID = 0;
            // 
            // chb_RemoteConnections
            // 
            this.chb_RemoteConnections.Location = new System.Drawing.Point(11, 30);
            this.chb_RemoteConnections.Name = "chb_RemoteConnections";
            this.chb_RemoteConnections.Size = new System.Drawing.Size(470, 18);
            this.chb_RemoteConnections.TabIndex = 3;
            this.chb_RemoteConnections.TabStop = false;
            this.chb_RemoteConnections.Text = "Allow Remote Connections";
            this.chb_RemoteConnections.TextID = 0;
            // 
            // lineOptions
            // 
            this.lineOptions.Caption = "Options";
            this.lineOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineOptions.ForeColor = System.Drawing.Color.Blue;
            this.lineOptions.LineColor = System.Drawing.Color.Gray;
            this.lineOptions.LineOrientation = LineOrientation.horizontal;
            this.lineOptions.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.lineOptions.LineWidth = ((byte)(1));
            this.lineOptions.Location = new System.Drawing.Point(0, 66);
            this.lineOptions.Name = "lineOptions";
            this.lineOptions.Size = new System.Drawing.Size(492, 18);
            this.lineOptions.TabIndex = 2;
            this.lineOptions.Text = "Options";
            this.lineOptions.TextID = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tb_InstanceName);
            this.panel1.Controls.Add(this.tb_InstanceFullName);
            this.panel1.Controls.Add(this.lbl_InstanceName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(492, 48);
            this.panel1.TabIndex = 1;
            // 
            // tb_InstanceFullName
            // 
            this.tb_InstanceFullName.AllowPaste = true;
            this.tb_InstanceFullName.Location = new System.Drawing.Point(307, 15);
            this.tb_InstanceFullName.Name = "tb_InstanceFullName";
            this.tb_InstanceFullName.ReadOnly = true;
            this.tb_InstanceFullName.Size = new System.Drawing.Size(174, 21);
            this.tb_InstanceFullName.TabIndex = 2;
            this.tb_InstanceFullName.TabStop = false;
            // 
            // line_NewInstance
            // 
            this.line_NewInstance.Caption = "New Instance";
            this.line_NewInstance.Dock = System.Windows.Forms.DockStyle.Top;
            this.line_NewInstance.ForeColor = System.Drawing.Color.Blue;
            this.line_NewInstance.LineColor = System.Drawing.Color.Gray;
            this.line_NewInstance.LineOrientation = LineOrientation.horizontal;
            this.line_NewInstance.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line_NewInstance.LineWidth = ((byte)(1));
            this.line_NewInstance.Location = new System.Drawing.Point(0, 0);
            this.line_NewInstance.Name = "line_NewInstance";
            this.line_NewInstance.Size = new System.Drawing.Size(492, 18);
            this.line_NewInstance.TabIndex = 0;
            this.line_NewInstance.Text = "New Instance";
            this.line_NewInstance.TextID = 0;
            // 
            // pageMain
            // 
            this.pageMain.Controls.Add(this.instancesControl);
            this.pageMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageMain.IsFinishPage = true;
            this.pageMain.Location = new System.Drawing.Point(0, 0);
            this.pageMain.Name = "pageMain";
            this.pageMain.Size = new System.Drawing.Size(492, 424);
            this.pageMain.TabIndex = 0;
            this.pageMain.CloseFromNext += new PageEventHandler(this.pageMain_CloseFromNext);
            this.pageMain.ShowFromBack += new System.EventHandler(this.pageMain_ShowFromBack);
            // 
            // instancesControl
            // 
            this.instancesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.instancesControl.Location = new System.Drawing.Point(0, 0);
            this.instancesControl.Name = "instancesControl";
            this.instancesControl.Size = new System.Drawing.Size(492, 424);
            this.instancesControl.TabIndex = 0;
            // 
            // pageSQL
            // 
            this.pageSQL.Controls.Add(this.dbManagementControl);
            this.pageSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageSQL.IsFinishPage = true;
            this.pageSQL.Location = new System.Drawing.Point(0, 0);
            this.pageSQL.Name = "pageSQL";
            this.pageSQL.Size = new System.Drawing.Size(492, 424);
            this.pageSQL.TabIndex = 4;
            this.pageSQL.BeforeCloseFromNext += new PageEventHandler(this.pageSQL_BeforeCloseFromNext);
            this.pageSQL.ShowFromNext += new System.EventHandler(this.pageSQL_ShowFromNext);
            // 
            // dbManagementControl
            //
            this.dbManagementControl.Dock = System.Windows.Forms.DockStyle.Fill;           
            this.dbManagementControl.Location = new System.Drawing.Point(0, 0);
            this.dbManagementControl.MinimumSize = new System.Drawing.Size(480, 340);
            this.dbManagementControl.Name = "dbManagementControl";
            this.dbManagementControl.Size = new System.Drawing.Size(492, 424);
            this.dbManagementControl.TabIndex = 41;
            this.dbManagementControl.WithNewDB = false;
            // 
            // tb_InstanceInfo
            // 
            this.tb_InstanceInfo.AllowPaste = true;
            this.tb_InstanceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_InstanceInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_InstanceInfo.Location = new System.Drawing.Point(11, 326);
            this.tb_InstanceInfo.Multiline = true;
            this.tb_InstanceInfo.Name = "tb_InstanceInfo";
            this.tb_InstanceInfo.ReadOnly = true;
            this.tb_InstanceInfo.Size = new System.Drawing.Size(470, 81);
            this.tb_InstanceInfo.TabIndex = 4;
            this.tb_InstanceInfo.TabStop = false;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar,
            this.tsl_Version});
            this.statusStrip.Location = new System.Drawing.Point(0, 474);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(494, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip";
            this.statusStrip.TextID = -1;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.toolStripProgressBar.MarqueeAnimationSpeed = 500;
            this.toolStripProgressBar.Maximum = 500;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Overflow = ToolStripItemOverflow.Always;
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar.Step = 1;
            this.toolStripProgressBar.Visible = false;
            // 
            // tsl_Version
            // 
            this.tsl_Version.Name = "tsl_Version";
            this.tsl_Version.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tsl_Version.Size = new System.Drawing.Size(479, 17);
            this.tsl_Version.Spring = true;
            this.tsl_Version.Text = "Version";
            this.tsl_Version.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chb_Portable
            // 
            this.chb_Portable.Location = new System.Drawing.Point(11, 54);
            this.chb_Portable.Name = "chb_Portable";
            this.chb_Portable.Size = new System.Drawing.Size(470, 18);
            this.chb_Portable.TabIndex = 4;
            this.chb_Portable.TabStop = false;
            this.chb_Portable.Text = "Portable (Allow to run obbenix server with another version)";
            this.chb_Portable.TextID = 0;
            this.chb_Portable.CheckedChanged += new System.EventHandler(this.chb_Portable_CheckedChanged);
            // 
            // tb_SetupPath
            // 
            this.tb_SetupPath.AllowPaste = true;
            this.tb_SetupPath.Enabled = false;
            this.tb_SetupPath.Location = new System.Drawing.Point(28, 78);
            this.tb_SetupPath.Name = "tb_SetupPath";
            this.tb_SetupPath.ReadOnly = true;
            this.tb_SetupPath.Size = new System.Drawing.Size(407, 21);
            this.tb_SetupPath.TabIndex = 5;
            this.tb_SetupPath.TabStop = false;
            // 
            // btn_SetupPath
            // 
            this.btn_SetupPath.BackColor = System.Drawing.SystemColors.Control;
            this.btn_SetupPath.Enabled = false;
            this.btn_SetupPath.Location = new System.Drawing.Point(441, 76);
            this.btn_SetupPath.Name = "btn_SetupPath";
            this.btn_SetupPath.Size = new System.Drawing.Size(40, 23);
            this.btn_SetupPath.TabIndex = 6;
            this.btn_SetupPath.Text = "...";
            this.btn_SetupPath.TextID = 0;
            this.btn_SetupPath.TooltipText = "";
            this.btn_SetupPath.UseVisualStyleBackColor = false;
            this.btn_SetupPath.Click += new System.EventHandler(this.btn_SetupPath_Click);
            // 
            // TzFormObbenixInstances
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 496);
            this.Controls.Add(this.wizard);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(500, 520);
            this.Name = "TzFormObbenixInstances";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Obbenix Instances Wizard";
            this.wizard.ResumeLayout(false);
            this.pageCreateInstance.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pageMain.ResumeLayout(false);
            this.pageSQL.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        private TzLabel lbl_InstanceName;
        private TzTextBox tb_InstanceName;
        private TzWizard wizard;
        private TzWizardPage pageMain;
        private TzWizardPage pageCreateInstance;
        private System.ComponentModel.IContainer components;
        private Line line_NewInstance;
        #region Instances Page
        private TzTextBox tb_InstanceFullName;
        private TzCheckBox chb_AutoStart;
        private Panel panel1;
        private ObbenixInstancesControl instancesControl;
        private TzTextBox tb_InstanceInfo;
        #endregion
        private TzStatusStrip statusStrip;

        private TzWizardPage pageSQL;
        private TzCheckBox chb_Portable;
        private TzButton btn_SetupPath;
        private TzTextBox tb_SetupPath;

        /// <summary>
        /// Raised again from instancesControl's refresh event, but only when a listener is
        /// attached.
        /// </summary>
        public event NullEventHandler OnRefreshInstances;
        public event ObbenixInstanceEventHandler OnRemoveInstance;
        /// <summary>
        /// Raised just before the form closes with DialogResult OK.
        /// </summary>
        public event ObbenixInstanceEventHandler OnSetInstance;
    }
}
