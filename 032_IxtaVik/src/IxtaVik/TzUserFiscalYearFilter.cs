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
    /// Each default range joins the number range table under its own alias, so that several ranges
    /// can be joined in the same query.
    /// </summary>
    [TzDescription("Default number range of Simple Transction")]
    [TzField("defSimpleNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SN", TzRemoveConstraint.Resolve)]
    defSimpleNumRangeFID,
    /// <summary>
    /// The alias must stay distinct from the other range joins in this enum.
    /// </summary>
    [TzDescription("Default number range of Compund Transction")]
    [TzField("defCompoundNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "CN", TzRemoveConstraint.Resolve)]
    defCompoundNumRangeFID,
  

    /// <summary>
    /// Purchase and sales invoices keep separate default ranges, so each is numbered on its own.
    /// </summary>
    [TzDescription("Default number range of Purchase Invoice")]
    [TzField("defPurchaseInvoiceNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "PIN", TzRemoveConstraint.Resolve)]
    defPurchaseInvoiceNumRangeFID,
    [TzDescription("Default number range of Sales Invoice")]
    [TzField("defSalesInvoiceNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SIN", TzRemoveConstraint.Resolve)]
    defSalesInvoiceNumRangeFID,

    /// <summary>
    /// Manual payments use their own ranges, separate from payment runs.
    /// </summary>
    [TzDescription("Default number range of Purchase Manual Payment")]
    [TzField("defPurchaseManualNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "PMN", TzRemoveConstraint.Resolve)]
    defPurchaseManualNumRangeFID,
    [TzDescription("Default number range of Sales Manual Payment")]
    [TzField("defSalesManualNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SMN", TzRemoveConstraint.Resolve)]
    defSalesManualNumRangeFID,

    /// <summary>
    /// Payment runs have their own ranges, one each for the purchase and the sales side.
    /// </summary>
    [TzDescription("Default number range of Purchase Payment Run")]
    [TzField("defPurchasePaymentRunNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "PPRN", TzRemoveConstraint.Resolve)]
    defPurchasePaymentRunNumRangeFID,
    [TzDescription("Default number range of Sales  Payment Run")]
    [TzField("defSalesPaymentRunNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "SPRN", TzRemoveConstraint.Resolve)]
    defSalesPaymentRunNumRangeFID,

    /// <summary>
    /// Last member; the foreign enum reads the current number of each range through these fields,
    /// so a renamed field must be renamed there too.
    /// </summary>
    [TzDescription("Default number range of ESR Payment")]
    [TzField("defESRPaymentNumRangeFID", TzFieldType.Integer1m)]
    [TzJoin(TzNumRangeFilter.numRangeID, "EPN", TzRemoveConstraint.Resolve)]
    defESRPaymentNumRangeFID
  }
  #endregion
}
