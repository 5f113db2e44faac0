/*
 * Supplies the provider-specific parts of a DMS editor by overriding the base editor's factory
 * hooks: a general login settings control, an image, and one settings control per document kind.
 * Payables, receivables and transactions each get an AgorumDMSSettingsControl built from the
 * passed settings and a fixed list of selectable ID fields. The client and report hooks return
 * null. Each call builds a new control, so the caller owns the instance it gets back.
 */
using IxtaVik;

namespace TelbeNix
{
    public class AgorumDMSEditorProviderItem : DMSEditorProviderItem
    {
        /// <summary>
        /// Passes both arguments unchanged to the base. The provider item must be this provider's
        /// own item class.
        /// </summary>
        public AgorumDMSEditorProviderItem(IQueryManager queryManager, AgorumDMSProviderItem providerItem) :
            base(queryManager, providerItem)
        {
        }

        /// <summary>
        /// Pairs the QueryManager inherited from the base with the profile settings, so the general
        /// page uses the same query manager as the rest of the editor.
        /// </summary>
        protected override DMSLoginControl OnGetGeneralSettingsControl(DMSProfileSettings settings)
        {
            return new AgorumDMSGeneralSettingsControl(this.QueryManager, settings);
        }


        protected override System.Drawing.Bitmap OnGetImage()
        {
            return Properties.Resources.Aorum;
        }

        /// <summary>
        /// The settings are cast with as, so settings of any other type reach the control as null.
        /// The four fields offered are the invoice columns SoapID_String, IDBroj, RODatum and
        /// Bruto_Valuta, each labelled with localized text. The control preselects the field
        /// matching the saved IdFieldName, or else the first one. loadedFromFile is not read here.
        /// </summary>
        protected override DMSCustomSettingsControl OnGetPayablesControl(IDMSInvoiceFileSettings payablesSettings, bool loadedFromFile)
        {
            return new AgorumDMSSettingsControl(payablesSettings as AgorumDMSFileSettings, new []
                                                                         {
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.SoapID_String, TzLocalization.GetLocalization(46500).Text),
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.IDBroj, TzLocalization.GetLocalization(46515).Text),
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.RODatum, TzLocalization.GetLocalization(46571).Text),
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.Bruto_Valuta, TzLocalization.GetLocalization(107459).Text)
                                                                         });
        }

        /// <summary>
        /// Offers the same four invoice fields as the payables control, so receivables and payables
        /// choose their ID field from one set.
        /// </summary>
        protected override DMSCustomSettingsControl OnGetReceivablesControl(IDMSInvoiceFileSettings receivablesSettings, bool loadedFromFile)
        {
            return new AgorumDMSSettingsControl(receivablesSettings as AgorumDMSFileSettings, new[]
                                                                         {
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.SoapID_String, TzLocalization.GetLocalization(46500).Text),
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.IDBroj, TzLocalization.GetLocalization(46515).Text),
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.RODatum, TzLocalization.GetLocalization(46571).Text),
                                                                             new AgorumDMSSettingsControl.Field(TzInvoiceFilter.Bruto_Valuta, TzLocalization.GetLocalization(107459).Text)
                                                                         });
            
        }

        /// <summary>
        /// Transactions use their own filter enum and offer only two fields, AnalitID and
        /// SoapID_String. When nothing saved matches, AnalitID, the first entry, is preselected.
        /// </summary>
        protected override DMSCustomSettingsControl OnGetTransactionControl(IDMSTransactionFileSettings transactionSettigns, bool loadedFromFile)
        {
            return new AgorumDMSSettingsControl(transactionSettigns as AgorumDMSFileSettings, new[]
                                                                         {
                                                                             new AgorumDMSSettingsControl.Field(TzTransactionFilter.AnalitID, TzLocalization.GetLocalization(34601).Text),
                                                                             new AgorumDMSSettingsControl.Field(TzTransactionFilter.SoapID_String, TzLocalization.GetLocalization(46571).Text)
                                                                         });
            
        }
        
        
        /// <summary>
        /// Returns null for client settings, and the report hook below does the same. Among these
        /// hooks, only payables, receivables and transactions return a settings control.
        /// </summary>
        protected override DMSCustomSettingsControl OnGetClientControl(IDMSClientFileSettings reportSettings, bool loadedFromFile)
        {
            return null;
        }

        protected override DMSCustomSettingsControl OnGetReportControl(IDMSReportFileSettings reportSettings, bool loadedFromFile)
        {
            return null;
        }
    }
}
