/*
 * Runs a two-page backup/restore wizard. The welcome page offers a radio choice, and the process
 * page hosts a TzXMLWizardControl that does the work. Settings come either from the command line
 * or from a caller's client manager, and Init hands them to the control and subscribes to its
 * events. ApplySettings or the welcome page's Next button queue actions into Start, which shows a
 * cycling progress bar and hands the actions to the control. When the control raises
 * OnFinishAction, Stop hides the progress bar, re-enables Next and moves between pages according
 * to which action finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PelvaTor;
using PelriDor;
using IxtaVik;

namespace TelbeNix
{
    public class TzXMLWizardForm : TzForm
    {
        private IContainer components;
        private TzWizard wizardXML;
        private TzWizardPage pageWelcome;
        private TzGroupBox gb_Information;
        private TzTextBox tb_About;
        private TzGroupBox gb_SelectAction;
        private TzWizardRadioButton rb_Backup;
        private TzWizardPage pageProcess;
        private TzWizardRadioButton rb_Restore;
        private StatusStrip statusStrip;
        private TzToolStripStatusLabel lbl_Process;
        private ToolStripProgressBar progress;
        private System.Windows.Forms.Timer timer_Progress;

        TzXMLWizardControl m_wizardControl;
        bool m_actionResult = false;
        bool m_isFinished = false;

        /// <summary>
        /// Builds the form from command-line switches. The noDateSubFolder switch is inverted into
        /// useDateFolder. In silent mode the settings are applied at creation instead of only from
        /// OnShown, which also calls ApplySettings.
        /// </summary>
        public static TzXMLWizardForm GetWizardWindow()
        {
            TzXMLWizardForm xmlWizard = new TzXMLWizardForm
            (
                "Software\\Obbenix Software\\Obbenix\\Obbenix XML Wizard",
                TzCommandLineManager.GetAnyCommandEnum(typeof(TzXMLWizardType)) as TzXMLWizardType?,
                TzCommandLineManager.GetArgValue(TzCredentialCommandArg.server),
                TzCommandLineManager.GetArgValue(TzCredentialCommandArg.login),
                TzCommandLineManager.GetArgValue(TzCredentialCommandArg.password),
                TzCommandLineManager.GetArgValue(TzXMLWizardCommandArg.passkey),
                TzCommandLineManager.IsCommandEnumPresent(TzCredentialCommandArg.ssl),
                TzCommandLineManager.GetArgValue(TzCredentialCommandArg.certthumb),
                TzCommandLineManager.GetArgValue(TzCredentialCommandArg.path),
                TzCommandLineManager.GetArgValue(TzXMLWizardCommandArg.template),
                !TzCommandLineManager.IsCommandEnumPresent(TzXMLWizardCommandArg.noDateSubFolder),
                TzCommandLineManager.IsCommandEnumPresent(TzCredentialCommandArg.syslogin),
                TzCommandLineManager.IsCommandEnumPresent(TzXMLWizardCommandArg.auto),
                TzCommandLineManager.IsCommandEnumPresent(TzXMLWizardCommandArg.silent),
                TzCommandLineManager.IsCommandEnumPresent(TzXMLWizardCommandArg.zip),
                TzCommandLineManager.IsCommandEnumPresent(TzXMLWizardCommandArg.force),
                TzCommandLineManager.IsCommandEnumPresent(TzXMLWizardCommandArg.deleteFiles),
                TzCommandLineManager.GetArgValue(TzXMLWizardCommandArg.tag)
            );
            if (xmlWizard.Silent)
                xmlWizard.ApplySettings();
            return xmlWizard;
        }

        /// <summary>
        /// Loads the stored settings and initialises them with the key and type. When a manager is
        /// given, its server, login, system-login flag, SSL flag and certificate thumbprint
        /// overwrite the loaded values. Passing the manager on makes this form a non-owner.
        /// </summary>
        public static TzXMLWizardForm GetWizardWindow(TzXMLWizardType wizardType, TzBaseClientManager manager, String reg_key)
        {
            TzXMLWizardSettings wizardSettings = TzSettings.LoadSettings<TzXMLWizardSettings>();
            wizardSettings.Init(reg_key, wizardType);

            if (manager != null)
            {
                wizardSettings.ServerAddress = manager.ServerAddress;
                wizardSettings.LoginName = manager.LoginName;
                wizardSettings.IsSysLogin = manager.IsSysLogin;
                wizardSettings.UseSSL = manager.UseSSL;
                wizardSettings.CertThumbprint = manager.CertThumbprint;
            }

            return new TzXMLWizardForm(wizardSettings, manager);
        }


        /// <summary>
        /// True when the form was created without an external manager. It decides whether
        /// ApplySettings needs AutoStart, and whether Back is enabled after each finished action.
        /// </summary>
        bool m_isManagerOwner = true;


        /// <summary>
        /// A null wizardType becomes NONE. Command-line values are laid over the loaded settings
        /// only when the process has arguments beyond element 0, which is the executable path;
        /// otherwise the stored settings are used as they are.
        /// </summary>
        public TzXMLWizardForm(string reg_key, TzXMLWizardType? wizardType,
            String server, String login, String pass, String passKey, bool useSSL, string certThumbPrint, String backupPath, String templateName,
            bool useDateFolder, bool sytemLogin, bool auto, bool silent, bool useZip, bool force, bool deleteFiles, string tag
            )
        {
            m_isManagerOwner = true;
            TzXMLWizardType _wizardType = wizardType == null ? TzXMLWizardType.NONE : (TzXMLWizardType)wizardType;
            TzXMLWizardSettings wizardSettings = TzSettings.LoadSettings<TzXMLWizardSettings>();

            if (Environment.GetCommandLineArgs().Length > 1)
                wizardSettings.Init(reg_key, _wizardType, server, login, pass, passKey, useSSL, certThumbPrint, backupPath, templateName, useDateFolder,
                    sytemLogin, auto, silent, useZip, force, deleteFiles, tag);

            Init(wizardSettings, null);
        }

        public TzXMLWizardForm(TzXMLWizardSettings wizardSettings, TzBaseClientManager manager)
        {
            m_isManagerOwner = manager == null;
            Init(wizardSettings, manager);
        }

        public override TzHelpTopic HelpTopic
        {
            get { return TzHelpTopic.tsHelpWhatIsXMLWizard; }
        }

        public TzXMLWizardSettings Settings { get { return m_wizardControl.Settings; } }
        public bool Silent { get { return m_wizardControl.Settings.Silent; } }

        protected override void InitForm()
        {
            base.InitForm();
            InitializeComponent();
        }

        /// <summary>
        /// Running ApplySettings here starts any queued actions once the window is on screen.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            ApplySettings();
        }

        protected override void Localization()
        {
            base.Localization();
            TextID = 281707;

            gb_SelectAction.TextID = 281708;
            rb_Backup.TextID = 281709;
            rb_Restore.TextID = 281710;

            gb_Information.TextID = 281711;

            tb_About.Text = TzLocalization.CreateText(281718, 
@"Welcome to Obbenix XML Wizard {x}{x}This tool allows you to Import/Export or Backup/Restore Obbenix Client {x}{x}On this stage you have to select action you want wizard helps you to perform.");
        }

        protected override void DoneForm()
        {
            base.DoneForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Passes this form to the control together with the settings and manager. Only
        /// OnFinishAction does work; the start and stop handlers are empty.
        /// </summary>
        void Init(TzXMLWizardSettings wizardSettings, TzBaseClientManager manager)
        {
            m_wizardControl.Init(wizardSettings, manager, this);

            wizardXML.DialogResult = DialogResult.None;

            m_wizardControl.OnStartAction += new ActionEventHandler(m_wizardControl_OnStartAction);
            m_wizardControl.OnStopActions += new ActionEventHandler(m_wizardControl_OnStopActions);
            m_wizardControl.OnFinishAction += new ActionEventHandler(m_wizardControl_OnFinishAction);
        }

#region TzXMLWizardControl
        void m_wizardControl_OnFinishAction(TzXMLWizardAction action)
        {
            Stop(action);
        }

        void m_wizardControl_OnStopActions(TzXMLWizardAction action)
        {
        }

        void m_wizardControl_OnStartAction(TzXMLWizardAction action)
        {

        }
#endregion

#region Wizard form methods
        /// <summary>
        /// Maps the checked radio button to its Choose action. With nothing checked, the result is
        /// None.
        /// </summary>
        TzXMLWizardAction GetSelectedWizardAction()
        {
            if (GetSelectedWizardType() == TzXMLWizardType.Backup)
                return TzXMLWizardAction.ChooseBackup;
            if (GetSelectedWizardType() == TzXMLWizardType.Restore)
                return TzXMLWizardAction.ChooseRestore;
            return TzXMLWizardAction.None;
        }

        /// <summary>
        /// Returns the WizardType of the first checked TzWizardRadioButton in the group box. It
        /// returns NONE when none is checked.
        /// </summary>
        TzXMLWizardType GetSelectedWizardType()
        {
            foreach (Control ctrl in gb_SelectAction.Controls)
            {
                TzWizardRadioButton rb = ctrl as TzWizardRadioButton;
                if (rb != null && rb.Checked)
                    return rb.WizardType;
            }

            return TzXMLWizardType.NONE;
        }

        /// <summary>
        /// Checks the matching button and unchecks the buttons met before it, then stops at the
        /// match. The group holds rb_Restore first and rb_Backup second. Setting Backup unchecks
        /// Restore and checks Backup; setting NONE unchecks both.
        /// </summary>
        void SetSelectedWizardType(TzXMLWizardType wizardType)
        {
            foreach (Control ctrl in gb_SelectAction.Controls)
            {
                TzWizardRadioButton rb = ctrl as TzWizardRadioButton;
                if (rb != null)
                {
                    if (rb.WizardType == wizardType)
                    {
                        rb.Checked = true;
                        return;
                    }
                    rb.Checked = false;
                }
            }
        }

        bool SetWizard()
        {
            return SetWizard(GetSelectedWizardType());
        }

        bool SetWizard(TzXMLWizardType wizardType)
        {
            return m_wizardControl.SetWizard(wizardType);
        }

        bool Start(TzXMLWizardAction action)
        {
            return Start(new TzXMLWizardAction[] { action });
        }

        /// <summary>
        /// An empty array starts nothing and returns the current result. ApplySettings produces an
        /// empty array for an owning form without AutoStart. Otherwise Next is disabled, the first
        /// action's localised name is shown, the progress timer starts, and the control runs the
        /// actions, reporting completion through OnFinishAction and Stop.
        /// </summary>
        bool Start(TzXMLWizardAction[] actions)
        {
            if (actions.Length == 0)
                return m_actionResult;

            // While a previous result is still set, nothing new is started.
            if (m_actionResult)
                m_actionResult = true;
            else
            {
                m_actionResult = false;

                wizardXML.NextEnabled = false;

                lbl_Process.Text = TzLocalization.GetEnumText(actions[0]);
                lbl_Process.Visible = true;
                progress.Visible = true;
                timer_Progress.Start();

                m_wizardControl.Start(actions);
            }

            // pageProcess_BeforeCloseFromNext cancels the page move when this is false. Stop
            // clears the flag at its end.
            return m_actionResult;
        }

        /// <summary>
        /// Any action other than None counts as success. Next is always re-enabled and the progress
        /// display is hidden before the page moves.
        /// </summary>
        void Stop(TzXMLWizardAction resultAction)
        {
            m_actionResult = resultAction != TzXMLWizardAction.None;
            timer_Progress.Stop();
            lbl_Process.Visible = false;
            progress.Visible = false;

            wizardXML.NextEnabled = true;

            switch (resultAction)
            {
                // The wizard moves to the process page only if a manager exists and is logged in;
                // otherwise it stays on the welcome page.
                case TzXMLWizardAction.Connect:
                    if (m_wizardControl.Manager != null && m_wizardControl.Manager.IsLogined)
                        wizardXML.NextTo(pageProcess);

                    wizardXML.DialogResult = System.Windows.Forms.DialogResult.None;
                    break;
                // Setting m_isFinished first means the Next call below passes through
                // pageProcess_BeforeCloseFromNext without starting Process again. In silent mode
                // the wizard is left on the process page.
                case TzXMLWizardAction.Process:
                    m_isFinished = true;
                    wizardXML.ActivatePage(pageProcess);
                    if (!m_wizardControl.Settings.Silent)
                        wizardXML.Next();
                    break;
                case TzXMLWizardAction.ChooseBackup:
                    break;
                case TzXMLWizardAction.ChooseRestore:
                    break;
            }

            m_actionResult = false;
            // Back is enabled only when this form owns the manager.
            wizardXML.BackEnabled = m_isManagerOwner;
        }

        /// <summary>
        /// Selects the radio button for the stored type, then builds the action list. Any type
        /// other than Restore, NONE included, queues ChooseBackup. An owning form with AutoStart
        /// and the Restore type gives [ChooseRestore, Connect, Process]; without AutoStart the list
        /// is empty. A non-owning form always gets the Choose action plus Connect, never Process.
        /// </summary>
        void ApplySettings()
        {
            List<TzXMLWizardAction> actions = new List<TzXMLWizardAction>();
            SetSelectedWizardType(m_wizardControl.Settings.WizardType);
            if (m_isManagerOwner)
            {
                if (m_wizardControl.Settings.AutoStart)
                {
                    if (m_wizardControl.Settings.WizardType == TzXMLWizardType.Restore)
                        actions.Add(TzXMLWizardAction.ChooseRestore);
                    else
                        actions.Add(TzXMLWizardAction.ChooseBackup);

                    actions.Add(TzXMLWizardAction.Connect);

                    actions.Add(TzXMLWizardAction.Process);
                }
            }
            else
            {
                if (m_wizardControl.Settings.WizardType == TzXMLWizardType.Restore)
                    actions.Add(TzXMLWizardAction.ChooseRestore);
                else
                    actions.Add(TzXMLWizardAction.ChooseBackup);

                actions.Add(TzXMLWizardAction.Connect);
            }

            Start(actions.ToArray());

            // In silent mode this can run from GetWizardWindow before the form is shown, so it
            // activates only a visible form.
            if (Visible)
                Activate();

        }
#endregion

#region Events
        /// <summary>
        /// Makes the progress bar loop as an activity indicator. With Minimum 0 and Maximum 100,
        /// 100 ticks fill the bar and the next tick resets it to 0.
        /// </summary>
        private void timer_Progress_Tick(object sender, EventArgs e)
        {
            if (progress.Value == progress.Maximum)
                progress.Value = progress.Minimum;
            else
                progress.Value++;
        }

        /// <summary>
        /// Clears the control and starts the chosen action plus Connect, then cancels the page
        /// change. The move to the process page happens later, in Stop, once Connect has logged in.
        /// </summary>
        private void pageWelcome_BeforeCloseFromNext(object sender, PageEventArgs e)
        {
            m_wizardControl.Clear();
            Start(new TzXMLWizardAction[] { GetSelectedWizardAction(), TzXMLWizardAction.Connect });
            e.Cancel = true;
        }

        private void pageWelcome_CloseFromNext(object sender, PageEventArgs e)
        {
        }

        private void pageProcess_ShowFromNext(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Until Process has finished, Next starts it and keeps the page open if Start reports
        /// false.
        /// </summary>
        private void pageProcess_BeforeCloseFromNext(object sender, PageEventArgs e)
        {
            if (!m_isFinished)
                e.Cancel = !Start(TzXMLWizardAction.Process);
        }

        /// <summary>
        /// Going back clears the finished flag, so the next Next runs Process again.
        /// </summary>
        private void pageProcess_CloseFromBack(object sender, PageEventArgs e)
        {
            m_isFinished = false;
        }
#endregion

    #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzXMLWizardForm));
            this.wizardXML = new PelriDor.TzWizard();
            this.pageWelcome = new PelriDor.TzWizardPage();
            this.gb_SelectAction = new PelriDor.TzGroupBox();
            this.rb_Restore = new TelbeNix.TzWizardRadioButton();
            this.rb_Backup = new TelbeNix.TzWizardRadioButton();
            this.gb_Information = new PelriDor.TzGroupBox();
            this.tb_About = new PelriDor.TzTextBox();
            this.pageProcess = new PelriDor.TzWizardPage();
            this.m_wizardControl = new TelbeNix.TzXMLWizardControl();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lbl_Process = new PelriDor.TzToolStripStatusLabel();
            this.progress = new System.Windows.Forms.ToolStripProgressBar();
            this.timer_Progress = new System.Windows.Forms.Timer(this.components);
            this.wizardXML.SuspendLayout();
            this.pageWelcome.SuspendLayout();
            this.gb_SelectAction.SuspendLayout();
            this.gb_Information.SuspendLayout();
            this.pageProcess.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardXML
            // 
            this.wizardXML.Controls.Add(this.pageWelcome);
            this.wizardXML.Controls.Add(this.pageProcess);
            this.wizardXML.Controls.Add(this.statusStrip);
            this.wizardXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardXML.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardXML.Location = new System.Drawing.Point(0, 0);
            this.wizardXML.Name = "wizardXML";
            this.wizardXML.Pages.AddRange(new PelriDor.TzWizardPage[] {
            this.pageWelcome,
            this.pageProcess});
            this.wizardXML.Size = new System.Drawing.Size(644, 362);
            this.wizardXML.TabIndex = 0;
            // 
            // pageWelcome
            // 
            this.pageWelcome.Controls.Add(this.gb_SelectAction);
            this.pageWelcome.Controls.Add(this.gb_Information);
            this.pageWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageWelcome.IsFinishPage = false;
            this.pageWelcome.Location = new System.Drawing.Point(0, 0);
            this.pageWelcome.Name = "pageWelcome";
            this.pageWelcome.Size = new System.Drawing.Size(644, 292);
            this.pageWelcome.TabIndex = 1;
            this.pageWelcome.BeforeCloseFromNext += new PelriDor.PageEventHandler(this.pageWelcome_BeforeCloseFromNext);
            this.pageWelcome.CloseFromNext += new PelriDor.PageEventHandler(this.pageWelcome_CloseFromNext);
            // 
            // gb_SelectAction
            // 
            this.gb_SelectAction.Controls.Add(this.rb_Restore);
            this.gb_SelectAction.Controls.Add(this.rb_Backup);
            this.gb_SelectAction.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gb_SelectAction.Location = new System.Drawing.Point(0, 157);
            this.gb_SelectAction.Name = "gb_SelectAction";
            this.gb_SelectAction.Size = new System.Drawing.Size(644, 135);
            this.gb_SelectAction.TabIndex = 1;
            this.gb_SelectAction.TabStop = false;
            // 
            // rb_Restore
            // 
            this.rb_Restore.AutoSize = true;
            this.rb_Restore.Location = new System.Drawing.Point(28, 71);
            this.rb_Restore.Name = "rb_Restore";
            this.rb_Restore.Size = new System.Drawing.Size(63, 17);
            this.rb_Restore.TabIndex = 1;
            this.rb_Restore.Text = "Restore";
            this.rb_Restore.TextID = 0;
            this.rb_Restore.UseVisualStyleBackColor = true;
            this.rb_Restore.WizardType = TelbeNix.TzXMLWizardType.Restore;
            // 
            // rb_Backup
            // 
            this.rb_Backup.AutoSize = true;
            this.rb_Backup.Checked = true;
            this.rb_Backup.Location = new System.Drawing.Point(28, 35);
            this.rb_Backup.Name = "rb_Backup";
            this.rb_Backup.Size = new System.Drawing.Size(59, 17);
            this.rb_Backup.TabIndex = 0;
            this.rb_Backup.TabStop = true;
            this.rb_Backup.Text = "Backup";
            this.rb_Backup.TextID = 0;
            this.rb_Backup.UseVisualStyleBackColor = true;
            this.rb_Backup.WizardType = TelbeNix.TzXMLWizardType.Backup;
            // 
            // gb_Information
            // 
            this.gb_Information.Controls.Add(this.tb_About);
            this.gb_Information.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_Information.Location = new System.Drawing.Point(0, 0);
            this.gb_Information.Name = "gb_Information";
            this.gb_Information.Size = new System.Drawing.Size(644, 157);
            this.gb_Information.TabIndex = 0;
            this.gb_Information.TabStop = false;
            this.gb_Information.Text = "About XML Wizard";
            // 
            // tb_About
            // 
            this.tb_About.AllowPaste = true;
            this.tb_About.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(239)))));
            this.tb_About.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_About.Location = new System.Drawing.Point(3, 17);
            this.tb_About.Multiline = true;
            this.tb_About.Name = "tb_About";
            this.tb_About.Size = new System.Drawing.Size(638, 137);
            this.tb_About.TabIndex = 0;
            this.tb_About.Text = "Welcome to Obbenix XML Wizard\r\nThis tool allows you to Import/Export or Backup/Res" +
                "tore Obbenix Client\r\n \r\nOn this stage you have to select action you want wizard h" +
                "elps you to perform.";
            // 
            // pageProcess
            // 
            this.pageProcess.Controls.Add(this.m_wizardControl);
            this.pageProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageProcess.IsFinishPage = true;
            this.pageProcess.Location = new System.Drawing.Point(0, 0);
            this.pageProcess.Name = "pageProcess";
            this.pageProcess.Size = new System.Drawing.Size(644, 292);
            this.pageProcess.TabIndex = 3;
            this.pageProcess.CloseFromBack += new PelriDor.PageEventHandler(this.pageProcess_CloseFromBack);
            this.pageProcess.BeforeCloseFromNext += new PelriDor.PageEventHandler(this.pageProcess_BeforeCloseFromNext);
            this.pageProcess.ShowFromNext += new System.EventHandler(this.pageProcess_ShowFromNext);
            // 
            // m_wizardControl
            // 
            this.m_wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_wizardControl.Location = new System.Drawing.Point(0, 0);
            this.m_wizardControl.MinimumSize = new System.Drawing.Size(640, 300);
            this.m_wizardControl.Name = "m_wizardControl";
            this.m_wizardControl.Size = new System.Drawing.Size(644, 300);
            this.m_wizardControl.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbl_Process,
            this.progress});
            this.statusStrip.Location = new System.Drawing.Point(0, 340);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(644, 22);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = "Progress Status";
            // 
            // lbl_Process
            // 
            this.lbl_Process.Name = "lbl_Process";
            this.lbl_Process.Size = new System.Drawing.Size(47, 17);
            this.lbl_Process.Text = "Process";
            this.lbl_Process.TextID = -1;
            this.lbl_Process.Visible = false;
            // 
            // progress
            // 
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(100, 16);
            this.progress.Visible = false;
            // 
            // timer_Progress
            // 
            this.timer_Progress.Tick += new System.EventHandler(this.timer_Progress_Tick);
            // 
            // TzXMLWizardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 362);
            this.Controls.Add(this.wizardXML);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(660, 400);
            this.Name = "TzXMLWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Welcome to Obbenix XML Wizard";
            this.wizardXML.ResumeLayout(false);
            this.wizardXML.PerformLayout();
            this.pageWelcome.ResumeLayout(false);
            this.gb_SelectAction.ResumeLayout(false);
            this.gb_SelectAction.PerformLayout();
            this.gb_Information.ResumeLayout(false);
            this.gb_Information.PerformLayout();
            this.pageProcess.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);

        }

    #endregion
    }
}
