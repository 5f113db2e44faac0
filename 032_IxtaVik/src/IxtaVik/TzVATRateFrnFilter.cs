using System.Data.Common;
using System.Linq;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVATRateFrnFilter
  // Foreign for [t_VATRate]
  /// <remarks/>
  [TzSetupTable(TzTable.VATRate, true)]
  public enum TzVATRateFrnFilter
  {
    /// <remarks/>
    [TzReference("clientFID", TzVATRateFilter.vatFID, TzVATFilter.clientFID)]
    clientFID,
    /// <remarks/>
    [TzReference("code", TzVATRateFilter.vatFID, TzVATFilter.code)]
    [TzDescription("Code of the VAT to which rate is linked", TzRequieredState.optional)]
    [TzValidationField]
    code,
    /// <remarks/>
    [TzReference("description", TzVATRateFilter.vatFID, TzVATFilter.description)]
    description,
    /// <remarks/>
    [TzReference("isInclusive", TzVATRateFilter.vatFID, TzVATFilter.isInclusive)]
    isInclusive,
    /// <remarks/>
    [TzReference("accountCode", TzVATRateFilter.accountFID, TzAccountFrnFilter.code)]
    [TzDescription("Code of linked account", TzRequieredState.optional)]
    [TzValidationField]
    accountCode,
    /// <remarks/>
    [TzReference("acquisitionAccountCode", TzVATRateFilter.acquisitionAccountFID, TzAccountFrnFilter.code)]
    [TzDescription("Code of linked acquisition account", TzRequieredState.optional)]
    [TzValidationField]
    acquisitionAccountCode,
    /// <remarks/>
    [TzDescription("Date from of VAT Period to whihc rate is likned", TzRequieredState.optional)]
    [TzReference("dateFrom", TzVATRateFilter.vatPeriodFID, TzVATPeriodFilter.dateFrom)]
    [TzValidationField]
    [TzXmlDateReplaceField(TzFiscalYearFilter.dateFrom)]
    dateFrom,

    [TzReference("currencyFID", TzVATRateFilter.accountFID, TzAccountFilter.currencyFID)]
    currencyFID,
      AccountFID = 8,
      AcquisitionAccountFID = 9,
      ClientFID = clientFID,
      Code = code,
      Description = description,
      FiscalYearID = 10,
      ID = 11,
      rowID = 12,
      TzVATRateFrnFilter_CLIENT_ID = 13,
      TzVATRateFrnFilter_CODE = 14,
      VATPeriod = 15,
      VATPeriodStart = 16,
      VATPeriodType = 17,
      VATType = 18,
  }
  #endregion
}
