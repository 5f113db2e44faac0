/*
 * Creates a SQL database for a client and registers it with the instance. The name comes from
 * db.Database, or else from the client row, and gets a "#n" suffix until no database on the server
 * uses it. Once created, the db is cached, added to the instance settings, saved, activated and
 * set up through sqlHelper. Each failure stores its code in this.err and returns it.
 */
namespace JalraRex
{
    public partial class TzNetClient : IxtaVik.INetClient, System.IDisposable, IxtaVik.IQueryManager, IxtaVik.IDBInfo, IxtaVik.IObbenixInstanceQueryManager, IxtaVik.IDBQueryManager, IxtaVik.IDBInfoProvider, IxtaVik.IErrorManager
    {
        async System.Threading.Tasks.Task<IxtaVik.TzCommandError> NewDatabaseAsync(TzSQLHelper sqlHelper, System.Data.DataSet ds, System.Collections.Generic.List<string> logins, IxtaVik.ObbenixDB db) {
            string msg = null;
            // Non-system logins must supply a login name; otherwise this fails before any server
            // connection is made.
            if (!this.IsSysLogin && string.IsNullOrEmpty(this.Login)) {
                this.err = IxtaVik.TzCommandError.WrongLoginData;
                msg = "Unknown db login. NewDatabase login name required";
                this.AddErrorMessage(msg, null, null);
                TzServer.LogMessage("TzNetClient.NewDatabase", msg, 1, 0);
                return this.err;
            }
            // Only the first row of the "Client" table is read; ClientName2 is passed before
            // ClientName1.
            var c = new IxtaVik.TzDataRow(ds.Tables["Client"].Rows[0]);
            string dbName = IxtaVik.TzTypesSettings.CreateDbName(c[IxtaVik.TzClientFilter.ClientName2].StringTrimValue, c[IxtaVik.TzClientFilter.ClientName1].StringTrimValue);
            // An explicit db.Database wins over the derived name and becomes the base that gets
            // suffixed.
            if (string.IsNullOrEmpty(db.Database)) {
                db.Database = dbName;
            }
            else {
                dbName = db.Database;
            }
            System.Collections.Generic.List<IxtaVik.SqlDatabase> sqlDatabases;
            System.Collections.Generic.HashSet<string> existingDatabases;
            int i;
            try {
                using (IxtaVik.TzSQLManager dmo = ServerServiceLocator.CreateSqlManager()) {
                    msg = await dmo.ConnectAsync(db.Instance, db.SSPI, db.Login, db.Password, null);
                    if (msg != null) {
                        this.err = IxtaVik.TzCommandError.WrongLoginData;
                        return this.err;
                    }
                    sqlDatabases = await dmo.ListDatabasesAsync();
                    // The set ignores case, so "Sales" and "SALES" count as the same existing
                    // name.
                    existingDatabases = new System.Collections.Generic.HashSet<string>(System.Linq.Enumerable.Select(sqlDatabases, (x) => x.Name), System.StringComparer.OrdinalIgnoreCase);
                    // Example: base "Acme" with "Acme" and "Acme#1" taken yields "Acme#2", since i
                    // = 0 adds no suffix. The break also needs DBSettings to hold no entry for
                    // db.ID.
                    for (i = 0; i < int.MaxValue; i++) {
                        db.Database = string.Format("{0}{1}", dbName, i > 0 ? "#" + i : "");
                        if (this.InstanceSettings.DBSettings[db.ID] == null && !existingDatabases.Contains(db.Database)) {
                            break;
                        }
                    }
                    IxtaVik.ObbenixDB oldDB = sqlHelper.DB;
                    string mdfPath = null;
                    string logPath = null;
                    // The new files go beside the current database's primary file only when that
                    // database exists on the server. Otherwise mdfPath stays null and the first
                    // flag passed to CreateObbenixDBAsync is true.
                    if (oldDB != null && existingDatabases.Contains(oldDB.Database)) {
                        string oldMdfPath = sqlDatabases.Find((x) => IxtaVik.TzIxtaVikHelper.EqualNoCase(x.Name, oldDB.Database, false)).PrimaryFilePath;
                        if (!string.IsNullOrEmpty(oldMdfPath)) {
                            mdfPath = System.IO.Path.Combine(oldMdfPath, db.Database + ".mdf");
                            logPath = System.IO.Path.Combine(oldMdfPath, db.Database + "_log.mdf");
                        }
                    }
                    msg = await dmo.CreateObbenixDBAsync(db.Database, mdfPath == null, true, mdfPath, logPath, false, false);
                    // A failed create is reported with the same WrongLoginData code as a failed
                    // connect.
                    if (msg != null) {
                        this.err = IxtaVik.TzCommandError.WrongLoginData;
                        return this.err;
                    }
                    db.isNew = false;
                    sqlHelper.dbCache.Add(db);
                    await dmo.DisconnectAsync();
                    // Settings change and are saved only after the database exists and the
                    // connection is closed.
                    this.InstanceSettings.DBSettings.AddDB(db, true);
                    ServerServiceLocator.SettingsProvider.SaveInstanceSettings(this.InstanceSettings, this.OnServerSettingsChanged);
                }
            }
            catch (System.Exception ex) {
                this.err = IxtaVik.TzCommandError.WrongLoginData;
                msg = ex.Message;
                TzServer.LogMessage("TzNetClient.NewDatabase", msg, 1, 0);
                return this.err;
            }
            finally {
                // finally runs on every exit from try, so connect, create and exception messages
                // all reach the error list; on success msg is null here.
                if (msg != null) {
                    this.AddErrorMessage(msg, null, null);
                }
            }
            // This runs only when the database was created above; this.err then takes the
            // activation result.
            this.err = await this.ActivateDBAsync(db, false, false, false, ds);
            if (this.err != IxtaVik.TzCommandError.None) {
                return this.err;
            }
            // The InitSQL result is the final return value once activation has succeeded.
            this.err = sqlHelper.InitSQL(db, null, !this.IsSysLogin, null, false, false, true, null, true, true, null, true, logins);
            return this.err;
        }
    }
}
