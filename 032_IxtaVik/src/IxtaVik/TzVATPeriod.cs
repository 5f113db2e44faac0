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
    vatReportFID,
      AccountStart = dateFrom,
      asPeriod = 5,
      asYear = 6,
      BEGINDATE = 7,
      ClientFID = clientFID,
      ClientID = 8,
      currClientFID = 9,
      DateFrom = dateFrom,
      DateTo = 10,
      DefVATType = 11,
      FiscalYear = 12,
      FiscalYearID = 13,
      FKeyCatalog = 14,
      Guid = 15,
      ID = 16,
      PeriodBeg = 17,
      PeriodBeginDate = 18,
      PeriodFrom = dateFrom,
      PeriodIndex = 20,
      PKey = 21,
      startDate = dateFrom,
      StartDate = startDate,
      TzVATPeriodFilter_CLIENT_ID = 23,
      TzVATPeriodFilter_dtFrom = 24,
      TzVATPeriodFilter_ID = 25,
      Value = 26,
      VATPeriod = vatPeriodID,
      VATPeriodCode = 28,
      vatPeriodFilter_0 = 29,
      vatPeriodFilter_1 = 30,
      vatPeriodFilter_2 = 31,
      vatPeriodFilter_3 = 32,
      VATPeriodId = vatPeriodID,
      VATPeriodLinkId = vatReportFID,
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
    clientGUID,
      AccountFinish = dateUntil,
      ClientGuid = clientGUID,
      ClientGUID = clientGUID,
      ClientID = clientGUID,
      currClientGUID = clientGUID,
      DateFrom = 5,
      DateTo = dateUntil,
      endDate = dateUntil,
      FID = clientGUID,
  }
  #endregion
}
