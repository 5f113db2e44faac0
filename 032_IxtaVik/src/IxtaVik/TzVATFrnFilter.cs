using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVATFrnFilter
  // Foreign for [t_VAT]
  /// <remarks/>
  [TzSetupTable(TzTable.VAT, true)]
  public enum TzVATFrnFilter
  {
    /// <remarks/>
    [TzReference("vatRateFID", TzVATFilter.vatID, TzVATRateFilter.vatRateID)]
    vatRateFID,
    /// <remarks/>
    [TzReference("vatPeriodFID", TzVATFilter.vatID, TzVATRateFilter.vatPeriodFID)]
    vatPeriodFID,
    /// <remarks/>
    [TzReference("rate", TzVATFilter.vatID, TzVATRateFilter.rate)]
    [TzField("rate", TzFieldType.Decimal0, false)]
    [TzDescription("VAT rate", TzRequieredState.optional)]
    rate,
    /// <remarks/>
    [TzReference("quote", TzVATFilter.vatID, TzVATRateFilter.quote)]
    [TzField("quote", TzFieldType.Decimal100, false)]
    [TzDescription("VAT quote", TzRequieredState.optional)]
    quote,
	/// <remarks/>
	[TzReference("accountCode", TzVATFilter.vatID, TzVATRateFrnFilter.accountCode)]
    [TzDescription("Code of linked account", TzRequieredState.optional)]
    accountCode,
    /// <remarks/>
    [TzReference("acquisitionAccountCode", TzVATFilter.vatID, TzVATRateFrnFilter.acquisitionAccountCode)]
    [TzDescription("Code of linked acquisition account", TzRequieredState.optional)]
    acquisitionAccountCode,
    /// <remarks/>
    [TzField("isUsed", TzFieldType.False, TzCriteriaFilter.isUsedVAT)]
    isUsed,
    /// <remarks/>
    [TzReference("accountFID", TzVATFilter.vatID, TzVATRateFilter.accountFID)]
    [TzField("accountFID", TzFieldType.Integer1m, false)]
    [TzDescription("VAT accountFID", TzRequieredState.optional)]
    [TzValidationField]
    accountFID,
    /// <remarks/>
    [TzReference("acquisitionAccountFID", TzVATFilter.vatID, TzVATRateFilter.acquisitionAccountFID)]
    [TzDescription("VAT acquisition accountFID", TzRequieredState.optional)]
    [TzValidationField]
    acquisitionAccountFID,
    /// <remarks/>
    [TzReference("isInputTax", TzVATFilter.vatID, TzVATRateFilter.isInputTax)]
    [TzField("isInputTax", TzFieldType.False, false)]
    [TzDescription("VAT isInputTax", TzRequieredState.optional)]
    [TzValidationField]
    isInputTax,
    /// <remarks/>
    [TzField("lastAccountFID", TzFieldType.Integer1m, TzCriteriaFilter.lastVATaccountFID)]
    [TzDescription("VAT accountFID of last period", TzRequieredState.optional)]
    lastAccountFID,
    /// <remarks/>
    [TzField("lastRate", TzFieldType.Decimal0, TzCriteriaFilter.lastVATRate)]
    [TzDescription("VAT rate of last period", TzRequieredState.optional)]
    lastRate,
    /// <remarks/>
    [TzField("lastQuote", TzFieldType.Decimal100, TzCriteriaFilter.lastVATQuote)]
    [TzDescription("VAT quote of last period", TzRequieredState.optional)]
    lastQuote,
    /// <remarks/>
    [TzField("lastisInputTax", TzFieldType.False, TzCriteriaFilter.lastVATisInputTax)]
    [TzDescription("VAT isInputTax of last period", TzRequieredState.optional)]
    lastisInputTax,
    /// <remarks/>
    [TzReference("currencyFID", TzVATFilter.vatID, TzVATRateFrnFilter.currencyFID)]
    currencyFID,
    /// <remarks/>
    [TzReference("dateFrom", TzVATFilter.vatID, TzVATRateFrnFilter.dateFrom)]
    dateFrom,
      AccountFID = accountFID,
      AcquisitionAccountFID = acquisitionAccountFID,
      AmtRate = 16,
      fiscalYearFromDate = 17,
      FKeyVATPeriod = 18,
      Multiplicator = 19,
      PeriodFID = 20,
      PeriodFrom = 21,
      ProRataAdmissible = 22,
      Quote = quote,
      Rate = rate,
      RecTotalAmtH = 23,
      RecTotalAmtS = 24,
      VATAccountFID = accountFID,
      VATAcqAccountFID = 26,
      VATAcquisitionAccountFID = 27,
      VATCode = 28,
      VATCodeFrn = 29,
      VATDescriptionText = 30,
      VATFID = 31,
      VATInputTax = isInputTax,
      VATPercent = 33,
      VATPeriodFID = vatPeriodFID,
      VATPeriodGuid = 34,
      VATPeriodIdFrn = 35,
      VATQuote = quote,
      VATQuoteFrn = 37,
      VATRate = rate,
      VATRateFrn = 39,
      vpclientFID = 40,
      vpvalidFrom = 41,
      vpvalidUntil = 42,
      vpvatPeriodFID = 43,
      vpvatPeriodID = 44,
  }
  #endregion
}
