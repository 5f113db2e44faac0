/*
 * Edits the device-code login fields for SharePoint: URL, client ID and tenant ID, with no user or
 * password entry. The boxes are loaded from a settings object by OnSetSettings and saved back by
 * OnGetSettings. They are disabled between OnBeforeLogin and OnAfterLogin.
 */
using System.Windows.Forms;
using TelbeNix.DMS.ShareProint.Customs;
using PelriDor;
using IxtaVik;

namespace TelbeNix.DMS.ShareProint
{
    public partial class SharePointPnpDeviceCodeLoginControl : SharePointLoginDataControlBase
    {
        public SharePointPnpDeviceCodeLoginControl()
        {
            InitializeComponent();

            lbl_Url.TextID = 312070;

            // The two ID labels get their captions through Localize with string keys, while the
            // URL label keeps the numeric TextID that the other login controls also use.
            lbl_ClientId.Localize("ID_SHAREPOINT_CLIENT_ID");
            lbl_TenantId.Localize("ID_SHAREPOINT_TENANT_ID");
        }

        public override RenvaVex.SharePointConnectionAuthType AuthType =>
            RenvaVex.SharePointConnectionAuthType.PnpDeviceCode;

        public override void OnSetSettings(RenvaVex.SharePointLoginSettings settings)
        {
            tb_Url.Text      = settings.Server;
            tb_ClientId.Text = settings.ClientId;
            tb_TenantId.Text = settings.TenantId;

            base.OnSetSettings(settings);
        }

        /// <summary>
        /// This override leaves any Login, Password or Domain already on settings untouched, and
        /// writes only Server, ClientId and TenantId.
        /// </summary>
        public override void OnGetSettings(RenvaVex.SharePointLoginSettings settings)
        {
            settings.Server   = tb_Url.Text;
            settings.ClientId = tb_ClientId.Text;
            settings.TenantId = tb_TenantId.Text;

            base.OnGetSettings(settings);
        }

        public override void OnBeforeLogin()
        {
            tb_Url.Enabled = tb_ClientId.Enabled = tb_TenantId.Enabled = false;

            base.OnBeforeLogin();
        }

        public override void OnAfterLogin()
        {
            tb_Url.Enabled = tb_ClientId.Enabled = tb_TenantId.Enabled = true;

            base.OnAfterLogin();
        }
    }
}
