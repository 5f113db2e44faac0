using System;
using System.ComponentModel;
using System.Data.Common;
using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
#if BussinessLogic
using Obbenix.WebErpDb;
#endif

namespace IxtaVik
{
  #region TzUserGroupFrnFilter
  // Foreign for [t_UserGroup]
  /// <remarks/>
  [TzSetupTable(TzTable.UserGroup, true)]
  public enum TzUserGroupFrnFilter
  {
    /// <summary>
    /// The string which represents the User Group Description in current local.
    /// </summary>
    [TzField("locDescription", TzFieldType.String, TzCriteriaFilter.userGroupDescription)]
    locDescription,
    /// <remarks/>
    [TzField("licenseCode", TzFieldType.String, false)]
    licenseCode,
    /// <remarks/>
    [TzField("dbID", TzFieldType.String, false)]
    dbID,
    /// <remarks/>
    [TzField("syncNeeded", TzFieldType.False, false)]
    syncNeeded,
    /// <remarks/>
    [TzField("isNew", TzFieldType.False, false)]
    isNew,
    /// <remarks/>
    [TzField("templateGroupName", TzFieldType.String, false)]
    templateGroupName,
      RevisionRequest = 6,
      StatusID = 7,
      [TzField("assignTemplateForAutoClients", TzFieldType.String, false)]
      assignTemplateForAutoClients = 8,
      dbName = dbID,
      description = 10,
      Description_FRN = locDescription,
  }
  #endregion
}
