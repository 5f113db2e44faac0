using System;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// The login of a web based list DMS (DocuWare, M-Files): address, user and password, and the
    /// Login button; the fields are written into the profile's DMSWebLoginSettings before a login
    /// and filled from them after one. Derived controls add fields of their own below (AddField).
    /// </summary>
    public class DMSWebLoginControl : DMSBaseListLoginControl
    {
        private readonly Panel panel = new Panel { Name = "panel", Dock = DockStyle.Fill };
        private readonly TzTextBox tb_Url;
        private readonly TzTextBox tb_User;
        private readonly TzTextBox tb_Password;
        private readonly TzButton btn_Login;
        private int nextTop = 8;

        protected DMSWebLoginControl()
        {
        }

        public DMSWebLoginControl(IQueryManager queryManager, DMSProfileSettings settings) : base(queryManager, settings)
        {
            tb_Url = AddField("tb_Url", "URL");
            tb_User = AddField("tb_User", "User");
            tb_Password = AddField("tb_Password", "Password");
            tb_Password.UseSystemPasswordChar = true;
            btn_Login = new TzButton { Name = "btn_Login", Text = "Login", Size = new Size(80, 24), Location = new Point(124, nextTop + 4) };
            btn_Login.Click += (s, e) => Relogin(false);
            panel.Controls.Add(btn_Login);
            Controls.Add(panel);
        }

        /// <summary>Adds a labelled text field below the others; the Login button stays below the last one.</summary>
        protected TzTextBox AddField(string name, string caption)
        {
            var label = new TzLabel { Name = "lbl" + name.Substring(2), Text = caption, Location = new Point(8, nextTop + 3), Size = new Size(110, 20) };
            var box = new TzTextBox { Name = name, Location = new Point(124, nextTop), Size = new Size(Math.Max(Width - 230, 160), 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            panel.Controls.Add(label);
            panel.Controls.Add(box);
            nextTop += 26;
            if (btn_Login != null)
                btn_Login.Location = new Point(124, nextTop + 4);
            return box;
        }

        protected override void OnGetSettings(DMSProfileSettings settings)
        {
            var login = (DMSWebLoginSettings)settings.GeneralSettings;
            login.Url = tb_Url.Text;
            login.UserName = tb_User.Text;
            login.Password = tb_Password.Text;
            base.OnGetSettings(settings);
        }

        protected override void OnSetSettings(DMSProfileSettings settings)
        {
            var login = (DMSWebLoginSettings)settings.GeneralSettings;
            tb_Url.Text = login.Url;
            tb_User.Text = login.UserName;
            tb_Password.Text = login.Password;
            base.OnSetSettings(settings);
        }

        /// <summary>The fields stay locked while a login runs.</summary>
        protected override void OnBeforeLogin()
        {
            panel.Enabled = false;
            base.OnBeforeLogin();
        }

        protected override void OnAfterLogin()
        {
            base.OnAfterLogin();
            panel.Enabled = true;
        }
    }

    /// <summary>The DocuWare login.</summary>
    public class DocuwareLoginControl : DMSWebLoginControl
    {
        public DocuwareLoginControl(IQueryManager queryManager, DMSProfileSettings settings) : base(queryManager, settings)
        {
        }
    }

    /// <summary>The M-Files login, with the vault.</summary>
    public class MFilesLoginControl : DMSWebLoginControl
    {
        private readonly TzTextBox tb_Vault;

        public MFilesLoginControl(IQueryManager queryManager, DMSProfileSettings settings) : base(queryManager, settings)
        {
            tb_Vault = AddField("tb_Vault", "Vault");
        }

        protected override void OnGetSettings(DMSProfileSettings settings)
        {
            ((MFilesLoginSettings)settings.GeneralSettings).Vault = tb_Vault.Text;
            base.OnGetSettings(settings);
        }

        protected override void OnSetSettings(DMSProfileSettings settings)
        {
            tb_Vault.Text = ((MFilesLoginSettings)settings.GeneralSettings).Vault;
            base.OnSetSettings(settings);
        }
    }
}
