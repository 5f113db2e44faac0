using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzVATPeriodGroupFrnFilter
  // Foreign for [t_VATPeriodGroup]
  /// <remarks/>
  [TzSetupTable(TzTable.VATPeriodGroup, true)]
  public enum TzVATPeriodGroupFrnFilter
  {
    /// <remarks/>
    [TzReference("clientFID", TzVATPeriodGroupFilter.vatPeriodFID, TzVATPeriodFilter.clientFID)]
    clientFID,
    /// <remarks/>
    [TzReference("groupCode", TzVATPeriodGroupFilter.vatGroupFID, TzVATGroupFilter.code)]
    [TzField("groupCode", TzFieldType.String, 1, 16, false)]
    [TzValidationField]
    groupCode,
    /// <remarks/>
    [TzReference("groupDescription", TzVATPeriodGroupFilter.vatGroupFID, TzVATGroupFilter.description)]
    groupDescription,
      ClientFID = clientFID,
      VATGroupCode = 3,
      VATPeriodCode = groupCode,
      [TzField("VATType", TzFieldType.String, false)]
      VATType = 5,
  }
  #endregion
}
