using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVATGroupDetailFilter
  // For [t_VATGroupDetail]
  /// <remarks/>
  [TzSetupTable(TzTable.VATGroupDetail)]
  public enum TzVATGroupDetailFilter
  {
    /// <remarks/>
    [TzDescription("VATGroupDetail unique identifier", TzRequieredState.both)]
    [TzField("vatGroupDetailID", TzFieldType.Integer1m)]
    vatGroupDetailID,
    /// <remarks/>
    [TzDescription("Link to Group Period", TzRequieredState.both)]
    [TzField("vatPeriodGroupFID", TzFieldType.Integer1m), TzJoin(TzVATPeriodGroupFilter.vatPeriodGroupID, TzRemoveConstraint.Auto), TzCoincedenceField]
    vatPeriodGroupFID,

    /// <remarks/>
    [TzDescription("Link to VAT", TzRequieredState.requiered)]
    [TzField("vatFID", TzFieldType.Integer1m), TzJoin(TzVATFilter.vatID, TzRemoveConstraint.Auto), TzExportField(TzExportFieldKind.AlwaysExportable), TzCoincedenceField]
    vatFID,
      TzVATGroupDetailFilter_VAT_ID = 3,
      VATFID = vatFID,
      vatGroupID = 4,
      VATPeriodGroupFID = vatPeriodGroupFID,
  }
  #endregion
}
