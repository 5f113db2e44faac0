/*
 * Main ribbon window that shows one of three panels (migration, blob manager, settings) at a time
 * in panelMainContent and shows toast notifications in a flyout. The constructor builds the
 * controls, starts a MongoDB connection check without waiting for it, wires the ribbon handlers
 * and fills in the footer version. Each toggle handler first warns if MongoDB is disconnected. It
 * then either closes its own panel, if that panel is the one shown, and puts the placeholder back,
 * or creates the panel on first use and swaps it in through SwitchPanel. In both cases it resets
 * the other two toggle buttons to their "Open" state. While a migration runs, _isProcessLocked
 * stops the user from changing ribbon pages.
 */
using System.Reflection;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models.General;
using Fusion.Inscribe.ArchiveBuilder.Properties;
using Fusion.Inscribe.ArchiveBuilder.Services;

namespace Fusion.Inscribe.ArchiveBuilder.Forms
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Panel last passed to SwitchPanel; the toggle handlers' close branches clear the content
        /// area without resetting this field.
        /// </summary>
        private UserControl _currentPanel;
        /// <summary>
        /// Set by SwitchPanel only when leaving a different, non-null panel; ReturnToPreviousPanel
        /// reads it and then clears it.
        /// </summary>
        private UserControl _previousPanel;
        private Label lblToastMessage;
        private Label lblToastMessageHeader;
        private Button dismissbutton;
        private DevExpress.Utils.FlyoutPanel alertFlyoutPanel;
        private TableLayoutPanel flyoutMainLayoutPanel;
        private PictureBox iconPictureBox;
        private TableLayoutPanel toastContentLayoutPanel;
        private PictureBox pictureBoxToastIcon;
        private RibbonControl mainFormRibbonControl;
        private RibbonPage ribbonPageMigration;
        private RibbonPageGroup ribbonGroupPanelLoader;
        private RibbonPageGroup ribbonGroupCodeActions;
        private BarButtonItem btnToggleMigrationPanel;
        private BarButtonItem btnRun;
        private BarButtonItem btnTestV1;
        private PanelControl panelMainContent;
        private BarButtonItem btnSaveMappings;
        private RibbonPage ribbonPageBlobManager;
        private RibbonPageGroup ribbonGroupBlobManagerActions;
        private BarButtonItem btnToggleBlobManagerPanel;
        private MigrationPanelUserControl migrationPanel;
        private LabelControl lblPlaceholder;
        private DevExpress.Utils.Animation.TransitionManager _controlTransitionManager;
        private BlobManagerPanelUserControl blobManagerPanel;
        private SettingsPanelUserControl _settingsPanel;
        private BarButtonItem btnToggleSettingsPanel;
        private RibbonPage ribbonPageSettings;
        private RibbonPageGroup ribbonGroupSettings;
        private PanelControl panelFooter;
        private Label labelApplicationVersion;
        private PictureBox logoFooterImage;
        /// <summary>
        /// True while btnRun_Click awaits a migration; MainFormRibbonControl_SelectedPageChanging
        /// cancels page changes while it is set.
        /// </summary>
        private bool _isProcessLocked = false;
        /// <summary>
        /// Shared service instance; the startup check and every toggle handler's connection check
        /// go through it.
        /// </summary>
        private readonly MongoConnectionService _mongoService = MongoConnectionService.Instance;

        public MainForm()
        {
            // Must run first, because every call below reads or changes controls created here.
            InitializeComponents();
            // The task is discarded, so the constructor carries on before the connection attempt
            // ends; its toast appears whenever the task resumes, and exceptions from it are not
            // observed here.
            _ = TryConnectToMongoDB();
            SubscribeEvents();
            SetLocationDismissButton();
            SetApplicationVersion();
        }

        #region INITIALIZE UI COMPONENT
        /// <summary>
        /// Only the panel toggles, Save Mappings and page changing are wired here; btnRun and
        /// btnTestV1 get their ItemClick handlers in InitializeComponents, so adding them here too
        /// would run them twice.
        /// </summary>
        private void SubscribeEvents()
        {
            btnToggleMigrationPanel.ItemClick += ShowOrHideMigrationPanel;
            btnSaveMappings.ItemClick += OnSaveMappingsClick;
            btnToggleBlobManagerPanel.ItemClick += OpenCloseBlobManagerPanel;
            btnToggleSettingsPanel.ItemClick += OpenCloseSettingsPanel;
            mainFormRibbonControl.SelectedPageChanging += MainFormRibbonControl_SelectedPageChanging;
        }

        /// <summary>
        /// Each path ends in exactly one toast: already connected gives success; otherwise an
        /// unconfigured connection string gives an error, and a configured one leads to a
        /// connection attempt whose result picks success or error.
        /// </summary>
        private async Task TryConnectToMongoDB()
        {
            await _mongoService.InitializeAsync();

            if (await _mongoService.IsConnectedAsync() == false)
            {
                // Without a configured connection string no attempt is made, because there is
                // nothing to connect with.
                if (!_mongoService.IsConnectionStringConfigured())
                {
                    ShowAppToast("Mongo credentials are invalid. Please check your settings.",
                        "Mongo connection invalid.", ToastType.Error);
                }
                else
                {
                    bool connected = await _mongoService.TryConnectAsync();
                    if (!connected)
                        ShowAppToast("Failed to connect to mongo database. Please check your settings.",
                            "Mongo connection failed.", ToastType.Error);
                    else
                        ShowAppToast("You have been successfully connected to mongo database", "Mongo connected.",
                            ToastType.Success);
                }
            }
            else
            {
                ShowAppToast("You are already connected to Mongo database.", "Mongo connected.",
                    ToastType.Success);
            }
        }

        private void SetLocationDismissButton()
        {
            // Pins the dismiss button near the flyout's top-right corner; with the designer sizes
            // (flyout 350 wide, button 60 wide) it lands at x = 350 - 60 - 5 = 285, y = 5.
            dismissbutton.Location = new Point(alertFlyoutPanel.Width - dismissbutton.Width - 5, 5);
        }

        private void SetApplicationVersion()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Version version = assembly.GetName().Version;

            labelApplicationVersion.Text = string.Format("Archive Builder Version: {0}", version.ToString());
        }

        private void MainFormRibbonControl_SelectedPageChanging(object sender, RibbonPageChangingEventArgs e)
        {
            // Cancelling here keeps the current ribbon page; the warning tells the user why the
            // click had no effect.
            if (_isProcessLocked)
            {
                e.Cancel = true;
                ShowAppToast("You must complete or cancel the current process before switching tabs.", "Action Blocked",
                    ToastType.Warning,
                    false,
                    5000);
            }
        }

        /// <summary>
        /// Only warns; it neither reconnects nor stops the caller, so the toggle handlers go on to
        /// open or close their panel either way.
        /// </summary>
        private async Task CheckMongoConnectionAsync()
        {
            bool isConnected = await _mongoService.IsConnectedAsync();

            if (!isConnected)
            {
                ShowAppToast(
                    "MongoDB connection lost. Please reconnect in Settings.",
                    "Disconnected",
                    ToastType.Warning,
                    false,
                    5000
                );
            }
        }

        /// <summary>
        /// Toggle: closes the migration panel when it is the first control in the content area, and
        /// otherwise opens it.
        /// </summary>
        private async void ShowOrHideMigrationPanel(object sender, ItemClickEventArgs e)
        {
            await CheckMongoConnectionAsync();

            if (panelMainContent.Controls.Count > 0 && panelMainContent.Controls[0] == this.migrationPanel)
            {
                // Fields are reset before the panel is removed, so reopening the same instance
                // starts blank.
                migrationPanel?.ResetFields();
                panelMainContent.Controls.Clear();

                btnToggleMigrationPanel.Caption = "Open";
                ToggleRibbonButtonImage(RibbonPanels.Migration, false);
                ToggleRibbonMigrationButtons(false);

                // The title goes back to the base text here, because SwitchPanel is not called on
                // the close path.
                ChangeTitle();

                ShowPlaceholder();
                HideMappingsButton();
                CloseBlobManagerPanel();
                CloseSettingsPanel();

                return;
            }

            // Removing a control with Controls.Clear does not dispose it, so one instance is
            // reused across opens and is replaced only if it has been disposed.
            if (this.migrationPanel == null || this.migrationPanel.IsDisposed)
            {
                this.migrationPanel = new MigrationPanelUserControl();
            }

            ToggleRibbonButtonImage(RibbonPanels.Migration, true);

            SwitchPanel(this.migrationPanel);

            btnToggleMigrationPanel.Caption = "Close";
            ToggleRibbonMigrationButtons(true);

            CloseBlobManagerPanel();
            CloseSettingsPanel();
        }

        /// <summary>
        /// Leaves the enabling decision to the migration panel's ValidateButtonsState; nothing
        /// happens if no migration panel exists yet.
        /// </summary>
        public void ToggleRibbonMigrationButtons(bool isEnabled)
        {
            migrationPanel?.ValidateButtonsState();
        }

        private void OnSaveMappingsClick(object sender, ItemClickEventArgs e)
        {
            migrationPanel?.SaveMappings();

            ShowAppToast("Mappings saved successfully!", "Save Mappings", ToastType.Success);
        }

        /// <summary>
        /// Save Mappings is enabled only while the first control in the content area is a visible
        /// migration panel; any other panel or the placeholder disables it.
        /// </summary>
        private void HideMappingsButton()
        {
            bool shouldShow = panelMainContent.Controls.Count > 0 &&
                              panelMainContent.Controls[0] is MigrationPanelUserControl panel &&
                              panel.Visible;

            btnSaveMappings.Enabled = shouldShow;
        }

        /// <summary>
        /// Order matters: the action buttons and the migration toggle are disabled and the lock is
        /// set before awaiting, so the panel cannot be closed and the page cannot change mid-run.
        /// </summary>
        private async void btnRun_Click(object sender, ItemClickEventArgs e)
        {
            try
            {
                ToggleRibbonMigrationButtons(false);
                ToggleOpenMigrationPanelButton(false);
                ToggleIsProcessLocked(true);

                await migrationPanel.RunMigration();

                // The catch below also re-enables the toggle and releases the lock.
                ToggleRibbonMigrationButtons(true);
                ToggleOpenMigrationPanelButton(true);
                ToggleIsProcessLocked(false);

                // Recomputed after the run so Save Mappings matches whatever panel is showing now.
                HideMappingsButton();
            }
            catch (Exception ex)
            {
                ToggleOpenMigrationPanelButton(true);
                ToggleIsProcessLocked(false);

                // Passes requireDismiss = true, so the error toast stays until the user clicks
                // Dismiss.
                ShowAppToast($"Error running migration: {ex.Message}",
                    "Migration Error",
                    ToastType.Error,
                    true);
            }
        }

        private async void btnTestV1_Click(object sender, ItemClickEventArgs e)
        {
            await migrationPanel?.RunTestV1();
        }

        /// <summary>
        /// Toggle for the blob manager, following the same open/close pattern as the migration
        /// toggle.
        /// </summary>
        private async void OpenCloseBlobManagerPanel(object sender, ItemClickEventArgs e)
        {
            await CheckMongoConnectionAsync();

            if (panelMainContent.Controls.Count > 0 && panelMainContent.Controls[0] == this.blobManagerPanel)
            {
                panelMainContent.Controls.Clear();
                btnToggleBlobManagerPanel.Caption = "Open";
                ToggleRibbonButtonImage(RibbonPanels.BlobManager, false);

                ChangeTitle();

                ShowPlaceholder();
                HideMappingsButton();
                CloseMigrationPanel();
                CloseSettingsPanel();

                return;
            }

            if (this.blobManagerPanel == null || this.blobManagerPanel.IsDisposed)
            {
                this.blobManagerPanel = new BlobManagerPanelUserControl();
            }

            ToggleRibbonButtonImage(RibbonPanels.BlobManager, true);

            // The panel is reset and its data awaited before SwitchPanel, so it is shown already
            // filled.
            this.blobManagerPanel?.Reset();
            await this.blobManagerPanel.RefreshData();

            SwitchPanel(this.blobManagerPanel);

            btnToggleBlobManagerPanel.Caption = "Close";
            CloseSettingsPanel();
            CloseMigrationPanel();
        }

        /// <summary>
        /// The "open" state uses the ClosePanel image and the "closed" state uses the
        /// MigrationPanel image that all three toggles start with; an enum value not listed changes
        /// nothing.
        /// </summary>
        private void ToggleRibbonButtonImage(RibbonPanels panel, bool isOpen)
        {
            Image image = isOpen ? Resources.ClosePanel : Resources.MigrationPanel;

            switch (panel)
            {
                case RibbonPanels.Migration:
                    btnToggleMigrationPanel.ImageOptions.Image = image;
                    btnToggleMigrationPanel.ImageOptions.LargeImage = image;
                    break;
                case RibbonPanels.BlobManager:
                    btnToggleBlobManagerPanel.ImageOptions.Image = image;
                    btnToggleBlobManagerPanel.ImageOptions.LargeImage = image;
                    break;
                case RibbonPanels.Settings:
                    btnToggleSettingsPanel.ImageOptions.Image = image;
                    btnToggleSettingsPanel.ImageOptions.LargeImage = image;
                    break;
            }
        }

        /// <summary>
        /// Settings toggle; unlike the blob manager it is shown as-is, with no reset or refresh
        /// before SwitchPanel.
        /// </summary>
        private async void OpenCloseSettingsPanel(object? sender, ItemClickEventArgs e)
        {
            await CheckMongoConnectionAsync();

            if (panelMainContent.Controls.Count > 0 && panelMainContent.Controls[0] == this._settingsPanel)
            {
                panelMainContent.Controls.Clear();
                btnToggleSettingsPanel.Caption = "Open";
                ToggleRibbonButtonImage(RibbonPanels.Settings, false);

                ChangeTitle();

                ShowPlaceholder();
                HideMappingsButton();
                CloseBlobManagerPanel();
                CloseMigrationPanel();

                return;
            }

            if (this._settingsPanel == null || this._settingsPanel.IsDisposed)
            {
                this._settingsPanel = new SettingsPanelUserControl();
            }

            SwitchPanel(this._settingsPanel);

            btnToggleSettingsPanel.Caption = "Close";
            ToggleRibbonButtonImage(RibbonPanels.Settings, true);

            CloseBlobManagerPanel();
            CloseMigrationPanel();
        }
        #endregion

        #region HIDE PANELS

        /// <summary>
        /// These helpers only restore caption and icon; they never touch panelMainContent, so
        /// callers must clear or replace the content themselves.
        /// </summary>
        private void CloseMigrationPanel()
        {
            btnToggleMigrationPanel.Caption = "Open";
            ToggleRibbonButtonImage(RibbonPanels.Migration, false);
        }

        private void CloseBlobManagerPanel()
        {
            btnToggleBlobManagerPanel.Caption = "Open";
            ToggleRibbonButtonImage(RibbonPanels.BlobManager, false);
        }

        private void CloseSettingsPanel()
        {
            btnToggleSettingsPanel.Caption = "Open";
            ToggleRibbonButtonImage(RibbonPanels.Settings, false);
        }
        #endregion

        /// <summary>
        /// If a transition is already running, the swap to the placeholder is skipped, but the
        /// label text and the Save Mappings state are still updated.
        /// </summary>
        private void ShowPlaceholder(string message = "Please open the panel to continue.")
        {
            lblPlaceholder.Text = message;
            if (!_controlTransitionManager.IsTransition)
            {
                _controlTransitionManager.StartTransition(panelMainContent);
                panelMainContent.Controls.Clear();
                panelMainContent.Controls.Add(lblPlaceholder);
                _controlTransitionManager.EndTransition();
            }

            // After the swap the first control is the label, so this disables Save Mappings.
            HideMappingsButton();
        }

        #region PUBLIC EVENTS, MAIN FORM PUBLIC EVENTS
        /// <summary>
        /// Toggles the enabled state of the Run button
        /// </summary>
        public void ToggleRunButton(bool isEnabled)
        {
            btnRun.Enabled = isEnabled;
        }

        /// <summary>
        /// Toggles the enabled state of the Mappings button
        /// </summary>
        public void ToggleMappingsButton(bool isEnabled)
        {
            btnSaveMappings.Enabled = isEnabled;
        }

        /// <summary>
        /// Toggles the enabled state of the Test V1 button
        /// </summary>
        public void ToggleTestV1Button(bool isEnabled)
        {
            btnTestV1.Enabled = isEnabled;
        }

        /// <summary>
        /// Toggles the enabled state of the Open Migration Panel button
        /// </summary>
        public void ToggleOpenMigrationPanelButton(bool isEnabled)
        {
            btnToggleMigrationPanel.Enabled = isEnabled;
        }

        /// <summary>
        /// Callers must reset this to false, since only the page-changing handler reads it and
        /// nothing clears it on its own.
        /// </summary>
        public void ToggleIsProcessLocked(bool isLocked)
        {
            _isProcessLocked = isLocked;
        }

        /// <summary>
        /// Null is ignored. If a transition is in progress, _currentPanel and the title still
        /// change, but the content area keeps its old control.
        /// </summary>
        public void SwitchPanel(UserControl? newPanel)
        {
            if (newPanel == null) return;

            if (_currentPanel != null && _currentPanel != newPanel)
            {
                _previousPanel = _currentPanel;
            }

            _currentPanel = newPanel;

            if (!_controlTransitionManager.IsTransition)
            {
                _controlTransitionManager.StartTransition(panelMainContent);
                panelMainContent.Controls.Clear();
                panelMainContent.Controls.Add(newPanel);
                newPanel.Dock = DockStyle.Fill;
                _controlTransitionManager.EndTransition();
            }

            // The title follows the panel type; for example, a SettingsPanelUserControl gives
            // "Fusion Inscribe - Archive Builder – Settings".
            if (newPanel is BlobManagerPanelUserControl)
                this.Text = "Fusion Inscribe - Archive Builder – Blob Manager";
            else if (newPanel is SettingsPanelUserControl)
                this.Text = "Fusion Inscribe - Archive Builder – Settings";
            else if (newPanel is MigrationPanelUserControl)
                this.Text = "Fusion Inscribe - Archive Builder – Migration";
            else
                this.Text = "Fusion Inscribe - Archive Builder";
        }

        /// <summary>
        /// Goes back one level only: SwitchPanel stores the panel being left in _previousPanel, and
        /// the next line clears it, so a second call does nothing.
        /// </summary>
        public void ReturnToPreviousPanel()
        {
            if (_previousPanel != null)
            {
                SwitchPanel(_previousPanel);

                // For the migration panel, the toggle caption and the Test V1 and Run buttons are
                // restored directly, without going through ValidateButtonsState.
                if (_currentPanel is MigrationPanelUserControl)
                {
                    btnToggleMigrationPanel.Caption = "Close";
                    ToggleTestV1Button(true);
                    ToggleRunButton(true);
                }

                _previousPanel = null;
            }
        }
        #endregion

        #region HANDLE APPLICATION TITLE
        private void ChangeTitle()
        {
            this.Text = "Fusion Inscribe - Archive Builder";
        }
        #endregion

        #region TOAST METHODS
        /// <summary>
        /// Fills in and shows the flyout, then hides it after notificationDisplayTime ms unless
        /// requireDismiss is set. Calls can overlap: with the 5000 ms default, a toast shown 2 s
        /// after another is hidden 3 s later by the first call's timer.
        /// </summary>
        public async void ShowAppToast(string message, string headerMessage, ToastType type,
            bool requireDismiss = false, int notificationDisplayTime = 5000)
        {
            alertFlyoutPanel.Invalidate();

            UpdateDescription(message, headerMessage, GetColorByToastType(type));

            iconPictureBox.Visible = true;
            pictureBoxToastIcon.Visible = true;
            pictureBoxToastIcon.Image = DefineIconToShow(type);

            alertFlyoutPanel.ShowPopup();

            // The Dismiss button appears only for toasts that wait for the user; timed toasts hide
            // it.
            dismissbutton.Visible = requireDismiss;

            if (!requireDismiss)
            {
                await Task.Delay(notificationDisplayTime);
                alertFlyoutPanel.HidePopup();
            }
        }

        /// <summary>
        /// The color is applied only to the header label; the body text keeps its own color.
        /// </summary>
        private Color GetColorByToastType(ToastType type)
        {
            switch (type)
            {
                case ToastType.Info:
                    return Color.Blue;
                case ToastType.Success:
                    return Color.Green;
                case ToastType.Error:
                    return Color.IndianRed;
                case ToastType.Warning:
                    return Color.PaleVioletRed;
                default:
                    return Color.Black;
            }
        }

        /// <summary>
        /// ToastType.Loading has an icon here but no case in GetColorByToastType, so a loading
        /// toast gets this icon with a black header.
        /// </summary>
        private Image DefineIconToShow(ToastType type)
        {
            switch (type)
            {
                case ToastType.Info:
                    return Resources.InformationSmall;
                case ToastType.Warning:
                    return Resources.ExclamationCircleSmall;
                case ToastType.Success:
                    return Resources.CheckCircleSmall;
                case ToastType.Error:
                    return Resources.CancelSmall;
                case ToastType.Loading:
                    return Resources.LoadingIcon;
                default:
                    return Resources.InformationCircleSmall;
            }
        }

        private void UpdateDescription(string message, string headerMessage, Color color)
        {
            // The labels are looked up by the Name values set in InitializeComponents; if those
            // names change, the null checks below silently leave the old text.
            var toastLabel = ControlHelper.FindControlRecursive<Label
            >(alertFlyoutPanel,
                "lblToastMessage");
            var headerMessageLabel = ControlHelper.FindControlRecursive<Label>(alertFlyoutPanel,
                "lblToastMessageHeader");

            if (toastLabel != null)
            {
                toastLabel.Text = message;
            }

            if (headerMessageLabel != null)
            {
                headerMessageLabel.Text = headerMessage;
                headerMessageLabel.ForeColor = color;
            }
        }

        /// <summary>
        /// Wired to the dismiss button's Click in InitializeComponents; it hides the flyout whether
        /// the toast was timed or not.
        /// </summary>
        private void HandleDismissButtonClick(object? sender, System.EventArgs e)
        {
            alertFlyoutPanel.HidePopup();
        }
        #endregion
    }
}
