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
  #region TzUserGroupFilter
  /// <summary>
  /// User Group
  /// </summary>
  [TzSetupTable(TzTable.UserGroup)]
  public enum TzUserGroupFilter
  {
    /// <summary>
    /// User Group ID
    /// </summary>
    [TzField("userGroupID", TzFieldType.Integer1m)]
    userGroupID,
    /// <summary>
    /// User Group Name
    /// </summary>
    [TzField("name", TzFieldType.String, 1, 20), TzCoincedenceField]
    name,
    /// <summary>
    /// User Group identifies whether user group is system
    /// </summary>
    [TzField("isSystem", TzFieldType.False)]
    isSystem,
    /// <summary>
    /// String that represents Client Access Rights
    /// </summary>
    [TzField("sar", TzFieldType.String)]
    sar,
    /// <summary>
    /// The sar description which corresponds to sar and loclalizes with 6000 offset.
    /// </summary>
    [TzField("description", TzFieldType.String, 0, 128)]
    description,
    /// <summary>
    /// Synchronization Time
    /// </summary>
    [TzField("syncTime", TzFieldType.SqlDateMin)]
    syncTime
  }
  #endregion
}
