/*
 * Edits the on-premise SharePoint login fields: URL, domain, user and password. OnSetSettings
 * fills the four boxes from a settings object and OnGetSettings copies them back. OnBeforeLogin
 * disables all four boxes until OnAfterLogin re-enables them, and each override calls its base
 * method last.
 */
using System.Windows.Forms;
using TelbeNix.DMS.ShareProint.Customs;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS.ShareProint
{
    public partial class SharePointOnPremiseLoginControl : SharePointLoginDataControlBase
    {
        public SharePointOnPremiseLoginControl()
        {
            InitializeComponent();

            // These run after InitializeComponent creates the labels. The user, password and URL
            // IDs are the same ones the app-password control uses, and only the domain label gets
            // its own.
            lbl_Domain.TextID   = 312068;
            lbl_User.TextID     = 312071;
            lbl_Password.TextID = 312069;
            lbl_Url.TextID      = 312070;
        }

        public override RenvaVex.SharePointConnectionAuthType AuthType =>
            RenvaVex.SharePointConnectionAuthType.OnPremise;

        /// <summary>
        /// settings must not be null, because its fields are read straight away.
        /// </summary>
        public override void OnSetSettings(RenvaVex.SharePointLoginSettings settings)
        {
            tb_Url.Text      = settings.Server;
            tb_User.Text     = settings.Login;
            tb_Password.Text = settings.Password;
            tb_Domain.Text   = settings.Domain;

            base.OnSetSettings(settings);
        }

        public override void OnGetSettings(RenvaVex.SharePointLoginSettings settings)
        {
            settings.Server   = tb_Url.Text;
            settings.Login    = tb_User.Text;
            settings.Password = tb_Password.Text;
            settings.Domain   = tb_Domain.Text;

            base.OnGetSettings(settings);
        }

        public override void OnBeforeLogin()
        {
            // Domain is disabled here and re-enabled in OnAfterLogin, in step with the other three
            // boxes.
            tb_Url.Enabled = tb_User.Enabled = tb_Password.Enabled = tb_Domain.Enabled = false;

            base.OnBeforeLogin();
        }

        public override void OnAfterLogin()
        {
            tb_Url.Enabled = tb_User.Enabled = tb_Password.Enabled = tb_Domain.Enabled = true;

            base.OnAfterLogin();
        }
    }
}
