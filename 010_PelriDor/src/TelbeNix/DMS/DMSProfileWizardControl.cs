/*
 * A wizard user control that lets the user pick or create a storage-provider profile, log in with
 * it and, when a storage type is given, create and configure one storage settings object for that
 * profile. Init must run first: it stores the manager, the query manager and the storage type,
 * then picks the starting page from what it was given. Moving forward through pages drives the
 * work: leaving the choose page sets CurrentProfile and the login control, leaving the profile
 * page checks the login, and CreateSettings builds CurrentSettings. Settings read from an XML file
 * are kept in _fileSettings and copied onto CurrentSettings, either at once or when CreateSettings
 * later runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RenvaVex;

using TelbeNix;

using PelriDor;

using IxtaVik;

namespace TelbeNix.DMS
{
  public class DMSProfileWizardControl : UserControl
  {
    /// <summary>
    /// False only while CurrentProfile was just added from a provider entry on the choose page, so
    /// that choosing again on that page deletes that profile before switching.
    /// </summary>
    private bool _isProfileCommited = true;
    /// <summary>
    /// Settings deserialized by btn_Load_Click; they stay set after a successful load so that every
    /// later CreateSettings call copies them onto the new settings.
    /// </summary>
    private ISettings _fileSettings;

    private DMSProfileSettingsControl loginControl { get; set; }
    private DMSManager _manager;
    private IQueryManager _clientManager;
    /// <summary>
    /// None means the wizard only sets up a profile and the profile page is the finish page; any
    /// other value names the kind of storage settings that CreateSettings builds.
    /// </summary>
    private DMSStorageType _settingType;
    private DMSEditorProviderItem _dmsEditorProviderItem;
    private DMSProfileSettings _dMSProfileSettings;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DMSProfileSettings CurrentProfile
    {
      get { return _dMSProfileSettings; }
      // The editor provider item is looked up through _manager, so _manager must be assigned
      // before a non-null profile is set; Init assigns it first for this reason.
      set { _dMSProfileSettings = value; _dmsEditorProviderItem = value == null ? null : DMSEditorProviderItem.GetByItem(_manager.GetProvider(CurrentProfile), _clientManager); }
    }

    public IDMSFileSettings CurrentSettings { get; private set; }
    
    public DMSProfileWizardControl()
    {
      // The TextID values set below replace the designer text of these controls after
      // InitializeComponent has built them.
      InitializeComponent();

      this.lbl_Profiles.TextID = 311608;
      this.btn_Load.TextID = 312005;
      this.btn_Save.TextID = 312006;

      toolStrip.Visible = false;
    }

    /// <summary>
    /// There are four start cases. With existing settings, the wizard opens on the settings page.
    /// With a profile and storage type None, the profile page is the last page. With a profile and
    /// a storage type, new settings are created first. With neither, it starts on the profile list.
    /// </summary>
    public void Init(DMSManager manager, IQueryManager clientManager, DMSProfileSettings currentProfile, IDMSFileSettings settings, DMSStorageType settingsType)
    {
      _manager = manager;
      _clientManager = clientManager;
      _settingType = settingsType;

      this.CurrentProfile = currentProfile;
      this.CurrentSettings = settings;
      if (this.CurrentSettings != null)
      {
        // Given settings take priority: the profile is looked up from them and replaces
        // currentProfile.
        CurrentProfile = manager.GetProfile(this.CurrentSettings);
      }

      // Next stays disabled until a list entry is selected or the login state allows it.
      wizard.NextEnabled = false;
      RefreshProfiles();

      if (this.CurrentSettings != null)
      {
        wizard.NextTo(pageFileSettings);
        wizard.BackEnabled = false;
        // Passing true logs in automatically, so Logined can already be true on the next line and
        // enable Next.
        RefreshProfileControl(true);
        wizard.NextEnabled = loginControl.Logined;
      }
      else if (this.CurrentProfile != null)
      {
        if (settingsType == DMSStorageType.None)
        {
          RefreshProfileControl(false);
          wizard.NextTo(pageProfile);
          wizard.BackEnabled = false;
          wizard.SetFinishPage(pageProfile, true);
        }
        else
        {
          CreateSettings();

          wizard.NextTo(pageFileSettings);
          wizard.BackEnabled = false;
          RefreshProfileControl(true);
          wizard.NextEnabled = loginControl.Logined;
        }
      }
      else
      {
        btn_Load.Visible = true;
        btn_Save.Visible = false;
      }
    }

    /// <summary>
    /// Rebuilds the list from scratch. Existing profiles go in the "lgExisting" group and one entry
    /// for each provider type goes in the "lgNew" group, each filtered through IsLicensed. The
    /// group names must match the ones set in InitializeComponent.
    /// </summary>
    private void RefreshProfiles()
    {
      lv_profiles.Clear();
      lv_profiles.View = View.Details;

      var lImages = ImageListExtentions.Create();
      var dictImages = new Dictionary<DMSType, int>();
      var providers = new List<DMSProviderItem>();
      // Enum.GetValues returns one entry for each named member, so aliases of the same value would
      // repeat; Distinct keeps dictImages.Add from throwing on a duplicate key.
      foreach (DMSType item in Enum.GetValues(typeof(DMSType)).Cast<DMSType>().Distinct())
      {
        var provider = DMSProviderItem.GetByType(item);
        if (provider != null)
        {
          var editorProvider = DMSEditorProviderItem.GetByType(_clientManager, item);
          lImages.Images.Add(editorProvider.GetImage());
          // Maps each type to the index of the image just added, e.g. the third type that has a
          // provider gets index 2.
          dictImages.Add(item, lImages.Images.Count - 1);
          providers.Add(provider);
        }
      }
      lv_profiles.LargeImageList = lImages;
      lv_profiles.SmallImageList = lImages;

      lv_profiles.Columns.Add(new ColumnHeader { Name = "name" });
      lv_profiles.Columns.Add(new ColumnHeader { Name = "info" });
      lv_profiles.HeaderStyle = ColumnHeaderStyle.None;
      lv_profiles.HideSelection = false;
      lv_profiles.FullRowSelect = true;

      // Existing profiles are listed only when there is a profile, settings or a storage type to
      // work with; otherwise the list offers only new profiles.
      if (CurrentProfile != null || CurrentSettings != null || this._settingType != DMSStorageType.None)
      {
        foreach (var item in _manager.GetProfiles())
        {
          if (IsLicensed(item.DMSSProviderType))
          {
            // With no current profile the ID is compared with Guid.Empty, so no entry starts out
            // selected in that case.
            var isSelected = item.ID == (CurrentProfile == null ? Guid.Empty : CurrentProfile.ID);
            var lvItem = new ListViewItem
            {
              Text = item.GeneralSettings.Name,
              Group = lv_profiles.Groups["lgExisting"],
              Tag = item,
              ImageIndex = dictImages[item.DMSSProviderType],
              Selected = isSelected
            };
            lvItem.SubItems.Add(item.GeneralSettings.InfoString);
            lv_profiles.Items.Add(lvItem);
          }
        }
      }

      foreach (var item in providers)
      {
        if (IsLicensed(item.Type))
        {
          lv_profiles.Items.Add(new ListViewItem
          {
            Text = item.Name,
            Group = lv_profiles.Groups["lgNew"],
            Tag = item,
            ImageIndex = dictImages[item.Type]
          });
        }
      }

      lv_profiles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
      lv_profiles.Select();
    }

    /// <summary>
    /// Always true in the real designer. Otherwise the first license item allows every type, and
    /// one particular provider type is also allowed by any of three other license items.
    /// </summary>
    bool IsLicensed(DMSType type)
    {
      if (ControlHelper.IsRealDesignerMode(this))
        return true;
      return TzLicenseManager.IsLicensed(TzLicenseItemType.SAP_B1, null) || (DMSType.ExpertDMS == type
        && (TzLicenseManager.IsLicensed(TzLicenseItemType.DMS, null) || TzLicenseManager.IsLicensed(TzLicenseItemType.DMS_ReadOnly, null) || TzLicenseManager.IsLicensed(TzLicenseItemType.DMS_NoSAPStorage, null)));
    }

    /// <summary>
    /// The count suffix in each name adds the inactive settings to the active one: e.g. two
    /// inactive payables settings plus an active one give "…_3". Storage type None leaves
    /// CurrentSettings as it is.
    /// </summary>
    private void CreateSettings()
    {
      switch (_settingType)
      {
        case DMSStorageType.Payables:
          CurrentProfile.PayablesSettings = CurrentProfile.CreatePayablesSettings();
          CurrentSettings = CurrentProfile.PayablesSettings;
          var num = _manager.GetInactivePayablesSettings().Count()
            + (_manager.PayablesSettings == null ? 0 : 1);
          CurrentSettings.Name = string.Format("{0}_{1}", "Payables Storage".CreateText(312009), num);
          break;
        case DMSStorageType.Receivables:
          CurrentProfile.ReceivablesSettings = CurrentProfile.CreateReceivablesSettings();
          CurrentSettings = CurrentProfile.ReceivablesSettings;
          num = _manager.GetInactiveReceivablesSettings().Count()
            + (_manager.ReceivablesSettings == null ? 0 : 1);
          CurrentSettings.Name = string.Format("{0}_{1}", "Receivables Storage".CreateText(312010), num);
          break;
        case DMSStorageType.Transaction:
          CurrentProfile.TransactionSettings = CurrentProfile.CreateTransactionSettings();
          CurrentSettings = CurrentProfile.TransactionSettings;
          num = _manager.GetInactiveTransactionSettings().Count()
            + (_manager.TransactionSettings == null ? 0 : 1);
          CurrentSettings.Name = string.Format("{0}_{1}", "Transaction Storage".CreateText(312011), num);
          break;
        case DMSStorageType.Client:
          CurrentProfile.ClientSettings = CurrentProfile.CreateClientSettings();
          CurrentSettings = CurrentProfile.ClientSettings;
          num = _manager.GetInactiveClientSettings().Count()
             + (_manager.ClientSettings == null ? 0 : 1);
          CurrentSettings.Name = string.Format("{0}_{1}", "Client Storage".Localize(), num);
          break;
        case DMSStorageType.Report:
          // The earlier report settings created by this wizard are removed before new ones are
          // created, so repeated calls leave only one in the profile.
          if (CurrentProfile.ReportSettings.Contains(CurrentSettings as IDMSReportFileSettings))
            CurrentProfile.ReportSettings.Remove(CurrentSettings as IDMSReportFileSettings);
          CurrentSettings = CurrentProfile.CreateReportSettings();
          // Report settings can be many, so the suffix is inactive plus active report settings
          // plus one, e.g. 1 inactive and 2 active give "…_4".
          num = _manager.GetInactiveReportSettings().Count()
            + _manager.GetReportSettings().Count()
            + 1;
          CurrentSettings.Name = string.Format("{0}_{1}", "Report Storage".CreateText(312012), num);
          CurrentProfile.ReportSettings.Add(CurrentSettings as IDMSReportFileSettings);
          break;
        default:
          break;
      }

      // Settings loaded from a file are applied to the created settings, keeping their ID and
      // ProfileID.
      if (_fileSettings != null && CurrentSettings != null)
      {
        var id = CurrentSettings.ID;
        var profileId = CurrentSettings.ProfileID;

        _fileSettings.CopyPropertiesTo(CurrentSettings, false);

        CurrentSettings.ID = id;
        CurrentSettings.ProfileID = profileId;
      }
    }

    /// <summary>
    /// Replaces the panel content with a new login control for CurrentProfile; it needs
    /// _dmsEditorProviderItem, so CurrentProfile must already be set.
    /// </summary>
    private void RefreshProfileControl(bool autoLogin)
    {
      loginControl = _dmsEditorProviderItem.GetProfileControl(CurrentProfile, autoLogin);
      loginControl.OnRelogin += (s, e) =>
      {
        // Relogin changes Next only while the profile page is shown, so other pages keep their own
        // Next state.
        if (wizard.Page == pageProfile) wizard.NextEnabled = loginControl.Logined;
      };
      panelLoginControl.Controls.Clear();
      loginControl.Dock = DockStyle.Fill;
      panelLoginControl.Controls.Add(loginControl);
    }

    private void pageProfile_ShowFromNext(object sender, EventArgs e)
    {
      // With no login control yet, Next is allowed.
      wizard.NextEnabled = loginControl == null || loginControl.Logined;
    }

    private void pageFileSettings_ShowFromNext(object sender, EventArgs e)
    {
      wizard.NextEnabled = false;
      // Each visit subscribes again, and CloseFromBack removes the handler, so going back and
      // forth does not stack handlers.
      storageSettingsControl.Configured += StorageSettingsControl_Configured;
      storageSettingsControl.Init(CurrentSettings, _dmsEditorProviderItem, false);
    }

    private void pageFileSettings_CloseFromBack(object sender, PelriDor.PageEventArgs e)
    {
      storageSettingsControl.Configured -= StorageSettingsControl_Configured;
    }

    private void PageFileSettings_CloseFromNext(object sender, PelriDor.PageEventArgs e)
    {
      storageSettingsControl.Configured -= StorageSettingsControl_Configured;
    }

    /// <summary>
    /// An existing profile is used as it is. A provider entry first activates its type if needed,
    /// then re-reads the provider from the manager and adds a new, uncommitted profile. In that
    /// case the wizard goes on to the profile page for login, and settings are created only when
    /// that page closes.
    /// </summary>
    private void pageChooseProfile_CloseFromNext(object sender, PelriDor.PageEventArgs e)
    {
      bool createProfileSettings = true;
      if (lv_profiles.SelectedItems.Count > 0)
      {
        var profileSettings = lv_profiles.SelectedItems[0].Tag as DMSProfileSettings;
        if (!_isProfileCommited && CurrentProfile != null)
          _manager.DeleteProfile(CurrentProfile);
        _isProfileCommited = true;
        CurrentProfile = profileSettings;

        if (CurrentProfile == null)
        {
          _isProfileCommited = false;
          createProfileSettings = false;

          var provider = lv_profiles.SelectedItems[0].Tag as DMSProviderItem;
          if (!_manager.IsActive(provider.Type))
            _manager.Activate(provider.Type);
          provider = _manager.GetProvider(provider.Type);

          CurrentProfile = provider.AddProfile();
        }

        RefreshProfileControl(true);
      }
      if (createProfileSettings && _settingType != DMSStorageType.None && CurrentProfile != null)
      {
        CreateSettings();
        // An existing profile skips the login page and goes straight to the settings page.
        e.Page = pageFileSettings;
      }

      if (CurrentSettings == null && _settingType == DMSStorageType.None)
      {
        wizard.SetFinishPage(pageProfile, true);
      }
    }

    /// <summary>
    /// Setting e.Page back to the profile page keeps the user there until the login succeeds; on
    /// success, Save is shown and settings are created for the chosen storage type.
    /// </summary>
    private void pageProfile_CloseFromNext(object sender, PelriDor.PageEventArgs e)
    {
      loginControl.Relogin();
      if (!loginControl.Logined)
        e.Page = pageProfile;
      else
      {
        btn_Save.Visible = true;
        CreateSettings();
      }
    }

    private void deleteProfileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The delete action only applies to existing profiles and needs a Yes in the confirmation
      // box; the list is then rebuilt.
      if (lv_profiles.SelectedItems.Count > 0 && lv_profiles.SelectedItems[0].Tag is DMSProfileSettings &&
        MessageBox.Show(this.FindForm(), "Do you really want to delete profile and all linked storages?".CreateText(311607), "Delete Profile".CreateText(311606), MessageBoxButtons.YesNo) == DialogResult.Yes)
      {
        _manager.DeleteProfile(lv_profiles.SelectedItems[0].Tag as DMSProfileSettings);
        RefreshProfiles();
      }
    }

    private void lv_profiles_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Next needs exactly one selected entry; the context menu is offered only for existing
      // profiles.
      wizard.NextEnabled = lv_profiles.SelectedIndices.Count == 1;

      if (lv_profiles.SelectedIndices.Count > 0 && lv_profiles.SelectedItems[0].Tag is DMSProfileSettings)
        lv_profiles.ContextMenuStrip = menu_Profiles;
      else
        lv_profiles.ContextMenuStrip = null;
    }

    private void lv_profiles_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      if (lv_profiles.SelectedIndices.Count != 1)
        return;

      // A double click on a single entry acts like pressing Next, so the page's CloseFromNext
      // handler runs.
      wizard.Next();
    }

    private void StorageSettingsControl_Configured(bool configured)
    {
      // While the settings page is open, Next follows the storage settings control's report of
      // whether it is configured.
      wizard.NextEnabled = configured;
    }

    private void btn_Load_Click(object sender, EventArgs e)
    {
      using (var d = new OpenFileDialog())
      {
        d.DefaultExt = "xml";
        d.Filter = "xml (*.xml)|*.xml";
        d.CheckFileExists = true;
        if (d.ShowDialog() != DialogResult.OK)
          return;

        _fileSettings = Settings.Deserialize<ISettings>(File.ReadAllText(d.FileName));
        bool settingTypeValid = false;
        if (_fileSettings != null)
        {
          // On the choose page, the provider entry matching the loaded settings' type is selected
          // and the wizard moves on. _fileSettings is kept so that CreateSettings applies it
          // later. If no provider matches, the type check below runs instead.
          if (wizard.Page == pageChooseProfile)
          {
            foreach (ListViewItem item in lv_profiles.Items)
            {
              var provider = item.Tag as DMSProviderItem;
              if (provider != null && FileProxySettingsTypeAttribute.GetType(_fileSettings.GetType().GenericTypeArguments[0]) == provider.Type)
              {
                foreach (var selectedItem in lv_profiles.SelectedItems)
                  ((ListViewItem)selectedItem).Selected = false;
                item.Selected = true;
                wizard.Next();
                return;
              }
            }
          }

          // The loaded settings kind must match the storage type, e.g. invoice settings are
          // accepted for either Payables or Receivables.
          if (_fileSettings is IDMSTransactionFileSettings)
            settingTypeValid = _settingType == DMSStorageType.Transaction;
          else if (_fileSettings is IDMSReportFileSettings)
            settingTypeValid = _settingType == DMSStorageType.Report;
          else if (_fileSettings is IDMSInvoiceFileSettings)
            settingTypeValid = _settingType == DMSStorageType.Payables || _settingType == DMSStorageType.Receivables;
          else if (_fileSettings is IDMSClientFileSettings)
            settingTypeValid = _settingType == DMSStorageType.Client;
        }

        if (!settingTypeValid)
        {
          MessageBox.Show(this, "Incorrect settings" + (_fileSettings == null ? "" : " : " + _fileSettings.GetType().FullName), "Load settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          // Rejected settings are discarded so that CreateSettings does not apply them.
          _fileSettings = null;
          return;
        }

        // If settings already exist, the file values are copied onto them now, keeping their ID
        // and ProfileID; otherwise they wait for CreateSettings.
        if (CurrentSettings != null)
        {
          var id = CurrentSettings.ID;
          var profileId = CurrentSettings.ProfileID;

          _fileSettings.CopyPropertiesTo(CurrentSettings, false);

          CurrentSettings.ID = id;
          CurrentSettings.ProfileID = profileId;
        }
      }
    }

    /// <summary>
    /// Writes CurrentSettings, serialized as ISettings, to the chosen XML file; CheckFileExists is
    /// false so a new file name can be given.
    /// </summary>
    private void btn_Save_Click(object sender, EventArgs e)
    {
      if (this.CurrentSettings == null)
        MessageBox.Show("Settings is null");
      else
      {
        using (var d = new SaveFileDialog())
        {
          d.DefaultExt = "xml";
          d.Filter = "xml (*.xml)|*.xml";
          d.CheckFileExists = false;
          if (d.ShowDialog() != DialogResult.OK)
            return;
          var text = Settings.Serialize<ISettings>(this.CurrentSettings);
          File.WriteAllText(d.FileName, text);
        }
      }
    }

    private IContainer components;
    private TzWizard wizard;
    private TzWizardPage pageChooseProfile;
    private TzPanel panelSPTop;
    private TzLabel lbl_Profiles;
    private ListView lv_profiles;
    private TzWizardPage pageProfile;
    private TzPanel panelLoginControl;
    private TzWizardPage pageFileSettings;
    private DMSFileSettingsControl storageSettingsControl;
    private TzContextMenuStrip menu_Profiles;
    private ToolStripMenuItem deleteProfileToolStripMenuItem;
    private TzToolStrip toolStrip;
    private TzToolStripButton btn_Load;
    private TzToolStripButton btn_Save;

    /// <summary>
    /// Disposes the designer component container before the base disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The page order is choose profile, profile, file settings, and only the
    /// file settings page is a finish page by default. The two list groups named here are looked up
    /// by RefreshProfiles.
    /// </summary>
    private void InitializeComponent()
    {
      var listViewGroupExisting = new ListViewGroup("Existing Profiles", HorizontalAlignment.Left);
      var listViewGroupNew = new ListViewGroup("Create Profile", HorizontalAlignment.Left);
      var resources = new ComponentResourceManager(typeof(DMSProfileWizardControl));
      this.wizard = new TzWizard();
      this.pageChooseProfile = new TzWizardPage();
      this.lv_profiles = new ListView();
      this.panelSPTop = new TzPanel();
      this.lbl_Profiles = new TzLabel();
      this.pageProfile = new TzWizardPage();
      this.panelLoginControl = new TzPanel();
      this.pageFileSettings = new TzWizardPage();
      this.storageSettingsControl = new DMSFileSettingsControl();
      this.menu_Profiles = new TzContextMenuStrip();
      this.deleteProfileToolStripMenuItem = new ToolStripMenuItem();
      this.toolStrip = new TzToolStrip();
      this.btn_Load = new TzToolStripButton();
      this.btn_Save = new TzToolStripButton();
      this.wizard.SuspendLayout();
      this.pageChooseProfile.SuspendLayout();
      this.panelSPTop.SuspendLayout();
      this.pageProfile.SuspendLayout();
      this.pageFileSettings.SuspendLayout();
      this.menu_Profiles.SuspendLayout();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // wizard
      // 
      this.wizard.Controls.Add(this.pageChooseProfile);
      this.wizard.Controls.Add(this.pageFileSettings);
      this.wizard.Controls.Add(this.pageProfile);
      this.wizard.Dock = DockStyle.Fill;
      this.wizard.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.wizard.Location = new Point(0, 25);
      this.wizard.Name = "wizard";
      this.wizard.Pages.AddRange(new TzWizardPage[] { this.pageChooseProfile, this.pageProfile, this.pageFileSettings });
      this.wizard.Size = new Size(774, 500);
      this.wizard.TabIndex = 0;
      // 
      // pageChooseProfile
      // 
      this.pageChooseProfile.Controls.Add(this.lv_profiles);
      this.pageChooseProfile.Controls.Add(this.panelSPTop);
      this.pageChooseProfile.Dock = DockStyle.Fill;
      this.pageChooseProfile.IsFinishPage = false;
      this.pageChooseProfile.Location = new Point(0, 0);
      this.pageChooseProfile.Name = "pageChooseProfile";
      this.pageChooseProfile.Size = new Size(774, 452);
      this.pageChooseProfile.TabIndex = 1;
      this.pageChooseProfile.CloseFromNext += new PageEventHandler(this.pageChooseProfile_CloseFromNext);
      // 
      // lv_profiles
      // 
      this.lv_profiles.Dock = DockStyle.Fill;
      listViewGroupExisting.Header = "Existing Profiles";
      listViewGroupExisting.Name = "lgExisting";
      listViewGroupNew.Header = "Create Profile";
      listViewGroupNew.Name = "lgNew";
      this.lv_profiles.Groups.AddRange(new ListViewGroup[] { listViewGroupExisting, listViewGroupNew });
      this.lv_profiles.HideSelection = false;
      this.lv_profiles.Location = new Point(0, 53);
      this.lv_profiles.Name = "lv_profiles";
      this.lv_profiles.Size = new Size(774, 399);
      this.lv_profiles.TabIndex = 3;
      this.lv_profiles.UseCompatibleStateImageBehavior = false;
      this.lv_profiles.SelectedIndexChanged += new EventHandler(this.lv_profiles_SelectedIndexChanged);
      this.lv_profiles.MouseDoubleClick += new MouseEventHandler(this.lv_profiles_MouseDoubleClick);
      // 
      // panelSPTop
      // 
      this.panelSPTop.Controls.Add(this.lbl_Profiles);
      this.panelSPTop.Dock = DockStyle.Top;
      this.panelSPTop.Location = new Point(0, 0);
      this.panelSPTop.Name = "panelSPTop";
      this.panelSPTop.Size = new Size(774, 53);
      this.panelSPTop.TabIndex = 1;
      // 
      // lbl_Profiles
      // 
      this.lbl_Profiles.AutoEllipsis = true;
      this.lbl_Profiles.AutoSize = true;
      this.lbl_Profiles.Location = new Point(16, 11);
      this.lbl_Profiles.Name = "lbl_Profiles";
      this.lbl_Profiles.Size = new Size(46, 13);
      this.lbl_Profiles.TabIndex = 0;
      this.lbl_Profiles.Text = "Profiles:";
      this.lbl_Profiles.TextID = 0;
      this.lbl_Profiles.TooltipText = "";
      // 
      // pageProfile
      // 
      this.pageProfile.Controls.Add(this.panelLoginControl);
      this.pageProfile.Dock = DockStyle.Fill;
      this.pageProfile.IsFinishPage = false;
      this.pageProfile.Location = new Point(0, 0);
      this.pageProfile.Name = "pageProfile";
      this.pageProfile.Size = new Size(774, 477);
      this.pageProfile.TabIndex = 2;
      this.pageProfile.CloseFromNext += new PageEventHandler(this.pageProfile_CloseFromNext);
      this.pageProfile.ShowFromNext += new EventHandler(this.pageProfile_ShowFromNext);
      // 
      // panelLoginControl
      // 
      this.panelLoginControl.Dock = DockStyle.Fill;
      this.panelLoginControl.Location = new Point(0, 0);
      this.panelLoginControl.Name = "panelLoginControl";
      this.panelLoginControl.Size = new Size(774, 477);
      this.panelLoginControl.TabIndex = 0;
      // 
      // pageFileSettings
      // 
      this.pageFileSettings.Controls.Add(this.storageSettingsControl);
      this.pageFileSettings.Dock = DockStyle.Fill;
      this.pageFileSettings.IsFinishPage = true;
      this.pageFileSettings.Location = new Point(0, 0);
      this.pageFileSettings.Name = "pageFileSettings";
      this.pageFileSettings.Size = new Size(774, 452);
      this.pageFileSettings.TabIndex = 3;
      this.pageFileSettings.ShowFromNext += new EventHandler(this.pageFileSettings_ShowFromNext);
      this.pageFileSettings.CloseFromBack += new PageEventHandler(this.pageFileSettings_CloseFromBack);
      // 
      // storageSettingsControl
      // 
      this.storageSettingsControl.Dock = DockStyle.Fill;
      this.storageSettingsControl.Location = new Point(0, 0);
      this.storageSettingsControl.Name = "storageSettingsControl";
      this.storageSettingsControl.Size = new Size(774, 452);
      this.storageSettingsControl.TabIndex = 0;
      // 
      // menu_Profiles
      // 
      this.menu_Profiles.Items.AddRange(new ToolStripItem[] { this.deleteProfileToolStripMenuItem });
      this.menu_Profiles.Name = "menu_Profiles";
      this.menu_Profiles.Size = new Size(145, 26);
      // 
      // deleteProfileToolStripMenuItem
      // 
      this.deleteProfileToolStripMenuItem.Name = "deleteProfileToolStripMenuItem";
      this.deleteProfileToolStripMenuItem.Size = new Size(144, 22);
      this.deleteProfileToolStripMenuItem.Text = "Delete Profile";
      this.deleteProfileToolStripMenuItem.Click += new EventHandler(this.deleteProfileToolStripMenuItem_Click);
      // 
      // toolStrip
      // 
      this.toolStrip.ConfigActive = true;
      this.toolStrip.Items.AddRange(new ToolStripItem[] { this.btn_Load, this.btn_Save });
      this.toolStrip.Location = new Point(0, 0);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new Size(774, 25);
      this.toolStrip.TabIndex = 12;
      this.toolStrip.Text = "tzToolStrip1";
      this.toolStrip.TextID = -1;
      // 
      // btn_Load
      // 
      this.btn_Load.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.btn_Load.Image = ((Image)(resources.GetObject("btn_Load.Image")));
      this.btn_Load.ImageTransparentColor = Color.Magenta;
      this.btn_Load.Name = "btn_Load";
      this.btn_Load.Size = new Size(89, 22);
      this.btn_Load.Text = "Load From File";
      this.btn_Load.TextID = -1;
      this.btn_Load.UseSelfToolTip = false;
      this.btn_Load.Click += new EventHandler(this.btn_Load_Click);
      // 
      // btn_Save
      // 
      this.btn_Save.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.btn_Save.Image = ((Image)(resources.GetObject("btn_Save.Image")));
      this.btn_Save.ImageTransparentColor = Color.Magenta;
      this.btn_Save.Name = "btn_Save";
      this.btn_Save.Size = new Size(72, 22);
      this.btn_Save.Text = "Save To File";
      this.btn_Save.TextID = -1;
      this.btn_Save.UseSelfToolTip = false;
      this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
      // 
      // DMSProfileWizardControl
      // 
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.wizard);
      this.Controls.Add(this.toolStrip);
      this.Name = "DMSProfileWizardControl";
      this.Size = new Size(774, 525);
      this.wizard.ResumeLayout(false);
      this.pageChooseProfile.ResumeLayout(false);
      this.panelSPTop.ResumeLayout(false);
      this.panelSPTop.PerformLayout();
      this.pageProfile.ResumeLayout(false);
      this.pageFileSettings.ResumeLayout(false);
      this.menu_Profiles.ResumeLayout(false);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
