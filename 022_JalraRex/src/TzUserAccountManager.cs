/*
 * Imports user accounts and matches them by login with users already known to the SQL helper;
 * export writes accounts without password and salt. Import first collects the package's logins and
 * its highest userID when withUserData is set, and otherwise empties the package. For a new client
 * it adds active auto-assign accounts whose login is not yet present, numbers them after the
 * highest id and merges them into the input. The base import runs only if package rows or added
 * accounts exist. ImportRow reuses a user with the same login in the current database; otherwise
 * OnImportRow builds or copies the account, stores it, reads it back and registers it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalraRex.MasterDB;
using IxtaVik;

namespace JalraRex
{
    internal class TzUserAccountManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.UserAccount; }
        }

        internal override TzCommandError Import()
        {
            TzCommandError error = TzCommandError.Ok;
            List<TzDataRow> insertedUserDataRows = new List<TzDataRow>();

            bool usePackage = parent.withUserData;
            // Logins are compared without regard to case, so "Anna" and "anna" count as the same
            // user.
            HashSet<string> dbUserLogins = new(StringComparer.OrdinalIgnoreCase);

            // Added accounts are numbered after the highest package id: with ids 3 and 5 in the
            // package they get 6 and 7, and with no package they start at 1.
            int maxUserId = 0;
            if (dt != null)
            {
                if (usePackage)
                {
                    foreach (DataRow table in dt.Rows)
                    {
                        string packageUserLogin = (string)(table["login"]);
                        if (!dbUserLogins.Contains(packageUserLogin))
                        {
                            dbUserLogins.Add(packageUserLogin);
                        }
                        int id = (int)(table["userID"]);
                        if (id > maxUserId) maxUserId = id;
                    }
                }
                else
                {
                    // Without user data the package rows are dropped; the base import then runs
                    // only if a new client adds accounts below.
                    dt.Rows.Clear();
                }
            }

            if (parent.IsNewClient)
            {
                TzNetClient client = TZ_CI;
                // The current login is counted as present, unless it is a sys login, so the
                // auto-assign list below does not add it again.
                if (!TZ_CI.IsSysLogin && !dbUserLogins.Contains(TZ_CI.Login))
                {
                    dbUserLogins.Add(TZ_CI.Login);
                }
                // Takes the rows of accounts that are auto-assign, not inactive and whose login is
                // not yet present.
                insertedUserDataRows.AddRange(client.sqlHelper.UserAccounts.FindAll(delegate (UserAccount x)
                {
                    return x.isAutoAssign
                    && !x.isInactive
                    && !dbUserLogins.Contains(x.login)
                    ;
                })
                    .Select(u => u.Row).ToArray());
            }

            if (insertedUserDataRows.Count > 0)
            {
                usePackage = true;
                TzDataTable dt2 = TzDataTable.FromList(insertedUserDataRows);
                foreach (object obj in dt2.Rows)
                {
                    TzDataRow row = (TzDataRow)obj;
                    row.ID = ++maxUserId;
                }
                // The added rows are merged into the existing input table; if there is none, they
                // go into DS_IN as a new table.
                if (dt != null)
                {
                    foreach (object obj in dt2.Rows)
                    {
                        ((TzDataRow)obj).ExportToDataRow(dt, dt2.TableInfo.FilterPrimary);
                    }
                }
                else
                {
                    DS_IN.Tables.Add(dt2.Export());
                }
            }

            // usePackage is true when user data was requested or accounts were added.
            if (usePackage)
            {
                error = base.Import();
                return error;
            }

            return error;
        }

        public override TzCommandError ImportRow(TzDataRow row, bool allowErrors)
        {
            TzCommandError error = TzCommandError.Ok;

            TzNetClient client = TZ_CI;
            string login = row[TzUserAccountFilter.Login].StringTrimValue;
            string dbid = client.sqlHelper.DBID;
            // The lookup uses the login and the current database id; a match with a real userID is
            // only mapped, through OnUseRow, and no row is stored.
            UserAccount user = client.sqlHelper.FindUser(login, dbid);

            if (user != null && user.userID != -1)
            {
                object srcId = row.ID;
                object dbId = user.userID;
                error = OnUseRow(srcId, dbId);
                return error;
            }
            error = OnImportRow(row);
            return error;
        }

        internal override TzCommandError OnImportRow(TzDataRow row)
        {
            TzCommandError error = TzCommandError.Ok;
            TzNetClient client = TZ_CI;

            string login = row[TzUserAccountFilter.Login].StringTrimValue;
            // This lookup passes no database id, so it can find a user that is not yet linked to
            // the current database; that user's data is then copied into the row.
            UserAccount user = client.sqlHelper.FindUser(login);
            string dbid = client.sqlHelper.DBID;
            string userGroupName = "Guest";
            if (user == null)
            {
                // The group name comes from the imported UserGroup row when one exists, and
                // "Guest" otherwise.
                TzDataRow rowGroup = parent.FindRow(TzTable.UserGroup, row[TzUserAccountFilter.UserGroupFID].IntValue);
                if (rowGroup != null)
                {
                    userGroupName = rowGroup[TzUserGroupFilter.Name].StringTrimValue;
                }

                byte[] salt = TzUtils.generateSalt();
                row[TzUserAccountFilter.Salt].Value = salt;
                // A new account gets a fresh salt and the SHA-256 hash of its lower-case login as
                // password, and is flagged as outdated.
                row[TzUserAccountFilter.Password].Value = TzUtils.getHashSHA256(login.ToLower(), salt);
                row[TzUserAccountFilter.isPasswordOutdated].Value = true;
                row[TzUserAccountFilter.ValidFrom].Value = TzIxtaVikHelper.SqlDateTime(System.DateTime.Now);
            }
            else
            {
                userGroupName = user.userGroupName;
                int id = row.ID;
                // The existing user's data overwrites the row, but the import id is put back,
                // because the stored id is looked up by the row's key afterwards.
                row.Import(user.Row);
                row.ID = id;
                if (row[TzUserAccountFilter.LanFID].IntValue == -1)
                {
                    row[TzUserAccountFilter.LanFID].Value = TzTypesSettings.ProductLanguageFID;
                }
            }
            UserGroup userGroup = client.sqlHelper.FindUserGroup(userGroupName, dbid);
            // If the group is missing in this database it is fetched or created, and the account
            // is flagged as outdated in that case too.
            if (userGroup == null)
            {
                error = client.sqlHelper.GetUserGroupOrCreate(userGroupName, dbid, out userGroup);
                if (error != TzCommandError.Ok)
                {
                    return error;
                }
                row[TzUserAccountFilter.UserGroupFID].Value = userGroup.userGroupID;
                row[TzUserAccountFilter.isPasswordOutdated].Value = true;
            }
            else
            {
                row[TzUserAccountFilter.UserGroupFID].Value = userGroup.userGroupID;
            }

            row[TzUserAccountFrnFilter.UserGroupName].Value = userGroupName;
            error = base.OnImportRow(row);

            if (error != TzCommandError.Ok)
            {
                return error;
            }
            // The id the account was stored under.
            object dbID = IDs[row.PKey.Value];

            TzDataTable dt;
            dbm.DataRow = row;
            dbm.AutoSetDBID = true;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.All;
            // The stored account is read back with all columns, and the first row of the result is
            // used to build the UserAccount.
            dbm.Criteria.Add(TzUserAccountFilter.UserID, TzSQLOperator.Equal, (int)dbID, true);
            error = dbm.dbSelect(out dt);
            if (error != TzCommandError.Ok)
            {
                return error;
            }
            TzDataRow rowNew = dt.Rows[0];
            // Only a user that was not found before is created through UserService; in both cases
            // the user is then linked to this database with the new row id.
            if (user == null)
            {
                user = new UserAccount(rowNew);
                error = client.sqlHelper.UserService.NewUser(user, true);
                if (error != TzCommandError.Ok)
                {
                    return error;
                }
            }
            client.sqlHelper.UseUser(user, dbid, rowNew.ID);
            return error;
        }

        internal override TzCommandError Export()
        {
            TzCommandError result = TzCommandError.Ok;

            // Accounts are exported only with user data: all rows are read, each is flagged as
            // outdated, and the XOR filter removes Password and Salt from the export.
            if (parent.withUserData)
            {
                TzDataTable table = null;
                dbm.Table = TableEnum;
                dbm.SelFlt = dbm.SelFlt.All;
                result = dbm.dbSelect(out table);
                if (result != TzCommandError.Ok)
                {
                    return result;
                }

                foreach (TzDataRow item in table.Rows)
                {
                    item[TzUserAccountFilter.isPasswordOutdated].Value = true;
                }

                TzFilter fltOut = new TzFilter(table.TableInfo.FilterPrimary) ^ TzUserAccountFilter.Password ^ TzUserAccountFilter.Salt;

                DS_OUT.Tables.Add(table.Export(fltOut));
            }
            return result;
        }
    }
}
