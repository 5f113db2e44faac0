/*
 * Binds one DMS profile's login settings to a login form. OnSetSettings copies the profile's
 * general settings into the text boxes and combos. Each change handler then writes the edited
 * value straight back into that same settings object, and OnGetSettings copies the controls back
 * once more. RefreshAll rebuilds the protection domain list, and shows the full list from the
 * settings only once Logined is true. Inputs are locked between OnBeforeLogin and OnAfterLogin,
 * and a login starts from the button or from entering the domain combo.
 */
using PelriDor;
using System;
using System.Windows.Forms;

namespace TelbeNix
{
  public partial class KendoxLoginControl : DMSBaseListLoginControl
  {
    /// <summary>
    /// Settings object shared by every handler. It is taken with 'as' from GeneralSettings, so it
    /// is null when that object is not a KendoxLoginSettings, and it must be set before any control
    /// text changes.
    /// </summary>
    KendoxLoginSettings _loginSettings;

    /// <summary>
    /// Designer path: no settings are applied, so _loginSettings stays null and the language list
    /// stays empty.
    /// </summary>
    protected KendoxLoginControl()
      : base()
    {
      InitializeComponent();
    }
    public KendoxLoginControl(IxtaVik.IQueryManager queryManager, DMSProfileSettings settings)
      : base(queryManager, settings)
    {
      InitializeComponent();

      // Adds the specific culture name for each culture, and skips names that make
      // CreateSpecificCulture throw. A neutral culture maps to a specific one, so the same name
      // can be added more than once.
      foreach (System.Globalization.CultureInfo cult in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures))
        try
        {
          System.Globalization.CultureInfo cc = System.Globalization.CultureInfo.CreateSpecificCulture(cult.Name);
          cmb_Language.Items.Add(cc.Name);
        }
        catch
        {

        }

      // Runs after the language list is filled so that ApplySettings can select the stored
      // language.
      OnSetSettings(settings);

      lbl_Client.TextID = 312051;
      lbl_Languages.TextID = 312052;
      lbl_Login.TextID = 312053;
      lbl_Password.TextID = 312054;
      lbl_Port.TextID = 312055;
      lbl_Protection.TextID = 312056;
      lbl_Server.TextID = 312057;
      lbl_Url.TextID = 312058;
      btn_Login.TextID = 312059;
    }

    protected override void OnSetSettings(DMSProfileSettings settings)
    {
      // Assigned before ApplySettings because setting control text fires the change handlers,
      // which write into _loginSettings.
      _loginSettings = settings.GeneralSettings as KendoxLoginSettings;
      ApplySettings(_loginSettings);
      // Rebuilds the domain combo after ApplySettings, since ApplySettings can select a domain
      // only if it is already in the combo.
      RefreshAll();

      base.OnSetSettings(settings);
    }
    protected override void OnGetSettings(DMSProfileSettings settings)
    {
      _loginSettings = settings.GeneralSettings as KendoxLoginSettings;
      // Copies the raw Text, so spaces that the change handlers trimmed are stored here.
      _loginSettings.ServerName = tb_Server.Text;
      _loginSettings.Port = tb_Port.Text;
      _loginSettings.Login = tb_Login.Text;
      _loginSettings.Password = tb_Password.Text;
      _loginSettings.Url = tb_Url.Text;
      _loginSettings.Client = tb_Client.Text;
      // With no language selected, the stored language stays. An empty domain combo keeps the
      // stored domain, while a filled combo with no selection sets it to null.
      if (cmb_Language.SelectedItem != null)
        _loginSettings.Language = cmb_Language.SelectedItem.ToString();
      if (cmb_ProtectionDomain.Items.Count > 0)
      {
        if (cmb_ProtectionDomain.SelectedIndex != -1)
          _loginSettings.ProtectionDomain = cmb_ProtectionDomain.SelectedItem.ToString();
        else  _loginSettings.ProtectionDomain = null;
      }
      RefreshAll();
    }
    protected override void OnBeforeLogin()
    {
      // Locks every input while a login is in progress.
      cmb_Language.Enabled = cmb_ProtectionDomain.Enabled = tb_Client.Enabled = tb_Url.Enabled = tb_Password.Enabled = tb_Login.Enabled = tb_Port.Enabled = tb_Server.Enabled = tb_Client.Enabled = btn_Login.Enabled = false;
      base.OnBeforeLogin();
    }
    protected override void OnAfterLogin()
    {
      // Unlocks first, then RefreshAll lists ProtectionDomains from the settings if Logined is now
      // true.
      cmb_Language.Enabled = cmb_ProtectionDomain.Enabled = tb_Client.Enabled = tb_Url.Enabled = tb_Password.Enabled = tb_Login.Enabled = tb_Port.Enabled = tb_Server.Enabled = tb_Client.Enabled = btn_Login.Enabled = true;
      RefreshAll();
      base.OnAfterLogin();
    }
    private void ApplySettings(KendoxLoginSettings loginSettings)
    {
      tb_Url.Text = loginSettings.Url;
      tb_Server.Text = loginSettings.ServerName;
      tb_Port.Text = loginSettings.Port;
      tb_Login.Text = loginSettings.Login;
      tb_Password.Text = loginSettings.Password;
      cmb_Language.SelectedItem = loginSettings.Language;
      tb_Client.Text = loginSettings.Client;
      // Only a non-blank stored domain is selected; a blank one leaves the combo selection as it
      // is.
      if (!String.IsNullOrWhiteSpace(_loginSettings.ProtectionDomain))
      {
        cmb_ProtectionDomain.SelectedItem = _loginSettings.ProtectionDomain;
      }
    }
    private void RefreshAll()
    {
      // Clearing drops the selection, but the SelectedIndexChanged handler ignores the null item,
      // so the stored domain survives the rebuild.
      cmb_ProtectionDomain.Items.Clear();
      if (Logined)
      {
        if (_loginSettings.ProtectionDomains != null)
        {
          foreach (string s in _loginSettings.ProtectionDomains)
          {
            cmb_ProtectionDomain.Items.Add(s);
            if(s == _loginSettings.ProtectionDomain)
              cmb_ProtectionDomain.SelectedItem = s;
          }
          // Falls back to the first domain when the stored one is not in the list. For example,
          // domains A and B with stored C selects A, and the SelectedIndexChanged handler then
          // stores A.
          if (cmb_ProtectionDomain.SelectedIndex == -1 && _loginSettings.ProtectionDomains.Count > 0)
            cmb_ProtectionDomain.SelectedIndex = 0;
        }
      }
      else
      {
        // Before login, the stored domain is offered as the single, selected entry.
        if (_loginSettings.ProtectionDomain != null)
        {
          cmb_ProtectionDomain.Items.Add(_loginSettings.ProtectionDomain);
          cmb_ProtectionDomain.SelectedIndex = 0;
        }
      }
    }

    private void btn_Login_Click(object sender, EventArgs e)
    {
      Relogin(false);
    }
    private void cmb_ProtectionDomain_SelectedIndexChanged(object sender, EventArgs e)
    {
      // A null item, as after Items.Clear, keeps the stored domain.
      if (cmb_ProtectionDomain.SelectedItem != null)
        _loginSettings.ProtectionDomain = cmb_ProtectionDomain.SelectedItem.ToString();
    }
    private void tb_Url_TextChanged(object sender, EventArgs e)
    {
      // Each text handler stores the trimmed value, so the settings follow every edit.
      _loginSettings.Url = tb_Url.Text.Trim();
    }
    private void tb_Server_TextChanged(object sender, EventArgs e)
    {
      _loginSettings.ServerName = tb_Server.Text.Trim();
    }
    private void tb_Port_TextChanged(object sender, EventArgs e)
    {
      _loginSettings.Port = tb_Port.Text.Trim();
    }
    private void tb_Login_TextChanged(object sender, EventArgs e)
    {
      _loginSettings.Login = tb_Login.Text.Trim();
    }
    private void tb_Password_TextChanged(object sender, EventArgs e)
    {
      _loginSettings.Password = tb_Password.Text.Trim();
    }
    private void tb_Client_TextChanged(object sender, EventArgs e)
    {
      _loginSettings.Client = tb_Client.Text.Trim();
    }
    private void cmb_Language_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cmb_Language.SelectedIndex != -1)
        _loginSettings.Language = cmb_Language.SelectedItem.ToString();
    }
    private void cmb_ProtectionDomain_Enter(object sender, EventArgs e)
    {
      // Focusing the domain combo while not logged in calls Relogin(false).
      if(!Logined)
        Relogin(false);
    }
  }
}
