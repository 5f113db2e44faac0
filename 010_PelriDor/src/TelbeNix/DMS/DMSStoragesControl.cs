/*
 * Shows DMS profiles and their storages as a two-level tree and lets the user add, edit, activate,
 * deactivate, delete, import, export and synchronize them. Init stores the DMS manager, query
 * manager and client name, then builds the image list once, which in turn calls RefreshControls to
 * rebuild the tree from the manager. Each action handler either calls the manager directly or
 * opens a wizard or migration form, then rebuilds the tree. ReadOnly is recomputed from Accessed
 * on parent changes and access-manager events, and almost every handler returns early while it is
 * set. Each top-level node's expanded state is remembered by node text across rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using System.Drawing;
using TelbeNix.Properties;
using Obbenix.Fa.Legacy.Types.Windows;

namespace TelbeNix.DMS
{
    public partial class DMSStoragesControl : UserControl, ITzAccessItem
    {
        /// <summary>
        /// Source of profiles and of the active transaction, payables, receivables and client
        /// settings. Null until Init, and RefreshControls does nothing while it is null.
        /// </summary>
        private TelbeNix.DMSManager _manager;
        /// <summary>
        /// Passed through to the editor lookup and to every wizard and migration form.
        /// RefreshControls also does nothing while it is null.
        /// </summary>
        private IQueryManager _clientManager;
        private string _clientName;
        /// <summary>
        /// True while this control is subscribed to TzAccessManager.AccessUpdated, so
        /// OnParentChanged never adds or removes the handler twice.
        /// </summary>
        private bool signed = false;

        /// <summary>
        /// Set by UpdateAccess as the negation of Accessed. AddStorage reads it to draw nodes as
        /// inactive, and the event handlers read it to ignore input.
        /// </summary>
        private bool ReadOnly { get; set; }

        /// <summary>
        /// Shared by the tree. Every image is stored as a color entry followed by a grayscale
        /// entry, so each inactive index is its active index plus one.
        /// </summary>
        private ImageList _il = ImageListExtentions.Create();
        /// <summary>
        /// Maps a profile's provider type to the index of its color image in _il. It is filled only
        /// for types that have an editor item.
        /// </summary>
        private Dictionary<DMSType, int> _imageIndexes = new Dictionary<DMSType, int>();
        private Dictionary<DMSType, int> _inactiveImageIndexes = new Dictionary<DMSType, int>(); 

        /// <summary>
        /// These five are indexes of the storage-kind icons in _il. They stay -1 until InitImages
        /// runs.
        /// </summary>
        private int _transactionStorageIndex = -1;
        private int _receivablesStorageIndex = -1;
        private int _payablesStorageIndex = -1;
        private int _clientStorageIndex = -1;
        private int _reportStorageIndex = -1;

        private int _transactionInactiveStorageIndex = -1;
        private int _receivablesInactiveStorageIndex = -1;
        private int _payablesInactiveStorageIndex = -1;
        private int _reportInactiveStorageIndex = -1;
        private int _clientInactiveStorageIndex = -1;
        /// <summary>
        /// Guards InitImages so that the images are appended only once, however many times Init is
        /// called.
        /// </summary>
        private bool _imagesInited = false;
        /// <summary>
        /// Remembers, by node text, whether each top-level node was expanded. RefreshControls uses
        /// it to restore that state after clearing the tree.
        /// </summary>
        private Dictionary<string, bool> _dictNodeStates = new Dictionary<string, bool>();

        #region Constructors

        /// <summary>
        /// Applies localization text IDs after the designer has created the items. The toolbar and
        /// profile context-menu variants of each add command share one ID. The two client-storage
        /// items use key-based localization instead.
        /// </summary>
        public DMSStoragesControl()
        {
            InitializeComponent();

            btn_AddStorage.TextID = 312018;
            btn_Migration.TextID = 312019;
            addProfileToolStripMenuItem.TextID = 312020;
            addReportStorageToolStripMenuItem.TextID = 312021;
            addReportStorageToolStripMenuItem1.TextID = 312021;

            addTransactionStorageToolStripMenuItem.TextID = 312022;
            addTransactionStorageToolStripMenuItem1.TextID = 312022;

            addReceivablesStorageToolStripMenuItem.TextID = 312023;
            addReceivablesStorageToolStripMenuItem1.TextID = 312023;

            addPayablesStorageToolStripMenuItem.TextID = 312024;
            addPayablesStorageToolStripMenuItem1.TextID = 312024;

            TzWindowsLocalizationHelper.Localize(addClientStorageToolStripMenuItem, "ID_ADD_CLIENT_STORAGE");
            TzWindowsLocalizationHelper.Localize(addClientStorageToolStripMenuItem1, "ID_ADD_CLIENT_STORAGE");

            mi_DeleteProfile.TextID = 312025;
            mi_EditProfile.TextID = 312026;
            editStorageToolStripMenuItem.TextID = 312027;
            deleteToolStripMenuItem.TextID = 312028;

            deactivateToolStripMenuItem.TextID = 312029;
            activateToolStripMenuItem.TextID = 312030;
            exportStorageToolStripMenuItem.TextID = 312031;
            importStorageToolStripMenuItem.TextID = 312032;
            synchronizeStorageToolStripMenuItem.TextID = 312033;
        }

        /// <summary>
        /// Builds the image list on the first call only and then fills the tree. Later calls return
        /// at once, so they neither rebuild images nor refresh the tree.
        /// </summary>
        private void InitImages()
        {
            if (_imagesInited)
            {
                return;
            }

            // Set before any work is done, so a re-entrant or repeated call cannot append a second
            // set of images.
            _imagesInited = true;

            // Distinct guards against aliased enum names, which would otherwise yield the same
            // value twice and make Dictionary.Add throw.
            foreach (DMSType item in Enum.GetValues(typeof(DMSType)).Cast<DMSType>().Distinct())
            {
                // Types without an editor item get no image entries. This lookup uses whatever
                // _clientManager was set by the first Init.
                DMSEditorProviderItem editorItem = DMSEditorProviderItem.GetByType(_clientManager, item);

                if (editorItem != null)
                {
                    Bitmap bmp = editorItem.GetImage();
                    // Index equals Count - 1 right after each Add. For example, if the first two
                    // types have editors, they get color 0, gray 1, color 2 and gray 3.
                    _il.Images.Add(bmp);
                    _imageIndexes.Add(item, _il.Images.Count - 1);

                    _il.Images.Add(bmp.MakeGrayscale());
                    _inactiveImageIndexes.Add(item, _il.Images.Count - 1);
                }
            }

            // The five fixed storage icons are appended after all profile-type images, each as a
            // 16x16 color icon followed by its grayscale bitmap.
            System.Drawing.Icon im;
            // Transaction Storage image
            im = new Icon(Resources.NavGeneralLedger, 16, 16);
            _il.Images.Add(im);
            _transactionStorageIndex = _il.Images.Count - 1;
            
            _il.Images.Add(im.ToBitmap().MakeGrayscale());
            _transactionInactiveStorageIndex = _il.Images.Count - 1;

            // Receivables Storage image
            im = new Icon(Resources.NavReceivables, 16, 16);
            _il.Images.Add(im);
            _receivablesStorageIndex = _il.Images.Count - 1;

            _il.Images.Add(im.ToBitmap().MakeGrayscale());
            _receivablesInactiveStorageIndex = _il.Images.Count - 1;

            // Payables Storage image
            im = new Icon(Resources.NavPayables, 16, 16);
            _il.Images.Add(im);
            _payablesStorageIndex = _il.Images.Count - 1;

            _il.Images.Add(im.ToBitmap().MakeGrayscale());
            _payablesInactiveStorageIndex = _il.Images.Count - 1;

            // Client Storage image
            im = new Icon(Resources.NavClient, 16, 16);
            _il.Images.Add(im);
            _clientStorageIndex = _il.Images.Count - 1;

            _il.Images.Add(im.ToBitmap().MakeGrayscale());
            _clientInactiveStorageIndex = _il.Images.Count - 1;

            // Reporting Storage image
            im = new Icon(Resources.NavSystemReporting, 16, 16);
            _il.Images.Add(im);
            _reportStorageIndex = _il.Images.Count - 1;

            _il.Images.Add(im.ToBitmap().MakeGrayscale());
            _reportInactiveStorageIndex = _il.Images.Count - 1;

            // Attaching the list here lets the ImageIndex values set on nodes resolve against _il.
            tv_Storages.ImageList = _il;

            // Only this first call of InitImages refreshes the tree, which is what makes the first
            // Init populate the control.
            RefreshControls();
        }

        #endregion

        /// <summary>
        /// Subscribes to access updates when the control gets a parent and unsubscribes when it is
        /// removed, so a detached control is not kept as an event target. Access is re-evaluated in
        /// both cases.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent == null)
            {
                if (signed)
                {
                    TzAccessManager.Instance.AccessUpdated -= AccessManager_AccessUpdated;
                    signed = false;
                }
            }
            else if (!signed)
            {
                TzAccessManager.Instance.AccessUpdated += AccessManager_AccessUpdated;
                signed = true;
            }
            UpdateAccess();
            base.OnParentChanged(e);
        }

        #region DMSManager methods

        /// <summary>
        /// Rebuilds the whole tree from the manager and re-marks every profile and setting's
        /// IsAccessed flag, which the double-click and selection handlers later test.
        /// </summary>
        public void RefreshControls()
        {
            // Runs first so that ReadOnly is current before the enabled flags and AddStorage read
            // it.
            UpdateAccess();

            if(_manager == null || _clientManager == null)
            {
                return;
            }

            // Standalone profiles need any one of these three licenses. Every other provider type
            // needs the single license checked on the next line.
            bool singleLicensed = TzLicenseManager.IsLicensed(TzLicenseItemType.TMP50) || TzLicenseManager.IsLicensed(TzLicenseItemType.TMP30) || TzLicenseManager.IsLicensed(TzLicenseItemType.TMP10);

            bool multiLicensed = TzLicenseManager.IsLicensed(TzLicenseItemType.TMP40);

            tv_Storages.BeginUpdate();
            // The expand and collapse handlers are detached while nodes are cleared and
            // re-expanded, so the restore loop below does not overwrite the saved states. They are
            // reattached at the end.
            tv_Storages.AfterCollapse -= tv_Storages_AfterCollapse;
            tv_Storages.AfterExpand -= tv_Storages_AfterExpand;
            tv_Storages.Nodes.Clear();

            foreach (DMSProfileSettings profile in _manager.GetProfiles())
            {
                bool enabled = true;
                if(profile.DMSSProviderType == DMSType.STANDALONE)
                {
                    enabled = (!ReadOnly) && singleLicensed;
                }
                else
                {
                    enabled = (!ReadOnly) && multiLicensed;
                }

                // A profile's enabled flag is copied onto the profile and all of its settings,
                // inactive ones included. Inactive settings can therefore still be selected and
                // edited when their profile is enabled.
                profile.IsAccessed = enabled;

                var profileNode = new TzTreeNode();
                profileNode.ForeColor = enabled ? Color.Black : Color.DarkGray;
                // The profile node uses its provider type's color image whether or not it is
                // enabled. Only the text color marks it as disabled.
                profileNode.ImageIndex = _imageIndexes[profile.DMSSProviderType];
                profileNode.SelectedImageIndex = profileNode.ImageIndex;
                // InfoString is appended in parentheses only when it is not blank. For example,
                // Name "Main" with InfoString "srv1" shows as "Main (srv1)", and with a blank
                // InfoString as just "Main".
                string name = profile.Name + (string.IsNullOrWhiteSpace(profile.GeneralSettings.InfoString) ? string.Empty : string.Format(" ({0})", profile.GeneralSettings.InfoString));
                profileNode.Text = name;
                tv_Storages.Nodes.Add(profileNode);
                profileNode.Tag = profile;

                // Only one active payables, receivables, transaction and client setting exists per
                // profile, and each is added only when present. Report settings come from a list,
                // so a profile may hold several active ones.
                if(profile.PayablesSettings != null)
                {
                    profile.PayablesSettings.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312009, "Payables Storage"), profileNode, profile.PayablesSettings, enabled);
                }
                if(profile.ReceivablesSettings != null)
                {
                    profile.ReceivablesSettings.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312010, "Receivables Storage"),profileNode, profile.ReceivablesSettings, enabled);
                }
                if(profile.TransactionSettings != null)
                {
                    profile.TransactionSettings.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312011, "Transaction Storage"), profileNode, profile.TransactionSettings, enabled);
                }
                if (profile.ClientSettings != null)
                {
                    profile.ClientSettings.IsAccessed = enabled;
                    AddStorage(TzLocalization.Localize("Client Storage"), profileNode, profile.ClientSettings, enabled);
                }

                foreach (IDMSReportFileSettings reportSetting in profile.ReportSettings)
                {
                    reportSetting.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312012, "Report Storage"), profileNode, reportSetting, enabled);
                }

                // Inactive settings are always drawn with isActive false, which gives them the
                // gray icon and gray text regardless of licensing.
                foreach (var payableSetting in profile.InactivePayablesSettings)
                {
                    payableSetting.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312009, "Payables Storage"), profileNode, payableSetting, false);
                }

                foreach (var receivalbeSetting in profile.InactiveReceivablesSettings)
                {
                    receivalbeSetting.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312010, "Receivables Storage"), profileNode, receivalbeSetting, false);
                }

                foreach (var transationSetting in profile.InactiveTransactionSettings)
                {
                    transationSetting.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312011, "Transaction Storage"), profileNode, transationSetting, false);
                }

                foreach (var reportSetting in profile.InactiveReportSettings)
                {
                    reportSetting.IsAccessed = enabled;
                    AddStorage(TzLocalization.CreateText(312012, "Report Storage"), profileNode, reportSetting, false);
                }

                foreach (var clientSetting in profile.InactiveClientSettings)
                {
                    clientSetting.IsAccessed = enabled;
                    AddStorage(TzLocalization.Localize("Client Storage"), profileNode, clientSetting, false);
                }
            }
            tv_Storages.EndUpdate();

            // Only top-level profile nodes are restored. Text missing from the dictionary means
            // collapsed, so a renamed or new profile starts collapsed. Profiles with identical
            // text share one state.
            foreach (TreeNode node in tv_Storages.Nodes)
            {
                if (_dictNodeStates.ContainsKey(node.Text) ? _dictNodeStates[node.Text] : false)
                {
                    node.Expand();
                }
                else
                {
                    node.Collapse();
                }
            }

            tv_Storages.AfterCollapse += tv_Storages_AfterCollapse;
            tv_Storages.AfterExpand += tv_Storages_AfterExpand;
        }

        /// <summary>
        /// Records by node text so that the state survives RefreshControls, which replaces every
        /// node object.
        /// </summary>
        private void tv_Storages_AfterExpand(object sender, TreeViewEventArgs e)
        {
            _dictNodeStates[e.Node.Text] = true;
        }

        private void tv_Storages_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            _dictNodeStates[e.Node.Text] = false;
        }

        /// <summary>
        /// All parameters default to null. Only the first call reaches RefreshControls through
        /// InitImages, so later calls store the new values but leave the tree as it is until
        /// something else refreshes it.
        /// </summary>
        public void Init(TelbeNix.DMSManager manager = null, IQueryManager clientManager = null, string clientName = null)
        {
            this._manager = manager;
            this._clientManager = clientManager;
            this._clientName = clientName;

            InitImages();
        }

        /// <summary>
        /// Disabling the toolbar covers the add and migration buttons. The context-menu and key
        /// handlers rely on ReadOnly instead.
        /// </summary>
        private void UpdateAccess()
        {
            ReadOnly = !Accessed;
            tb_Main.Enabled = Accessed;
        }

        /// <summary>
        /// The access manager may raise this event off the UI thread, so the update is marshalled
        /// synchronously through the parent control before it touches tb_Main.
        /// </summary>
        private void AccessManager_AccessUpdated()
        {
            if (Parent != null && Parent.InvokeRequired)
            {
                Parent.Invoke(new IxtaVik.NullEventHandler(UpdateAccess));
                return;
            }
            UpdateAccess();
        }

        /// <summary>
        /// Appends one storage node under parentNode and tags it with its settings object. The
        /// selection, edit and delete handlers read that tag back.
        /// </summary>
        private void AddStorage(string settingsCaption, TzTreeNode parentNode, IDMSFileSettings settings,bool isActive)
        {
            // In read-only mode every storage is drawn as inactive, even when the caller passed
            // true.
            if (ReadOnly)
            {
                isActive = false;
            }
            var node = new TzTreeNode();
            // For example, a setting named "Ledger" with caption "Transaction Storage" shows as
            // "Ledger (Transaction Storage)".
            node.Text = string.Format("{0} ({1})", settings.Name, settingsCaption);

            int imgIndex;
            // The type checks run in order and the first match wins: transaction, then invoice,
            // then report, and anything else is treated as client storage.
            if (settings is IDMSTransactionFileSettings)
            {
                imgIndex = isActive ? _transactionStorageIndex : _transactionInactiveStorageIndex;
            }
            else if (settings is IDMSInvoiceFileSettings)
            {
                // Invoice settings share one interface, so PersonRole picks the icon: Customer
                // means receivables, and any other role means payables.
                imgIndex = isActive ? ((settings as IDMSInvoiceFileSettings).PersonRole == TzPersonRole.Customer ? _receivablesStorageIndex : _payablesStorageIndex)
                    : ((settings as IDMSInvoiceFileSettings).PersonRole == TzPersonRole.Customer ? _receivablesInactiveStorageIndex : _payablesInactiveStorageIndex);
            }
            else if (settings is IDMSReportFileSettings)
            {
                imgIndex = isActive ? _reportStorageIndex : _reportInactiveStorageIndex;
            }
            else
            {
                imgIndex = isActive ? _clientStorageIndex : _clientInactiveStorageIndex;  //client storage
            }
            node.ImageIndex = imgIndex;
            node.SelectedImageIndex = imgIndex;
            node.Tag = settings;

            node.ForeColor = isActive ? Color.Black : Color.DarkGray;

            parentNode.Nodes.Add(node);
        }

        /// <summary>
        /// Deletes the profile on the selected node after a Yes/No confirmation that defaults to
        /// Yes, then rebuilds the tree. Nothing happens when no node is selected.
        /// </summary>
        private void DeleteProfile()
        {
            // The selected node's Tag is either a DMSProfileSettings or an IDMSFileSettings, as
            // set in RefreshControls and AddStorage.
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;

            if (tag != null)
            {
                DMSProfileSettings profile = tag as DMSProfileSettings;

                if (MessageBox.Show(this, TzLocalization.CreateToolTipText(312013, "Do you really want to delete profile and all related storages?"), TzLocalization.CreateText(312013, "Delete Profile"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    _manager.DeleteProfile(profile);
                    RefreshControls();
                }
            }
        }

        /// <summary>
        /// Deletes the selected storage setting after confirmation and rebuilds the tree.
        /// </summary>
        private void DeleteStorage()
        {
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;

            if (tag != null)
            {
                IDMSFileSettings settings = tag as IDMSFileSettings;

                if (MessageBox.Show(this, TzLocalization.CreateToolTipText(312014, "Do you really want to delete storage?"), TzLocalization.CreateText(312014, "Delete Storage"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    _manager.DeleteSetting(settings);
                    RefreshControls();
                }
            }
        }

        /// <summary>
        /// The manager holds at most one active transaction setting. The user must agree to
        /// deactivate the current one before the wizard opens, and answering No cancels the whole
        /// action. The deactivation stays in effect whatever the wizard does.
        /// </summary>
        private void AddTransactionStorage(TelbeNix.DMSProfileSettings profile)
        {
            if (_manager.TransactionSettings != null)
            {
                if (MessageBox.Show(this, TzLocalization.CreateToolTipText(312015, "There is already active Transaction Storage. Do you want to deactivate it? "), TzLocalization.CreateText(312015, "Storage Already Exists"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _manager.DeactivateSettings(_manager.TransactionSettings);
                }
                else
                {
                    return;
                }
            }
            // profile is null when the action comes from the toolbar, and is the selected profile
            // when it comes from the profile context menu.
            DMSProfileWizardForm.ShowTransactionSettingsWizard(_manager, _clientManager, profile);
            RefreshControls();
        }

        /// <summary>
        /// Follows the same deactivate-then-wizard sequence as AddTransactionStorage, applied to
        /// the single active payables setting.
        /// </summary>
        private void AddPayablesStorage(TelbeNix.DMSProfileSettings profile)
        {
            if (_manager.PayablesSettings != null)
            {
                if (MessageBox.Show(this, TzLocalization.CreateToolTipText(312016, "There is already active Payables Storage. Do you want to deactivate it? "), TzLocalization.CreateText(312016, "Storage Already Exists"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _manager.DeactivateSettings(_manager.PayablesSettings);
                }
                else
                {
                    return;
                }
            }
            DMSProfileWizardForm.ShowPayablesSettingsWizard(_manager, _clientManager, profile);
            RefreshControls();
        }

        /// <summary>
        /// Follows the same deactivate-then-wizard sequence, applied to the single active
        /// receivables setting.
        /// </summary>
        private void AddReceivablesStorage(TelbeNix.DMSProfileSettings profile)
        {
            if (_manager.ReceivablesSettings != null)
            {
                if (MessageBox.Show(this, TzLocalization.CreateToolTipText(312017, "There is already active Receivalbes Storage. Do you want to deactivate it? "), TzLocalization.CreateText(312017, "Storage Already Exists"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _manager.DeactivateSettings(_manager.ReceivablesSettings);
                }
                else
                {
                    return;
                }
            }
            DMSProfileWizardForm.ShowReceivablesSettingsWizard(_manager, _clientManager, profile);
            RefreshControls();
        }

        /// <summary>
        /// Follows the same deactivate-then-wizard sequence, applied to the single active client
        /// setting, with key-based localized prompts.
        /// </summary>
        private void AddClientStorage(TelbeNix.DMSProfileSettings profile)
        {
            if (_manager.ClientSettings != null)
            {
                if (MessageBox.Show(this, TzLocalization.Localize("ID_ALREADY_ACTIVE_CLIENT_STORAGE"), TzLocalization.Localize("ID_STORAGE_ALREADY_EXISTS"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _manager.DeactivateSettings(_manager.ClientSettings);
                }
                else
                {
                    return;
                }
            }
            DMSProfileWizardForm.ShowClientSettingsWizard(_manager, _clientManager, profile);
            RefreshControls();
        }

        /// <summary>
        /// Report storages skip the existing-storage check because a profile can hold several of
        /// them.
        /// </summary>
        private void AddReportStorage(TelbeNix.DMSProfileSettings profile)
        {
            DMSProfileWizardForm.ShowReportSettingsWizard(_manager, _clientManager, profile);
            RefreshControls();
        }

        #endregion

        #region DMSStoragesControl events

        /// <summary>
        /// A double-click on an accessible storage makes it active for editing. If the wizard
        /// returns false, the storage that ActivateSettings reported as previously active is
        /// reactivated. A double-click on an accessible profile opens the profile wizard instead.
        /// The tree is rebuilt in every case.
        /// </summary>
        private void lvStorages_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;

            IDMSFileSettings settings = tag as IDMSFileSettings;
            if (settings != null && settings.IsAccessed)
            {
                // The return value is kept only so the previous active setting can be restored if
                // the wizard is cancelled.
                IDMSFileSettings oldSetting = _manager.ActivateSettings(settings);

                if (!DMSProfileWizardForm.ShowSettingsWizard(_manager, _clientManager, settings))
                {
                    if (oldSetting != null)
                    {
                        _manager.ActivateSettings(oldSetting);
                    }
                }
            }
            else
            {
                var profile = tag as DMSProfileSettings;
                if (profile != null && profile.IsAccessed)
                {
                    DMSProfileWizardForm.ShowProfileWizard(_manager, _clientManager, profile);
                }
            }
            RefreshControls();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            DeleteStorage();
        }

        /// <summary>
        /// Deactivates the selected storage. The tree is rebuilt even when no node is selected.
        /// </summary>
        private void deactivateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;
            if (tag != null)
            {
                IDMSFileSettings settings = tag as IDMSFileSettings;
                _manager.DeactivateSettings(settings);
            }
            RefreshControls();
        }

        /// <summary>
        /// Activates the selected storage, then rebuilds the tree.
        /// </summary>
        private void activateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;
            if (tag != null)
            {
                IDMSFileSettings settings = tag as IDMSFileSettings;
                _manager.ActivateSettings(settings);
            }
            RefreshControls();
        }

        /// <summary>
        /// The toolbar variants pass no profile. The wizard receives null and handles the choice of
        /// profile.
        /// </summary>
        private void addPayablesStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddPayablesStorage(null);
        }

        private void addClientStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddClientStorage(null);
        }

        private void addReceivablesStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddReceivablesStorage(null);
        }

        private void addTransactionStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddTransactionStorage(null);
        }

        private void addReportStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddReportStorage(null);
        }

        /// <summary>
        /// Opens the settings wizard for the selected storage and rebuilds the tree afterwards,
        /// whatever the wizard returns.
        /// </summary>
        private void editStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;
            if (tag != null)
            {
                DMSProfileWizardForm.ShowSettingsWizard(_manager, _clientManager, tag as IDMSFileSettings);
            }
            RefreshControls();
        }

        /// <summary>
        /// Chooses the context menu for the new selection. It clears the menu first, so read-only
        /// mode, inaccessible nodes and unknown tags get no menu at all.
        /// </summary>
        private void tv_Storages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            tv_Storages.ContextMenuStrip = null;
            if (ReadOnly)
            {
                return;
            }

            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;

            IDMSFileSettings settings = tag as IDMSFileSettings;
            if (settings != null && settings.IsAccessed)
            {
                tv_Storages.ContextMenuStrip = menu_listView;

                Guid guid = settings.ID;

                // Import, export and synchronize are enabled only for the storage currently active
                // as the manager's transaction, receivables or payables setting. For example, a
                // report storage, a client storage or an inactive payables storage gets all three
                // disabled.
                bool allowed = (_manager.TransactionSettings != null && _manager.TransactionSettings.ID == guid) ||
                               (_manager.ReceivablesSettings != null && _manager.ReceivablesSettings.ID == guid) ||
                               (_manager.PayablesSettings != null && _manager.PayablesSettings.ID == guid);

                importStorageToolStripMenuItem.Enabled = allowed;
                exportStorageToolStripMenuItem.Enabled = allowed;
                synchronizeStorageToolStripMenuItem.Enabled = allowed;
            }
            else
            {
                // Profile nodes get menu_Profiles, whose add items build storages under that
                // profile.
                var profile = tag as DMSProfileSettings;
                if (profile != null && profile.IsAccessed)
                {
                    tv_Storages.ContextMenuStrip = menu_Profiles;
                }
            }
        }

        /// <summary>
        /// Opens the profile wizard for the selected profile, then rebuilds the tree.
        /// </summary>
        private void mi_EditProfile_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;

            if (tag != null)
            {
                DMSProfileWizardForm.ShowProfileWizard(_manager, _clientManager, tag as TelbeNix.DMSProfileSettings);
            }
            RefreshControls();
        }

        private void mi_DeleteProfile_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            DeleteProfile();
        }

        /// <summary>
        /// Opens the profile wizard without a profile, then rebuilds the tree.
        /// </summary>
        private void addProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            DMSProfileWizardForm.ShowProfileWizard(_manager, _clientManager);
            RefreshControls();
        }

        /// <summary>
        /// The Delete key deletes whatever the selected node holds: a storage or an entire profile.
        /// Each goes through the same confirmation dialogs as the menu commands.
        /// </summary>
        private void tvStorages_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;

                if (tag is IDMSFileSettings)
                {
                    DeleteStorage();
                }
                else if (tag is DMSProfileSettings)
                {
                    DeleteProfile();
                }
            }
        }

        /// <summary>
        /// These items live only on menu_Profiles, which AfterSelect attaches only while a profile
        /// node is selected, so the selected node's Tag is that profile.
        /// </summary>
        private void addPayablesStorageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }

            AddPayablesStorage(tv_Storages.SelectedNode.Tag as DMSProfileSettings);
        }

        private void addReceivablesStorageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddReceivablesStorage(tv_Storages.SelectedNode.Tag as DMSProfileSettings);
        }

        private void addTransactionStorageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddTransactionStorage(tv_Storages.SelectedNode.Tag as DMSProfileSettings);
        }

        private void addReportStorageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddReportStorage(tv_Storages.SelectedNode.Tag as DMSProfileSettings);
        }

        private void addClientStorageToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            AddClientStorage(tv_Storages.SelectedNode.Tag as DMSProfileSettings);
        }

        /// <summary>
        /// Opens the full migration dialog modally with no preselected setting, then rebuilds the
        /// tree once it closes.
        /// </summary>
        private void btn_Migration_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            using (FormDMSMigration org = new FormDMSMigration(_manager, _clientManager, _clientName, null, null, null))
            {
                org.ShowDialog(this);
                RefreshControls();
            }
        }

        /// <summary>
        /// Export and import run through static helpers on the migration form for the single
        /// selected storage. The tree is not rebuilt afterwards.
        /// </summary>
        private void exportStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode?.Tag;
            if (tag is IDMSFileSettings settings)
            {
                FormDMSMigration.Export(this, _manager, _clientManager, _clientName, settings);
            }
        }

        private void importStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode?.Tag;
            if (tag is IDMSFileSettings settings)
            {
                FormDMSMigration.Import(this, _manager, _clientManager, _clientName, settings);
            }
        }

        /// <summary>
        /// Opens the migration dialog with the selected storage passed as its last argument. Unlike
        /// the toolbar button, it shows the dialog without an owner and does not rebuild the tree.
        /// </summary>
        private void synchronizeStorageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            object tag = tv_Storages.SelectedNode != null ? tv_Storages.SelectedNode.Tag : null;
            if (tag != null)
            {
                IDMSFileSettings settings = tag as IDMSFileSettings;
                using (FormDMSMigration org = new FormDMSMigration(_manager, _clientManager, _clientName, null, null, settings))
                {
                    org.ShowDialog();
                }
            }
        }


        /// <summary>
        /// A right-click selects the node under the cursor first, so AfterSelect attaches the
        /// matching context menu before it opens.
        /// </summary>
        private void tv_Storages_MouseClick(object sender, MouseEventArgs e)
        {
            if (ReadOnly)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                tv_Storages.SelectedNode = tv_Storages.GetNodeAt(e.Location);
            }
        }
        #endregion

        #region ITzAccessItem members
        /// <summary>
        /// The single access area that TzAccessManager checks for this control.
        /// </summary>
        public Enum[] ItemEnums
        {
            get
            {
                return new Enum[] { TzAccessArea.SYSMAN_DMS };
            }
        }

        /// <summary>
        /// Always true in the designer. Otherwise it needs access granted by TzAccessManager and
        /// any one of the four DMS licenses. RefreshControls further narrows per-profile access by
        /// provider type.
        /// </summary>
        public bool Accessed
        {
            get
            {
                return ControlHelper.IsRealDesignerMode(this) ||
                    (TzAccessManager.Accessed(this) && (TzLicenseManager.IsLicensed(TzLicenseItemType.TMP40) || TzLicenseManager.IsLicensed(TzLicenseItemType.TMP50) || TzLicenseManager.IsLicensed(TzLicenseItemType.TMP30) || TzLicenseManager.IsLicensed(TzLicenseItemType.TMP10)));
            }
        }
        #endregion
    }
}
