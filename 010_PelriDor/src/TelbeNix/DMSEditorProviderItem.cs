/*
 * Base class for per-DMS editor objects that pair a query manager with a provider item and hand
 * out WinForms settings controls for it. Two static factories map a DMSType to the matching
 * concrete subclass: GetByType builds a new provider item, and GetByItem wraps an existing one.
 * The public Get*Control methods forward to protected abstract On* hooks and turn
 * NotImplementedException into null, so a subclass can decline a settings area. GetProfileControl
 * wraps the editor in a DMSProfileSettingsControl and can log in at once.
 */
using System;
using System.Windows.Forms;
using RenvaVex;
using TelbeNix.DMS;
using IxtaVik;

namespace TelbeNix
{
    public abstract class DMSEditorProviderItem
    {
        /// <summary>
        /// Set only by the two-argument constructor; an instance made with the query-manager-only
        /// constructor keeps it null, and GetGeneralLoginControl dereferences it.
        /// </summary>
        public readonly DMSProviderItem ProviderItem;

        public DMSEditorProviderItem(IQueryManager queryManager)
        {
            this.QueryManager = queryManager;
        }

        /// <summary>
        /// Each listed DMSType gets its matching editor subclass around a newly created provider
        /// item of the same kind, e.g. DMSType.Elo gives an EloDMSEditorProviderItem over a new
        /// EloDMSProviderItem; any other value, such as DMSType._NONE, yields null.
        /// </summary>
        public static DMSEditorProviderItem? GetByType(IQueryManager queryManager, DMSType type)
        {
            switch (type)
            {
                case DMSType.Obbenix:
                    return new ObbenixDMSEditorProviderItem(queryManager, new ObbenixDMSProviderItem());
                case DMSType.Docuware:
                    return new DocuwareDMSEditorProviderItem(queryManager, new DocuwareDMSProviderItem());
                case DMSType.SharePoint:
                    return new SharePointDMSEditorProviderItem(queryManager, new SharePointDMSProviderItem());
                case DMSType.Kendox:
                    return new KendoxDMSEditorProviderItem(queryManager, new KendoxDMSProviderItem());
                case DMSType.MFiles:
                    return new MFilesDMSEditorProviderItem(queryManager, new MFilesDMSProviderItem());
                case DMSType.Elo:
                    return new EloDMSEditorProviderItem(queryManager, new EloDMSProviderItem());
                case DMSType.Agorum:
                    return new AgorumDMSEditorProviderItem(queryManager, new AgorumDMSProviderItem());
                case DMSType.Therefore:
                    return new ThereforeDMSEditorProviderItem(queryManager, new ThereforeDMSProviderItem());
            }

            return null;
        }

        public static DMSEditorProviderItem? GetByItem(DMSProviderItem providerItem, IQueryManager queryManager)
        {
            // A null item is treated as DMSType._NONE, which matches no case below, so the method
            // returns null instead of dereferencing it.
            var type = (providerItem == null) ? DMSType._NONE : providerItem.Type;

            // The existing item is passed on through an 'as' cast to the subclass's provider type;
            // if the object's runtime type does not fit its Type value, the cast gives null and
            // the editor receives that null.
            switch (type)
            {
                case DMSType.Obbenix:
                    return new ObbenixDMSEditorProviderItem(queryManager, providerItem as ObbenixDMSProviderItem);
                case DMSType.Docuware:
                    return new DocuwareDMSEditorProviderItem(queryManager, providerItem as DocuwareDMSProviderItem);
                case DMSType.SharePoint:
                    return new SharePointDMSEditorProviderItem(queryManager, providerItem as SharePointDMSProviderItem);
                case DMSType.Kendox:
                    return new KendoxDMSEditorProviderItem(queryManager, providerItem as KendoxDMSProviderItem);
                case DMSType.MFiles:
                    return new MFilesDMSEditorProviderItem(queryManager, providerItem as MFilesDMSProviderItem);
                case DMSType.Elo:
                    return new EloDMSEditorProviderItem(queryManager, providerItem as EloDMSProviderItem);
                case DMSType.Agorum:
                    return new AgorumDMSEditorProviderItem(queryManager, providerItem as AgorumDMSProviderItem);
                case DMSType.Therefore:
                    return new ThereforeDMSEditorProviderItem(queryManager, providerItem as ThereforeDMSProviderItem);
            }

            return null;
        }

        public IQueryManager QueryManager { get; }

        /// <summary>
        /// Stores both collaborators; the nullable parameter lets the provider item be null.
        /// </summary>
        public DMSEditorProviderItem(IQueryManager queryManager, DMSProviderItem? providerItem)
        {
            this.QueryManager = queryManager;
            this.ProviderItem = providerItem;
        }

        /// <summary>
        /// Hooks for each settings area. The public wrappers below catch NotImplementedException
        /// from them, so an implementation may throw it to offer no control for that area.
        /// </summary>
        protected abstract DMSLoginControl OnGetGeneralSettingsControl(DMSProfileSettings settings);
        protected abstract DMSCustomSettingsControl OnGetTransactionControl(IDMSTransactionFileSettings transactionSettigns, bool loadedFromFile);
        protected abstract DMSCustomSettingsControl OnGetReceivablesControl(IDMSInvoiceFileSettings receivablesSettings, bool loadedFromFile);
        protected abstract DMSCustomSettingsControl OnGetPayablesControl(IDMSInvoiceFileSettings payablesSettings, bool loadedFromFile);
        protected abstract DMSCustomSettingsControl OnGetClientControl(IDMSClientFileSettings reportSettings, bool loadedFromFile);
        protected abstract DMSCustomSettingsControl OnGetReportControl(IDMSReportFileSettings reportSettings, bool loadedFromFile);

        protected abstract System.Drawing.Bitmap OnGetImage();

        public System.Drawing.Bitmap GetImage()
        {
            return OnGetImage();
        }



        public DMSLoginControl? GetGeneralLoginControl(DMSProfileSettings settings)
        {
            try
            {
                // The provider's current settings are set from the profile's general settings
                // first; if the current profile then has no general settings object,
                // CreateGeneralSettings supplies one, so OnGetGeneralSettingsControl runs with a
                // non-null GeneralSettings on the provider side.
                this.ProviderItem.Settings.SetCurrentSettings(settings.GeneralSettings);

                if (this.ProviderItem.Settings.CurrentProfileSettings.GeneralSettings == null)
                {
                    this.ProviderItem.Settings.CurrentProfileSettings.GeneralSettings = this.ProviderItem.Settings.CurrentProfileSettings.CreateGeneralSettings();
                }

                return this.OnGetGeneralSettingsControl(settings);
            }
            catch (NotImplementedException)
            {
                // Only NotImplementedException becomes null; any other exception from the steps
                // above reaches the caller.
                return null;
            }
        }

        /// <summary>
        /// Init must run before Relogin so the profile control knows its editor and settings; with
        /// autoLogin true the login query is sent during creation.
        /// </summary>
        public DMSProfileSettingsControl GetProfileControl(DMSProfileSettings settings, bool autoLogin)
        {
            DMSProfileSettingsControl profileSettingsControl = new DMSProfileSettingsControl();
            profileSettingsControl.Init(this, settings);
            if (autoLogin)
            {
                profileSettingsControl.Relogin();
            }

            return profileSettingsControl;
        }

        /// <summary>
        /// Same pattern for every area getter: the hook's control is returned as is, and
        /// NotImplementedException becomes null so the caller can leave that area out.
        /// </summary>
        public DMSCustomSettingsControl? GetTransactionControl(IDMSTransactionFileSettings transactionSettings, bool loadedFromFile)

        {
            try
            {
                return this.OnGetTransactionControl(transactionSettings, loadedFromFile);
            }
            catch (NotImplementedException)
            {
                return null;
            }
        }

        public DMSCustomSettingsControl? GetReceivablesControl(IDMSInvoiceFileSettings receivablesSettings, bool loadedFromFile)
        {
            try
            {
                return this.OnGetReceivablesControl(receivablesSettings, loadedFromFile);
            }
            catch (NotImplementedException)
            {
                return null;
            }

        }

        public DMSCustomSettingsControl? GetPayablesControl(IDMSInvoiceFileSettings payablesSettings, bool loadedFromFile)
        {

            try
            {
                return this.OnGetPayablesControl(payablesSettings, loadedFromFile);
            }
            catch (NotImplementedException)
            {
                return null;
            }

        }

        public DMSCustomSettingsControl? GetClientControl(IDMSClientFileSettings clientSettings, bool loadedFromFile)

        {
            try
            {
                return this.OnGetClientControl(clientSettings, loadedFromFile);
            }
            catch (NotImplementedException)
            {
                return null;
            }
        }

        public DMSCustomSettingsControl? GetReportControl(IDMSReportFileSettings reportSettings, bool loadedFromFile)
        {
            try
            {
                return this.OnGetReportControl(reportSettings, loadedFromFile);
            }
            catch (NotImplementedException)
            {
                return null;
            }
        }
    }
}
