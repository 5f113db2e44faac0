/*
 * Edits an AutomationTask in a dialog. Init copies the task into the controls (name, frequency,
 * value date and client selection) and asks the action setup for named controls, which
 * FillSetupTree places either in the general panel or on tree pages. The client and fiscal-year
 * combo handlers write the selection back into the task as soon as it changes, and may rebuild the
 * setup pages. The OK handler validates the name and the action setup, then stores name, date,
 * frequency and user name. Init must run before the form is shown, because the handlers rely on
 * the fields it assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelbeNix.Automation;
using PelvaTor;
using PelriDor;
using IxtaVik;

namespace RenvaVex
{
    /// <summary>
    /// Provides a form for task adding and editing.
    /// </summary>
    public partial class FormTask : TzForm
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        public FormTask()
        {
            this.InitializeComponent();
        }

        #endregion

        #region FIELDS

        /// <summary>
        /// The task represented by the form.
        /// </summary>
        private AutomationTask _task;
        /// <summary>
        /// The manager.
        /// </summary>
        private TzBaseClientManager _manager;
        /// <summary>
        /// Stamped onto the task when OK succeeds.
        /// </summary>
        private string _userName = string.Empty;
        /// <summary>
        /// The action set up.
        /// </summary>
        private IAutomationActionSetup _actionSetup;
        /// <summary>
        /// Holds the fiscal years of every client; the client handler filters them by the selected
        /// client's GUID.
        /// </summary>
        private List<TzFiscalYearDataRow> _fiscalYears;
        private List<DBItem> _dbs;
        /// <summary>
        /// Built once in Init from the toolbar, status label and progress bar, and passed to every
        /// Setup call, including rebuilds after a client change.
        /// </summary>
        private SetupHelper _setupHelper;

        #endregion

        #region EVENTS

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Selecting the first node shows its panel before focus moves to the name box.
            this.treeViewPanel.SelectFirst();
            tb_Name.Focus();
        }

        #endregion

        #region OVERRIDES

        protected override void Localization()
        {
            base.Localization();

            // These localized IDs replace the TextID values of 0 or -1 that the designer assigns.
            this.btn_OK.TextID = TzLocStrings.BTN_OK;
            this.btnCancel.TextID = TzLocStrings.BTN_CANCEL;
            this.lblFiscalYear.TextID = 307020;
            this.lbl_Name.TextID = 307022;
            this.lbl_frequency.TextID = 307023;
            this.TextID = 307019;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Field assignment order matters: _actionSetup and _setupHelper are set before the initial
        /// client selection, because that selection raises cmb_Clients_SelectedIndexChanged, which
        /// uses them.
        /// </summary>
        public void Init(AutomationTask task, TzBaseClientManager manager, string clientName, string userName, List<DradaVel.Client> clients, List<TzFiscalYearDataRow> fiscalYears,
            List<DBItem> dbs)
        {
            this._task = task;
            this._userName = userName;
            this._manager = manager;
            this._fiscalYears = fiscalYears;
            this._dbs = dbs;

            this.tb_Name.Text = this._task.Name;

            cmb_Frequency.DisplayMember = "Name";
            // Each TaskFrequency value adds one resolver to the combo, and the resolver matching
            // the task's frequency becomes the selection. That selection raises
            // cmb_Frequency_SelectedIndexChanged.
            foreach (var frequency in Enum.GetValues(typeof(TaskFrequency)))
            {
                FrequencyResolver item = AutomationHelper.GetFrequencyAttribute((Enum)frequency);
                cmb_Frequency.Items.Add(item);

                if (this._task.Frequency == item.Frequency)
                {
                    cmb_Frequency.SelectedItem = item;
                }
            }

            string dateFormat = ((FrequencyResolver)this.cmb_Frequency.SelectedItem).DateFormat;

            // An empty or whitespace date format means the frequency has no value date, so the
            // picker is hidden.
            this.dateValueDate.Visible = !string.IsNullOrWhiteSpace(dateFormat);
            this.dateValueDate.Format = DateTimePickerFormat.Custom;
            this.dateValueDate.CustomFormat = dateFormat;
            // Assigning a date earlier than MinDate to DateTimePicker.Value throws, so a task date
            // below MinDate, such as DateTime.MinValue, is raised to MinDate.
            this.dateValueDate.Value = this._task.ValueDate < this.dateValueDate.MinDate
                ? this.dateValueDate.MinDate
                : this._task.ValueDate;

            // Initialize action settings control.
            this._actionSetup = this.GetActionSetup(this._task);

            // Initialize set up info.
            this.ts_Info.Visible = false;
            // Both start hidden and are handed to the SetupHelper below.
            this.progressBar.Visible = false;

            this._setupHelper = new SetupHelper(this.toolBar, this.ts_Info, this.progressBar);

            // Set up clients.
            this.cmb_Clients.IsMultiClient = task.Settings.MultiClientDependent;
            this.cmb_Clients.Clients = clients;

            // Client mode is chosen in priority order: an explicit client list, then the
            // all-clients flag, then a single client name. A null Clients list makes the
            // comparison false.
            if (this._task.Clients?.Count > 0)
            {
                List<DradaVel.Client> customClients = new List<DradaVel.Client>();
                // A set gives quick name lookup, and duplicate names in the task collapse to one.
                HashSet<string> clientNames = new HashSet<string>();
                foreach (string custom in this._task.Clients)
                {
                    clientNames.Add(custom);
                }

                foreach (DradaVel.Client client in this.cmb_Clients.Items)
                {
                    bool check = clientNames.Contains(client.Name);
                    // The flag is written for every client, true or false, so checks left over
                    // from earlier use are cleared.
                    client[TzClientFrnFilter.MultiClientSelected].Value = check;
                    if (check)
                    {
                        customClients.Add(client);
                    }
                }
                this.cmb_Clients.IsCustom = true;
            }
            else if (this._task.IsAllClients)
            {
                // All clients are check.
                foreach (DradaVel.Client client in this.cmb_Clients.Items)
                {
                    client[TzClientFrnFilter.MultiClientSelected].Value = true;
                }
                this.cmb_Clients.IsAll = true;
            }
            else if (!string.IsNullOrWhiteSpace(this._task.ClientName))
            {
                foreach (DradaVel.Client client in this.cmb_Clients.Items)
                {
                    if (client.Name == this._task.ClientName)
                    {
                        // Setting SelectedItem raises cmb_Clients_SelectedIndexChanged, which
                        // fills the fiscal years. ClientName already equals this client's name, so
                        // the setup pages are not rebuilt there.
                        this.cmb_Clients.SelectedItem = client;
                        break;
                    }
                }
            }

            // Set up controls.
            if (this._actionSetup != null)
            {
                // Setup returns page titles mapped to the controls that are shown for them.
                this.FillSetupTree(this._actionSetup.Setup(this._task, this._task.Settings, this._manager, this._dbs, this._setupHelper));
            }

            // The toolbar appears only for client-dependent tasks when the manager reports a
            // system login.
            this.toolBar.Visible = this._task.Settings.ClientDependent
                && manager.IsSysLogin;

            this.RefreshControls();

            // Subscribed last, so the initial selection above cannot reach the setup's
            // ClientChanged through this handler.
            this.cmb_Clients.SelectedItemChanged += cmb_Clients_SelectedItemChanged;
        }

        private IAutomationActionSetup GetActionSetup(AutomationTask task)
        {
            // The 'as' cast yields null when the settings give no IAutomationActionSetup. Init
            // then adds no setup pages, and the OK handler skips action validation.
            return AutomationHelper.GetSetupFromSettings(task.Settings) as IAutomationActionSetup;
        }

        private void FillSetupTree(Dictionary<string, Control> setupControls)
        {
            // With exactly one control, the tree is replaced in panelContent by the general page,
            // and the control fills panelGeneralContent. An empty dictionary takes the else branch
            // and adds nothing.
            if (setupControls.Count == 1)
            {
                // Controls for task which doesn't requires client doesn't have tree.
                this.panelContent.Controls.Clear();
                this.panelContent.Controls.Add(this.generalSettings);
                this.treeViewPanel.Visible = false;

                Control control = setupControls.First().Value;
                this.panelGeneralContent.Controls.Add(control);
                control.Dock = DockStyle.Fill;
            }
            else
            {
                // Prepare setup form.
                this.treeViewPanel.Visible = true;
                foreach (string key in setupControls.Keys)
                {
                    ScrollableControl panel = null;
                    Control control = setupControls[key];
                    // A node is paired with its panel by equal Name, as the designer pairs the
                    // General node with "generalSettings". For example, a TextBox under key "Mail"
                    // is wrapped in a Panel named by a new GUID, and node "Mail" gets that same
                    // GUID.
                    if (!(control is ScrollableControl))
                    {
                        panel = new Panel();
                        panel.Name = Guid.NewGuid().ToString();
                        panel.Controls.Add(control);
                    }
                    else
                    {
                        panel = control as ScrollableControl;
                    }

                    TreeNode node = new TreeNode(key);
                    node.Text = key;
                    node.Name = panel.Name;

                    this.treeViewPanel.Nodes.Add(node);
                    this.treeViewPanel.Panels.Add(panel);
                }
            }
        }

        private void RefreshControls()
        {
            // The fiscal-year controls are hidden first and shown again only in single-client
            // mode.
            bool isVisible = this._task.Settings.ClientDependent;
            this.tsb_Client.Visible = isVisible;
            this.cmb_Clients.Visible = isVisible;
            this.lblFiscalYear.Visible = false;
            this.cmb_FiscalYear.Visible = false;

            if (isVisible)
            {
                if (this.cmb_Clients.IsCustom)
                {
                    // Counts the checked clients; with three checked, the button reads "3 "
                    // followed by the localized clients text.
                    this.tsb_Client.Text = $"{this.cmb_Clients.Clients.Where(c => c[TzClientFrnFilter.MultiClientSelected].BooleanValue).Count()} {TzLocalization.Localize("ID_CLIENTS")}";
                }
                else if (this.cmb_Clients.IsAll)
                {
                    this.tsb_Client.Text = TzLocalization.Localize("ID_ALL_CLIENTS");
                }
                else
                {
                    this.tsb_Client.Text = TzLocalization.Localize("ID_CLIENTS");
                    this.cmb_FiscalYear.Visible = this.lblFiscalYear.Visible = true;
                }
            }
        }

        #endregion

        #region EVENT HANDLERS

        #region CONTROLS

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Both checks run, so an empty name and an action error are shown together, one per
            // line.
            string error = null;
            if (string.IsNullOrEmpty(this.tb_Name.Text))
            {
                // Unspecified name.
                error = TzLocalization.CreateText(307018, "You must specify task name");
            }
            // A null result from CanSave means the action settings may be saved.
            string actionError = this._actionSetup?.CanSave(this._task);
            if (actionError != null)
            {
                error = error == null ? actionError : error + Environment.NewLine + actionError;
            }

            if (error != null)
            {
                MessageBox.Show(this, error, TzLocalization.CreateText(307017, "Edit Task"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.tb_Name.Focus();
                return;
            }

            // The task changes here only after validation passes. Client and fiscal-year fields
            // were already written by the combo handlers.
            this._task.Name = this.tb_Name.Text;
            // The picker's date is stored even when the picker is hidden.
            this._task.ValueDate = this.dateValueDate.Value;
            this._task.Frequency = ((FrequencyResolver)this.cmb_Frequency.SelectedItem).Frequency;
            this._task.UserName = this._userName;
            this.DialogResult = DialogResult.OK;
        }

        private void cmb_Frequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection there is no date format, so the picker is hidden.
            if (this.cmb_Frequency.SelectedIndex == -1)
            {
                this.dateValueDate.Visible = false;
                return;
            }

            string dateFormat = ((FrequencyResolver)this.cmb_Frequency.SelectedItem).DateFormat;
            this.dateValueDate.Visible = !string.IsNullOrWhiteSpace(dateFormat);
            // Format was set to Custom in Init, so this format string alone controls the display.
            this.dateValueDate.CustomFormat = dateFormat;
        }

        private void cmb_Clients_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The client list and the all flag are reset first, then the current mode refills
            // them, so no earlier mode's data survives.
            this._task.Clients = new List<string>();
            this._task.IsAllClients = false;

            if (this.cmb_Clients.SelectedIndex != -1)
            {
                if (this.cmb_Clients.IsCustom)
                {
                    this._task.ClientName = string.Empty;
                    this._task.Clients.AddRange(this.cmb_Clients.Clients.Where(c => c[TzClientFrnFilter.MultiClientSelected].BooleanValue).Select(c => c.Name));
                }
                else if (this.cmb_Clients.IsAll)
                {
                    this._task.ClientName = string.Empty;
                    this._task.IsAllClients = true;
                }
                else
                {
                    DradaVel.Client selected = this.cmb_Clients.SelectedItem as DradaVel.Client;
                    // The comparison is taken before ClientName is overwritten; it drives the page
                    // rebuild below.
                    bool isClientChanged = this._task.ClientName != selected.Name;

                    this._task.ClientName = selected.Name;

                    // Fiscal year.
                    this.cmb_FiscalYear.Items.Clear();
                    // Keeps only this client's fiscal years, sorted by value date from oldest to
                    // newest.
                    var fyList = _fiscalYears.Where(fy => fy[TzFiscalYearFrnFilter.ClientGUID].GuidValue == selected.GUID).OrderBy(fy => fy[TzFiscalYearFilter.ValueDate].DateValue).ToList();
                    TzFiscalYearDataRow selectedFy = null;
                    foreach (var fy in fyList)
                    {
                        // Matches the saved name against the trimmed row name; if several rows
                        // match, the last one wins.
                        if (!string.IsNullOrWhiteSpace(this._task.FiscalYearName) && this._task.FiscalYearName == fy[TzFiscalYearFilter.Name].StringTrimValue)
                        {
                            selectedFy = fy;
                        }
                        this.cmb_FiscalYear.Items.Add(fy);
                    }

                    // A localized string entry goes last. It is chosen when no saved year matches,
                    // and its selection sets FiscalYearName to null.
                    this.cmb_FiscalYear.Items.Add(TzLocalization.Localize("ID_LAST_FY"));

                    if (selectedFy == null)
                    {
                        this.cmb_FiscalYear.SelectedIndex = this.cmb_FiscalYear.Items.Count - 1;
                    }
                    else
                    {
                        this.cmb_FiscalYear.SelectedItem = selectedFy;
                    }

                    // Setup reads the task, whose ClientName now holds the new client, so the
                    // pages are rebuilt only when the client really differs.
                    if(isClientChanged && this._actionSetup != null)
                    {
                        // FillSetupTree adds tree nodes and panels again, so the ones already
                        // there, except the general page, are removed first.
                        while (this.treeViewPanel.Nodes.Count > 1)
                            this.treeViewPanel.Nodes.RemoveAt(this.treeViewPanel.Nodes.Count - 1);
                        this.treeViewPanel.Panels.RemoveAll(p => p != this.generalSettings);
                        // Clears the control placed there by the single-control case of
                        // FillSetupTree.
                        this.panelGeneralContent.Controls.Clear();
                        this.FillSetupTree(this._actionSetup.Setup(this._task, this._task.Settings, this._manager, this._dbs, this._setupHelper));
                    }
                }
            }
            else
            {
                this._task.ClientName = string.Empty;
            }

            this.RefreshControls();
        }

        private void cmb_FiscalYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a real fiscal-year row sets the name; the trailing string entry or no selection
            // clears it.
            if (this.cmb_FiscalYear.SelectedIndex != -1 && this.cmb_FiscalYear.SelectedItem is TzFiscalYearDataRow fiscalYearRow)
            {
                this._task.FiscalYearName = fiscalYearRow[TzFiscalYearFilter.Name].StringTrimValue;
            }
            else
            {
                this._task.FiscalYearName = null;
            }
        }

        private void tsb_Select_Click(object sender, EventArgs e)
        {
            // ShowClients opens the client selection, then the button text and fiscal-year
            // visibility are refreshed to match it.
            this.cmb_Clients.ShowClients();
            this.RefreshControls();
        }

        private void cmb_Clients_SelectedItemChanged(object sender, EventArgs e)
        {
            // Only setups that implement IClientChangedAutomationActionSetup are notified, and
            // they receive the combo's current text.
            if (this._actionSetup is IClientChangedAutomationActionSetup)
            {
                (this._actionSetup as IClientChangedAutomationActionSetup).ClientChanged(this.cmb_Clients.Text);
            }
        }

        #endregion

        #endregion
    }
}
