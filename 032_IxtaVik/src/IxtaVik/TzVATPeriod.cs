using System;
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
  #region TzVATPeriodFilter
  // For [t_VATPeriod]
  /// <remarks/>
  [TzSetupTable(TzTable.VATPeriod)]
  public enum TzVATPeriodFilter
  {
    /// <remarks/>
    [TzDescription("VATPeriod unique identifier", TzRequieredState.requiered)]
    [TzField("vatPeriodID", TzFieldType.Integer1m)]
    vatPeriodID,
    /// <remarks/>
    [TzDescription("Link to Client", TzRequieredState.optional)]
    [TzField("clientFID", TzFieldType.Integer1m), TzJoin(TzClientFilter.clientID, TzRemoveConstraint.Auto), TzCoincedenceField]
    clientFID,

    /// <remarks/>
    [TzDescription("Date VAT period starts from", TzRequieredState.requiered)]
    [TzField("dateFrom", TzFieldType.Date), TzCoincedenceField, TzXmlDateReplaceField(TzVATPeriodFilter.dateFrom), TzDateFieldIncrease(false)]
    dateFrom,
    /// <remarks/>
    [TzDescription("Link to Official VAT Report", TzRequieredState.optional)]
    [TzField("vatReportFID", TzFieldType.Guid)]
    vatReportFID
  }
  #endregion

  #region TzVATPeriodFrnFilter
  // Foreign for [t_VATPeriod]
  /// <remarks/>
  [TzSetupTable(TzTable.VATPeriod, true)]
  public enum TzVATPeriodFrnFilter
  {
    [TzField("dateUntil", TzFieldType.DateMax, false)]
    dateUntil,
    /// <remarks/>
    [TzReference("clientGUID", TzVATPeriodFilter.clientFID, TzClientFilter.GUID), TzValidationOption(UseInValidation = false)]
    clientGUID
  }
  #endregion
}
