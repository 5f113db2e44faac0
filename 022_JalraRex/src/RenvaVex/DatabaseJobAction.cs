/*
 * Runs a job on each selected database. The abstract base chooses the target databases, optionally
 * initializes SQL for each, calls the subclass's OnExecuteDB and keeps the first non-NONE result.
 * Subclasses supply the work for one database (backup, reindex and shrink, or a pending DMS
 * document check per client) and decide whether initialization runs first.
 */
using JalraRex;
using JalraRex.SqlQueries;
using IxtaVik.Data.DataRows;
using IxtaVik;

namespace RenvaVex;

public abstract class DatabaseJobAction : RemoteAutomationAction
{
    protected abstract TzCommandError OnExecuteDB(TzNetClient TZ_CI, IActionSettings settings, ObbenixDB db);

    /// <summary>
    /// When true, InitSQL runs before OnExecuteDB, and a non-NONE result from InitSQL skips the job
    /// for that database.
    /// </summary>
    protected virtual bool InitDataBase => true;

    public override TzCommandError OnExecute(TzNetClient TZ_CI, IActionSettings settings)
    {
        var result = TzCommandError.NONE;
        var currSettings = settings as DatabaseJobSettings;

        // Prepend puts the master database first, and Distinct removes any entry equal to one
        // already in the list.
        var allDatabases = TZ_CI.InstanceSettings.GetDatabases(false, false, false).Prepend(TZ_CI.InstanceSettings.DBSettings.MasterDb).Distinct().ToList();

        IList<ObbenixDB> databases;
        if (currSettings.AllDatabases)
        {
            databases = allDatabases;
        }
        else
        {
            var selected = new List<ObbenixDB>();
            // Each configured ID is matched with EqualNoCase against the first database that has
            // it. Unknown IDs are skipped without error, and a repeated ID adds that database
            // twice.
            foreach (var dbID in currSettings.DataBases)
            {
                var db = allDatabases.FirstOrDefault(x => TzIxtaVikHelper.EqualNoCase(x.ID, dbID, false));
                if (db != null)
                    selected.Add(db);
            }

            databases = selected;
        }

        foreach (var db in databases)
        {
            TzServer.LogMessage(null, $"{ActionName} - DB: '{db.ID}'");

            var dbResult = TzCommandError.NONE;
            if (InitDataBase)
                dbResult = TZ_CI.sqlHelper.InitSQL(db, null, true, null, false, false, true, null, true, true, null, false, null);

            if (dbResult == TzCommandError.NONE)
            {
                try
                {
                    dbResult = OnExecuteDB(TZ_CI, settings, db);
                }
                catch (Exception ex)
                {
                    // While the client is aborting, the method returns ABORT at once and the
                    // remaining databases are not processed. Any other exception is recorded as an
                    // error message, and the loop moves on to the next database.
                    if (TZ_CI.IsAborting)
                        return TzCommandError.ABORT;

                    TZ_CI.AddErrorMessage(ex.Message, null, null);
                    dbResult = TzCommandError.ERROR;
                }
            }

            TzServer.LogMessage(null, $"{ActionName} - DB: '{db.ID}' Result: '{dbResult}'");

            // Only the first failing code is kept. For example, results NONE, ERROR, ABORT give
            // ERROR, and every database still runs.
            if (dbResult != TzCommandError.NONE && result == TzCommandError.NONE)
                result = dbResult;
        }

        return result;
    }
}

public class DBBackupAction : DatabaseJobAction
{
    protected override TzCommandError OnExecuteDB(TzNetClient TZ_CI, IActionSettings settings, ObbenixDB db)
    {
        var dbSettings = TZ_CI.InstanceSettings.DBSettings;

        // The async backup is waited on synchronously because OnExecuteDB returns a plain code.
        // The path, date subdirectory, overwrite and zip options all come from the instance's DB
        // settings.
        var result = TZ_CI.DBBackupAsync(db, dbSettings.GetBackupPath(db), true, dbSettings.UseDateSubdir ? dbSettings.SubDir : null, dbSettings.AllowOverwrite, dbSettings.UseZip, true).GetAwaiter().GetResult();
        return result.Error;
    }

    public override string ActionName => "Backup Databases";
    protected override bool InitDataBase => false;
}

public class DBRebuildIndexesAction : DatabaseJobAction
{
    protected override TzCommandError OnExecuteDB(TzNetClient TZ_CI, IActionSettings settings, ObbenixDB db)
    {
        return SQLServerQueries.ReindexShrinkDB(TZ_CI, db, true, true, true);
    }

    public override string ActionName => "Reindex/Shrink database";
    protected override bool InitDataBase => false;
}

public class DMSPendingDocumentsAction : DatabaseJobAction
{
    protected override TzCommandError OnExecuteDB(TzNetClient TZ_CI, IActionSettings settings, ObbenixDB db)
    {
        // Collects the distinct client GUIDs of user-client rows for this database that are
        // flagged as DMS or have a non-zero DMS type.
        var ucRows = TZ_CI.sqlHelper.UserClientCache.Where(uc => uc[TzUserClientFrnFilter.DB_ID].StringTrimValue == db.ID && (uc[TzUserClientFilter.IS_DMS].BooleanValue || uc[TzUserClientFrnFilter.CLIENT_DMS_TYPE].IntValue != 0)).Select(uc => uc[TzUserClientFrnFilter.CLIENT_ID].GuidValue).Distinct().ToList();

        foreach (var id in ucRows)
        {
            var row = TZ_CI.sqlHelper.ClientCache[id];
            TzServer.LogMessage(null, $"{ActionName} - DB: '{db.ID}' - Client: '{row[TzClientFilter.ID].StringTrimValue} - {row[TzClientFilter.DESCRIPTION].StringTrimValue}'");
            // Each client's result is only logged, so the method returns NONE unless an exception
            // escapes.
            var res = TZ_CI.CheckClientDocumentsPendings(id, null);
            TzServer.LogMessage(null, $"{ActionName} - DB: '{db.ID}' - Client: '{row[TzClientFilter.ID].StringTrimValue} - {row[TzClientFilter.DESCRIPTION].StringTrimValue}' Result: {res}");
        }

        return TzCommandError.NONE;
    }

    public override string ActionName => "Retreive DMS pending documents";
    protected override bool InitDataBase => true;
}
