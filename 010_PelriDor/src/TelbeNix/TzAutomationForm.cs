/*
 * Presents a dialog for setting up unattended XML backup runs. The dialog mirrors credential and
 * option controls into a nested reactive view model. It copies the view model's values into the
 * shared TzXMLWizardSettings and rebuilds a command line from them, which can be copied to the
 * clipboard or saved as a .cmd file. The same settings become the parameters of a Windows
 * scheduled task that the form creates, edits, lists triggers of or deletes. The view model asks
 * the server for a pass key through the client manager when credential inputs change. IsLocked
 * starts true so activation setup skips scheduler changes and pass-key requests, and it is cleared
 * as the last step of activation.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obbenix.Fa.Legacy.Types.Windows;
using PelvaTor;
using PelriDor;
using IxtaVik;
using WindowsTaskScheduler;

namespace TelbeNix
{
	public class TzAutomationForm : TzForm, IViewFor<TzAutomationForm.SettingsViewModel>
	{
		/// <summary>
		/// Bare task name passed to OpenTask and CreateTask.
		/// </summary>
		private const string obbenixShedulerName = "ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7";
		/// <summary>
		/// Shared settings object that the throttled subscription writes into; its ToString
		/// supplies the command-line arguments and the task parameters.
		/// </summary>
		private TzXMLWizardSettings m_settings;
		private TzBaseClientManager m_manager;
		private System.ComponentModel.IContainer components;
		private TzCheckBox chb_Force;
		private TzCheckBox chb_AutoStart;
		private TzCheckBox chb_Silent;
		private TzGroupBox gb_Settings;
		private TzButton btn_CreateFile;
		private TzGroupBox gb_Scheduler;
		private TzCheckBox chb_UseScheduler;
		private TzTextBox tb_CommandLine;
		private TzButton btn_EditShcedule;
		private TzListBox lbx_triggers;
		private TzButton btn_Clipboard;
		private TzCheckBox chb_SystemLogin;
		private TzLabel lbl_Password;
		private TzLabel lbl_Login;
		private TzTextBox tb_Password;
		private TzTextBox tb_Login;
		private TzGroupBox gb_CommandLine;
		private TzCheckBox chb_WithCredentials;
		private TzGroupBox gb_Credentials;
		private ErrorProvider errorProvider;
		private Label lbl;

		/// <summary>
		/// The view model is built and locked before InitializeComponent, so control events raised
		/// during layout or the first bindings hit a locked model.
		/// </summary>
		public TzAutomationForm(TzXMLWizardSettings settings, TzBaseClientManager manager)
		{
			m_settings = settings;
			m_manager = manager;

			this.ViewModel = new TzAutomationForm.SettingsViewModel(settings, m_manager);
			this.ViewModel.IsLocked = true;

			InitializeComponent();

			EnableTabCheckBoxes(this.Controls);

			this.WhenActivated(OnWhenActivated);
		}

		/// <summary>
		/// Reads and writes the check box directly; while the form is activated, the two-way
		/// binding carries changes between the box and the view model's Auto.
		/// </summary>
		[TzConfigItem()]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Auto
		{
			get
			{
				return chb_AutoStart.Checked;
			}

			set
			{
				chb_AutoStart.Checked = value;
			}
		}

		[TzConfigItem()]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Force
		{
			get
			{
				return chb_Force.Checked;
			}

			set
			{
				chb_Force.Checked = value;
			}
		}

		[TzConfigItem()]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Silent
		{
			get
			{
				return chb_Silent.Checked;
			}

			set
			{
				chb_Silent.Checked = value;
			}
		}

		public override TzHelpTopic HelpTopic
		{
			get
			{
				return TzHelpTopic.XMLBackupAutomation;
			}
		}

		#region Reactive

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SettingsViewModel ViewModel { get; set; }
        object IViewFor.ViewModel { get => ViewModel; set => ViewModel = value as SettingsViewModel; }
        #endregion Reactive

        #region Events

        protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			LoadConfig();
		}

		/// <summary>
		/// Saves the config first, then clears Auto, Silent and Force on the shared settings object
		/// so those flags do not stay set after the dialog closes.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			SaveConfig();

			m_settings.Auto = false;
			m_settings.Silent = false;
			m_settings.Force = false;
		}
		#endregion Events

		#region Base
		protected override void Localization()
		{
			base.Localization();
			TextID = 150352;

			btn_CreateFile.TextID = 150353;
			btn_EditShcedule.TextID = 150354;
			gb_Settings.TextID = 150355;
			chb_UseScheduler.TextID = 150356;
			gb_Scheduler.TextID = 150357;
			gb_CommandLine.TextID = 150358;
			chb_Force.TextID = 150359;
			chb_AutoStart.TextID = 150360;
			chb_Silent.TextID = 150361;

			lbl_Login.TextID = 150370;
			lbl_Password.TextID = 150371;
			chb_SystemLogin.TextID = 150372;
			chb_WithCredentials.TextID = 150373;

			gb_Credentials.TextID = 150374;
			btn_Clipboard.TextID = 150375;
		}
		#endregion Base

		#region Methods

		/// <summary>
		/// Runs on activation. It wires two-way bindings, pushes view-model changes into
		/// m_settings, syncs the scheduler check box with the real task list and finally unlocks
		/// the view model.
		/// </summary>
		void OnWhenActivated(CompositeDisposable disposables)
		{
			this.Bind(this.ViewModel, x => x.Login, x => x.tb_Login.Text)
			.DisposeWith(disposables);

			this.Bind(this.ViewModel, x => x.Password, x => x.tb_Password.Text)
			.DisposeWith(disposables);

			this.Bind(this.ViewModel, x => x.IsSysLogin, x => x.chb_SystemLogin.Checked)
			.DisposeWith(disposables);

			this.Bind(this.ViewModel, x => x.WithCredentials, x => x.chb_WithCredentials.Checked)
			.DisposeWith(disposables);

			this.Bind(this.ViewModel, x => x.Force, x => x.chb_Force.Checked)
			.DisposeWith(disposables);

			this.Bind(this.ViewModel, x => x.Auto, x => x.chb_AutoStart.Checked)
			.DisposeWith(disposables);

			this.Bind(this.ViewModel, x => x.Silent, x => x.chb_Silent.Checked)
			.DisposeWith(disposables);

			// Throttling on the main-thread scheduler keeps SetError on the UI thread; the error
			// icon is anchored to the empty label lbl.
			ViewModel.WhenAnyValue(x => x.ErrorMessage)
				.Throttle(TimeSpan.FromMilliseconds(100), RxApp.MainThreadScheduler)
				.Subscribe(msg =>
				{
					errorProvider.SetError(lbl, msg);
				})
				.DisposeWith(disposables);

			// WithCredentials is not in this list, so it reaches m_settings only through its
			// effect on PassKey. Rapid typing produces one update, 100 ms after the last change.
			ViewModel.WhenAnyValue(x => x.Login, x => x.Password, x => x.IsSysLogin, x => x.PassKey, x => x.Force, x => x.Auto, x => x.Silent)
			.Select(x => new { login = x.Item1,password = x.Item2, isSysLogin = x.Item3, passKey = x.Item4, force = x.Item5, auto = x.Item6, silent = x.Item7 })
				.Throttle(TimeSpan.FromMilliseconds(100), RxApp.MainThreadScheduler)
				.Subscribe(x =>
				{
					m_settings.LoginName = x.login;
					m_settings.Password = x.password;
					m_settings.IsSysLogin = x.isSysLogin;
					m_settings.PassKey = x.passKey;
					m_settings.Force = x.force;
					m_settings.Auto = x.auto;
					m_settings.Silent = x.silent;

					// Rebuilt after the copy so the text reflects the settings just written.
					RefreshCommandLine();
				})
			.DisposeWith(disposables);

            ScheduledTasks scheduledTasks = new ScheduledTasks();
            List<string> taskList = new List<string>(scheduledTasks.GetTaskNames());

            // GetTaskNames returns names with the ".job" suffix, while OpenTask and CreateTask
            // take the bare name in obbenixShedulerName. Setting Checked here raises
            // gb_UseScheduler_CheckedChanged, but that returns early because IsLocked is still
            // true.
            chb_UseScheduler.Checked = taskList.Contains("ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7.job");

			// Edit and the trigger list are usable only while the task exists.
			btn_EditShcedule.Enabled = lbx_triggers.Enabled = chb_UseScheduler.Checked;

			RefreshTriggers();

			tb_CommandLine.Focus();
			// Unlocked last so the scheduler handler and the pass-key pipeline act only on user
			// changes from here on.
			this.ViewModel.IsLocked = false;
		}

		private void RefreshCommandLine()
		{
			// Quoted wizard path, a space, then m_settings.ToString(). For example, a path
			// C:\W\w.exe with arguments /a gives "C:\W\w.exe" /a.
			tb_CommandLine.Text = String.Format("\"{0}\" {1}", TzTypesSettings.ObbenixXMLWizardPath, m_settings);
		}

		private void RefreshTriggers()
		{
			// Cleared first, so the list ends empty when the task is absent.
			lbx_triggers.Items.Clear();

			ScheduledTasks scheduledTasks = new ScheduledTasks();
			List<string> taskList = new List<string>(scheduledTasks.GetTaskNames());

			if (taskList.Contains("ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7.job"))
			{
				foreach (Object trigger in scheduledTasks.OpenTask(obbenixShedulerName).Triggers)
				{
					lbx_triggers.Items.Add(trigger.ToString());
				}
			}
		}

		/// <summary>
		/// While IsLocked is set, the handler returns without touching the scheduler.
		/// </summary>
		private void gb_UseScheduler_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ViewModel.IsLocked)
			{
				return;
			}

			ScheduledTasks scheduledTasks = new ScheduledTasks();
			List<string> taskList = new List<string>(scheduledTasks.GetTaskNames());

			SchedulerTask schedulerTask = null;

			if (chb_UseScheduler.Checked)
			{
				// An existing task gets the current path and parameters before its edit dialog
				// opens.
				if (taskList.Contains("ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7.job"))
				{
					schedulerTask = scheduledTasks.OpenTask(obbenixShedulerName);
					schedulerTask.ApplicationName = TzTypesSettings.ObbenixXMLWizardPath;
					schedulerTask.Parameters = m_settings.ToString();
				}
				else
				{
					// A new task is saved with one daily trigger before the edit dialog opens.
					schedulerTask = scheduledTasks.CreateTask(obbenixShedulerName);
					schedulerTask.ApplicationName = TzTypesSettings.ObbenixXMLWizardPath;
					schedulerTask.Parameters = m_settings.ToString();
					DailyTrigger dailyTrigger = new DailyTrigger(23, 0, 1);
					schedulerTask.Triggers.Add(dailyTrigger);
					schedulerTask.Save();
				}
				// Opens the scheduler's own property dialog, owned by this window.
				schedulerTask.DisplayForEdit(this.Handle);
			}
			else
			{
				if (taskList.Contains("ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7.job"))
				{
					scheduledTasks.DeleteTask("ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7.job");
				}
			}

			// Re-synced after either branch so the button, list and triggers match the new state.
			btn_EditShcedule.Enabled = lbx_triggers.Enabled = chb_UseScheduler.Checked;
			RefreshTriggers();
		}

		private void btn_EditShcedule_Click(object sender, EventArgs e)
		{
			ScheduledTasks scheduledTasks = new ScheduledTasks();
			List<string> taskList = new List<string>(scheduledTasks.GetTaskNames());

			if (taskList.Contains("ObbenixXMLWizard_42ABC653-90DC-48dc-AE89-B72739E898D7.job"))
			{
				SchedulerTask schedulerTask = scheduledTasks.OpenTask(obbenixShedulerName);

				schedulerTask.ApplicationName = TzTypesSettings.ObbenixXMLWizardPath;
				schedulerTask.Parameters = m_settings.ToString();
				// Disabled while the modal dialog is open and re-enabled when it returns.
				btn_EditShcedule.Enabled = false;
				schedulerTask.DisplayForEdit(this.Handle);
				btn_EditShcedule.Enabled = true;
			}
			// Runs even when the task is missing, so the list shows what the scheduler currently
			// holds.
			RefreshTriggers();
		}

		private void btn_Clipboard_Click(object sender, EventArgs e)
		{
			TzWindowsUtils.SetClipboardText(tb_CommandLine.Text);
		}

		private void btn_CreateFile_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				// An empty or nonexistent BackupPath is replaced by the startup folder, and that
				// value is stored back into m_settings.
				if (string.IsNullOrEmpty(m_settings.BackupPath) || !Directory.Exists(m_settings.BackupPath))
				{
					m_settings.BackupPath = Application.StartupPath;
				}
				saveFileDialog.InitialDirectory = m_settings.BackupPath;
				saveFileDialog.FileName = "obbenix_backup.cmd";
				saveFileDialog.Filter = "CMD|*.cmd";

				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					// Overwrites any existing file (append is false) and writes the command line
					// in Encoding.Default.
					using (StreamWriter s = new StreamWriter(saveFileDialog.FileName, false, Encoding.Default))
					{
						s.Write(tb_CommandLine.Text);
					}
				}
			}
		}

		private void btn_OK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion Methods

		#region Dispose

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
		#endregion Dispose

		#region Designer generated code

		/// <summary>
		/// The designer checks AutoStart, Silent, WithCredentials and SystemLogin, but the bindings
		/// replace these states with view-model values on activation.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzAutomationForm));
			this.chb_Force = new PelriDor.TzCheckBox();
			this.chb_AutoStart = new PelriDor.TzCheckBox();
			this.chb_Silent = new PelriDor.TzCheckBox();
			this.gb_Settings = new PelriDor.TzGroupBox();
			this.chb_WithCredentials = new PelriDor.TzCheckBox();
			this.chb_SystemLogin = new PelriDor.TzCheckBox();
			this.lbl_Password = new PelriDor.TzLabel();
			this.lbl_Login = new PelriDor.TzLabel();
			this.tb_Password = new PelriDor.TzTextBox();
			this.tb_Login = new PelriDor.TzTextBox();
			this.btn_Clipboard = new PelriDor.TzButton();
			this.tb_CommandLine = new PelriDor.TzTextBox();
			this.btn_CreateFile = new PelriDor.TzButton();
			this.gb_Scheduler = new PelriDor.TzGroupBox();
			this.lbx_triggers = new PelriDor.TzListBox();
			this.btn_EditShcedule = new PelriDor.TzButton();
			this.chb_UseScheduler = new PelriDor.TzCheckBox();
			this.gb_CommandLine = new PelriDor.TzGroupBox();
			this.gb_Credentials = new PelriDor.TzGroupBox();
			this.lbl = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.gb_Settings.SuspendLayout();
			this.gb_Scheduler.SuspendLayout();
			this.gb_CommandLine.SuspendLayout();
			this.gb_Credentials.SuspendLayout();
			this.SuspendLayout();
			// 
			// chb_Force
			// 
			this.chb_Force.AutoSize = true;
			this.chb_Force.Location = new System.Drawing.Point(18, 43);
			this.chb_Force.Name = "chb_Force";
			this.chb_Force.Size = new System.Drawing.Size(92, 17);
			this.chb_Force.TabIndex = 1;
			this.chb_Force.TabStop = false;
			this.chb_Force.Text = "Force backup";
			this.chb_Force.TextID = 0;
			this.chb_Force.UseVisualStyleBackColor = true;
			// 
			// chb_AutoStart
			// 
			this.chb_AutoStart.AutoSize = true;
			this.chb_AutoStart.Checked = true;
			this.chb_AutoStart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb_AutoStart.Location = new System.Drawing.Point(18, 19);
			this.chb_AutoStart.Name = "chb_AutoStart";
			this.chb_AutoStart.Size = new System.Drawing.Size(71, 17);
			this.chb_AutoStart.TabIndex = 0;
			this.chb_AutoStart.TabStop = false;
			this.chb_AutoStart.Text = "Auto start";
			this.chb_AutoStart.TextID = 0;
			this.chb_AutoStart.UseVisualStyleBackColor = true;
			// 
			// chb_Silent
			// 
			this.chb_Silent.AutoSize = true;
			this.chb_Silent.Checked = true;
			this.chb_Silent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb_Silent.Location = new System.Drawing.Point(18, 67);
			this.chb_Silent.Name = "chb_Silent";
			this.chb_Silent.Size = new System.Drawing.Size(81, 17);
			this.chb_Silent.TabIndex = 2;
			this.chb_Silent.TabStop = false;
			this.chb_Silent.Text = "Silent mode";
			this.chb_Silent.TextID = 0;
			this.chb_Silent.UseVisualStyleBackColor = true;
			// 
			// gb_Settings
			// 
			this.gb_Settings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gb_Settings.Controls.Add(this.chb_Silent);
			this.gb_Settings.Controls.Add(this.chb_AutoStart);
			this.gb_Settings.Controls.Add(this.chb_Force);
			this.gb_Settings.Location = new System.Drawing.Point(295, 81);
			this.gb_Settings.Name = "gb_Settings";
			this.gb_Settings.Size = new System.Drawing.Size(288, 116);
			this.gb_Settings.TabIndex = 2;
			this.gb_Settings.TabStop = false;
			this.gb_Settings.Text = "Settings";
			// 
			// chb_WithCredentials
			// 
			this.chb_WithCredentials.AutoSize = true;
			this.chb_WithCredentials.Checked = true;
			this.chb_WithCredentials.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb_WithCredentials.Location = new System.Drawing.Point(18, 94);
			this.chb_WithCredentials.Name = "chb_WithCredentials";
			this.chb_WithCredentials.Size = new System.Drawing.Size(152, 17);
			this.chb_WithCredentials.TabIndex = 5;
			this.chb_WithCredentials.TabStop = false;
			this.chb_WithCredentials.Text = "With encrypted credentials";
			this.chb_WithCredentials.TextID = 0;
			this.chb_WithCredentials.UseVisualStyleBackColor = true;
			// 
			// chb_SystemLogin
			// 
			this.chb_SystemLogin.AutoSize = true;
			this.chb_SystemLogin.Checked = true;
			this.chb_SystemLogin.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb_SystemLogin.Location = new System.Drawing.Point(18, 70);
			this.chb_SystemLogin.Name = "chb_SystemLogin";
			this.chb_SystemLogin.Size = new System.Drawing.Size(89, 17);
			this.chb_SystemLogin.TabIndex = 4;
			this.chb_SystemLogin.TabStop = false;
			this.chb_SystemLogin.Text = "System Login";
			this.chb_SystemLogin.TextID = 0;
			this.chb_SystemLogin.UseVisualStyleBackColor = true;
			// 
			// lbl_Password
			// 
			this.lbl_Password.AutoEllipsis = true;
			this.lbl_Password.Location = new System.Drawing.Point(15, 44);
			this.lbl_Password.Name = "lbl_Password";
			this.lbl_Password.Size = new System.Drawing.Size(112, 20);
			this.lbl_Password.TabIndex = 2;
			this.lbl_Password.Text = "Password";
			this.lbl_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_Password.TextID = 0;
			this.lbl_Password.TooltipText = "";
			// 
			// lbl_Login
			// 
			this.lbl_Login.AutoEllipsis = true;
			this.lbl_Login.Location = new System.Drawing.Point(15, 20);
			this.lbl_Login.Name = "lbl_Login";
			this.lbl_Login.Size = new System.Drawing.Size(112, 20);
			this.lbl_Login.TabIndex = 0;
			this.lbl_Login.Text = "Login";
			this.lbl_Login.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_Login.TextID = 0;
			this.lbl_Login.TooltipText = "";
			// 
			// tb_Password
			// 
			this.tb_Password.AllowPaste = true;
			this.tb_Password.Location = new System.Drawing.Point(133, 44);
			this.tb_Password.Name = "tb_Password";
			this.tb_Password.PasswordChar = '*';
			this.tb_Password.Size = new System.Drawing.Size(135, 20);
			this.tb_Password.TabIndex = 3;

			// 
			// tb_Login
			// 
			this.tb_Login.AllowPaste = true;
			this.tb_Login.Location = new System.Drawing.Point(133, 20);
			this.tb_Login.Name = "tb_Login";
			this.tb_Login.Size = new System.Drawing.Size(135, 20);
			this.tb_Login.TabIndex = 1;

			// 
			// btn_Clipboard
			// 
			this.btn_Clipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_Clipboard.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Clipboard.Location = new System.Drawing.Point(291, 45);
			this.btn_Clipboard.Name = "btn_Clipboard";
			this.btn_Clipboard.Size = new System.Drawing.Size(137, 23);
			this.btn_Clipboard.TabIndex = 1;
			this.btn_Clipboard.Text = "Copy to Clipboard";
			this.btn_Clipboard.TextID = 0;
			this.btn_Clipboard.TooltipText = "";
			this.btn_Clipboard.UseVisualStyleBackColor = true;
			this.btn_Clipboard.Click += new System.EventHandler(this.btn_Clipboard_Click);
			// 
			// tb_CommandLine
			// 
			this.tb_CommandLine.AllowPaste = true;
			this.tb_CommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tb_CommandLine.Location = new System.Drawing.Point(18, 19);
			this.tb_CommandLine.Name = "tb_CommandLine";
			this.tb_CommandLine.Size = new System.Drawing.Size(553, 20);
			this.tb_CommandLine.TabIndex = 0;

			// 
			// btn_CreateFile
			// 
			this.btn_CreateFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_CreateFile.BackColor = System.Drawing.SystemColors.Control;
			this.btn_CreateFile.Location = new System.Drawing.Point(434, 45);
			this.btn_CreateFile.Name = "btn_CreateFile";
			this.btn_CreateFile.Size = new System.Drawing.Size(137, 23);
			this.btn_CreateFile.TabIndex = 2;
			this.btn_CreateFile.Text = "Create File";
			this.btn_CreateFile.TextID = 0;
			this.btn_CreateFile.TooltipText = "";
			this.btn_CreateFile.UseVisualStyleBackColor = true;
			this.btn_CreateFile.Click += new System.EventHandler(this.btn_CreateFile_Click);
			// 
			// gb_Scheduler
			// 
			this.gb_Scheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.gb_Scheduler.Controls.Add(this.lbx_triggers);
			this.gb_Scheduler.Controls.Add(this.btn_EditShcedule);
			this.gb_Scheduler.Controls.Add(this.chb_UseScheduler);
			this.gb_Scheduler.Location = new System.Drawing.Point(0, 203);
			this.gb_Scheduler.Name = "gb_Scheduler";
			this.gb_Scheduler.Size = new System.Drawing.Size(583, 163);
			this.gb_Scheduler.TabIndex = 3;
			this.gb_Scheduler.TabStop = false;
			this.gb_Scheduler.Text = "Task Scheduler";
			// 
			// lbx_triggers
			// 
			this.lbx_triggers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lbx_triggers.FormattingEnabled = true;

			this.lbx_triggers.Location = new System.Drawing.Point(12, 44);
			this.lbx_triggers.Name = "lbx_triggers";
			this.lbx_triggers.Size = new System.Drawing.Size(559, 108);
			this.lbx_triggers.TabIndex = 2;
			// 
			// btn_EditShcedule
			// 
			this.btn_EditShcedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_EditShcedule.BackColor = System.Drawing.SystemColors.Control;
			this.btn_EditShcedule.Location = new System.Drawing.Point(434, 15);
			this.btn_EditShcedule.Name = "btn_EditShcedule";
			this.btn_EditShcedule.Size = new System.Drawing.Size(137, 23);
			this.btn_EditShcedule.TabIndex = 1;
			this.btn_EditShcedule.Text = "Edit";
			this.btn_EditShcedule.TextID = 0;
			this.btn_EditShcedule.TooltipText = "";
			this.btn_EditShcedule.UseVisualStyleBackColor = true;
			this.btn_EditShcedule.Click += new System.EventHandler(this.btn_EditShcedule_Click);
			// 
			// chb_UseScheduler
			// 
			this.chb_UseScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.chb_UseScheduler.Location = new System.Drawing.Point(12, 19);
			this.chb_UseScheduler.Name = "chb_UseScheduler";
			this.chb_UseScheduler.Size = new System.Drawing.Size(416, 17);
			this.chb_UseScheduler.TabIndex = 0;
			this.chb_UseScheduler.TabStop = false;
			this.chb_UseScheduler.Text = "Use System Task Scheduler";
			this.chb_UseScheduler.TextID = 0;
			this.chb_UseScheduler.UseVisualStyleBackColor = true;
			this.chb_UseScheduler.CheckedChanged += new System.EventHandler(this.gb_UseScheduler_CheckedChanged);
			// 
			// gb_CommandLine
			// 
			this.gb_CommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.gb_CommandLine.Controls.Add(this.btn_Clipboard);
			this.gb_CommandLine.Controls.Add(this.btn_CreateFile);
			this.gb_CommandLine.Controls.Add(this.tb_CommandLine);
			this.gb_CommandLine.Location = new System.Drawing.Point(0, 3);
			this.gb_CommandLine.Name = "gb_CommandLine";
			this.gb_CommandLine.Size = new System.Drawing.Size(583, 72);
			this.gb_CommandLine.TabIndex = 0;
			this.gb_CommandLine.TabStop = false;
			this.gb_CommandLine.Text = "Command Line";
			// 
			// gb_Credentials
			// 
			this.gb_Credentials.Controls.Add(this.lbl);
			this.gb_Credentials.Controls.Add(this.chb_WithCredentials);
			this.gb_Credentials.Controls.Add(this.lbl_Login);
			this.gb_Credentials.Controls.Add(this.chb_SystemLogin);
			this.gb_Credentials.Controls.Add(this.tb_Login);
			this.gb_Credentials.Controls.Add(this.tb_Password);
			this.gb_Credentials.Controls.Add(this.lbl_Password);
			this.gb_Credentials.Location = new System.Drawing.Point(0, 81);
			this.gb_Credentials.Name = "gb_Credentials";
			this.gb_Credentials.Size = new System.Drawing.Size(288, 116);
			this.gb_Credentials.TabIndex = 1;
			this.gb_Credentials.TabStop = false;
			this.gb_Credentials.Text = "Obbenix Credentials";
			// 
			// lbl
			// 
			this.lbl.AutoSize = true;
			this.lbl.Location = new System.Drawing.Point(268, 40);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(0, 13);
			this.lbl.TabIndex = 6;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// TzAutomationForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 366);
			this.Controls.Add(this.gb_Credentials);
			this.Controls.Add(this.gb_CommandLine);
			this.Controls.Add(this.gb_Scheduler);
			this.Controls.Add(this.gb_Settings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "TzAutomationForm";
			this.Text = "XML Backup Automation";
			this.gb_Settings.ResumeLayout(false);
			this.gb_Settings.PerformLayout();
			this.gb_Scheduler.ResumeLayout(false);
			this.gb_CommandLine.ResumeLayout(false);
			this.gb_CommandLine.PerformLayout();
			this.gb_Credentials.ResumeLayout(false);
			this.gb_Credentials.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion Designer generated code

		/// <summary>
		/// Holds the dialog's state. Force, Auto and Silent start from the settings object, while
		/// Login, IsSysLogin and PassKey start from the client manager.
		/// </summary>
		public class SettingsViewModel : ReactiveObject, IActivatableViewModel
		{
			/// <summary>
			/// Asks the server for a pass key from the current credentials. Each outcome leaves
			/// PassKey and ErrorMessage consistent with each other.
			/// </summary>
			private readonly ReactiveCommand<Unit, Unit> GeneratePasskeyCommand;

			[Reactive] public bool IsLocked { get; set; }
			[Reactive] public bool Force { get; set; }
			[Reactive] public bool Auto { get; set; }
			[Reactive] public bool Silent { get; set; }
			[Reactive] public bool WithCredentials { get; set; }
			[Reactive] public bool IsSysLogin { get; set; }
			[Reactive] public string Login { get; set; }
			[Reactive] public string Password { get; set; }
			[Reactive] public string PassKey { get; set; }
			[Reactive] public string ErrorMessage { get; set; }

			public SettingsViewModel(TzXMLWizardSettings settings, TzBaseClientManager manager)
			{
				Activator = new ViewModelActivator();

				PassKey = manager.PassKey;
				Force = settings.Force;
				Auto = settings.Auto;
				Silent = settings.Silent;

				Login = manager.LoginName;
				IsSysLogin = manager.IsSysLogin;
				// Credentials count as enabled when the manager already holds a non-empty pass
				// key.
				WithCredentials = !string.IsNullOrEmpty(PassKey);

				// Sends a GetPassKey query with one LoginAsUser row. The row carries the install
				// code, system-login flag, login and password, and only those four columns are
				// exported. The query runs through manager.TaskQuery without events.
				GeneratePasskeyCommand = ReactiveCommand.CreateFromTask(async () =>
				{
					try
					{
						using (TzQuery sendQuery = new TzQuery(TzCommand.GetPassKey))
						{
							TzDataRow sendRow = new TzDataRow(TzTable.LoginAsUser);
							sendRow[TzGlobalLoginFilter.NativeInstallCode].Value = TzLicenseManager.LicenseInstance.NativeInstallCode;
							sendRow[TzGlobalLoginFilter.IsSysLogin].Value = IsSysLogin;
							sendRow[TzGlobalLoginFilter.LoginName].Value = Login;
							sendRow[TzGlobalLoginFilter.Password].Value = Password;

							sendQuery.DS.Tables.Add(sendRow.ExportToDataTable(TzFilter.EmptyFilter | TzGlobalLoginFilter.LoginName | TzGlobalLoginFilter.Password | TzGlobalLoginFilter.IsSysLogin | TzGlobalLoginFilter.NativeInstallCode));

							using (TzQuery receivedQuery = await manager.TaskQuery(sendQuery, TzQueryExecuteOptions.Default.NoEvents))
							{
								if (receivedQuery.Result == TzCommandError.NoError)
								{
									// The key is read from row 0, column "passkey" of table
									// "PassKey" and kept only when WithCredentials is on;
									// otherwise PassKey is emptied.
									PassKey = WithCredentials ? receivedQuery.DS.Tables["PassKey"].Rows[0]["passkey"].ToString() : String.Empty;
									ErrorMessage = String.Empty;
								}
								else
								{
									// A server error empties the key and shows the error details
									// through the throttled ErrorMessage subscription.
									PassKey = String.Empty;
									receivedQuery.GetErrorMessage(out string dataHeader, out string dataErrorDetails, out string dataDetails);
									ErrorMessage = dataErrorDetails;
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Any exception, including a missing table or row, empties the key and
						// shows the exception message.
						PassKey = String.Empty;
						ErrorMessage = ex.Message;
					}
				});

				this.WhenActivated(OnWhenActivated);
			}

			/// <summary>
			/// The first subscription clears PassKey as soon as Password becomes non-empty, so a
			/// key tied to earlier credentials is not kept. About 100 ms after the last change to
			/// login, password, system-login or WithCredentials, the command then fetches a new
			/// key, skipping changes made while IsLocked is set. For example, typing a password
			/// clears PassKey on each keystroke and requests the key once after typing pauses.
			/// </summary>
			void OnWhenActivated(CompositeDisposable disposable)
			{
				this.WhenAnyValue(x => x.Password)
				.Where(x => !String.IsNullOrEmpty(x))
				.Subscribe(_ =>
				{
					PassKey = String.Empty;
				});

				this.WhenAnyValue(x => x.Login, x => x.Password, x => x.IsSysLogin, x => x.WithCredentials)
				.Where(x => !IsLocked)
				.Select(x => Unit.Default)
				.Throttle(TimeSpan.FromMilliseconds(100))
				.InvokeCommand(GeneratePasskeyCommand);
			}

			public ViewModelActivator Activator { get; }
		}

	}
}
