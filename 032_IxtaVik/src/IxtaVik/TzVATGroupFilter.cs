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
  #region TzVATGroupFilter
  // For [t_VATGroup]
  /// <remarks/>
  [TzSetupTable(TzTable.VATGroup)]
  public enum TzVATGroupFilter
  {
    /// <remarks/>
    [TzDescription("VATGroup unique identifier", TzRequieredState.requiered)]
    [TzField("vatGroupID", TzFieldType.Guid)]
    vatGroupID,
    /// <remarks/>
    [TzDescription("Code of VAT Group", TzRequieredState.requiered)]
    [TzField("code", TzFieldType.String, 1, 16), TzCoincedenceField]
    code,
    /// <remarks/>
    [TzDescription("VAT Group description", TzRequieredState.requiered)]
    [TzField("description", TzFieldType.String, 0, 128)]
    description,
      Code = code,
      ID = 3,
      PeriodGroupCode = 4,
      Type = 5,
  }
  #endregion
}
