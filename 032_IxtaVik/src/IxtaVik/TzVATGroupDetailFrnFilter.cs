using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVATGroupDetailFrnFilter

  // Foreign for [t_VATGroupDetail]
  /// <remarks/>
  [TzSetupTable(TzTable.VATGroupDetail, true)]
  public enum TzVATGroupDetailFrnFilter
  {
   [TzReference("vatCode", TzVATGroupDetailFilter.vatFID, TzVATFilter.code)]
    vatCode,
    /// <remarks/>
    [TzReference("accountFID", TzVATGroupDetailFilter.vatFID, TzVATFrnFilter.accountFID)]
    accountFID,

    [TzReference("accountCode", TzVATGroupDetailFilter.vatFID, TzVATFrnFilter.accountCode)]
    accountCode,
    /// <remarks/>
    [TzReference("acquisitionAccountFID", TzVATGroupDetailFilter.vatFID, TzVATFrnFilter.acquisitionAccountFID)]
    acquisitionAccountFID,

    [TzReference("acquisitionAccountCode", TzVATGroupDetailFilter.vatFID, TzVATFrnFilter.acquisitionAccountCode)]
    acquisitionAccountCode,
    /// <remarks/>
    [TzReference("vatRateVATPeriodFID", TzVATGroupDetailFilter.vatFID, TzVATFrnFilter.vatPeriodFID)]
    vatRateVATPeriodFID,

    [TzReference("useInReportTransaction", TzVATGroupDetailFilter.vatPeriodGroupFID, TzVATPeriodGroupFilter.useInReportTransaction)]
    useInReportTransaction,
    /// <remarks/>
    [TzReference("vatGroupFID", TzVATGroupDetailFilter.vatPeriodGroupFID, TzVATPeriodGroupFilter.vatGroupFID), TzXmlVATGroupIDReplaceField(TzVATGroupDetailFrnFilter.vatGroupFID), TzValidationField]
    vatGroupFID,
    [TzReference("vatPeriodFID", TzVATGroupDetailFilter.vatPeriodGroupFID, TzVATPeriodGroupFilter.vatPeriodFID)]
    vatPeriodFID,
    [TzReference("clientFID", TzVATGroupDetailFilter.vatPeriodGroupFID, TzVATPeriodGroupFrnFilter.clientFID)]
    clientFID,
    /// <remarks/>
    [TzReference("groupCode", TzVATGroupDetailFilter.vatPeriodGroupFID, TzVATPeriodGroupFrnFilter.groupCode), TzValidationField]
    groupCode,
    /// <remarks/>
    [TzReference("currencyFID", TzVATGroupDetailFilter.vatFID, TzVATFrnFilter.currencyFID)]
    currencyFID
  }
  #endregion
}
