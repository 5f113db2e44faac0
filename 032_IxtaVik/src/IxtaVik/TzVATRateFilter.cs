using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVATRateFilter
  // For [t_VATRate]
  /// <remarks/>
  [TzSetupTable(TzTable.VATRate)]
  public enum TzVATRateFilter
  {
    /// <remarks/>
    [TzDescription("VATRate unique identifier", TzRequieredState.requiered)]
    [TzField("vatRateID", TzFieldType.Integer1m)]
    vatRateID,
    /// <remarks/>
    [TzDescription("Link to VAT", TzRequieredState.requiered)]
    [TzField("vatFID", TzFieldType.Integer1m), TzJoin(TzVATFilter.vatID, TzRemoveConstraint.Auto), TzCoincedenceField]
    vatFID,
    /// <remarks/>
    [TzDescription("Link to VAT period", TzRequieredState.requiered)]
    [TzField("vatPeriodFID", TzFieldType.Integer1m), TzJoin(TzVATPeriodFilter.vatPeriodID, TzRemoveConstraint.Auto), TzCoincedenceField]
    vatPeriodFID,
    /// <remarks/>
    [TzDescription("Link to account", TzRequieredState.both)]
    [TzField("accountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID)]
    accountFID,
    /// <remarks/>
    [TzDescription("Link to  acquisition tax account", TzRequieredState.both)]
    [TzField("acquisitionAccountFID", TzFieldType.Integer1m), TzJoin(TzAccountFilter.accountID, "Acquisition")]
    acquisitionAccountFID,
    /// <remarks/>
    [TzDescription("Whether vat is input tax (used in reports)", TzRequieredState.both)]
    [TzField("isInputTax", TzFieldType.False)]
    isInputTax,
    /// <remarks/>
    [TzDescription("VAT rate", TzRequieredState.requiered)]
    [TzField("rate", TzFieldType.Decimal0)]
    rate,
    /// <remarks/>
    [TzDescription("VAT quote(percentage)", TzRequieredState.optional)]
    [TzField("quote", TzFieldType.Decimal100)]
    quote,
      Account = 8,
      AccountFID = accountFID,
      AcquisitionAccount = 9,
      AcquisitionAccountFID = acquisitionAccountFID,
      acvACCID = 10,
      Add = 11,
      BusinessFID = 12,
      IsInputTax = isInputTax,
      Quote = quote,
      Rate = rate,
      TzVATRateFilter_ACCOUNTID = 13,
      TzVATRateFilter_AccountID_Acquisition = 14,
      TzVATRateFilter_BIG_VALUE = 15,
      TzVATRateFilter_PERIOD_ID = 16,
      TzVATRateFilter_RATE = 17,
      TzVATRateFilter_RATE2 = 18,
      TzVATRateFilter_VAT_ID = 19,
      VAT_FID = vatFID,
      VatFID = vatFID,
      VATID = 20,
      VATNo = 21,
      VATPERIOD_FID = vatPeriodFID,
      VATPeriodEnd = 22,
      VatPeriodFID = vatPeriodFID,
      VATPeriodFID = vatPeriodFID,
      VATPeriodID = 23,
      VATPeriodNo = 24,
      VATPeriodStart = 25,
      VATRateID = vatRateID,
  }
  #endregion
}
