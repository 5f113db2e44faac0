/*
 * Provides a DMS editor whose general settings page is an ObbenixDMSGeneralSettingsControl built
 * with the inherited QueryManager, plus a bitmap icon from the resources. Each of the five
 * file-setting hooks (transaction, receivables, payables, report and client) returns null, so this
 * editor supplies no custom control for them.
 */
namespace TelbeNix
{
  public class ObbenixDMSEditorProviderItem : DMSEditorProviderItem
  {
    public ObbenixDMSEditorProviderItem(IxtaVik.IQueryManager queryManager, ObbenixDMSProviderItem providerItem)
      : base(queryManager, providerItem) { }

    protected override DMSLoginControl OnGetGeneralSettingsControl(DMSProfileSettings settings)
    {
      return new ObbenixDMSGeneralSettingsControl(QueryManager, settings);
    }
    /// <summary>
    /// Null here and in the four hooks below: only the general settings control is built.
    /// </summary>
    protected override DMSCustomSettingsControl OnGetTransactionControl(IDMSTransactionFileSettings transactionSettigns, bool loadedFromFile)
    {
      return null;
    }
    protected override DMSCustomSettingsControl OnGetReceivablesControl(IDMSInvoiceFileSettings receivablesSettings, bool loadedFromFile)
    {
      return null;
    }
    protected override DMSCustomSettingsControl OnGetPayablesControl(IDMSInvoiceFileSettings payablesSettings, bool loadedFromFile)
    {
      return null;
    }
    protected override DMSCustomSettingsControl OnGetReportControl(IDMSReportFileSettings reportSettings, bool loadedFromFile)
    {
      return null;
    }
    protected override DMSCustomSettingsControl OnGetClientControl(IDMSClientFileSettings reportSettings, bool loadedFromFile)
    {
      return null;
    }
    protected override System.Drawing.Bitmap OnGetImage()
    {
      return Properties.Resources.Obbenix.ToBitmap();
    }
  }
}
