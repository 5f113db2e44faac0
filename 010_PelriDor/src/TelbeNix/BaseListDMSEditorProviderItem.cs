using System.Collections.Generic;
using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// The editor of a list based DMS (SharePoint, ELO, DocuWare, Kendox, M-Files, Therefore): its
    /// login control lists the DMS's lists, and each storage is a list with the list fields its
    /// keys are filed under (BaseListCustomSettingsControl). TFileSettings is the provider's file
    /// settings type, the storages' type argument.
    /// </summary>
    public abstract class BaseListDMSEditorProviderItem<TFileSettings, TProviderItem> : DMSEditorProviderItem
        where TFileSettings : class, IBaseListFileProxySettings, new()
        where TProviderItem : DMSProviderItem
    {
        private DMSBaseListLoginControl _loginControl;

        protected BaseListDMSEditorProviderItem(IQueryManager queryManager, TProviderItem providerItem)
            : base(queryManager, providerItem)
        {
        }

        /// <summary>The provider's login control.</summary>
        protected abstract DMSBaseListLoginControl GetLoginControl(IQueryManager queryManager, DMSProfileSettings settings);

        /// <summary>One login control serves the profile page and the storages, so a login lists the DMS's lists for both.</summary>
        protected override DMSLoginControl OnGetGeneralSettingsControl(DMSProfileSettings settings)
        {
            if (_loginControl == null || _loginControl.IsDisposed)
                _loginControl = GetLoginControl(QueryManager, settings);
            return _loginControl;
        }

        /// <summary>The login control the storages read the lists from; the profile's when none was built yet.</summary>
        private DMSBaseListLoginControl LoginControl
        {
            get
            {
                if (_loginControl == null)
                {
                    _loginControl = GetLoginControl(QueryManager, ProviderItem.Settings.CurrentProfileSettings);
                    _loginControl.Settings = ProviderItem.Settings.CurrentProfileSettings;
                }
                return _loginControl;
            }
        }

        protected override DMSCustomSettingsControl OnGetTransactionControl(IDMSTransactionFileSettings transactionSettigns, bool loadedFromFile)
        {
            var settings = (BaseListTransactionDMSSettings<TFileSettings>)transactionSettigns;
            var fields = new List<BaseListMandatoryField>
            {
                new BaseListMandatoryField(TzLocalization.Localize("Client"), () => settings.ClientFieldName, "Client"),
                new BaseListMandatoryField(TzLocalization.Localize("Fiscal year"), () => settings.FiscalYearFieldName, "FiscalYear"),
                new BaseListMandatoryField(TzLocalization.Localize("Document number"), () => settings.DocNumFieldName, "DocNum"),
            };
            return new BaseListCustomSettingsControl(LoginControl, settings, fields, settings.FieldValues, new TzTransactionDSStringBuilder(), loadedFromFile);
        }

        protected override DMSCustomSettingsControl OnGetReceivablesControl(IDMSInvoiceFileSettings receivablesSettings, bool loadedFromFile) =>
            GetInvoiceControl(receivablesSettings, loadedFromFile);

        protected override DMSCustomSettingsControl OnGetPayablesControl(IDMSInvoiceFileSettings payablesSettings, bool loadedFromFile) =>
            GetInvoiceControl(payablesSettings, loadedFromFile);

        /// <summary>Invoices are filed by client and number; the person role goes into its field as a fixed text.</summary>
        private DMSCustomSettingsControl GetInvoiceControl(IDMSInvoiceFileSettings invoiceSettings, bool loadedFromFile)
        {
            var settings = (BaseListInvoiceDMSSettings<TFileSettings>)invoiceSettings;
            var fields = new List<BaseListMandatoryField>
            {
                new BaseListMandatoryField(TzLocalization.Localize("Client"), () => settings.ClientFieldName, "Client"),
                new BaseListMandatoryField(TzLocalization.Localize("Invoice number"), () => settings.InvoiceNumFieldName, "InvoiceNum"),
                new BaseListMandatoryField(TzLocalization.GetEnumText(settings.PersonRole), () => settings.PersonRoleFieldName, "PersonRole",
                    () => settings.PersonRoleString, TzLocalization.GetEnumText(settings.PersonRole)),
            };
            return new BaseListCustomSettingsControl(LoginControl, settings, fields, settings.FieldValues, new TzInvoiceDSStringBuilder(), loadedFromFile);
        }

        protected override DMSCustomSettingsControl OnGetClientControl(IDMSClientFileSettings clientSettings, bool loadedFromFile)
        {
            var settings = (BaseListDMSClientFileSettings<TFileSettings>)clientSettings;
            var fields = new List<BaseListMandatoryField>
            {
                new BaseListMandatoryField(TzLocalization.Localize("Client"), () => settings.ClientFieldName, "Client"),
                new BaseListMandatoryField(TzLocalization.Localize("Mandate"), () => settings.IsMandateFieldName, "IsMandate"),
            };
            return new BaseListCustomSettingsControl(LoginControl, settings, fields, settings.FieldValues, new TzClientDSStringBuilder(), loadedFromFile);
        }

        protected override DMSCustomSettingsControl OnGetReportControl(IDMSReportFileSettings reportSettings, bool loadedFromFile)
        {
            var settings = (BaseListReportDMSSettings<TFileSettings>)reportSettings;
            var fields = new List<BaseListMandatoryField>
            {
                new BaseListMandatoryField(TzLocalization.Localize("Client"), () => settings.ClientFieldName, "Client"),
            };
            return new BaseListCustomSettingsControl(LoginControl, settings, fields, settings.FieldValues, new TzReportDSStringBuilder(), loadedFromFile);
        }
    }
}
