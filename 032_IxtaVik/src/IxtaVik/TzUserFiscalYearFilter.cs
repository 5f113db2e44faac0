/*
 * Lists the fields of the user fiscal year table: a row's own ID, its userFID and fiscalYearFID
 * links, and nine default number-range links. The two ownership links join with
 * TzRemoveConstraint.Auto and are marked as coincidence fields. Each number-range link joins
 * TzNumRangeFilter.numRangeID with TzRemoveConstraint.Resolve and its own short string.
 * TzUserFiscalYearFrnFilter reads each range's currNum through these links, so a range field added
 * here pairs with a matching CurrNum member there. Alias names follow the fields, starting at 12.
 */
using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;

namespace IxtaVik
{
  #region TzUserFiscalYearFilter
  /// <summary>
  /// User Fiscal Year (uses for number ranges)
  /// </summary>
  [TzSetupTable(TzTable.UserFiscalYear)]
  public enum TzUserFiscalYearFilter
  {
    /// <summary>
    /// User year ID
    /// </summary>
    [TzField("UserFiscalYearID", TzFieldType.Integer1m)]
    userFiscalYearID,
    /// <summary>
    /// User ID
    /// </summary>
    [TzField("userFID", TzFieldType.Integer1m), TzJoin(TzUserAccountFilter.userID, TzRemoveConstraint.Auto), TzCoincedenceField]
    userFID,
    /// <summary>
    /// Fiscal year ID
    /// </summary>
    [TzField("fiscalYearFID", TzFieldType.Integer1m), TzJoin(TzFiscalYearFilter.fiscalYearID, TzRemoveConstraint.Auto), TzCoincedenceField]
    fiscalYearFID,
    /// <summary>
    /// The nine range joins share one target and differ only in their string argument, here SN. No
    /// string is repeated among the nine.
    /// </summary>
    [TzDescription("Default number range of Simple Transction")]
    [TzField("defSimpleNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SN", TzRemoveConstraint.Resolve)]
    defSimpleNumRangeFID,
    [TzDescription("Default number range of Compund Transction")]
    [TzField("defCompoundNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "CN", TzRemoveConstraint.Resolve)]
    defCompoundNumRangeFID,
  

    [TzDescription("Default number range of Purchase Invoice")]
    [TzField("defPurchaseInvoiceNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "PIN", TzRemoveConstraint.Resolve)]
    defPurchaseInvoiceNumRangeFID,
    [TzDescription("Default number range of Sales Invoice")]
    [TzField("defSalesInvoiceNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SIN", TzRemoveConstraint.Resolve)]
    defSalesInvoiceNumRangeFID,

    [TzDescription("Default number range of Purchase Manual Payment")]
    [TzField("defPurchaseManualNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "PMN", TzRemoveConstraint.Resolve)]
    defPurchaseManualNumRangeFID,
    [TzDescription("Default number range of Sales Manual Payment")]
    [TzField("defSalesManualNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SMN", TzRemoveConstraint.Resolve)]
    defSalesManualNumRangeFID,

    [TzDescription("Default number range of Purchase Payment Run")]
    [TzField("defPurchasePaymentRunNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "PPRN", TzRemoveConstraint.Resolve)]
    defPurchasePaymentRunNumRangeFID,
    [TzDescription("Default number range of Sales  Payment Run")]
    [TzField("defSalesPaymentRunNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SPRN", TzRemoveConstraint.Resolve)]
    defSalesPaymentRunNumRangeFID,

    /// <summary>
    /// defESRPaymentNumRangeFID is 11, the last implicit value. A new field appended after it would
    /// take 12, collide with Account_FisYear and become its alias.
    /// </summary>
    [TzDescription("Default number range of ESR Payment")]
    [TzField("defESRPaymentNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "EPN", TzRemoveConstraint.Resolve)]
    defESRPaymentNumRangeFID,
      /// <summary>
      /// The numbered aliases carry no attributes, so reading TzField or TzJoin from one of these
      /// names finds nothing.
      /// </summary>
      Account_FisYear = 12,
      Account_User = 13,
      ACCOUNTSentryAuthDate = 14,
      COASCENTRYAuthDate = 15,
      CurrentlyUsed = 16,
      DefCreAccountOnPaymentFID = 17,
      DefCreAccountOnReceiptFID = 18,
      DefDebAccountOnPaymentFID = 19,
      DefDebAccountOnReceiptFID = 20,
      DefESRAccountFID = 21,
      F_USEFIY_USERID = 22,
      fidCustomerNumRangeFID = 23,
      fidIndBookingYear = 24,
      fidIndOpeningYear = 25,
      fidIndPurchaseYear = 26,
      fidIndSalesYear = 27,
      fidSupplierNumRangeFID = 28,
      financeAuthDate = 29,
      /// <summary>
      /// FiscalYearFID equals fiscalYearFID, which is 2, whereas FiscalYearID below is the separate
      /// fresh value 30.
      /// </summary>
      FiscalYearFID = fiscalYearFID,
      FiscalYearID = 30,
      ID = 31,
      InvoiceClearPur = 32,
      InvoiceClearSrv = 33,
      InvoiceNumber = 34,
      isDefault = 35,
      NumberRangeIDPayIn = 36,
      NumberRangeIDPayOut = 37,
      PaymentPur = 38,
      PaymentRec = 39,
      PaymentRecPur = 40,
      PaymentRecSrv = 41,
      PaymentSrv = 42,
      PostingNumber = 43,
      stockAuthDate = 44,
      stockSentryAuthDate = 45,
      ufy_confTaxBeginDate = 46,
      ufy_confTaxEndDate = 47,
      ufy_corTaxBeginDate = 48,
      ufy_fy_number = 49,
      ufy_fyBeginDate = 50,
      ufy_fyEndDate = 51,
      ufy_payTaxBeginDate = 52,
      ufy_payTaxEndDate = 53,
      ufy_vatBeginDate = 54,
      ufy_vatEndDate = 55,
      /// <summary>
      /// UserFID equals userFID, which is 1, but UserID equals userID, which is 56. The two names
      /// therefore pick different values.
      /// </summary>
      UserFID = userFID,
      userID = 56,
      UserID = userID,
      VATREQUESTAuthDate = 57,
      VATREQUESTOutboxAuthDate = 58,
      VATREQUESTSentryAuthDate = 59,
      YearFID = 60,
  }
  #endregion
}
