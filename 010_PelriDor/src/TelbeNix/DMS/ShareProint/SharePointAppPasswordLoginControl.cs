/*
 * Edits the app-password connection settings of a SharePoint login. OnSetSettings fills three text
 * boxes for URL, user and password from a settings object, and OnGetSettings copies them back to
 * it. OnBeforeLogin disables the boxes until OnAfterLogin re-enables them, and each override calls
 * its base method last.
 */
using System.Windows.Forms;
using TelbeNix.DMS.ShareProint.Customs;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS.ShareProint
{
    public partial class SharePointAppPasswordLoginControl : SharePointLoginDataControlBase
    {
        public SharePointAppPasswordLoginControl()
        {
            InitializeComponent();

            // These run after InitializeComponent because the labels are created there, and they
            // replace the TextID of 0 that the designer assigns.
            lbl_User.TextID     = 312071;
            lbl_Password.TextID = 312069;
            lbl_Url.TextID      = 312070;
        }

        public override RenvaVex.SharePointConnectionAuthType AuthType =>
            RenvaVex.SharePointConnectionAuthType.AppPassword;

        public override void OnSetSettings(RenvaVex.SharePointLoginSettings settings)
        {
            tb_Url.Text      = settings.Server;
            tb_User.Text     = settings.Login;
            tb_Password.Text = settings.Password;

            base.OnSetSettings(settings);
        }

        /// <summary>
        /// Only Server, Login and Password are written here, so any other fields already on
        /// settings keep their values in this override.
        /// </summary>
        public override void OnGetSettings(RenvaVex.SharePointLoginSettings settings)
        {
            settings.Server   = tb_Url.Text;
            settings.Login    = tb_User.Text;
            settings.Password = tb_Password.Text;

            base.OnGetSettings(settings);
        }

        public override void OnBeforeLogin()
        {
            // The chained assignment sets all three boxes to the same value, so they cannot be
            // edited until OnAfterLogin sets them back to true.
            tb_Url.Enabled = tb_User.Enabled = tb_Password.Enabled = false;

            base.OnBeforeLogin();
        }

        public override void OnAfterLogin()
        {
            tb_Url.Enabled = tb_User.Enabled = tb_Password.Enabled = true;

            base.OnAfterLogin();
        }
    }
}
