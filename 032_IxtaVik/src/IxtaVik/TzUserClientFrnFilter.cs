/*
 * Lists the values that user-client rows draw from other tables. Most members carry a TzReference
 * whose second argument is the TzUserClientFilter key clientFID or userFID and whose third is a
 * member of a client or user account filter, while dbID, set and loginTime carry a TzField
 * instead. After loginTime come alias names: some equal an existing member and others take fresh
 * numbers from 13 upward, so several names can share one value.
 */
using System;
using System.Data.Common;

using Obbenix;
using Obbenix.Db;
using Obbenix.Utilities;
 
namespace IxtaVik
{
  [TzSetupTable(TzTable.UserClient, true)]
  public enum TzUserClientFrnFilter
  {
    /// <summary>
    /// lastTimestamp is 0 and each following member counts up by one, so loginTime is 12; the fresh
    /// alias numbers below start at 13 to follow on from it.
    /// </summary>
    [TzReference("lastTimestamp", TzUserClientFilter.clientFID, TzClientFilter.lastTimestamp)]
    lastTimestamp,
    [TzReference("userGroupFID", TzUserClientFilter.userFID, TzUserAccountFilter.userGroupFID)]
    userGroupFID,
    /// <summary>
    /// sar reads its value from a member of TzUserAccountFrnFilter rather than TzUserAccountFilter,
    /// as userGroupName also does.
    /// </summary>
    [TzReference("sar", TzUserClientFilter.userFID, TzUserAccountFrnFilter.sar)]
    sar,
    [TzReference("clientName", TzUserClientFilter.clientFID, TzClientFilter.name)]
    [TzLocalizationAttribute(3001, "client name")]
    clientName,
    [TzReference("dmsProvider", TzUserClientFilter.clientFID, TzClientFilter.dmsProvider)]
    dmsProvider,
    [TzReference("userLogin", TzUserClientFilter.userFID, TzUserAccountFilter.login)]
    userLogin,
    [TzReference("userName", TzUserClientFilter.userFID, TzUserAccountFilter.name)]
    [TzLocalizationAttribute(3072, "user name")]
    userName,
    [TzReference("licenseName", TzUserClientFilter.userFID, TzUserAccountFilter.licenseName)]
    licenseName,
    [TzReference("clientGUID", TzUserClientFilter.clientFID, TzClientFilter.GUID)]
    clientGUID,
    [TzReference("userGroupName", TzUserClientFilter.userFID, TzUserAccountFrnFilter.userGroupName)]
    userGroupName,
    [TzField("dbID", TzFieldType.String, false)]
    dbID,
    [TzField("set", TzFieldType.True, false)]
    set,
    [TzField("loginTime", TzFieldType.SqlDateMin, false)]
    loginTime,
      /// <summary>
      /// Client takes 13, one past loginTime; a new member appended after loginTime would also get
      /// 13 and become an alias of Client.
      /// </summary>
      Client = 13,
      CLIENT_DMS_TYPE = 14,
      client_fk = 15,
      /// <summary>
      /// clientGUID is 8, so this name and six more aliases below all equal 8. When .NET formats 8
      /// as a name it may return any of them, and only clientGUID itself carries the TzReference
      /// attribute.
      /// </summary>
      Client_GUID = clientGUID,
      CLIENT_GUID = clientGUID,
      CLIENT_ID = 16,
      ClientCode = 17,
      ClientFID = 18,
      ClientFrnGuid = clientGUID,
      ClientGUID = clientGUID,
      ClientGuid = clientGUID,
      clientGuid = clientGUID,
      ClientName = clientName,
      ClientSetting = 20,
      createNewIfNotExist = 21,
      DB_ID = dbID,
      dbName = dbID,
      DeviceID = 23,
      F_USECLIF_USEACC_GUID = 24,
      F_USECLIF_USEACC_LOGIN = 25,
      FilterUserLit = userName,
      frn1 = 27,
      GlobalUserLogin = 28,
      GroupID = 29,
      isDefaultClientForLogin = 30,
      LicenseName = licenseName,
      localClientName = 31,
      Login = 32,
      LOGIN_Name = userLogin,
      LoginFID = 34,
      name = 35,
      SAR = sar,
      /// <summary>
      /// Selected and UserClientRetrieve both equal createNewIfNotExist, which is 21.
      /// </summary>
      Selected = createNewIfNotExist,
      tzUCF_refClientGUID = 37,
      userClientGUID = clientGUID,
      UserClientID = 39,
      UserClientRetrieve = createNewIfNotExist,
      UserLogin = userLogin,
      UserName = userName,
  }
}
