/*
 * Reads, saves, copies and deletes auto texts for clients. Save, CopyTo and Delete first require
 * update access to the SYSTEM area. GetList and CopyTo both select all auto texts of
 * TZ_CI.ClientID. CopyTo then switches the client database once for each target client and imports
 * that selection into it.
 */
using System.Data;
using Obbenix.Core.Extensions;

namespace JalraRex;

internal class OnAutoText : SQLTransaction
{

    #region public TzCommandError Get -> GetList
    internal static TzCommandError GetList(TzNetClient TZ_CI)
    {
        var dbm = new TzDBManager(TZ_CI, false)
        {
            Table = TzTable.tzAutoText
        };
        dbm.SelFlt = dbm.SelFlt.All;

        // Only auto texts whose client GUID equals the current client are returned.
        dbm.Criteria.Add(TzAutoTextFilter.tzAuFClientGUID, TzSQLOperator.soEqual, TZ_CI.ClientID, true);

        var retError = dbm.dbSelect(out TzDataTable tbLU);
        if (retError is not TzCommandError.tzNoError)
            return retError;

        TZ_CI.AddOutTable(tbLU);
        return retError;
    }
    #endregion
    #region public TzCommandError Save
    internal static TzCommandError Save(TzNetClient TZ_CI)
    {

        if (!TZ_CI.Access(TzAccessArea.SYSTEM, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;

        var dm = new TzDataManager(TZ_CI, true);
        var table = TzTable.tzAutoText;

        var retError = TzDataManager.CheckInputValues(TZ_CI, table, 1, new TzFilter(typeof(TzAutoTextFilter)).All ^ TzAutoTextFilter.tzAuFClientGUID);
        if (retError != TzCommandError.tzNoError) return retError;

        // Only the first incoming row is imported, even if the table holds more.
        var refDBDataRow = new TzDataRow(TZ_CI.GetDataTableIn(table).Rows[0]);
        retError = dm.ImportLocalRow(refDBDataRow);
        if (retError != TzCommandError.tzNoError) return retError;
        // The imported row is exported back as its own table, so the caller sees the stored
        // values.
        TZ_CI.AddOutTable(refDBDataRow.ExportToDataTable());
        return retError;
    }
    #endregion
    #region public TzCommandError CopyTo
    internal static TzCommandError CopyTo(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.SYSTEM, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;

        // Needs an input table named Client with a GUID column, listing the target clients.
        var retError = CheckOnInputValues(TZ_CI.ds_in, "Client", -1, "GUID", typeof(Guid));
        if (retError != TzCommandError.tzNoError) return retError;

        var dbm = new TzDBManager(TZ_CI, false)
        {
            Table = TzTable.tzAutoText
        };
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.Criteria.Add(TzAutoTextFilter.tzAuFClientGUID, TzSQLOperator.soEqual, TZ_CI.ClientID, true);

        // The source texts are read once, before the loop. After SetClientDB has run for a target,
        // later queries follow that target's database instead.
        retError = dbm.dbSelect(out TzDataTable tbAT);
        if (retError is not TzCommandError.tzNoError)
            return retError;

        var clientTable = new TzDataTable(TZ_CI.ds_in.Tables["Client"]!);
        foreach (var row in clientTable.Rows)
        {
            // Output tables are cleared for each client, and CopyTo itself adds nothing to ds_out.
            TZ_CI.ds_out!.Tables.Clear();
            retError = TZ_CI.sqlHelper.SetClientDB(row[TzClientFilter.tzClFClientGUID].GuidValue, null, true);
            if (retError != TzCommandError.tzNoError)
                return retError;

            var dm = new TzDataManager(TZ_CI, false);

            // Each pass uses a fresh DataSet with its own copy of tbAT, because a DataTable can
            // belong to only one DataSet. The using statement disposes the DataSet at the end of
            // each iteration.
            using var toImport = new DataSet();
            toImport.Tables.Add(tbAT.Copy());
            // Setting the default client GUID makes the imported rows belong to the target client
            // rather than the source client.
            dm.defaultClientGUID = row[TzClientFilter.tzClFClientGUID].GuidValue;
            retError = dm.Import(TzImportKind.kindAssign, TzFilter.EmptyFilter | TzTable.tzAutoText, toImport, false);
            // The first failing client stops the loop, and any clients after it are not processed.
            if (retError is not TzCommandError.tzNoError)
                return retError;
        }
        return TzCommandError.tzNoError;
    }
    #endregion
    #region public TzCommandError Delete
    internal static TzCommandError Delete(TzNetClient TZ_CI)
    {
        if (!TZ_CI.Access(TzAccessArea.SYSTEM, TzAccessMethod.amUpdate))
            return TzCommandError.tzNotAuthorized;

        var tz = TzTable.tzAutoText;
        var retError = TzDataManager.CheckInputValues(TZ_CI, tz, -1, TzFilter.EmptyFilter | TzAutoTextFilter.tzAuFGUID);
        if (retError != TzCommandError.tzNoError) return retError;

        var tbAutoTexts = TZ_CI.GetDataTableIn(tz);

        // The method works like the bank settings delete: remove the rows whose GUIDs were given,
        // then echo a copy of them.
        var remover = new TzRemover(tbAutoTexts);
        retError = remover.Remove(TZ_CI, TZ_CI.ds_out!);
        if (retError != TzCommandError.tzNoError) return retError;

        TZ_CI.AddOutTable(tbAutoTexts.Copy());
        return retError;
    }
    #endregion
}
