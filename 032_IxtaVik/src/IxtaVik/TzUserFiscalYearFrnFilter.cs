/*
 * Lists values that user fiscal year rows reach through their links, each as a TzReference naming
 * a TzUserFiscalYearFilter link and the member read at its far end. Client and date values come
 * through fiscalYearFID, and user name and login come through userFID. Each default number range's
 * currNum comes through the matching NumRangeFID link. Fresh alias numbers begin at 14, one past
 * defESRPaymentCurrNum.
 */
using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;

namespace IxtaVik
{
  #region TzUserFiscalYearFrnFilter
  // Foreign for [t_UserFiscalYear]
  /// <remarks/>
  [TzSetupTable(TzTable.UserFiscalYear, true)]
  public enum TzUserFiscalYearFrnFilter
  {
    /// <remarks/>
    [TzReference("clientFID", TzUserFiscalYearFilter.fiscalYearFID, TzFiscalYearFilter.clientFID)]
    clientFID,
    /// <remarks/>
    [TzReference("clientName", TzUserFiscalYearFilter.fiscalYearFID, TzFiscalYearFrnFilter.clientName)]
    [TzLocalizationAttribute(3001, "client name")]
    clientName,
    /// <remarks/>
    [TzReference("userName", TzUserFiscalYearFilter.userFID, TzUserAccountFilter.name)]
    [TzLocalizationAttribute(3072, "user name")]
    userName, 
    /// <remarks/>
    [TzReference("userLogin", TzUserFiscalYearFilter.userFID, TzUserAccountFilter.login)]
    userLogin, 
    /// <remarks/>
    [TzReference("dateFrom", TzUserFiscalYearFilter.fiscalYearFID, TzFiscalYearFilter.dateFrom)]
    dateFrom,
    /// <remarks/>
    [TzReference("defSimpleCurrNum", TzUserFiscalYearFilter.defSimpleNumRangeFID, TzNumRangeFilter.currNum)]
    defSimpleCurrNum,
    /// <remarks/>
    [TzReference("defCompoundCurrNum", TzUserFiscalYearFilter.defCompoundNumRangeFID, TzNumRangeFilter.currNum)]
    defCompoundCurrNum,

    /// <remarks/>
    [TzReference("defPurchaseInvoiceCurrNum", TzUserFiscalYearFilter.defPurchaseInvoiceNumRangeFID, TzNumRangeFilter.currNum)]
    defPurchaseInvoiceCurrNum,
    /// <remarks/>
    [TzReference("defSalesInvoiceCurrNum", TzUserFiscalYearFilter.defSalesInvoiceNumRangeFID, TzNumRangeFilter.currNum)]
    defSalesInvoiceCurrNum,

    /// <remarks/>
    [TzReference("defPurchaseManualCurrNum", TzUserFiscalYearFilter.defPurchaseManualNumRangeFID, TzNumRangeFilter.currNum)]
    defPurchaseManualCurrNum,
    /// <remarks/>
    [TzReference("defSalesManualCurrNum", TzUserFiscalYearFilter.defSalesManualNumRangeFID, TzNumRangeFilter.currNum)]
    defSalesManualCurrNum,

    /// <remarks/>
    [TzReference("defPurchasePaymentRunCurrNum", TzUserFiscalYearFilter.defPurchasePaymentRunNumRangeFID, TzNumRangeFilter.currNum)]
    defPurchasePaymentRunCurrNum,
    /// <remarks/>
    [TzReference("defSalesPaymentRunCurrNum", TzUserFiscalYearFilter.defSalesPaymentRunNumRangeFID, TzNumRangeFilter.currNum)]
    defSalesPaymentRunCurrNum,

    /// <remarks/>
    [TzReference("defESRPaymentCurrNum", TzUserFiscalYearFilter.defESRPaymentNumRangeFID, TzNumRangeFilter.currNum)]
    defESRPaymentCurrNum,
      /// <summary>
      /// ClientFID equals clientFID, which is 0. It is the only alias here of a real member; the
      /// remaining names take fresh numbers.
      /// </summary>
      ClientFID = clientFID,
      /// <summary>
      /// FID is 14. A reference member appended after defESRPaymentCurrNum would also get 14 and
      /// become an alias of FID.
      /// </summary>
      FID = 14,
      InvoiceNumber = 15,
      InvoiceNumberNumber = 16,
      PaymentPur = 17,
      PaymentPurNumber = 18,
      PaymentRec = 19,
      PaymentRecNumber = 20,
      PaymentSrv = 21,
      PostingNumber = 22,
      PostingNumberNumber = 23,
      /// <summary>
      /// The ufyf_ names are fresh values 24 to 32 with no attributes. They are not aliases of the
      /// ufy_ names in TzUserFiscalYearFilter, whose values differ.
      /// </summary>
      ufyf_confTaxBeginDate = 24,
      ufyf_confTaxEndDate = 25,
      ufyf_corTaxBeginDate = 26,
      ufyf_fyBeginDate = 27,
      ufyf_fyEndDate = 28,
      ufyf_payTaxBeginDate = 29,
      ufyf_payTaxEndDate = 30,
      ufyf_vatBeginDate = 31,
      ufyf_vatEndDate = 32,
  }
  #endregion

}
