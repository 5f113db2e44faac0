using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelriDor;
using RenvaVex;
using IxtaVik;
using TelbeNix.DMS.ShareProint;
using TelbeNix.DMS.ShareProint.Customs;
using TelbeNix.DMS.ShareProint.LoginDataControl;

namespace TelbeNix
{
    /// <summary>
    /// The SharePoint login: the way of authenticating (the profile's AuthType) chooses which of the
    /// SharePoint login data controls holds the fields.
    /// </summary>
    public class SharePointLoginControl : DMSBaseListLoginControl
    {
        private readonly TzComboBox cmb_AuthType;
        private readonly Panel panelData = new Panel { Name = "panelData", Dock = DockStyle.Fill };
        private readonly Panel panel = new Panel { Name = "panel", Dock = DockStyle.Fill };
        private readonly Dictionary<SharePointConnectionAuthType, SharePointLoginDataControlBase> dataControls;
        private SharePointLoginDataControlBase dataControl;

        public SharePointLoginControl(IQueryManager queryManager, DMSProfileSettings settings) : base(queryManager, settings)
        {
            // One data control per authentication type, all made up front and reused when the type
            // changes; a duplicate AuthType makes ToDictionary throw.
            dataControls = new SharePointLoginDataControlBase[]
            {
                new SharePointAppPasswordLoginControl(),
                new SharePointOnPremiseLoginControl(),
                new SharePointPnpDeviceCodeLoginControl(),
                new SharePointPnpUserPasswordLoginControl(),
                new SharePointCertificateLoginControl(queryManager),
                new SharePointInteractiveLoginControl(),
            }.ToDictionary(c => c.AuthType);

            var top = new Panel { Name = "panelTop", Dock = DockStyle.Top, Height = 34 };
            top.Controls.Add(new TzLabel { Name = "lbl_AuthType", Text = "Authentication", Location = new Point(8, 11), Size = new Size(110, 20) });
            cmb_AuthType = new TzComboBox { Name = "cmb_AuthType", Location = new Point(124, 8), Size = new Size(200, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (SharePointConnectionAuthType type in dataControls.Keys)
                cmb_AuthType.Items.Add(new AuthTypeItem(type));
            // Changing the selection swaps the data control shown, so dataControl always matches
            // the chosen entry.
            cmb_AuthType.SelectedIndexChanged += (s, e) => ShowDataControl(((AuthTypeItem)cmb_AuthType.SelectedItem).Type);
            var login = new TzButton { Name = "btn_Login", Text = "Login", Location = new Point(332, 6), Size = new Size(80, 24) };
            login.Click += (s, e) => Relogin(false);
            top.Controls.Add(cmb_AuthType);
            top.Controls.Add(login);
            panel.Controls.Add(panelData);
            // Added after panelData so the top strip is docked first and the filling panel takes
            // only the space left.
            panel.Controls.Add(top);
            Controls.Add(panel);
            // Set after the handler is attached, so the first data control is shown and
            // dataControl is never null once the constructor ends.
            cmb_AuthType.SelectedIndex = 0;
        }

        private void ShowDataControl(SharePointConnectionAuthType type)
        {
            // Clear only detaches the previous control; it keeps its field values and is disposed
            // in Dispose.
            panelData.Controls.Clear();
            dataControl = dataControls[type];
            dataControl.Dock = DockStyle.Fill;
            panelData.Controls.Add(dataControl);
        }

        protected override void OnGetSettings(DMSProfileSettings settings)
        {
            var login = (SharePointLoginSettings)settings.GeneralSettings;
            // The type comes from the control shown, which then writes its own fields.
            login.AuthType = dataControl.AuthType;
            dataControl.OnGetSettings(login);
            base.OnGetSettings(settings);
        }

        protected override void OnSetSettings(DMSProfileSettings settings)
        {
            var login = (SharePointLoginSettings)settings.GeneralSettings;
            // A stored type with no control falls back to the first entry; selecting it shows the
            // matching control before that control reads the settings.
            cmb_AuthType.SelectedItem = cmb_AuthType.Items.Cast<AuthTypeItem>().FirstOrDefault(i => i.Type == login.AuthType) ?? cmb_AuthType.Items[0];
            dataControl.OnSetSettings(login);
            base.OnSetSettings(settings);
        }

        protected override void OnBeforeLogin()
        {
            // The fields stay disabled while the login runs and are enabled again in OnAfterLogin,
            // which undoes these steps in reverse order.
            panel.Enabled = false;
            dataControl.OnBeforeLogin();
            base.OnBeforeLogin();
        }

        protected override void OnAfterLogin()
        {
            base.OnAfterLogin();
            dataControl.OnAfterLogin();
            panel.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The data controls not shown are not children of the form, so they are disposed here,
            // not by the base class.
            if (disposing)
                foreach (SharePointLoginDataControlBase control in dataControls.Values)
                    control.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>An entry of the authentication list, shown by its localized name.</summary>
        private sealed class AuthTypeItem
        {
            public AuthTypeItem(SharePointConnectionAuthType type)
            {
                Type = type;
            }

            public SharePointConnectionAuthType Type { get; }

            /// <summary>
            /// The list shows the localized enum text; selection compares by Type.
            /// </summary>
            public override string ToString() => TzLocalization.GetEnumText(Type);
        }
    }

    /// <summary>The SharePoint editor: a list based DMS whose lists are libraries.</summary>
    public class SharePointDMSEditorProviderItem : BaseListDMSEditorProviderItem<SharePointFilesProxySettings, SharePointDMSProviderItem>
    {
        public SharePointDMSEditorProviderItem(IQueryManager queryManager, SharePointDMSProviderItem providerItem) : base(queryManager, providerItem)
        {
        }

        protected override DMSBaseListLoginControl GetLoginControl(IQueryManager queryManager, DMSProfileSettings settings) =>
            new SharePointLoginControl(queryManager, settings);

        protected override Bitmap OnGetImage() => Properties.Resources.sharepoint;
    }

    /// <summary>The ELO editor: a list based DMS whose lists are masks.</summary>
    public class EloDMSEditorProviderItem : BaseListDMSEditorProviderItem<EloProxySettings, EloDMSProviderItem>
    {
        public EloDMSEditorProviderItem(IQueryManager queryManager, EloDMSProviderItem providerItem) : base(queryManager, providerItem)
        {
        }

        protected override DMSBaseListLoginControl GetLoginControl(IQueryManager queryManager, DMSProfileSettings settings) =>
            new EloLoginControl(queryManager, settings);

        protected override Bitmap OnGetImage() => Properties.Resources.elo;
    }
}
