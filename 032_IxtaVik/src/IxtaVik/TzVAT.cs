using System;
using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVATDataView
  /// <remarks/>
  public enum TzVATDataView
  {
    /// <remarks/>
    [TzItem(TzVATFilter.vatID), TzSelectField(true, false, -1)]
    vatID,
    /// <remarks/>
    [TzItem(TzVATFilter.clientFID)]
    clientFID,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.accountFID), TzSelectField(true, false, -1)]
    accountFID,
    /// <remarks/>
    [TzItem(TzVATFilter.code), TzSelectField(true, 0), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
    code,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.accountCode), TzSelectField(true, 2), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
    accountCode,
    /// <remarks/>
    [TzItem(TzVATFilter.isInclusive), TzSelectField(true, 3), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
    isInclusive,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.isInputTax), TzSelectField(true, 4), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
    isInputTax,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.rate), TzSelectField(true, 5), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
    rate,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.quote), TzSelectField(true, 6), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
    quote,
    /// <remarks/>
    [TzItem(TzVATFilter.description), TzSelectField(true, 1), TzTextCriteria(TzFilterDependentType.Client), TzOrderField]
    description,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.isUsed), TzSelectField(true, 7), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
    isUsed,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.vatPeriodFID), TzSelectField(true, false, -1)]
    vatPeriodFID,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.acquisitionAccountFID), TzSelectField(true, false, -1)]
    acquisitionAccountFID,
    /// <remarks/>
    [TzItem(TzVATFrnFilter.acquisitionAccountCode), TzSelectField(true, 8), TzCriteriaField(TzFilterDependentType.Client), TzOrderField]
    acquisitionAccountCode
  }
  #endregion

  #region TzVATFilter
  // For [t_VAT]
  /// <remarks/>
  [TzSetupTable(TzTable.VAT)]
  public enum TzVATFilter
  {
    /// <remarks/>
    [TzDescription("VAT unique identifier", TzRequieredState.requiered)]
    [TzField("vatID", TzFieldType.Integer1m), TzJoin(TzVATRateFilter.vatFID), TzValidationSettings(false)]
    vatID,
    /// <remarks/>
    [TzDescription("Link to Client", TzRequieredState.optional)]
    [TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto), TzCoincedenceField]
    clientFID,
    /// <remarks/>
    [TzDescription("VAT code", TzRequieredState.requiered)]
    [TzField("code", TzFieldType.String, 1, 12), TzCoincedenceField, TzLocalization(10200, "code")]
    code,
    /// <remarks/>
    [TzDescription("VAT description", TzRequieredState.optional)]
    [TzField("description", TzFieldType.String, 0, 80)]
    description,
    /// <remarks/>
    [TzDescription("Whether vat amount included = true or excluded = false to posting amount", TzRequieredState.optional)]
    [TzField("isInclusive", TzFieldType.True)]
    isInclusive,
      AccountFlag = 5,
      ClientFID = clientFID,
      clientID = 6,
      ClientID = clientID,
      Code = code,
      Description = description,
      ID = 7,
      IsInclusive = isInclusive,
      Name = 8,
      Percent = 9,
      Percentage = 10,
      PercentName = 11,
      PKey = 12,
      Type = 13,
      vat = 14,
      VATCAbbreviation = code,
      VATCDescription = description,
      vatClientRef = 17,
      VATFID = vatID,
      VATGuid = 19,
      VATIsIn = isInclusive,
      vatRate = 21,
      vrclientFID = 22,
      vrvatCode = 23,
      vrvatID = 24,
  }
  #endregion
}
