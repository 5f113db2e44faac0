/*
 * Decides whether a login's license instance goes beyond what it is licensed for, and records the
 * outcome on that instance rather than in the return value. Checks run only when the manager's
 * main license status is OK, in a fixed order. First it looks for the same license code under
 * another group, then for the code among the .lic files of other installation paths. Then it
 * compares counts against limits for user-client links, users, web users, consolidation entries,
 * client-dependent items and licensed tables. Only the first two kinds stop at the first hit;
 * count failures all accumulate. Only database failures make the returned code other than OK.
 */
using System.Collections.Generic;
using System.IO;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using JalraRex.Tz;
using IxtaVik;

namespace JalraRex
{
    public class LicenseRestrictionService
    {
        /// <summary>
        /// userClients, users and clients are preloaded rows and are filtered here by group name,
        /// so rows of other groups may be passed. clientFID scopes the consolidation query and the
        /// client-bound table counts. A failed select or count returns its error at once, leaving
        /// ProtectResult as it was after Reset.
        /// </summary>
        public static TzCommandError CheckCustomClientRestriction(IDBInfo dbInfo, Dictionary<string, string> allInstacesPath, string login, int clientFID, IEnumerable<TzDataRow> userClients, IEnumerable<TzDataRow> users, IEnumerable<TzDataRow> clients)
        {
            // The per-login instance is the one evaluated and annotated; it is reset before any
            // check runs.
            TzLicenseInstance licenseInstance = TzLicenseManager.GetInstance(login);
            licenseInstance.Reset();

            // When the main license is not OK, nothing is checked and OK is returned with the
            // instance only reset.
            if (TzLicenseManager.LicenseInstance.Status == TzLicenseStatus.OK)
            {
                // Group names compare case-insensitively after trimming, so " Main" and "main" are
                // one group. The same license code under any other group marks the instance
                // LoksTwiceOrMore.
                if (TzLicenseManager.LicenseInstance.GroupName.ToLower().Trim() != licenseInstance.GroupName.ToLower().Trim() && TzLicenseManager.LicenseInstance.LicenseCode == licenseInstance.LicenseCode)
                {
                    licenseInstance.ProtectResult = TzLicenseProtectResult.LoksTwiceOrMore;
                    return TzCommandError.OK;
                }
                // The same duplicate-code rule is applied to every instance the license server
                // holds, and the first match ends the method.
                foreach (TzLicenseInstance licenseInstancesFromServer in ServiceLocator.LicenseServer.AllInstances)
                {
                    if (licenseInstancesFromServer.GroupName.ToLower().Trim() != licenseInstance.GroupName.ToLower().Trim() && licenseInstancesFromServer.LicenseCode == licenseInstance.LicenseCode)
                    {
                        licenseInstance.ProtectResult = TzLicenseProtectResult.LoksTwiceOrMore;
                        return TzCommandError.OK;
                    }
                }
                // Builds the distinct license codes from the top-level .lic files of each listed
                // path. The common app directory is skipped, so codes found only there never
                // trigger PathsOfLoks2.
                List<string> stringList = new List<string>();
                foreach (string str in allInstacesPath.Values)
                {
                    if (!(str == TzTypesSettings.GetCommonAppDirectory()))
                    {
                        foreach (string file in Directory.GetFiles(str, "*.lic", SearchOption.TopDirectoryOnly))
                        {
                            // The server's known code for the file is preferred; only when it
                            // returns null is the file loaded directly to read its code.
                            string code = ServiceLocator.LicenseServer.GetLicenseCodeByPath(file);
                            if (code == null)
                                code = new TzLicenseInstance(file).LicenseCode;
                            if (!stringList.Contains(code))
                                stringList.Add(code);
                        }
                    }
                }
                // A code from another path that matches this instance, or any server instance,
                // marks PathsOfLoks2 and ends the method.
                if (stringList.Contains(licenseInstance.LicenseCode))
                {
                    licenseInstance.ProtectResult = TzLicenseProtectResult.PathsOfLoks2;
                    return TzCommandError.OK;
                }
                foreach (TzLicenseInstance allInstance in ServiceLocator.LicenseServer.AllInstances)
                {
                    if (stringList.Contains(allInstance.LicenseCode))
                    {
                        licenseInstance.ProtectResult = TzLicenseProtectResult.PathsOfLoks2;
                        return TzCommandError.OK;
                    }
                }
                // From here, failures do not return early. Each exceeded limit adds a restriction
                // error and sets MaxClientRights, so one run can report several tables.
                TzLicenseProtectResult tzLicenseProtectResult = TzLicenseProtectResult.OK;

                TzCommandError tzCommandError = TzCommandError.OK;

                TzDBManager tzDbManager = new TzDBManager(dbInfo, false);

                // License checking and its automatic reset are switched off on this manager, which
                // is reused for every query below with Table and Criteria reassigned.
                tzDbManager.CheckLicense = false;
                tzDbManager.AutoResetCheckLicense = false;

                TzUserClientLicenseItem licenseItem1 = licenseInstance.AllLicenseItems[TzLicenseItemType.MaxUsersClients] as TzUserClientLicenseItem;
                int count1 = licenseItem1.GetCount(licenseInstance.GroupName, userClients, users);
                // A RestrictionCount of 0 or less disables this limit. For example, a limit of 5
                // with 6 counted links records LicenseCount 5 and RealCount 6.
                if (licenseItem1.RestrictionCount > 0 && count1 > licenseItem1.RestrictionCount)
                {
                    tzLicenseProtectResult = TzLicenseProtectResult.MaxClientRights;
                    licenseInstance.ErrorManager.AddError((TzErrorItemAttribute)new TzLicenseRestrictionError()
                    {
                        Table = TzTable.tz_User_Clients,
                        LicenseCount = licenseItem1.RestrictionCount,
                        RealCount = count1
                    });
                }
                TzUserAccountLicenseItem licenseItem2 = licenseInstance.AllLicenseItems[TzLicenseItemType.UserAccounts] as TzUserAccountLicenseItem;
                int count2 = licenseItem2.GetCount(licenseInstance.GroupName, users);
                // Same rule for the user accounts counted in the login's group.
                if (licenseItem2.RestrictionCount > 0 && count2 > licenseItem2.RestrictionCount)
                {
                    tzLicenseProtectResult = TzLicenseProtectResult.MaxClientRights;
                    licenseInstance.ErrorManager.AddError((TzErrorItemAttribute)new TzLicenseRestrictionError()
                    {
                        Table = TzTable.tz_User_Users,
                        LicenseCount = licenseItem2.RestrictionCount,
                        RealCount = count2
                    });
                }

                // Web users are counted through the user-account item and are checked only when
                // that item is not IsTopalino. There is no zero guard, so a package total of 0
                // flags any counted web user.
                if(!(licenseInstance.AllLicenseItems[TzLicenseItemType.UserAccounts] as TzUserAccountLicenseItem).IsTopalino)
                {
                    TzWebUserPackage licenseItem3 = licenseInstance.AllLicenseItems[TzLicenseItemType.WebUsersPackage] as TzWebUserPackage;
                    int webUsersCount = licenseItem2.GetWebUsersCount(licenseInstance.GroupName, users);
                    if (webUsersCount > licenseItem3.TotalWebUserCount)
                    {
                        tzLicenseProtectResult = TzLicenseProtectResult.MaxClientRights;
                        licenseInstance.ErrorManager.AddError(new TzLicenseRestrictionError()
                        {
                            Table = TzTable.tz_User_Web_Users,
                            LicenseCount = licenseItem3.TotalWebUserCount,
                            RealCount = webUsersCount
                        });
                    }
                }

                TzConsolidationLicenseItem licenseItem4 = licenseInstance.AllLicenseItems[TzLicenseItemType.ConsolidationIntercompany] as TzConsolidationLicenseItem;
                // Without the consolidation license, the client's client_cons guid is read and any
                // consolidation entry that references it is an error; RestrictionCount is only
                // reported. Rows[0] expects clientFID to name an existing client.
                if (!licenseItem4.Licensed)
                {
                    tzDbManager.Table = (System.Enum)TzTable.tz_Client;
                    tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | (System.Enum)TzClientFilter.client_cons;
                    tzDbManager.Criteria.Add((System.Enum)TzClientFilter.id, TzSQLOperator.equal, (object)clientFID, true);
                    TzDataTable pDtCons;
                    tzCommandError = tzDbManager.dbSelect(out pDtCons);
                    if (tzCommandError != TzCommandError.OK)
                        return tzCommandError;
                    tzDbManager.Table = (System.Enum)TzTable.tz_Cons_Entry;
                    tzDbManager.Criteria.Add((System.Enum)TzConsolidationClientFilter.client_fk, TzSQLOperator.equal, (object)pDtCons.Rows[0][TzClientFilter.client_cons].GuidValue, true);
                    int pCount;
                    tzCommandError = tzDbManager.dbm.dbCount(out pCount);
                    if (tzCommandError != TzCommandError.OK)
                        return tzCommandError;
                    if (pCount > 0)
                    {
                        tzLicenseProtectResult = TzLicenseProtectResult.MaxClientRights;
                        licenseInstance.ErrorManager.AddError((TzErrorItemAttribute)new TzLicenseRestrictionError()
                        {
                            Table = TzTable.tz_Cons_Entry,
                            LicenseCount = licenseItem4.RestrictionCount,
                            RealCount = pCount
                        });
                    }
                }
                // For each client-dependent item, counts the distinct clients whose user-client
                // rows belong to this group and have the item's flag column set. For example,
                // flagged rows for clients A, A and B give 2, which exceeds a limit of 1. A limit
                // of 0 is enforced here.
                foreach (ITzServerLicenseItem serverLicenseItem in licenseInstance.GetAllLicenseItemsValues())
                {
                    if (serverLicenseItem is TzClientDependentLicenseItem clientLicense)
                    {
                        IEnumerable<System.Guid> source = System.Linq.Enumerable.Distinct<System.Guid>((IEnumerable<System.Guid>)System.Linq.Enumerable.Select<TzDataRow, System.Guid>((IEnumerable<TzDataRow>)System.Linq.Enumerable.Where<TzDataRow>(userClients, (System.Func<TzDataRow, bool>)(dr => TzIxtaVikHelper.EqualNoCase(dr[TzUserClientFrnFilter.frn1].StringTrimValue, licenseInstance.GroupName, false) && dr[(System.Enum)clientLicense.FieldEnum].BooleanValue)), (System.Func<TzDataRow, System.Guid>)(dr => dr[TzUserClientFrnFilter.client_fk].GuidValue)));
                        int num = System.Linq.Enumerable.Count<System.Guid>(source);
                        if (num > serverLicenseItem.RestrictionCount)
                        {
                            // Client codes for the message come from client rows whose client_cons
                            // guid is among the counted client_fk values, joined with commas.
                            List<System.Guid> clientGuids = System.Linq.Enumerable.ToList<System.Guid>(source);
                            tzLicenseProtectResult = TzLicenseProtectResult.MaxClientRights;
                            licenseInstance.ErrorManager.AddError((TzErrorItemAttribute)new TzLicenseClientRestrictionError()
                            {
                                Clients = string.Join(",", System.Linq.Enumerable.ToArray<string>(System.Linq.Enumerable.Select<TzDataRow, string>((IEnumerable<TzDataRow>)System.Linq.Enumerable.Where<TzDataRow>(clients, (System.Func<TzDataRow, bool>)(c => clientGuids.Contains(c[TzClientFilter.client_cons].GuidValue))), (System.Func<TzDataRow, string>)(c => c[TzClientFilter.code].StringTrimValue)))),
                                LicenseName = clientLicense.LicenseName,
                                LicenseCount = serverLicenseItem.RestrictionCount,
                                RealCount = num
                            });
                        }
                    }
                }
                // A registered table is counted only if it takes part in license checks; for a
                // non-empty group name, it must also take part in group checks.
                foreach (TzTableInfo tableInfo in TzTableProvider.Instance.tableInfoList)
                {
                    tzDbManager.Table = tableInfo.Table;
                    if (tableInfo.TableLicense.UseInLicenseCheck && (licenseInstance.GroupName == string.Empty || tableInfo.TableLicense.UseInGroupLicenseCheck))
                    {
                        bool flag = tableInfo.TableLicense.IsCheckRequiered(licenseInstance, tzDbManager.Criteria);
                        ITzServerLicenseItem serverLicenseItem = (ITzServerLicenseItem)null;
                        System.Enum licenseType = tableInfo.TableLicense.GetLicenseType((IDBManager)tzDbManager);
                        if (licenseInstance.AllLicenseItems.ContainsKey(licenseType))
                            serverLicenseItem = licenseInstance.AllLicenseItems[licenseType] as ITzServerLicenseItem;
                        // A table that does not itself require a check is still counted when its
                        // license item is a restriction license with a limit of 0 or more.
                        if (!flag && serverLicenseItem != null && serverLicenseItem.IsRestrictionLicense && serverLicenseItem.RestrictionCount >= 0)
                            flag = true;
                        if (flag)
                        {
                            int pCount = 0;
                            // Client-scoped tables are restricted to clientFID through the first
                            // filter key linked to the client id; global tables are counted whole.
                            if (!tableInfo.TableLicense.GlobalLicense && tableInfo.TableLicense.CheckByClientFID)
                            {
                                foreach (System.Enum key in tableInfo.Filter)
                                {
                                    if (TzTableInfo.IsLinkedTo(key, (System.Enum)TzClientFilter.id))
                                    {
                                        tzDbManager.Criteria.Add(key, TzSQLOperator.equal, (object)clientFID, true);
                                        break;
                                    }
                                }
                            }
                            tzCommandError = tzDbManager.dbCount(out pCount);
                            if (tzCommandError != TzCommandError.OK)
                                return tzCommandError;
                            // With no matching license item, the table is judged against a limit
                            // of 0.
                            if (!tableInfo.TableLicense.IsLicensed(serverLicenseItem != null ? serverLicenseItem.RestrictionCount : 0, pCount))
                            {
                                tzLicenseProtectResult = TzLicenseProtectResult.MaxClientRights;
                                licenseInstance.ErrorManager.AddError((TzErrorItemAttribute)new TzLicenseRestrictionError()
                                {
                                    Table = (TzTable)tableInfo.Table,
                                    LicenseCount = serverLicenseItem != null ? serverLicenseItem.RestrictionCount : 0,
                                    RealCount = pCount
                                });
                            }
                        }
                    }
                }
                // Reached only when no early exit happened; OK here means no count check failed.
                licenseInstance.ProtectResult = tzLicenseProtectResult;
                return TzCommandError.OK;
            }
            return TzCommandError.OK;
        }
    }
}
