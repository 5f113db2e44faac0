/*
 * Moves report-language rows between databases and carries the database's default culture and
 * format along with them. Export writes the report-language rows plus one extra row with key -1.
 * That row's LFormat and DefCult columns hold the DBInfo DefCultureID and DefLFormat values.
 * Import reads the table back, turns the -1 row into a DBInfo update using the reverse mapping,
 * and updates or inserts the other rows by key. PostImport runs after the rows exist and
 * translates the client's default report language into its target key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using IxtaVik;
using Obbenix.Fa;

namespace JalraRex
{
    /// <summary>
    /// Keyed by an integer ID. The key -1 is reserved for the row that carries DBInfo defaults
    /// rather than a language.
    /// </summary>
    internal class TzRepLanguageManager : TzTableManager
    {
        internal override TzTable TableEnum { get { return TzTable.RepLanguage; } }

        internal override TzCommandError Import()
        {
            TzCommandError errCom = TzCommandError.Ok;
            // Reads the table that the client-migration Export writes under the Migration prefix.
            TzDataTable dt = new TzDataTable(TzTable.RepLanguage, DS_IN.Tables["MigrationRepLanguage"]);//(First row with -1 PKey...)
            if (dt.Rows.Count > 0)
            {
                dbm.Table = TableEnum;
                dbm.SelFlt = TzFilter.EmptyFilter | TzRepLanguageFilter.ID;
                TzDataTable mdt;
                errCom = dbm.dbSelect(out mdt);
                if (errCom != TzCommandError.Ok) { return errCom; }

                // Target keys decide, per incoming row, between an update on ID and an insert.
                var pKeys = new HashSet<int>();
                foreach (TzDataRow dr in mdt.Rows)
                {
                    pKeys.Add(dr.ID);
                }

                foreach (TzDataRow dr in dt.Rows)
                {
                    dbm.DataRow = dr;
                    if (dr.ID == -1)//update client's info
                    {
                        dbm.Table = TzTable.DBInfo;
                        // The columns cross over because they reverse Export's mapping. Export
                        // stores DefCultureID in LFormat and DefLFormat in DefCult, so here
                        // LFormat goes back to DefCultureID and DefCult goes back to DefLFormat.
                        dbm.DataRow[TzDBInfoFilter.DefLFormat].Value = dr[TzRepLanguageFilter.DefCult].Value;
                        dbm.DataRow[TzDBInfoFilter.DefCultureID].Value = dr[TzRepLanguageFilter.LFormat].Value;
                        dbm.UpdFlt = TzFilter.EmptyFilter | TzDBInfoFilter.DefLFormat | TzDBInfoFilter.DefCultureID;
                        errCom = dbm.dbUpdate();
                        if (errCom != TzCommandError.Ok) { return errCom; }
                    } else if (pKeys.Contains(dr.ID)) {
                        // Updates every column except ID, matching on ID, so the target row takes
                        // the source values and keeps its key.
                        dbm.UpdFlt = new TzFilter(typeof(TzRepLanguageFilter)).All ^ TzRepLanguageFilter.ID;
                        dbm.Criteria.Add(TzRepLanguageFilter.ID,
                            TzSQLOperator.EqualTo, dr.ID, true);
                        errCom = dbm.dbUpdate();
                    }
                    else
                    {
                        // A key not yet in the target is inserted together with its source ID.
                        errCom = dbm.dbInsertWithID();
                    }
                    if (errCom != TzCommandError.Ok) { return errCom; }
                }
            }
            // The generic base import runs only for OldData_All; other import kinds stop after the
            // loop above.
            if (parent.ImportKind == TzImportKind.OldData_All) { errCom = base.Import(); }
            return errCom;
        }

        public override TzCommandError ImportRow(TzDataRow row, bool allowErrors)
        {
            TzCommandError errCom = TzCommandError.Ok;

            object currentID = row.PKey.Value;
            object migrationID = row.PKey.Value;

            // Rows whose key is already recorded in IDs are skipped. Otherwise CheckCoincedence
            // searches the target. Exactly one match lets OnUseRow record it. Zero or several
            // matches record nothing and still return Ok.
            if (!IsNewID(currentID) && IDs.Contains(currentID))
            {
                return TzCommandError.Ok;
            }

            DataTable res = null;

            errCom = row.CheckCoincedence(dbm, ref res);

            if (errCom != TzCommandError.Ok) return errCom;

            if(res != null && res.Rows.Count == 1)
            {
                errCom = OnUseRow(currentID, migrationID);
            }
            else
            {
                migrationID = -1;
            }
            return errCom;
        }

        internal override TzCommandError Export()
        {
            // Other export kinds write nothing for this table and report success.
            if (parent.ExportKind == TzExportKind.OldData_All)
            {
                TzCommandError errCom = TzCommandError.Ok;
                if (parent.isClientMigration)
                {
                    dbm.Table = TzTable.RepLanguage;
                    dbm.SelFlt = new TzFilter(typeof(TzRepLanguageFilter)).All;
                    DataTable res;
                    errCom = dbm.dbSelect(out res);
                    if (errCom != TzCommandError.Ok) { return errCom; }

                    //for the current migration, we can determine default culture and lformat 
                    dbm.Table = TzTable.DBInfo;
                    dbm.SelFlt = TzFilter.EmptyFilter | TzDBInfoFilter.DefCultureID | TzDBInfoFilter.DefLFormat;
                    TzDataTable mDt = null;
                    errCom = dbm.dbSelect(out mDt);
                    if (errCom != TzCommandError.Ok)
                    {
                        return errCom;
                    }
                    // Expects DBInfo to return at least one row; only the first row is read.
                    TzDataRow dr = mDt.Rows[0];

                    // First we add the extra row that indicates the new default culture to put
                    TzDataRow toAdd = new TzDataRow(res.NewRow());

                    // Key -1 marks this row as the defaults carrier that Import sends to DBInfo.
                    // Def is set and Description is left empty because the row describes no
                    // language.
                    toAdd[TzRepLanguageFilter.LFormat].Value = dr[TzDBInfoFilter.DefCultureID].Value;
                    toAdd[TzRepLanguageFilter.DefCult].Value = dr[TzDBInfoFilter.DefLFormat].Value;
                    toAdd[TzRepLanguageFilter.Def].Value = true;
                    toAdd[TzRepLanguageFilter.Description].Value = string.Empty;
                    toAdd[TzRepLanguageFilter.ID].Value = -1;
                    toAdd.ExportToDataRow(res, null);
                    res.TableName = "Migration" + res.TableName;
                    DS_OUT.Tables.Add(res);
                }
                else { errCom = base.Export(); }
                return errCom;
            }
            return TzCommandError.Ok;
        }

        internal override TzCommandError PostImport()
        {

            TzCommandError errCom = TzCommandError.Ok;
            // Only runs when defaults are being updated. A source key other than -1 is translated
            // through FindID. migrationID starts at -1, and that is what is stored if FindID
            // writes nothing to it.
            if (parent.isUpdateDefaults)
            {
                if(parent.defRepLanguageFID != -1)
                {
                    int migrationID = -1;
                    parent.FindID(TzTable.RepLanguage, parent.defRepLanguageFID, ref migrationID, true);
                    parent.defRepLanguageFID = migrationID;
                }
                // The translated key, or -1, goes into Art1UPRepLanguageID of the Client row whose
                // ID is parent.clientID.
                dbm.Table = TzTable.Client;
                dbm.DataRow[TzIsDefaultFilter.Art1UPRepLanguageID].Value = parent.defRepLanguageFID;
                dbm.UpdFlt = TzFilter.EmptyFilter | TzIsDefaultFilter.Art1UPRepLanguageID;
                dbm.Criteria.Add(TzIsDefaultFilter.ID, TzSQLOperator.EqualTo, parent.clientID, true);
                errCom = dbm.dbUpdate();
                return errCom;
            }

            return errCom;
        }

    } //class TzRepLanguageManager 
} //namespace JalraRex
