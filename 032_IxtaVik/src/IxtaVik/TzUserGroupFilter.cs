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
    syncTime,
      BelongsToFrn = 6,
      Description_PRM = description,
      [TzField("hasClientAssignmentTemplate", TzFieldType.False)]
      hasClientAssignmentTemplate = 8,
      ID = 9,
      Key = 10,
      Name = name,
      None = 11,
      rights = 12,
      Sar = sar,
      SAR = sar,
      sarBLOB = 13,
      SARights = 14,
      TUserGroupid = 15,
      UserGroupID = userGroupID,
      userGroupName = name,
      UserGroupNAME = name,
  }
  #endregion
}
