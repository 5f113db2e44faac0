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
  #region TzVATPeriodGroupFilter
  // For [t_VATPeriodGroup]
  /// <summary>
  /// VATPeriodGroup
  /// </summary>
  [TzSetupTable(TzTable.VATPeriodGroup)]
  public enum TzVATPeriodGroupFilter
  {
    /// <summary>
    /// VATPeriodGroup unique identifier
    /// </summary>
    [TzDescription("VATPeriodGroup unique identifier", TzRequieredState.requiered)]
    [TzField("vatPeriodGroupID", TzFieldType.Integer1m)]
    vatPeriodGroupID,
    
    /// <summary>
    /// Link to VATPeriod
    /// </summary>
    [TzDescription("Link to VATPeriod", TzRequieredState.requiered)]
    [TzField("vatPeriodFID", TzFieldType.Integer1m), TzJoin(TzVATPeriodFilter.vatPeriodID, TzRemoveConstraint.Auto), TzExportField(TzExportFieldKind.AlwaysExportable), TzCoincedenceField]
    vatPeriodFID,
    /// <summary>
    /// Link to VATGroup
    /// </summary>
    [TzDescription("Link to VATGroup", TzRequieredState.requiered)]
    [TzField("vatGroupFID", TzFieldType.Guid), TzJoin(TzVATGroupFilter.vatGroupID), TzCoincedenceField]
    vatGroupFID,
    /// <summary>
    /// Whether Group used in VAT report trasnaction 
    /// </summary>
    [TzDescription("Whether Group used in VAT report trasnaction", TzRequieredState.requiered)]
    [TzField("useInReportTransaction", TzFieldType.False)]
    useInReportTransaction,
    /// <summary>
    /// XML report activityId
    /// </summary>
    [TzDescription("XML report activityId", TzRequieredState.requiered)]
    [TzField("activityId", TzFieldType.String, 0, 5)]
    activityId,
      [TzField("Description", TzFieldType.String)]
      Description = 5,
      ID = vatGroupFID,
      VATActivityCode = activityId,
      VATGroupFID = vatGroupFID,
      VATGroupGuid = 8,
      VATPeriodFID = vatPeriodFID,
      VATPeriodGroupID = vatPeriodGroupID,
      VATPeriodID = 9,
      vatPeriodID = VATPeriodID,
  }
  #endregion
}
