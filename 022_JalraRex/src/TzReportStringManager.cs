/*
 * Imports and exports report strings, which are keyed by client, report, language and name. Import
 * reads the "MigrationReportString" input table row by row: a client id other than -1 is set to
 * the current client, any stored string with the same four key values is deleted, and the row is
 * inserted. For client restore, live-to-test and test-to-live imports the base import then runs.
 * During that import, OnCheckRow discards rows whose report GUID is not among the stored reports,
 * which are loaded once into a cached set. Export limits rows by client and, outside client
 * migration, by report language.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzReportStringManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.ReportString; }
        }

        protected override bool UseClientIDInGetData
        {
            // Returns false during client migration and true otherwise.
            get { return !parent.isClientMigration; }
        }

        internal override void Init()
        {
            base.Init();
            // The client FID is set in this class, which keeps -1 for rows not bound to one
            // client, so the base setting is turned off.
            isSetClientFID = false;
        }

        internal override TzCommandError Import()
        {
            TzCommandError result = TzCommandError.Ok;

            TzDataTable dt = new TzDataTable(TzTable.ReportString, DS_IN.Tables["MigrationReportString"]);

            foreach (TzDataRow row in dt.Rows)
            {
                // A client id of -1 is left unchanged, and any other value becomes the current
                // client; for example 12 becomes parent.clientID.
                if (row[TzReportStringFilter.ClientFID].IntValue != -1)
                {
                    row[TzReportStringFilter.ClientFID].Value = parent.clientID;
                }

                // The shared dbm gets its table and criteria again for every row, because each row
                // runs its own delete and insert.
                dbm.Table = TableEnum;

                // Together these four criteria match the stored string that the incoming row
                // replaces, for example client 7, report G, language 2 and name "Title", so the
                // insert does not add a second copy.
                dbm.Criteria.Add(TzReportStringFilter.ClientFID, TzSQLOperator.Equal, row[TzReportStringFilter.ClientFID].IntValue, true);

                dbm.Criteria.Add(TzReportStringFilter.ReportFID, TzSQLOperator.Equal, row[TzReportStringFilter.ReportFID].GuidValue, true);
                dbm.Criteria.Add(TzReportStringFilter.LanFID, TzSQLOperator.Equal, row[TzReportStringFilter.LanFID].IntValue, true);
                dbm.Criteria.Add(TzReportStringFilter.Name, TzSQLOperator.Equal, row[TzReportStringFilter.Name].StringTrimValue, true);
                dbm.dbDelete();

                if (result != TzCommandError.Ok)
                {
                    return result;
                }

                dbm.DataRow = row;
                // The first insert that fails ends the import, and rows already inserted stay in
                // place.
                result = dbm.dbInsert();
                if (result != TzCommandError.Ok)
                {
                    return result;
                }
            }
            // Other import kinds return here without running the base import.
            if (parent.ImportKind == TzImportKind.ClientRestore
                || parent.ImportKind == TzImportKind.LiveToTest
                || parent.ImportKind == TzImportKind.Test2Live)
            { return base.Import(); }

            return result;
        }

        private HashSet<Guid> reportIds;

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            // The set of report GUIDs is filled on the first call only, from one select on the
            // Report table, and later rows reuse it.
            if (reportIds == null)
            {
                reportIds = new HashSet<Guid>();
                dbm.Table = TzTable.Report;
                dbm.SelFlt = dbm.SelFlt.Empty | TzReportFilter.ReportGUID;
                TzDataTable table;
                TzCommandError res = dbm.dbSelect(out table);
                if (res != TzCommandError.Ok)
                {
                    return res; //Fehler beim Datenbankzugriff
                }
                foreach (TzDataRow dr in table.Rows)
                {
                    reportIds.Add(dr.Guid);
                }
            }

            // A row that points to a report not in the set is rejected with NotFound before any
            // column is changed.
            if (reportIds.Contains(row[TzReportStringFilter.ReportFID].GuidValue) == false)
            {
                return TzCommandError.NotFound;
            }

            if (row[TzReportStringFilter.ClientFID].IntValue != -1)
            {
                row[TzReportStringFilter.ClientFID].Value = parent.clientID;
            }

            // Every checked row is given the parent's report language, whatever language it came
            // with.
            row[TzReportStringFilter.LanFID].Value = parent.reportLanguageID;
            return base.OnCheckRow(row);
        }

        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            // For client 7 the list is {7} outside migration and gets a language filter as well;
            // during client migration it is {7, -1}, with no language filter.
            List<int> cl = new List<int>() { parent.clientID };
            if (parent.isClientMigration)
            { cl.Add(-1); }
            criteria.Add(TzReportStringFilter.ClientFID, TzSQLOperator.In, cl, true);
            if (!parent.isClientMigration)
            {
                criteria.Add(TzReportStringFilter.LanFID, TzSQLOperator.Equal, parent.reportLanguageID, true); 
            }
            // The same client list is also applied to the foreign filter's client column.
            criteria.Add(TzReportStringFrnFilter.ClientFID, TzSQLOperator.In, cl, true);
            return base.PrepareExportCriteria(criteria);
        }

        protected override DataTable OnAfterExport(DataTable dt)
        {
            DataTable result = base.OnAfterExport(dt);
            // The "Migration" prefix is added only during client migration; Import reads its rows
            // from a table named "MigrationReportString".
            if (parent.isClientMigration)
            { result.TableName = "Migration" + result.TableName; }
            return result;
        }

    }
}
