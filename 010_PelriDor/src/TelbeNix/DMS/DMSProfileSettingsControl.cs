using System;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;

namespace TelbeNix.DMS
{
    /// <summary>
    /// The profile page of the DMS profile wizard: the profile's name and, below it, the login
    /// control of the profile's provider (DMSEditorProviderItem.GetGeneralLoginControl). A login
    /// sends the profile to the server, which checks it against the DMS (DMSLoginControl.Relogin).
    /// A provider without a login control needs no login.
    /// </summary>
    public class DMSProfileSettingsControl : UserControl
    {
        private readonly TzLabel lbl_Name;
        private readonly TzTextBox tb_Name;
        private readonly Panel panelLogin;
        private DMSProfileSettings _settings;

        public DMSProfileSettingsControl()
        {
            lbl_Name = new TzLabel { Name = "lbl_Name", Text = "Name", Location = new Point(8, 11), Size = new Size(110, 20) };
            tb_Name = new TzTextBox { Name = "tb_Name", Location = new Point(124, 8), Size = new Size(260, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            var panelTop = new Panel { Name = "panelTop", Dock = DockStyle.Top, Height = 36 };
            panelTop.Controls.Add(lbl_Name);
            panelTop.Controls.Add(tb_Name);
            panelLogin = new Panel { Name = "panelLogin", Dock = DockStyle.Fill };
            Controls.Add(panelLogin);
            Controls.Add(panelTop);
            Name = "DMSProfileSettingsControl";
            Size = new Size(400, 200);
            tb_Name.TextChanged += (s, e) =>
            {
                if (_settings?.GeneralSettings != null)
                    _settings.GeneralSettings.Name = tb_Name.Text;
            };
        }

        /// <summary>The provider's login control; null for a provider that has none.</summary>
        public DMSLoginControl LoginControl { get; private set; }

        /// <summary>Whether the profile is logged in (always, for a provider without login).</summary>
        public bool Logined => LoginControl == null || LoginControl.Logined;

        /// <summary>Raised after each login attempt.</summary>
        public event EventHandler OnRelogin;

        public DMSProfileSettings Settings => LoginControl?.Settings ?? _settings;

        /// <summary>Shows the profile: its name and its provider's login control, filled from the profile.</summary>
        public void Init(DMSEditorProviderItem editorItem, DMSProfileSettings settings)
        {
            _settings = settings;
            LoginControl = editorItem.GetGeneralLoginControl(settings);
            tb_Name.Text = settings.GeneralSettings?.Name ?? string.Empty;
            panelLogin.Controls.Clear();
            if (LoginControl != null)
            {
                LoginControl.Settings = settings;
                LoginControl.Dock = DockStyle.Fill;
                LoginControl.OnRelogin += (s, e) => OnRelogin?.Invoke(this, EventArgs.Empty);
                panelLogin.Controls.Add(LoginControl);
            }
        }

        /// <summary>Logs the profile in again with what the controls hold (nothing to do without a login control).</summary>
        public void Relogin()
        {
            if (LoginControl != null)
                LoginControl.Relogin();
            else
                OnRelogin?.Invoke(this, EventArgs.Empty);
        }
    }
}
