/*
 * Hosts a grid of clients from a backup or restore wizard object and lets the user tick which ones
 * to process and edit the wizard's settings. Those settings cover the path, date subfolder, ZIP,
 * deleting old files, template and tag filter. Init must run first: it stores the settings and
 * optional manager and creates the BackgroundWorker that Start feeds with an array of actions. The
 * worker runs the actions in order, using Invoke for wizard creation, connecting and grid refresh,
 * and raising OnStartAction and OnFinishAction through progress reports. Two event lockers stop
 * the radio buttons and tag combo from re-entering their handlers when code changes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;

using PelvaTor;
using PelriDor;
using IxtaVik;


namespace TelbeNix
{
     public class TzXMLWizardControl : ScrollableControl
     {
          private System.ComponentModel.IContainer components;
          /// <summary>
          /// Null when Init got no manager. Connect later overwrites it with m_xmlWizard.Manager.
          /// </summary>
          PelvaTor.TzBaseClientManager _manager;
          /// <summary>
          /// True when Init received a null manager. It is passed to every wizard constructor, and
          /// it makes Connect log in even if the manager already reports being connected.
          /// </summary>
          private bool              m_isManagerOwner;
          /// <summary>
          /// Created in Init, so Start fails until Init has run. BackgroundWorker.RunWorkerAsync
          /// throws InvalidOperationException if Start is called again while actions are still
          /// running.
          /// </summary>
          private BackgroundWorker  worker;
          /// <summary>
          /// Replaced by SetWizard. The settings handlers below use it without a null check, so a
          /// wizard must be chosen before the user edits anything.
          /// </summary>
          private TzXMLWizard       m_xmlWizard;
          private TzXMLWizardSettings m_wizardSettings;
          #region Controls
          private TzButton               btn_Process;
          private Line                   line_Settings;
          private Line                   line2;
          private Line                   line_DeleteSettings;
          private Line                   line1;
          private Line                   line_Selection;
          private TzGrid                 gridClients;
          private TzGroupBox             gb_FilePath;
          private TzButton               btn_FilePath;
          private TzTextBox              tb_FilePath;
          private TzComboBox             cmb_DateFolders;
          private TzCheckBox             chb_WithSubdirectory;
          private TzGridDatePicker       gdp_BackupTS;
          private TzGridDatePicker       gdp_FileTS;
          private TzGridDatePicker       gdp_LastTimestamp;
          private TzCheckBox             chb_Zip;
          private TzToolStrip            templateStrip;
          private TzToolStripComboBox    cmb_TemplateStrip;
          private TzRadioButton          rb_DeselectAll;
          private TzRadioButton          rb_SelectAll;
          private TzGridCheckBox         gchb_Process;
          private TzButton               btn_SetUpDeleter;
          private TzCheckBox             chb_useDeleter;
          private ToolStripSeparator     toolStripSeparator1;
          private TzToolStripButton      btn_Automation;
          private TzToolStripLabel       lbl_TagFilter;
          private ToolStripComboBox      cmb_tags;
          private ToolStripSeparator     toolStripSeparator2;
          private Panel                  panelSettings;
          private Panel                  panelProcess;
          private TableLayoutPanel       tlpSettings;
          private Panel                  panel3;
          private Panel                  panel1;
          private Panel                  panel2;
          #endregion
          #region Events
          /// <summary>
          /// Raised from worker_ProgressChanged when an action begins, with that action as its
          /// argument.
          /// </summary>
          public event ActionEventHandler OnStartAction;
          /// <summary>
          /// Raised when each action other than Process ends, and once more from
          /// worker_RunWorkerCompleted with the last action or None.
          /// </summary>
          public event ActionEventHandler OnFinishAction;
          public event ActionEventHandler OnStopActions;
          #endregion

          #region Properties
          /// <summary>
          /// Returns the object handed to Init, so it is null before Init.
          /// </summary>
          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public TzXMLWizardSettings Settings
          {
               get { return m_wizardSettings; }
          }

          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public TzBaseClientManager Manager
          {
               get { return _manager; }
          }

          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public TzXMLWizard Wizard
          {
               get { return m_xmlWizard; }
          }

          [Browsable(false)]
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public bool ShowProcessButton
          {
               // The panel starts hidden, so the Process button appears only after a caller sets
               // this to true.
               get { return panelProcess.Visible; }
               set { panelProcess.Visible = value; }
          }
          #endregion
          #region Locks
          /// <summary>
          /// Held while code itself changes the radio buttons, so their CheckedChanged handlers
          /// return instead of re-selecting every row.
          /// </summary>
          TzEventLocker lockAll       = new TzEventLocker(true);
          /// <summary>
          /// Held while cmb_tags is repopulated or while its own handler refills the grid, so
          /// setting SelectedIndex does not start another FillGrid.
          /// </summary>
          TzEventLocker lockFillGrid  = new TzEventLocker(true);
          #endregion

          /// <summary>
          /// Both context menu items reuse the radio button handlers. Those handlers test whether
          /// sender is a TzMenuItem to tell a menu click from a radio click.
          /// </summary>
          public TzXMLWizardControl()
          {
             InitializeComponent();
             #region Menus
             TzMenuItem selectAll     = new TzMenuItem("Select All");
             selectAll.TextID         = 150175;
             selectAll.Click          += rb_SelectAll_CheckedChanged;

             TzMenuItem deselectAll   = new TzMenuItem("Deselect All");
             deselectAll.TextID       = 150176;
             deselectAll.Click        += rb_DeselectAll_CheckedChanged;

             gridClients.AddMenuItemToBottom(selectAll,      TzContextMenuItemEnabled.Always, true);
             gridClients.AddMenuItemToBottom(deselectAll,    TzContextMenuItemEnabled.Always, false);
             #endregion
             // InitializeComponent makes fileTS editable, but this later assignment locks it. Its
             // value comes only from RefreshProcessable.
             gridClients.Columns["fileTS"].AllowEdit       = false;
             gridClients.AfterRowEdited                      += gridClients_AfterRowEdited;
             /*--- Language ---*/

             gb_FilePath.TextID              = 281700;
             chb_WithSubdirectory.TextID     = 281701;
             rb_SelectAll.TextID             = 150175;
             rb_DeselectAll.TextID           = 150176;
             btn_Automation.TextID           = 150347;
             chb_useDeleter.TextID           = 150348;
             btn_SetUpDeleter.TextID         = 150349;
             lbl_TagFilter.TextID            = 150350;
             #region Table column
             gridClients.Columns["code"].CaptionID           = 281702;
             gridClients.Columns["name"].CaptionID           = 281703;
             gridClients.Columns["backupTS"].CaptionID       = 281704;
             gridClients.Columns["lastTimestamp"].CaptionID  = 281705;
             gridClients.Columns["tag"].CaptionID            = 150351;
             gridClients.Columns["fileName"].CaptionID       = 281706;
             gridClients.Columns["fileTS"].CaptionID         = 281725;
             chb_Zip.TextID                    = 281724;
             #endregion
          }
          /// <summary>
          /// Must be called once before Start or SetWizard. It also gives the settings a log
          /// manager tied to the owner form and to the settings' Silent flag.
          /// </summary>
          public void Init(TzXMLWizardSettings wizardSettings, TzBaseClientManager manager, TzForm owner)
          {
               _manager        = manager;
               m_isManagerOwner  = _manager == null;
               m_wizardSettings  = wizardSettings;
               m_wizardSettings.LogManager = new TzLogManager(TzXMLWizard.ErrorLogPath, owner, m_wizardSettings.Silent);

               // Progress reports carry the current action in UserState: 0 marks its start and 100
               // its end. This is how worker_ProgressChanged tells the two apart.
               worker                      = new BackgroundWorker();
               worker.WorkerReportsProgress = true;
               worker.WorkerSupportsCancellation = true;
               worker.DoWork += new DoWorkEventHandler(worker_DoWork);
               worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
               worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
          }
          /// <summary>
          /// Asks the wizard, row by row, whether the client can be processed and what its file
          /// date is. A row that cannot be processed is made read-only and unticked. Every handler
          /// that changes path, folder, subfolder or ZIP settings calls this afterwards.
          /// </summary>
          private void RefreshProcessable()
          {
               if (m_xmlWizard == null)
                    return;
               gridClients.BeginUpdate();
               foreach (TzRow row in gridClients.Rows)
               {
                    row.Editable = m_xmlWizard.Processable(row.Tag as TzDataRow);
                    if (!row.Editable)
                         row.Cells["process"].Value = false;
                    row.Cells["fileTS"].Value = m_xmlWizard.GetFileDate(row.Tag as TzDataRow);
                    // A DateTime.MinValue result hides the cell instead of showing that date.
                    if ((DateTime)row.Cells["fileTS"].Value == DateTime.MinValue)
                         row.Cells["fileTS"].Visible = false;
                    else
                         row.Cells["fileTS"].Visible = true;
               }
               gridClients.EndUpdate();
          }

          /// <summary>
          /// This and SetRestoreWizard take no arguments, so they fit NullEventHandler for the
          /// Invoke calls in worker_DoWork.
          /// </summary>
          private void SetBackupWizard()
          {
               SetWizard(TzXMLWizardType.Backup);
          }
          private void SetRestoreWizard()
          {
               SetWizard(TzXMLWizardType.Restore);
          }
          /// <summary>
          /// Always clears the combo first, so with no wizard it stays empty. Otherwise it lists
          /// the wizard's folders and selects CurrentFolder.
          /// </summary>
          private void FillFodlers()
          {
               cmb_DateFolders.Items.Clear();
               cmb_DateFolders.Text = String.Empty;
               if (m_xmlWizard == null)
                    return;
               List<TzDateFolder> folders = m_xmlWizard.GetFolders();

               cmb_DateFolders.Items.AddRange(folders.ToArray());
               cmb_DateFolders.SelectedItem = m_xmlWizard.CurrentFolder;
          }
          /// <summary>
          /// Cells that are not editable keep their current value, so rows locked by
          /// RefreshProcessable are not ticked by Select All.
          /// </summary>
          private void Select(bool isSelect)
          {
               gridClients.BeginUpdate();
               foreach (TzRow row in gridClients.Rows)
               {
                    if(row.Cells["process"].Editable)
                         row.Cells["process"].Value = isSelect;
               }
               gridClients.EndUpdate();
          }

          public void Start(TzXMLWizardAction action)
          {
               this.Start(new TzXMLWizardAction[] { action });
          }
          public void Start(TzXMLWizardAction[] actions)
          {
               // Runs every action in worker_DoWork on a background thread.
               worker.RunWorkerAsync(actions);
          }
          /// <summary>
          /// Calls Done on the previous wizard before replacing it. Because a constructor never
          /// yields null, the return value is true after either branch.
          /// </summary>
          public bool SetWizard(TzXMLWizardType wizardType)
          {
               if (m_xmlWizard != null)
                    m_xmlWizard.Done();

               // Any type other than Backup produces a restore wizard.
               if (wizardType == TzXMLWizardType.Backup)
               {
                    btn_Process.TextID = 281709;
                    m_xmlWizard = new TzXMLBackupWizard(_manager, m_isManagerOwner, m_wizardSettings.Silent);
               }
               else
               {
                    btn_Process.TextID = 281710;
                    m_xmlWizard = new TzXMLRestoreWizard(_manager, m_isManagerOwner, m_wizardSettings.Silent);
               }
               if(m_xmlWizard != null)
               {
                    // The shared settings are stamped with the type and then assigned to the new
                    // wizard, so both branches leave the wizard holding m_wizardSettings.
                    m_wizardSettings.WizardType = wizardType;
                    m_xmlWizard.Settings  = m_wizardSettings;
               }
               return m_xmlWizard != null;
          }
          /// <summary>
          /// Must run on the UI thread; worker_DoWork reaches it through Invoke. It rebuilds four
          /// edit controls, fills the grid and copies the wizard state into the setting controls.
          /// Setting Checked or Text raises the handlers wired in InitializeComponent when the
          /// value changes, and those handlers write the same values back into the wizard settings
          /// and refresh folders.
          /// </summary>
          public void RefreshWizard()
          {
               gchb_Process = new TzGridCheckBox();
               gridClients.Columns["process"].EditControl= gchb_Process;
               gdp_BackupTS  = new TzGridDatePicker();
               gridClients.Columns["backupTS"].EditControl = gdp_BackupTS;
               gdp_FileTS = new TzGridDatePicker();
               gridClients.Columns["fileTS"].EditControl = gdp_FileTS;
               gdp_LastTimestamp = new TzGridDatePicker();
               gridClients.Columns["lastTimestamp"].EditControl = gdp_LastTimestamp;

               FillGrid();

               if (m_xmlWizard != null)
               {
                    // The process column caption becomes the localized name of the wizard type.
                    gridClients.Columns["process"].Caption          = TzLocalization.GetEnumText(m_xmlWizard.Type);
                    chb_WithSubdirectory.Checked  = m_xmlWizard.UseDateSubFolder;
                    chb_Zip.Checked               = m_xmlWizard.Settings.UseZIPArchive;
                    tb_FilePath.Text              = m_xmlWizard.BackupPath;
                    // The date folder combo is shown only when the wizard uses a date subfolder.
                    cmb_DateFolders.Visible       = m_xmlWizard.UseDateSubFolder;
                    chb_useDeleter.Checked        = m_xmlWizard.Settings.DeleteFiles;
               }

               FillFodlers();
               RefreshProcessable();
          }
          /// <summary>
          /// Does nothing without a wizard and a client table. It rebuilds the template combo, the
          /// tag list and the grid rows, and applies the tag filter. Both initial process ticks and
          /// RefreshProcessable run here, so calling it discards the user's manual ticks.
          /// </summary>
          private void FillGrid()
          {
               if (m_xmlWizard == null || m_xmlWizard.ClientTable == null)
               {
                    return;
               }

               cmb_TemplateStrip.Items.Clear();
               if (m_xmlWizard.TemplateSettings != null)
               {
                    cmb_TemplateStrip.Enabled     = true;
                    foreach(TzTemplateSettings template in m_xmlWizard.TemplateSettings)
                    {
                         cmb_TemplateStrip.Items.Add(template);
                         // A template is selected if its GUID is Guid.Empty or its trimmed name
                         // equals TemplateName ignoring case. Each selection raises
                         // cmb_TemplateStrip_SelectedIndexChanged, which writes
                         // Settings.TemplateName.
                         if(template.GUID == Guid.Empty || ( m_xmlWizard.TemplateName != null && m_xmlWizard.TemplateName != string.Empty && template.Name.Trim().ToLower() == m_xmlWizard.TemplateName.Trim().ToLower()))
                              cmb_TemplateStrip.SelectedItem = template;
                    }
               }
               else
                    cmb_TemplateStrip.Enabled = false;
               gridClients.BeginUpdate();
               gridClients.Rows.Clear();
               // Rows are collected first and added in one AddRange inside BeginUpdate.
               ArrayList rows = new ArrayList(m_xmlWizard.ClientTable.Rows.Count);

               // The leading empty string is the no-filter entry. After it come the distinct,
               // trimmed, non-empty tags in first-seen order. Example: row tags "A", " A", "", "B"
               // give "", "A", "B".
               List<string> tags = new List<string>();
               tags.Add(string.Empty);
               foreach (TzDataRow dataRow in m_xmlWizard.ClientTable.Rows)
               {
                    if (dataRow[TzClientFilter.Tag].StringTrimValue != string.Empty && !tags.Contains(dataRow[TzClientFilter.Tag].StringTrimValue))
                         tags.Add(dataRow[TzClientFilter.Tag].StringTrimValue);
               }

               foreach(TzDataRow dataRow in m_xmlWizard.ClientTable.Rows)
               {
                    TzRow row                     = gridClients.NewRow();
                    row.Tag                       = dataRow;
                    row.Cells["code"].Value       = dataRow[TzClientFilter.Code].StringValue;
                    row.Cells["name"].Value       = dataRow[TzClientFilter.CompanyName].StringValue;
                    row.Cells["tag"].Value        = dataRow[TzClientFilter.Tag].StringValue;
                    row.Cells["backupTS"].Value   = dataRow[TzClientFilter.BackupTS].DateTimeValue;
                    row.Cells["lastTimestamp"].Value = dataRow[TzClientFilter.LastTimestamp].DateTimeValue;
                    // Timestamps at or before SqlDateTime.MinValue are hidden.
                    if(row.Cells["backupTS"].DateValue <= SqlDateTime.MinValue.Value)
                         row.Cells["backupTS"].Visible  = false;
                    if (row.Cells["lastTimestamp"].DateValue <= SqlDateTime.MinValue.Value)
                         row.Cells["lastTimestamp"].Visible = false;
                    // The file name is built from the trimmed company name and code.
                    row.Cells["fileName"].Value          = TzUtils.CreateClientXMLName(dataRow[TzClientFilter.CompanyName].StringTrimValue, dataRow[TzClientFilter.Code].StringTrimValue);
                    // Example with Force false: KeepOnlyLast with BackupTS older than
                    // LastTimestamp is ticked, and with BackupTS equal or newer it is not. Default
                    // follows Force and Override is always ticked. Any other state leaves the cell
                    // unset. ProcessClients repeats this rule for silent runs, so the two must
                    // change together.
                    switch ((TzXMLBackupState)dataRow[TzClientFilter.XMLBackupState].IntValue)
                    {
                         case TzXMLBackupState.Default:
                              row.Cells["process"].Value    = m_xmlWizard.Settings.Force;
                              break;
                         case TzXMLBackupState.KeepOnlyLast:
                              row.Cells["process"].Value = dataRow[TzClientFilter.BackupTS].DateTimeValue < dataRow[TzClientFilter.LastTimestamp].DateTimeValue ? true : m_xmlWizard.Settings.Force;
                              break;
                         case TzXMLBackupState.Override:
                              row.Cells["process"].Value    = true;
                              break;
                    }
                    // The filter applies only when Settings.Tag is non-empty and occurs among the
                    // row tags. It is compared with the trimmed cell value. Example: Tag "X" with
                    // no row tagged X shows every row.
                    if(m_xmlWizard.Settings.Tag != string.Empty && tags.Contains(m_xmlWizard.Settings.Tag))
                    {
                         if(m_xmlWizard.Settings.Tag == row.Cells["tag"].StringTrimValue)
                              rows.Add(row);
                    }
                    else
                         rows.Add(row);
               }
               // Filling and selecting in cmb_tags raises its SelectedIndexChanged, which would
               // otherwise call FillGrid again.
               lockFillGrid.Lock();
               cmb_tags.Items.Clear();
               foreach (var t in tags)
               {
                    cmb_tags.Items.Add(t);
                    // If no tag matches, nothing is selected in the combo.
                    if (m_xmlWizard.Settings.Tag != string.Empty && t == m_xmlWizard.Settings.Tag)
                         cmb_tags.SelectedIndex = cmb_tags.Items.Count - 1;
               }
               lockFillGrid.Unlock();
               gridClients.Rows.AddRange(rows);
               // Runs after the rows are added, so it can untick rows whose initial state said to
               // process them.
               RefreshProcessable();
               rows.Clear();
               gridClients.EndUpdate();
          }

          /// <summary>
          /// Processes every ticked grid row in grid order, logs one line per client, then logs the
          /// totals and calls AfterProcess. Example: five shown rows with three ticked and one
          /// failing log 2 correct, 1 with errors, 3 processed and 5 in total. Called through
          /// Start, it runs on the worker thread.
          /// </summary>
          public TzCommandError ProcessClient()
          {
               // The result is the error of the last processed row, or this initial 0 when no row
               // is ticked.
               TzCommandError error = 0;
               int nrOfProcessed    = 0;
               int nrOfErrors       = 0;
               m_xmlWizard.LogMessage(TzLocalization.CreateText(281726,"XML {0} starts...", m_xmlWizard.TypeName), true);
               m_xmlWizard.LogMessage(TzLocalization.CreateText(281727, "Working directory: " + m_xmlWizard.OnGetFileName()));
               foreach (TzRow row in gridClients.Rows)
               {
                    if (row.Cells["process"].BoolValue)
                    {
                         nrOfProcessed++;
                         error = m_xmlWizard.ProcessClient(row.Tag as TzDataRow);
                         if (error != TzCommandError.Ok)
                              nrOfErrors++;
                         m_xmlWizard.LogMessage((row.Tag as TzDataRow)[TzClientFilter.CompanyName].StringTrimValue + "-> " + TzErrorProvider.ErrorMessage(error));
                    }
               }
               m_xmlWizard.LogMessage(TzLocalization.CreateText(281728, "Clients processed correctly: ") + (nrOfProcessed - nrOfErrors).ToString());
               m_xmlWizard.LogMessage(TzLocalization.CreateText(281729, "Clients processed with errors: ") + nrOfErrors.ToString());
               m_xmlWizard.LogMessage(TzLocalization.CreateText(281730, "Total processed clients: ") + nrOfProcessed.ToString());
               // Counts the grid rows, so with a tag filter only the shown clients are counted.
               m_xmlWizard.LogMessage(TzLocalization.CreateText(281731, "Total clients: ") + gridClients.Rows.Count.ToString());
               m_xmlWizard.LogMessage(TzLocalization.CreateText(281732, "XML {0} finished...", m_xmlWizard.TypeName), true);
               m_xmlWizard.LogMessage(Environment.NewLine + Environment.NewLine);
               m_xmlWizard.AfterProcess();
               return error;
          }
          /// <summary>
          /// A silent run skips the grid. It uses the client table and the same XMLBackupState rule
          /// as FillGrid, with no tag filter and no Processable check. It does not count, log or
          /// call AfterProcess. Any other run goes through ProcessClient over the ticked rows.
          /// </summary>
          public void ProcessClients()
          {
               if (Settings.Silent)
               {
                    // The returned folder list is not used here.
                    m_xmlWizard.GetFolders();
                    #region Netporpisno procesiranje svih klijenata u foldere
                    if (m_xmlWizard.ClientTable == null)
                         return;
                    foreach (TzDataRow dataRow in m_xmlWizard.ClientTable.Rows)
                    {
                         bool canPrecess = false;
                         switch ((TzXMLBackupState)dataRow[TzClientFilter.XMLBackupState].IntValue)
                         {
                              case TzXMLBackupState.Default:
                                   canPrecess = this.Settings.Force;
                                   break;
                              case TzXMLBackupState.KeepOnlyLast:
                                   canPrecess = dataRow[TzClientFilter.BackupTS].DateTimeValue < dataRow[TzClientFilter.LastTimestamp].DateTimeValue || this.Settings.Force;
                                   break;
                              case TzXMLBackupState.Override:
                                   canPrecess = true;
                                   break;
                         }
                         if (canPrecess)
                              m_xmlWizard.ProcessClient(dataRow);
                    }
                    #endregion
               }
               else
                    this.ProcessClient();
          }
          public void Clear()
          {
               gridClients.ClearRows();
          }

          /// <summary>
          /// Besides the container, it disposes the edit controls created in RefreshWizard and ends
          /// the current wizard with Done(true). These last steps run whether disposing is true or
          /// false.
          /// </summary>
          protected override void Dispose(bool disposing)
          {
               if (disposing && (components != null))
               {
                    components.Dispose();
               }
               if (gdp_BackupTS != null)
               {
                    gdp_BackupTS.Dispose();
                    gdp_BackupTS = null;
               }
               if (gdp_LastTimestamp != null)
               {
                    gdp_LastTimestamp.Dispose();
                    gdp_LastTimestamp = null;
               }
               if (gchb_Process != null)
               {
                    gchb_Process.Dispose();
                    gchb_Process = null;
               }
               if (m_xmlWizard != null)
               {
                    m_xmlWizard.Done(true);
                    m_xmlWizard = null;
               }
               base.Dispose(disposing);
          }

          #region worker
          /// <summary>
          /// Runs on the UI thread through Invoke. When the wizard's manager is already connected
          /// and not owned here, it returns without logging in again.
          /// </summary>
          private void Connect()
          {
               _manager = m_xmlWizard.Manager;
               if (m_xmlWizard.Manager.IsConnected && m_isManagerOwner == false)
                    return;
               m_xmlWizard.Manager.Settings = Settings;
               // Silent mode returns after SilentConnect, so the flag passed to Login below equals
               // Settings.Auto.
               if (Settings.Silent)
               {
                    m_xmlWizard.SilentConnect();
                    return;
               }
               m_xmlWizard.Manager.Login(this.FindForm(), Settings.Silent || Settings.Auto);
          }
          /// <summary>
          /// Each action is reported with 0, executed and reported with 100, then recorded as
          /// e.Result. Example: Start with ChooseBackup, Connect and Process raises start and
          /// finish for ChooseBackup and Connect and start for Process. Completion then reports
          /// Process. A failed connection does not stop later actions.
          /// </summary>
          private void worker_DoWork(object sender, DoWorkEventArgs e)
          {
               // An empty action array completes with a null result, which
               // worker_RunWorkerCompleted reports as None.
               e.Result = null;
               TzXMLWizardAction[] actions = e.Argument as TzXMLWizardAction[];
               foreach (TzXMLWizardAction action in actions)
               {
                    worker.ReportProgress(0, action);
                    switch (action)
                    {
                         case TzXMLWizardAction.ChooseBackup:
                              if (this.InvokeRequired)
                                   this.Invoke(new NullEventHandler(SetBackupWizard));
                              else
                                   SetBackupWizard();
                              if (m_xmlWizard == null)
                                   return;
                              break;

                         case TzXMLWizardAction.ChooseRestore:
                              if (this.InvokeRequired)
                                   this.Invoke(new NullEventHandler(SetRestoreWizard));
                              else
                                   SetRestoreWizard();
                              if (m_xmlWizard == null)
                                   return;
                              break;
                         case TzXMLWizardAction.Connect:
                              if (this.InvokeRequired)
                                   this.Invoke(new NullEventHandler(Connect));
                              else
                                   Connect();
                              // The client table is loaded on the worker thread; only the grid
                              // refresh goes through Invoke.
                              if (m_xmlWizard.Manager.IsConnected)
                              {
                                   m_xmlWizard.GetClientTable();
                                   if (Settings.Silent == false)
                                   {
                                        if (gridClients.InvokeRequired)
                                             gridClients.Invoke(new NullEventHandler(RefreshWizard));
                                        else
                                             RefreshWizard();
                                   }
                              }
                              break;
                         case TzXMLWizardAction.Process:
                              // Processing runs on the worker thread itself, not through Invoke.
                              this.ProcessClients();
                              break;
                    }
                    worker.ReportProgress(100, action);
                    e.Result = action;
               }
               // In silent mode the application exits once all actions have run.
               if (Settings.Silent)
               {
                    System.Windows.Forms.Application.Exit();
               }
          }
          /// <summary>
          /// Process gets no finish event here, so a Process action reaches OnFinishAction only
          /// through worker_RunWorkerCompleted when it is the last action.
          /// </summary>
          private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
          {
               if (e.ProgressPercentage == 0)
               {
                    if (this.OnStartAction != null)
                         this.OnStartAction((TzXMLWizardAction)e.UserState);
               }
               else if(this.OnFinishAction != null && (TzXMLWizardAction)e.UserState != TzXMLWizardAction.Process)
                    this.OnFinishAction((TzXMLWizardAction)e.UserState);
          }
          /// <summary>
          /// An exception or a null result is reported as None; otherwise the last action that ran
          /// is reported.
          /// </summary>
          private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
          {
               if (this.OnFinishAction != null)
                    this.OnFinishAction(e.Error != null || e.Result == null ? TzXMLWizardAction.None : (TzXMLWizardAction)e.Result);
          }
          #endregion
          /// <summary>
          /// Opens at the current path text, and on OK writes the chosen path into tb_FilePath,
          /// which raises tb_FilePath_TextChanged.
          /// </summary>
          private void btn_FilePath_Click(object sender, System.EventArgs e)
          {
               using (FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
               {
                    // With Ctrl held, the dialog's non-public rootFolder field is set through
                    // reflection before it is shown.
                    if (System.Windows.Forms.Control.ModifierKeys == Keys.Control)
                    {
                         System.Reflection.FieldInfo p = dialog.GetType().GetField("rootFolder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                         p.SetValue(dialog, 18);
                    }
                    dialog.ShowNewFolderButton = true;
                    dialog.SelectedPath = tb_FilePath.Text;

                    if(dialog.ShowDialog() == DialogResult.OK)
                         tb_FilePath.Text  = dialog.SelectedPath;
               }
          }
          /// <summary>
          /// Also raised when RefreshWizard sets the text. The selected folder is stored as
          /// CurrentFolder before FillFodlers clears and refills the combo, so that folder can be
          /// selected again.
          /// </summary>
          private void tb_FilePath_TextChanged(object sender, System.EventArgs e)
          {
               m_xmlWizard.Settings.BackupPath = tb_FilePath.Text;
               m_xmlWizard.CurrentFolder       = cmb_DateFolders.SelectedItem as TzDateFolder;
               this.FillFodlers();
               this.RefreshProcessable();
          }

          private void chb_WithSubdirectory_CheckedChanged(object sender, System.EventArgs e)
          {
               // The combo's visibility is decided by the wizard's UseDateSubFolder, read back
               // after this write.
               m_xmlWizard.Settings.UseDateFolder  = chb_WithSubdirectory.Checked;
               if (m_xmlWizard.UseDateSubFolder)
               {
                    cmb_DateFolders.Visible = true;
                    FillFodlers();
               }
               else
               {
                    cmb_DateFolders.Visible = false;
                    cmb_DateFolders.Items.Clear();
                    cmb_DateFolders.SelectedItem = null;
               }
               this.RefreshProcessable();
          }

          private void cmb_DateFolders_SelectedIndexChanged(object sender, System.EventArgs e)
          {
               m_xmlWizard.CurrentFolder = cmb_DateFolders.SelectedItem as TzDateFolder;
               this.RefreshProcessable();
          }

          private void chb_Zip_CheckedChanged(object sender, EventArgs e)
          {
               m_xmlWizard.Settings.UseZIPArchive = chb_Zip.Checked;
               this.RefreshProcessable();
          }
          private void chb_useDeleter_CheckedChanged(object sender, EventArgs e)
          {
               // Unlike the other settings handlers, this one does not call RefreshProcessable.
               m_xmlWizard.Settings.DeleteFiles = chb_useDeleter.Checked;
          }
          private void cmb_TemplateStrip_SelectedIndexChanged(object sender, EventArgs e)
          {
               TzTemplateSettings template     =  cmb_TemplateStrip.SelectedItem as TzTemplateSettings;
               // A null selection or the template with Guid.Empty stores an empty name.
               m_xmlWizard.Settings.TemplateName = template == null || template.GUID == Guid.Empty ? string.Empty : template.Name;
          }

          /// <summary>
          /// Keeps the two radio buttons in line with manual ticks in the process column. Unticking
          /// a row under Select All, or ticking one under Deselect All, clears that button.
          /// Otherwise, when every row now matches the edited value, the matching button is
          /// checked. Example: ticking the last unticked of three rows checks Select All. lockAll
          /// stops these changes from running Select.
          /// </summary>
          private void gridClients_AfterRowEdited(TzRow row, string columnName)
          {
               if (columnName != "process")
                    return;
               lockAll.Lock();
               try
               {
                    if(rb_SelectAll.Checked && !row.Cells["process"].BoolValue)
                    {
                         rb_SelectAll.Checked   = false;
                         // The return is inside try, so finally still releases the lock.
                         return;
                    }
                    if (rb_DeselectAll.Checked && row.Cells["process"].BoolValue)
                    {
                         rb_DeselectAll.Checked = false;
                         return;
                    }
                    bool allSelected = row.Cells["process"].BoolValue;
                    bool allRowsSame = true;
                    foreach(TzRow r in gridClients.Rows)
                    {
                         if (r.Cells["process"].BoolValue != allSelected)
                         {
                              allRowsSame = false;
                              break;
                         }
                    }
                    if(allRowsSame)
                    {
                         if (allSelected)
                              rb_SelectAll.Checked = true;
                         else
                              rb_DeselectAll.Checked = true;
                    }
               }
               finally
               {
                    lockAll.Unlock();
               }
          }

          /// <summary>
          /// The handler does not look at Checked, so every CheckedChanged that passes the lock
          /// selects all editable rows.
          /// </summary>
          private void rb_SelectAll_CheckedChanged(object sender, EventArgs e)
          {
               if(this.lockAll.Locked)
                    return;
               // ako je kliknuo na kontekstni menu 
               if (sender is TzMenuItem)
               {
                    // A menu click sets the radio states under the lock, so those changes do not
                    // re-enter this handler before Select runs once below.
                    lockAll.Lock();
                    rb_SelectAll.Checked    = true;
                    rb_DeselectAll.Checked  = false;
                    lockAll.Unlock();
               }
               this.Select(true);
          }
          private void rb_DeselectAll_CheckedChanged(object sender, EventArgs e)
          {
               if (this.lockAll.Locked)
                    return;
               if (sender is TzMenuItem)
               {
                    lockAll.Lock();
                    rb_SelectAll.Checked    = false;
                    rb_DeselectAll.Checked  = true;
                    lockAll.Unlock();
               }
               this.Select(false);
          }

          private void btn_SetUpDeleter_Click(object sender, EventArgs e)
          {
               // The dialog edits a clone, and only OK assigns it back, so Cancel leaves the
               // wizard's deleter settings untouched.
               TzFileDeleterSettings copySettings = m_xmlWizard.DeleterSettings.Clone() as TzFileDeleterSettings;
               using(TzSetUpDeleterForm frm = new TzSetUpDeleterForm(copySettings))
               {
                    if(frm.ShowDialog() == DialogResult.OK)
                    {
                         m_xmlWizard.DeleterSettings = copySettings;
                    }
               }
          }

          private void btn_Automation_Click(object sender, EventArgs e)
          {
               // The dialog gets the live settings and manager, and its result is ignored.
               using(TzAutomationForm frm = new TzAutomationForm(m_xmlWizard.Settings, m_xmlWizard.Manager))
               {
                    frm.ShowDialog();
               }
          }

          private void cmb_tags_SelectedIndexChanged(object sender, EventArgs e)
          {
               if (lockFillGrid.Locked)
                    return;
               // Choosing the empty first entry stores an empty tag, which turns the filter off in
               // FillGrid.
               m_xmlWizard.Settings.Tag = cmb_tags.SelectedItem.ToString();
               lockFillGrid.Lock();
               this.FillGrid();
               lockFillGrid.Unlock();
          }

          private void btn_Process_Click(object sender, EventArgs e)
          {
               // Processing runs on the worker like any other action, so OnStartAction and
               // completion events follow.
               this.Start(TzXMLWizardAction.Process);
          }

          #region Component Designer generated code
          /// <summary>
          /// The eight column names set here are the string keys the rest of the class uses for
          /// cells, so renaming one needs matching changes there. The grid is added first, so it
          /// fills whatever the toolstrip and the two bottom panels leave.
          /// </summary>
          private void InitializeComponent()
          {
               TzColumn colCode          = new TzColumn();
               TzColumn colName          = new TzColumn();
               TzColumn colTag           = new TzColumn();
               TzColumn colBackupTS      = new TzColumn();
               TzColumn colLastTimestamp = new TzColumn();
               TzColumn colProcess       = new TzColumn();
               TzColumn colFileName      = new TzColumn();
               TzColumn colFileTS        = new TzColumn();
               this.gridClients = new TzGrid();
               this.gb_FilePath = new TzGroupBox();
               this.btn_FilePath = new TzButton();
               this.tb_FilePath = new TzTextBox();
               this.cmb_DateFolders = new TzComboBox();
               this.line_Selection = new Line();
               this.line2 = new Line();
               this.line_DeleteSettings = new Line();
               this.line1 = new Line();
               this.line_Settings = new Line();
               this.btn_Process = new TzButton();
               this.btn_SetUpDeleter = new TzButton();
               this.chb_useDeleter = new TzCheckBox();
               this.rb_DeselectAll = new TzRadioButton();
               this.rb_SelectAll = new TzRadioButton();
               this.chb_Zip = new TzCheckBox();
               this.chb_WithSubdirectory = new TzCheckBox();
               this.templateStrip = new TzToolStrip();
               this.cmb_TemplateStrip = new TzToolStripComboBox();
               this.toolStripSeparator1 = new ToolStripSeparator();
               this.lbl_TagFilter = new TzToolStripLabel();
               this.cmb_tags = new ToolStripComboBox();
               this.toolStripSeparator2 = new ToolStripSeparator();
               this.btn_Automation = new TzToolStripButton();
               this.panelSettings = new Panel();
               this.tlpSettings = new TableLayoutPanel();
               this.panel3 = new Panel();
               this.panel1 = new Panel();
               this.panel2 = new Panel();
               this.panelProcess = new Panel();
               this.gb_FilePath.SuspendLayout();
               this.templateStrip.SuspendLayout();
               this.panelSettings.SuspendLayout();
               this.tlpSettings.SuspendLayout();
               this.panel3.SuspendLayout();
               this.panel1.SuspendLayout();
               this.panel2.SuspendLayout();
               this.panelProcess.SuspendLayout();
               this.SuspendLayout();
               // 
               // gridClients
               // 
               this.gridClients.ActivateFirstCellOnEnter = true;
               this.gridClients.AllowDelete = false;
               this.gridClients.AllowDrop = true;
               this.gridClients.AllowFiltering = true;
               this.gridClients.AllowMultiSelect = false;
               this.gridClients.BackColor = Color.White;
               this.gridClients.BorderStyle = BorderStyle.FixedSingle;
               this.gridClients.CanAddNewRow = false;
               this.gridClients.CanSearch = false;
               this.gridClients.ColumnBackColor = Color.LightGray;
               colCode.AllowEdit = false;
               colCode.AllowFiltering = true;
               colCode.AllowResize = true;
               colCode.AllowSort = true;
               colCode.BackColor = Color.Empty;
               colCode.Caption = "Client#";
               colCode.ExportAsDate = false;
               colCode.Name = "code";
               colCode.SearchEntryEnabled = true;
               colCode.SortType = SortOrder.None;
               colCode.Tag = null;
               colCode.TextAlign = HorizontalAlignment.Left;
               colCode.Visible = true;
               colCode.Width = 42;
               colName.AllowEdit = false;
               colName.AllowFiltering = true;
               colName.AllowResize = true;
               colName.AllowSort = true;
               colName.BackColor = Color.Empty;
               colName.Caption = "Name";
               colName.ExportAsDate = false;
               colName.Name = "name";
               colName.SearchEntryEnabled = true;
               colName.SortType = SortOrder.None;
               colName.Tag = null;
               colName.TextAlign = HorizontalAlignment.Left;
               colName.Visible = true;
               colName.Width = 130;
               colTag.AllowEdit = true;
               colTag.AllowFiltering = true;
               colTag.AllowResize = true;
               colTag.AllowSort = true;
               colTag.BackColor = Color.Empty;
               colTag.Caption = "Tag";
               colTag.ExportAsDate = false;
               colTag.Name = "tag";
               colTag.SearchEntryEnabled = true;
               colTag.SortType = SortOrder.None;
               colTag.Tag = null;
               colTag.TextAlign = HorizontalAlignment.Left;
               colTag.Visible = true;
               colTag.Width = 35;
               colBackupTS.AllowEdit = false;
               colBackupTS.AllowFiltering = true;
               colBackupTS.AllowResize = true;
               colBackupTS.AllowSort = true;
               colBackupTS.BackColor = Color.Empty;
               colBackupTS.Caption = "BackupTS";
               colBackupTS.ExportAsDate = false;
               colBackupTS.Name = "backupTS";
               colBackupTS.SearchEntryEnabled = true;
               colBackupTS.SortType = SortOrder.None;
               colBackupTS.Tag = null;
               colBackupTS.TextAlign = HorizontalAlignment.Left;
               colBackupTS.Visible = true;
               colBackupTS.Width = 80;
               colLastTimestamp.AllowEdit = false;
               colLastTimestamp.AllowFiltering = true;
               colLastTimestamp.AllowResize = true;
               colLastTimestamp.AllowSort = true;
               colLastTimestamp.BackColor = Color.Empty;
               colLastTimestamp.Caption = "Last Timestamp";
               colLastTimestamp.ExportAsDate = false;
               colLastTimestamp.Name = "lastTimestamp";
               colLastTimestamp.SearchEntryEnabled = true;
               colLastTimestamp.SortType = SortOrder.None;
               colLastTimestamp.Tag = null;
               colLastTimestamp.TextAlign = HorizontalAlignment.Left;
               colLastTimestamp.Visible = true;
               colLastTimestamp.Width = 80;
               colProcess.AllowEdit = true;
               colProcess.AllowFiltering = true;
               colProcess.AllowResize = true;
               colProcess.AllowSort = true;
               colProcess.BackColor = Color.Empty;
               colProcess.Caption = "Process";
               colProcess.ExportAsDate = false;
               colProcess.Name = "process";
               colProcess.SearchEntryEnabled = true;
               colProcess.SortType = SortOrder.None;
               colProcess.Tag = null;
               colProcess.TextAlign = HorizontalAlignment.Left;
               colProcess.Visible = true;
               colProcess.Width = 40;
               colFileName.AllowEdit = true;
               colFileName.AllowFiltering = true;
               colFileName.AllowResize = true;
               colFileName.AllowSort = true;
               colFileName.BackColor = Color.Empty;
               colFileName.Caption = "File Name";
               colFileName.ExportAsDate = false;
               colFileName.Name = "fileName";
               colFileName.SearchEntryEnabled = true;
               colFileName.SortType = SortOrder.None;
               colFileName.Tag = null;
               colFileName.TextAlign = HorizontalAlignment.Left;
               colFileName.Visible = true;
               colFileName.Width = 90;
               colFileTS.AllowEdit = true;
               colFileTS.AllowFiltering = true;
               colFileTS.AllowResize = true;
               colFileTS.AllowSort = true;
               colFileTS.BackColor = Color.Empty;
               colFileTS.Caption = "File TS";
               colFileTS.ExportAsDate = false;
               colFileTS.Name = "fileTS";
               colFileTS.SearchEntryEnabled = true;
               colFileTS.SortType = SortOrder.None;
               colFileTS.Tag = null;
               colFileTS.TextAlign = HorizontalAlignment.Left;
               colFileTS.Visible = true;
               colFileTS.Width = 100;
               this.gridClients.Columns.AddRange(new TzColumn[] { colCode, colName, colTag, colBackupTS, colLastTimestamp, colProcess, colFileName, colFileTS });
               this.gridClients.ConfigActive = true;
               this.gridClients.ConfirmDelete = false;
               this.gridClients.CopyCellVisibleWhenCreateNewRow = false;
               this.gridClients.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
               this.gridClients.Dock = DockStyle.Fill;
               this.gridClients.DoNotShowCaptionCreateNewRow = false;
               this.gridClients.FirstVisibleRowNumber = 0;
               this.gridClients.LineColor = Color.LightGray;
               this.gridClients.Location = new Point(0, 25);
               this.gridClients.Name = "gridClients";
               this.gridClients.ReadOnly = false;
               this.gridClients.RowsCount = 0;
               this.gridClients.RowsCountToSendRequest = 5;
               this.gridClients.ShowExportExcel = true;
               this.gridClients.Size = new Size(640, 94);
               this.gridClients.Sortable = true;
               this.gridClients.TabIndex = 3;
               this.gridClients.UnFocusedSelectedColor = Color.Gray;
               this.gridClients.VirtualSorting = false;
               // 
               // gb_FilePath
               // 
               this.gb_FilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
               this.gb_FilePath.Controls.Add(this.btn_FilePath);
               this.gb_FilePath.Controls.Add(this.tb_FilePath);
               this.gb_FilePath.Location = new Point(9, 7);
               this.gb_FilePath.Name = "gb_FilePath";
               this.gb_FilePath.Size = new Size(425, 50);
               this.gb_FilePath.TabIndex = 4;
               this.gb_FilePath.TabStop = false;
               this.gb_FilePath.Text = "File Path";
               // 
               // btn_FilePath
               // 
               this.btn_FilePath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
               this.btn_FilePath.BackColor = SystemColors.Control;
               this.btn_FilePath.Location = new Point(387, 19);
               this.btn_FilePath.Name = "btn_FilePath";
               this.btn_FilePath.Size = new Size(32, 20);
               this.btn_FilePath.TabIndex = 1;
               this.btn_FilePath.Text = "...";
               this.btn_FilePath.TextID = 0;
               this.btn_FilePath.TooltipText = "";
               this.btn_FilePath.UseVisualStyleBackColor = true;
               this.btn_FilePath.Click += new EventHandler(this.btn_FilePath_Click);
               // 
               // tb_FilePath
               // 
               this.tb_FilePath.AllowPaste = true;
               this.tb_FilePath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
               this.tb_FilePath.Location = new Point(3, 19);
               this.tb_FilePath.Name = "tb_FilePath";
               this.tb_FilePath.Size = new Size(378, 20);
               this.tb_FilePath.TabIndex = 0;
               this.tb_FilePath.TabStop = false;
               this.tb_FilePath.TextChanged += new EventHandler(this.tb_FilePath_TextChanged);
               // 
               // cmb_DateFolders
               // 
               this.cmb_DateFolders.Anchor = AnchorStyles.Top | AnchorStyles.Right;
               this.cmb_DateFolders.DropDownStyle = ComboBoxStyle.DropDownList;
               this.cmb_DateFolders.FormattingEnabled = true;
               this.cmb_DateFolders.IsLocalizableItems = true;
               this.cmb_DateFolders.Location = new Point(447, 25);
               this.cmb_DateFolders.Name = "cmb_DateFolders";
               this.cmb_DateFolders.Size = new Size(180, 21);
               this.cmb_DateFolders.TabIndex = 5;
               this.cmb_DateFolders.SelectedIndexChanged += new EventHandler(this.cmb_DateFolders_SelectedIndexChanged);
               // 
               // line_Selection
               // 
               this.line_Selection.Caption = "Selection";
               this.line_Selection.Dock = DockStyle.Top;
               this.line_Selection.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
               this.line_Selection.ForeColor = Color.Blue;
               this.line_Selection.LineColor = Color.Black;
               this.line_Selection.LineOrientation = LineOrientation.Horizontal;
               this.line_Selection.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
               this.line_Selection.LineWidth = 1;
               this.line_Selection.Location = new Point(0, 0);
               this.line_Selection.Name = "line_Selection";
               this.line_Selection.Size = new Size(204, 20);
               this.line_Selection.TabIndex = 16;
               this.line_Selection.Text = "Selection";
               this.line_Selection.TextID = 0;
               // 
               // line2
               // 
               this.line2.Caption = "";
               this.line2.Dock = DockStyle.Fill;
               this.line2.LineColor = Color.Black;
               this.line2.LineOrientation = LineOrientation.Vertical;
               this.line2.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
               this.line2.LineWidth = 1;
               this.line2.Location = new Point(413, 3);
               this.line2.Name = "line2";
               this.line2.Size = new Size(1, 70);
               this.line2.TabIndex = 15;
               this.line2.TextID = 0;
               // 
               // line_DeleteSettings
               // 
               this.line_DeleteSettings.Caption = "Auto delete settings";
               this.line_DeleteSettings.Dock = DockStyle.Top;
               this.line_DeleteSettings.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
               this.line_DeleteSettings.ForeColor = Color.Blue;
               this.line_DeleteSettings.LineColor = Color.Black;
               this.line_DeleteSettings.LineOrientation = LineOrientation.Horizontal;
               this.line_DeleteSettings.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
               this.line_DeleteSettings.LineWidth = 1;
               this.line_DeleteSettings.Location = new Point(0, 0);
               this.line_DeleteSettings.Name = "line_DeleteSettings";
               this.line_DeleteSettings.Size = new Size(197, 20);
               this.line_DeleteSettings.TabIndex = 14;
               this.line_DeleteSettings.Text = "Auto delete settings";
               this.line_DeleteSettings.TextID = 0;
               // 
               // line1
               // 
               this.line1.Caption = "";
               this.line1.Dock = DockStyle.Fill;
               this.line1.LineColor = Color.Black;
               this.line1.LineOrientation = LineOrientation.Vertical;
               this.line1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
               this.line1.LineWidth = 1;
               this.line1.Location = new Point(206, 3);
               this.line1.Name = "line1";
               this.line1.Size = new Size(1, 70);
               this.line1.TabIndex = 13;
               this.line1.TextID = 0;
               // 
               // line_Settings
               // 
               this.line_Settings.Caption = "Save settings";
               this.line_Settings.Dock = DockStyle.Top;
               this.line_Settings.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
               this.line_Settings.ForeColor = Color.Blue;
               this.line_Settings.LineColor = Color.Black;
               this.line_Settings.LineOrientation = LineOrientation.Horizontal;
               this.line_Settings.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
               this.line_Settings.LineWidth = 1;
               this.line_Settings.Location = new Point(0, 0);
               this.line_Settings.Name = "line_Settings";
               this.line_Settings.Size = new Size(197, 20);
               this.line_Settings.TabIndex = 12;
               this.line_Settings.Text = "Save settings";
               this.line_Settings.TextID = 0;
               // 
               // btn_Process
               // 
               this.btn_Process.Anchor = AnchorStyles.Top | AnchorStyles.Right;
               this.btn_Process.BackColor = SystemColors.Control;
               this.btn_Process.Location = new Point(447, 6);
               this.btn_Process.Name = "btn_Process";
               this.btn_Process.Size = new Size(180, 23);
               this.btn_Process.TabIndex = 11;
               this.btn_Process.Text = "Process";
               this.btn_Process.TextID = 0;
               this.btn_Process.TooltipText = "";
               this.btn_Process.UseVisualStyleBackColor = false;
               this.btn_Process.Click += new EventHandler(this.btn_Process_Click);
               // 
               // btn_SetUpDeleter
               // 
               this.btn_SetUpDeleter.BackColor = SystemColors.Control;
               this.btn_SetUpDeleter.Location = new Point(0, 41);
               this.btn_SetUpDeleter.Name = "btn_SetUpDeleter";
               this.btn_SetUpDeleter.Size = new Size(160, 23);
               this.btn_SetUpDeleter.TabIndex = 10;
               this.btn_SetUpDeleter.Text = "Set up deleting";
               this.btn_SetUpDeleter.TextID = 0;
               this.btn_SetUpDeleter.TooltipText = "";
               this.btn_SetUpDeleter.UseVisualStyleBackColor = true;
               this.btn_SetUpDeleter.Click += new EventHandler(this.btn_SetUpDeleter_Click);
               // 
               // chb_useDeleter
               // 
               this.chb_useDeleter.Dock = DockStyle.Top;
               this.chb_useDeleter.Location = new Point(0, 20);
               this.chb_useDeleter.Name = "chb_useDeleter";
               this.chb_useDeleter.Size = new Size(197, 21);
               this.chb_useDeleter.TabIndex = 9;
               this.chb_useDeleter.TabStop = false;
               this.chb_useDeleter.Text = "Delete old files";
               this.chb_useDeleter.TextID = 0;
               this.chb_useDeleter.UseVisualStyleBackColor = true;
               this.chb_useDeleter.CheckedChanged += new EventHandler(this.chb_useDeleter_CheckedChanged);
               // 
               // rb_DeselectAll
               // 
               this.rb_DeselectAll.Dock = DockStyle.Top;
               this.rb_DeselectAll.Location = new Point(0, 44);
               this.rb_DeselectAll.Name = "rb_DeselectAll";
               this.rb_DeselectAll.Size = new Size(204, 18);
               this.rb_DeselectAll.TabIndex = 8;
               this.rb_DeselectAll.TabStop = true;
               this.rb_DeselectAll.Text = "Deselect All";
               this.rb_DeselectAll.TextID = 0;
               this.rb_DeselectAll.UseVisualStyleBackColor = true;
               this.rb_DeselectAll.CheckedChanged += new EventHandler(this.rb_DeselectAll_CheckedChanged);
               // 
               // rb_SelectAll
               // 
               this.rb_SelectAll.Dock = DockStyle.Top;
               this.rb_SelectAll.Location = new Point(0, 20);
               this.rb_SelectAll.Name = "rb_SelectAll";
               this.rb_SelectAll.Size = new Size(204, 24);
               this.rb_SelectAll.TabIndex = 7;
               this.rb_SelectAll.TabStop = true;
               this.rb_SelectAll.Text = "Select All";
               this.rb_SelectAll.TextID = 0;
               this.rb_SelectAll.UseVisualStyleBackColor = true;
               this.rb_SelectAll.CheckedChanged += new EventHandler(this.rb_SelectAll_CheckedChanged);
               // 
               // chb_Zip
               // 
               this.chb_Zip.Dock = DockStyle.Top;
               this.chb_Zip.Location = new Point(0, 46);
               this.chb_Zip.Name = "chb_Zip";
               this.chb_Zip.Size = new Size(197, 21);
               this.chb_Zip.TabIndex = 6;
               this.chb_Zip.TabStop = false;
               this.chb_Zip.Text = "Use ZIP Archiving";
               this.chb_Zip.TextID = 0;
               this.chb_Zip.UseVisualStyleBackColor = true;
               this.chb_Zip.CheckedChanged += new EventHandler(this.chb_Zip_CheckedChanged);
               // 
               // chb_WithSubdirectory
               // 
               this.chb_WithSubdirectory.Dock = DockStyle.Top;
               this.chb_WithSubdirectory.Location = new Point(0, 20);
               this.chb_WithSubdirectory.Name = "chb_WithSubdirectory";
               this.chb_WithSubdirectory.Size = new Size(197, 26);
               this.chb_WithSubdirectory.TabIndex = 4;
               this.chb_WithSubdirectory.TabStop = false;
               this.chb_WithSubdirectory.Text = "Use date subdirectory  (YYMMDD)";
               this.chb_WithSubdirectory.TextID = 0;
               this.chb_WithSubdirectory.UseVisualStyleBackColor = true;
               this.chb_WithSubdirectory.CheckedChanged += new EventHandler(this.chb_WithSubdirectory_CheckedChanged);
               // 
               // templateStrip
               // 
               this.templateStrip.ConfigActive = true;
               this.templateStrip.Items.AddRange(new ToolStripItem[] {
                    this.cmb_TemplateStrip,
                    this.toolStripSeparator1,
                    this.lbl_TagFilter,
                    this.cmb_tags,
                    this.toolStripSeparator2,
                    this.btn_Automation});
               this.templateStrip.Location = new Point(0, 0);
               this.templateStrip.Name = "templateStrip";
               this.templateStrip.Size = new Size(640, 25);
               this.templateStrip.TabIndex = 5;
               this.templateStrip.TextID = -1;
               // 
               // cmb_TemplateStrip
               // 
               this.cmb_TemplateStrip.DropDownStyle = ComboBoxStyle.DropDownList;
               this.cmb_TemplateStrip.Name = "cmb_TemplateStrip";
               this.cmb_TemplateStrip.Size = new Size(121, 25);
               this.cmb_TemplateStrip.Visible = false;
               this.cmb_TemplateStrip.SelectedIndexChanged += new EventHandler(this.cmb_TemplateStrip_SelectedIndexChanged);
               // 
               // toolStripSeparator1
               // 
               this.toolStripSeparator1.Name = "toolStripSeparator1";
               this.toolStripSeparator1.Size = new Size(6, 25);
               this.toolStripSeparator1.Visible = false;
               // 
               // lbl_TagFilter
               // 
               this.lbl_TagFilter.Name = "lbl_TagFilter";
               this.lbl_TagFilter.Size = new Size(59, 22);
               this.lbl_TagFilter.Text = "Tag Filter:";
               this.lbl_TagFilter.TextID = -1;
               // 
               // cmb_tags
               // 
               this.cmb_tags.DropDownStyle = ComboBoxStyle.DropDownList;
               this.cmb_tags.Name = "cmb_tags";
               this.cmb_tags.Size = new Size(121, 25);
               this.cmb_tags.SelectedIndexChanged += new EventHandler(this.cmb_tags_SelectedIndexChanged);
               // 
               // toolStripSeparator2
               // 
               this.toolStripSeparator2.Name = "toolStripSeparator2";
               this.toolStripSeparator2.Size = new Size(6, 25);
               // 
               // btn_Automation
               // 
               this.btn_Automation.DisplayStyle = ToolStripItemDisplayStyle.Text;
               this.btn_Automation.ImageTransparentColor = Color.Magenta;
               this.btn_Automation.Name = "btn_Automation";
               this.btn_Automation.Size = new Size(75, 22);
               this.btn_Automation.Text = "Automation";
               this.btn_Automation.TextID = -1;
               this.btn_Automation.TextImageRelation = TextImageRelation.TextBeforeImage;
               this.btn_Automation.Click += new EventHandler(this.btn_Automation_Click);
               // 
               // panelSettings
               // 
               this.panelSettings.Controls.Add(this.cmb_DateFolders);
               this.panelSettings.Controls.Add(this.tlpSettings);
               this.panelSettings.Controls.Add(this.gb_FilePath);
               this.panelSettings.Dock = DockStyle.Bottom;
               this.panelSettings.Location = new Point(0, 119);
               this.panelSettings.Name = "panelSettings";
               this.panelSettings.Padding = new Padding(4);
               this.panelSettings.Size = new Size(640, 145);
               this.panelSettings.TabIndex = 6;
               // 
               // tlpSettings
               // 
               this.tlpSettings.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
               this.tlpSettings.ColumnCount = 5;
               this.tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
               this.tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
               this.tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33F));
               this.tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
               this.tlpSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 34F));
               this.tlpSettings.Controls.Add(this.panel3, 4, 0);
               this.tlpSettings.Controls.Add(this.panel1, 0, 0);
               this.tlpSettings.Controls.Add(this.line2, 3, 0);
               this.tlpSettings.Controls.Add(this.panel2, 2, 0);
               this.tlpSettings.Controls.Add(this.line1, 1, 0);
               this.tlpSettings.Location = new Point(9, 63);
               this.tlpSettings.Name = "tlpSettings";
               this.tlpSettings.RowCount = 1;
               this.tlpSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
               this.tlpSettings.Size = new Size(624, 76);
               this.tlpSettings.TabIndex = 17;
               // 
               // panel3
               // 
               this.panel3.Controls.Add(this.rb_DeselectAll);
               this.panel3.Controls.Add(this.rb_SelectAll);
               this.panel3.Controls.Add(this.line_Selection);
               this.panel3.Dock = DockStyle.Fill;
               this.panel3.Location = new Point(417, 3);
               this.panel3.Name = "panel3";
               this.panel3.Size = new Size(204, 70);
               this.panel3.TabIndex = 3;
               // 
               // panel1
               // 
               this.panel1.Controls.Add(this.chb_Zip);
               this.panel1.Controls.Add(this.chb_WithSubdirectory);
               this.panel1.Controls.Add(this.line_Settings);
               this.panel1.Dock = DockStyle.Fill;
               this.panel1.Location = new Point(3, 3);
               this.panel1.Name = "panel1";
               this.panel1.Size = new Size(197, 70);
               this.panel1.TabIndex = 2;
               // 
               // panel2
               // 
               this.panel2.Controls.Add(this.btn_SetUpDeleter);
               this.panel2.Controls.Add(this.chb_useDeleter);
               this.panel2.Controls.Add(this.line_DeleteSettings);
               this.panel2.Dock = DockStyle.Fill;
               this.panel2.Location = new Point(210, 3);
               this.panel2.Name = "panel2";
               this.panel2.Size = new Size(197, 70);
               this.panel2.TabIndex = 1;
               // 
               // panelProcess
               // 
               this.panelProcess.Controls.Add(this.btn_Process);
               this.panelProcess.Dock = DockStyle.Bottom;
               this.panelProcess.Location = new Point(0, 264);
               this.panelProcess.Name = "panelProcess";
               this.panelProcess.Size = new Size(640, 36);
               this.panelProcess.TabIndex = 7;
               this.panelProcess.Visible = false;
               // 
               // TzXMLWizardControl
               // 
               this.Controls.Add(this.gridClients);
               this.Controls.Add(this.panelSettings);
               this.Controls.Add(this.templateStrip);
               this.Controls.Add(this.panelProcess);
               this.MinimumSize = new Size(640, 300);
               this.Name = "TzXMLWizardControl";
               this.Size = new Size(640, 300);
               this.gb_FilePath.ResumeLayout(false);
               this.gb_FilePath.PerformLayout();
               this.templateStrip.ResumeLayout(false);
               this.templateStrip.PerformLayout();
               this.panelSettings.ResumeLayout(false);
               this.tlpSettings.ResumeLayout(false);
               this.panel3.ResumeLayout(false);
               this.panel1.ResumeLayout(false);
               this.panel2.ResumeLayout(false);
               this.panelProcess.ResumeLayout(false);
               this.ResumeLayout(false);
               this.PerformLayout();
          }
          #endregion
     }
}
