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
    [TzField("vatCode", TzFieldType.String, 1, 12, false)]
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
    [TzField("groupCode", TzFieldType.String, 1, 16, false)]
    groupCode,
    /// <remarks/>
    [TzReference("currencyFID", TzVATGroupDetailFilter.vatFID, TzVATFrnFilter.currencyFID)]
    currencyFID,
      ClientFID = clientFID,
      ClientFK = 12,
      FiscalYearID = 13,
      fl_yearFID = 14,
      isNetAmountLiable = 15,
      TzVATGroupDetailFrnFilter_CLIENT_ID = 16,
      TzVATGroupDetailFrnFilter_GROUP_CODE = 17,
      TzVATGroupDetailFrnFilter_GROUP_ID = 18,
      TzVATGroupDetailFrnFilter_PERIOD_ID = 19,
      TzVATGroupDetailFrnFilter_VAT_CODE = 20,
      VATCode = vatCode,
      VATGroupCode = 21,
      VATPeriodCode = 22,
      VATPeriodFID = vatPeriodFID,
      VATPeriodGroup = 23,
      VATPeriodGroupCode = groupCode,
      VATPeriodID = 25,
      vgdf_detailCaption = 26,
      vgdf_detailCode = 27,
      vgdf_detailFID = 28,
      vgdf_groupCaption = 29,
      vgdf_groupCode = 30,
      vgdf_groupFID = 31,
      vgdf_gsort = 32,
      vgdf_isSelected = 33,
      vgdf_isVisiblePeriod = 34,
  }
  #endregion
}
