/*
 * Migrates reports, report bodies, report filters and filter bodies, one manager per table. Export
 * picks rows by report type 59, report language, fiscal year, client and modification date,
 * depending on the export kind. For reports and bodies, a client migration instead takes every row
 * whose client is -1 or the current client. Import remaps foreign keys through parent.FindID in
 * each OnCheckRow. Bodies and filter bodies fail with an error when their parent key is not
 * registered, while filters fall back to a lookup in the target database. For GlobalData imports,
 * each PreImport first deletes target rows matching nearly the same conditions the GlobalData
 * export selects by.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxtaVik;
using Obbenix.Fa;
using System.Data;
using System.Data.Common;

namespace JalraRex
{
    /// <summary>
    /// Keyed by GUID. Import both upserts the exported rows and registers each GUID through
    /// AddElement.
    /// </summary>
    internal class TzReportManager : TzTableManager 
    { 
        internal override TzTable TableEnum { get { return TzTable.Report; } }

        internal override TzCommandError Import()
        {
            TzCommandError errCom = TzCommandError.Ok;
            // Reads the table that the client-migration branch of Export writes under the
            // Migration prefix.
            TzDataTable dt = new TzDataTable(TzTable.Report, DS_IN.Tables["MigrationReport"]);
            if (dt.Rows.Count > 0)
            {
                dbm.Table = TableEnum;
                dbm.SelFlt = TzFilter.EmptyFilter | TzReportFilter.GUID;
                TzDataTable mdt;
                errCom = dbm.dbSelect(out mdt);
                if (errCom != TzCommandError.Ok) { return errCom; }
                // GUIDs already in the target decide, per row, between an update on GUID and an
                // insert.
                var pKeys = new HashSet<Guid>();
                foreach (TzDataRow dr in mdt.Rows)
                {
                    pKeys.Add(dr.Guid);
                }
                foreach (TzDataRow dr in dt.Rows)
                {
                    dbm.DataRow = dr;
                    // A client of -1 is left as is; any other client becomes the target's client.
                    // This matches Export, which takes rows of client -1 and of the current
                    // client.
                    if (dr[TzReportFilter.Client].IntValue != -1)
                    {
                        dr[TzReportFilter.Client].Value = parent.clientID;
                    }
                    // A fiscal year of -1 is kept. Any other is translated, so source year 12
                    // registered as 40 becomes 40. An unregistered year aborts the whole import
                    // with errMigrMandatorReportFiscalYearNA.
                    if (dr[TzReportFilter.FiscalYear].IntValue != -1)
                    {
                        int oldID = dr[TzReportFilter.FiscalYear].IntValue;
                        int newID = -1;
                        if (parent.FindID(TzTable.FiscalYear, oldID, ref newID))
                        {
                            dr[TzReportFilter.FiscalYear].Value = newID;
                        } else
                        {
                            return TzCommandError.errMigrMandatorReportFiscalYearNA;
                        }
                    }
                    if (pKeys.Contains(dr.Guid))
                    {
                        // Updates every column except GUID, matching on GUID.
                        dbm.UpdFlt = new TzFilter(typeof(TzReportFilter)).All ^ TzReportFilter.GUID;
                        dbm.Criteria.Add(TzReportFilter.GUID,
                            TzSQLOperator.EqualTo, dr.Guid, true);
                        errCom = dbm.dbUpdate();
                        if (errCom != TzCommandError.Ok) { return errCom; }
                    }
                    else
                    {
                        errCom = dbm.dbInsertWithID();
                        if (errCom != TzCommandError.Ok) { return errCom; }
                    }
                    // The GUID is passed as both source and target value because the row keeps its
                    // GUID in the target.
                    errCom = AddElement(dr.Guid, dr.Guid);
                    if (errCom != TzCommandError.Ok) { return errCom; }
                }
            }

            // Only these three import kinds continue into the generic base import.
            if ((parent.ImportKind == TzImportKind.OldData_BoatlAndFy) ||
                (parent.ImportKind == TzImportKind.OldData_All) || 
                (parent.ImportKind == TzImportKind.GlobalData))
            {
                return base.Import();
            }
            return TzCommandError.Ok;
        }

        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            // Only report type 59 is accepted; any other type fails the row.
            if (row[TzReportFilter.ReportType].IntValue != 59)
            {
                return TzCommandError.errMigrMandatorReportTypeNotSupported;
            }
            int oldID = row[TzReportFilter.FiscalYear].IntValue;
            int newID= -1;
            // A -1 year short-circuits FindID, so newID stays -1 and -1 is written back. A
            // registered year is replaced by its target ID, and an unregistered one fails the row.
            if (oldID == -1 || parent.FindID(TzTable.FiscalYear, oldID, ref newID))
            {
                row[TzReportFilter.FiscalYear].Value = newID; 
            } else {
                return TzCommandError.errMigrMandatorReportFiscalYearNA; 
            }
            return base.OnCheckRow(row);
        }
        internal override TzCommandError PreImport()
        {
            // For GlobalData, this deletes target reports of type 59 in the current report
            // language and client that were modified after mandalinkDocDate, before base.PreImport
            // runs.
            if (parent.ImportKind == TzImportKind.GlobalData)
            {
                dbm.Table = TzTable.Report;
                dbm.Criteria.Add(TzReportFilter.ReportType, TzSQLOperator.EqualTo, 59, true);
                dbm.Criteria.Add(TzReportFrnFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
                dbm.Criteria.Add(TzReportFilter.Client, TzSQLOperator.EqualTo, parent.clientID, true);
                dbm.Criteria.Add(TzReportFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
                TzCommandError errCom = dbm.dbDelete();
                if (errCom != TzCommandError.Ok) { return errCom; }
            }

            return base.PreImport();
        }
        internal override TzCommandError Export()
        {
            if ((parent.ExportKind == TzExportKind.OldData_BoatlAndFy) ||
                (parent.ExportKind == TzExportKind.OldData_All)||
                (parent.ExportKind == TzExportKind.GlobalData))
            {
                TzCommandError errCom = TzCommandError.Ok;
                // A client migration selects every column of reports whose client is -1 or the
                // current client and adds the table with the Migration prefix that Import reads.
                // Other migrations go through base.Export.
                if (parent.isClientMigration)
                {
                    int[] iValues = { -1, parent.clientID };

                    dbm.Table = TzTable.Report;
                    dbm.SelFlt = new TzFilter(typeof(TzReportFilter)).All;
                    dbm.Criteria.Add(TzReportFilter.Client,TzSQLOperator.InValues,iValues, true);
                    DataTable res;
                    errCom = dbm.dbSelect(out res);
                    if (errCom != TzCommandError.Ok) { return errCom; }
                    res.TableName = "Migration" + res.TableName;
                    DS_OUT.Tables.Add(res);
                }
                else { return base.Export(); }
                return errCom;

            }
            return TzCommandError.Ok;
        }

        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            // Every kind is limited to type 59 in the current report language. BoatlAndFy adds the
            // fiscal year. GlobalData adds the client and a modification date after
            // mandalinkDocDate, the same four conditions PreImport deletes by.
            criteria.Add(TzReportFilter.ReportType, TzSQLOperator.EqualTo, 59, true);
            criteria.Add(TzReportFrnFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
            if (parent.ExportKind == TzExportKind.OldData_BoatlAndFy)
            {
                criteria.Add(TzReportFilter.FiscalYear, TzSQLOperator.EqualTo, parent.fiscalYearID, true);
            }
            if (parent.ExportKind == TzExportKind.GlobalData)
            {
                criteria.Add(TzReportFilter.Client, TzSQLOperator.EqualTo, parent.clientID, true);
                criteria.Add(TzReportFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
            }
            return base.PrepareExportCriteria(criteria);
        }
    } //class TzReportManager

    /// <summary>
    /// Report bodies refer to their report by GUID. Import replaces them per report and report
    /// language.
    /// </summary>
    internal class TzReportBodyManager : TzTableManager
    {
        internal override TzTable TableEnum { get { return TzTable.ReportBody; } }
        internal override TzCommandError Import()
        {
            TzCommandError errCom = TzCommandError.Ok;
            TzDataTable dt = new TzDataTable(TzTable.ReportBody, DS_IN.Tables["MigrationReportBody"]);
            // For each incoming body, target rows with the same report GUID and report language
            // are deleted and the row is then inserted. An empty table goes straight to the
            // import-kind check.
            foreach (TzDataRow dr in dt.Rows)
            {
                dbm.Table = TzTable.ReportBody;
                dbm.Criteria.Add(TzReportBodyFilter.Report, TzSQLOperator.EqualTo, dr[TzReportBodyFilter.Report].GuidValue, true);
                dbm.Criteria.Add(TzReportBodyFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, dr[TzReportBodyFilter.FRN_ReportLanguage].IntValue, true);
                dbm.dbDelete();
                if (errCom != TzCommandError.Ok) { return errCom; }
                dbm.DataRow = dr;
                errCom = dbm.dbInsert();
                if (errCom != TzCommandError.Ok) { return errCom; }
            }
            // As for reports, only these three kinds continue into the base import.
            if ((parent.ImportKind == TzImportKind.OldData_BoatlAndFy) ||
                (parent.ImportKind == TzImportKind.OldData_All) ||
                (parent.ImportKind == TzImportKind.GlobalData))
            {
                return base.Import();
            }
            return errCom;
        }
        internal override TzCommandError PreImport()
        {
            // GlobalData deletes bodies in the current report language whose FRN_ReportType is 59,
            // FRN_Client is the current client and DateModif is after mandalinkDocDate.
            if (parent.ImportKind == TzImportKind.GlobalData)
            {
                dbm.Table = TableEnum;
                dbm.Criteria.Add(TzReportBodyFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
                dbm.Criteria.Add(TzReportBodyFrnFilter.FRN_ReportType, TzSQLOperator.EqualTo, 59, true);
                dbm.Criteria.Add(TzReportBodyFrnFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
                dbm.Criteria.Add(TzReportBodyFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
                TzCommandError errCom = dbm.dbDelete();
                if (errCom != TzCommandError.Ok) { return errCom; }
            }
            return base.PreImport();
        }
        internal override TzCommandError OnCheckRow(TzDataRow row)
        {    
            Guid oldReport = row[TzReportBodyFilter.Report].GuidValue;
            Guid newReport = Guid.Empty;        
            // The report GUID must be registered for TzTable.Report, otherwise the row fails.
            if (parent.FindID(TzTable.Report, oldReport, ref newReport))
            {
                row[TzReportBodyFilter.Report].Value = newReport;
            }
            else
            {
                return TzCommandError.errMigrMandadorReportBodyReportNA;
            }

            // The report language is forced to the current one, whatever the source row held.
            row[TzReportBodyFilter.FRN_ReportLanguage].Value = parent.reportLanguageID;
            
            return base.OnCheckRow(row);
        }

        internal override TzCommandError Export()
        {

            if ((parent.ExportKind == TzExportKind.OldData_BoatlAndFy) ||
                (parent.ExportKind == TzExportKind.OldData_All) ||
                (parent.ExportKind == TzExportKind.GlobalData))
            {
                TzCommandError errCom = TzCommandError.Ok;
                // A client migration selects bodies whose FRN_Client is -1 or the current client,
                // the same pair used for reports.
                if (parent.isClientMigration)
                {
                    int[] iValues = { -1, parent.clientID };

                    dbm.Table = TzTable.ReportBody;
                    dbm.SelFlt = new TzFilter(typeof(TzReportBodyFilter)).All;
                    dbm.Criteria.Add(TzReportBodyFrnFilter.FRN_Client,TzSQLOperator.InValues,iValues, true);
                    DataTable res;
                    errCom = dbm.dbSelect(out res);
                    if (errCom != TzCommandError.Ok) { return errCom; }
                    res.TableName = "Migration" + res.TableName;
                    DS_OUT.Tables.Add(res);
                }
                else { return base.Export(); }                
            }
            // Also reached after a successful client-migration select, whose table has already
            // been added to DS_OUT.
            return TzCommandError.Ok;
        }
        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            // Follows the same pattern as the report criteria, but the fiscal year and client are
            // read through the FRN columns.
            criteria.Add(TzReportBodyFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
            criteria.Add(TzReportBodyFrnFilter.FRN_ReportType, TzSQLOperator.EqualTo, 59, true);
            if (parent.ExportKind == TzExportKind.OldData_BoatlAndFy)
            {
                criteria.Add(TzReportBodyFrnFilter.FiscalYear, TzSQLOperator.EqualTo, parent.fiscalYearID, true);
            }
            if (parent.ExportKind == TzExportKind.GlobalData)
            {
                criteria.Add(TzReportBodyFrnFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
                criteria.Add(TzReportBodyFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
            }

            return base.PrepareExportCriteria(criteria);
        }
    } //class TzReportBodyManager

    /// <summary>
    /// Besides remapping the report a filter belongs to, checking a type-59 filter can add a row
    /// for TzReportFilterBodyManager.
    /// </summary>
    internal class TzReportFilterManager : TzTableManager { 
        internal override TzTable TableEnum { get { return TzTable.ReportFilter; } }
        internal override void Init()
        {
            base.Init();
            // Set after base.Init, so the base setup cannot reset it.
            bulkInsert = true;
        }
        internal override TzCommandError Import()
        {
            // Filters have no import loop of their own: these three kinds go to the base import
            // and others do nothing.
            if ((parent.ImportKind == TzImportKind.OldData_BoatlAndFy) ||
                (parent.ImportKind == TzImportKind.OldData_All)||
                (parent.ImportKind == TzImportKind.GlobalData))
            {
                return base.Import();
            }
            return TzCommandError.Ok;
        }
        internal override TzCommandError PreImport()
        {
            // GlobalData deletes target filters in the current report language with FRN_ReportType
            // 59, the current client and DateModif after mandalinkDocDate.
            if (parent.ImportKind == TzImportKind.GlobalData)
            {
                dbm.Table = TableEnum;
                dbm.Criteria.Add(TzReportFilterFrnFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
                dbm.Criteria.Add(TzReportFilterFrnFilter.FRN_ReportType, TzSQLOperator.EqualTo, 59, true);
                dbm.Criteria.Add(TzReportFilterFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
                dbm.Criteria.Add(TzReportFilterFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
                TzCommandError errCom = dbm.dbDelete();
                if (errCom != TzCommandError.Ok) { return errCom; }
            }

            return base.PreImport();
        }
        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            Guid oldReport = row[TzReportFilterFilter.Report].GuidValue;
            Guid newReport = Guid.Empty;
            TzDataRow repRow = null;
            // A report registered in this migration is remapped, and its row is found through
            // parent.FindRow. Otherwise the report is looked up in the target by its unchanged
            // GUID, and the filter fails only if that lookup finds nothing.
            if (parent.FindID(TzTable.Report, oldReport, ref newReport))
            {
                row[TzReportFilterFilter.Report].Value = newReport;
                repRow = parent.FindRow(TzTable.Report, TzReportFilter.GUID, newReport, false);
            }
            else
            {
                // In this fallback the row's report column keeps the source GUID, since the report
                // exists in the target under that same GUID.
                dbm.Table = TzTable.Report;
                dbm.SelFlt = new TzFilter(typeof(TzReportFilter)).All;
                dbm.Criteria.Add(TzReportFilter.GUID, TzSQLOperator.EqualTo, oldReport, true);
                TzDataTable dt;
                var res = dbm.dbSelect(out dt);
                if (res != TzCommandError.Ok) { return res; }
                if (dt.Rows.Count > 0)
                {
                    repRow = dt.Rows[0];
                } else
                {
                    return TzCommandError.errMigrMandadorReportFilterReportNA;
                }
            }

            // Filters of type-59 reports are marked as text selects.
            if (repRow[TzReportFilter.ReportType].IntValue == 59)
            {
                row[TzReportFilterFilter.IsTextSelect].Value = true;
                // A filter that has a report language and a fiscal year other than -1 gets a
                // filter-body row built here. That row holds the source fiscal year, the language
                // and this filter's GUID. TzReportFilterBodyManager.OnCheckRow maps the filter
                // GUID and fiscal year to target keys when it checks that row.
                if (!row[TzReportFilterFrnFilter.FRN_ReportLanguage].IsDefValue
                        && row[TzReportFilterFrnFilter.FiscalYear].IntValue != -1)
                {
                    var repfBodyMan = parent.GetManager(TzTable.ReportFilterBody) as TzTableManager;
                    var repfBodyDr = new TzReportFilterBodyDataRow();
                    repfBodyDr[TzReportFilterBodyFilter.FilterValueLink].Value = row[TzReportFilterFrnFilter.FiscalYear].Value;
                    repfBodyDr[TzReportFilterBodyFilter.FRN_ReportLanguage].Value = row[TzReportFilterFrnFilter.FRN_ReportLanguage].Value;
                    repfBodyDr[TzReportFilterBodyFilter.Filter].Value = row[TzReportFilterFilter.GUID].Value;
                    // If the filter-body manager has no table yet, the row is added to DS_IN as a
                    // new table; otherwise it is appended to the manager's table.
                    if (repfBodyMan.dt == null)
                    {
                        DS_IN.Tables.Add(repfBodyDr.ExportToDataTable());
                    } else
                    {
                        repfBodyDr.ExportToDataRow(repfBodyMan.dt, null);
                    }
                }
            }

            return base.OnCheckRow(row);
        }

        internal override TzCommandError Export()
        {
            if ((parent.ExportKind == TzExportKind.OldData_BoatlAndFy) ||
                (parent.ExportKind == TzExportKind.OldData_All) ||
                (parent.ExportKind == TzExportKind.GlobalData))
            {
                return base.Export();
            }
            return TzCommandError.Ok;
        }
        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            // OldData_All limits to the client, BoatlAndFy to the fiscal year, and GlobalData to
            // the client plus changes after mandalinkDocDate. Every kind then adds the report
            // language and the types from GetExportableFitlerTypes.
            if (parent.ExportKind == TzExportKind.OldData_All)
            {
                criteria.Add(TzReportFilterFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
            }
            if (parent.ExportKind == TzExportKind.OldData_BoatlAndFy)
            {
                criteria.Add(TzReportFilterFrnFilter.FiscalYear, TzSQLOperator.EqualTo, parent.fiscalYearID, true);
            }
            if (parent.ExportKind == TzExportKind.GlobalData)
            {
                criteria.Add(TzReportFilterFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
                criteria.Add(TzReportFilterFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
            }
            criteria.Add(TzReportFilterFrnFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
            criteria.Add(TzReportFilterFrnFilter.FRN_ReportType, TzSQLOperator.InValues, TzReportUtils.GetExportableFitlerTypes(), true);

            return base.PrepareExportCriteria(criteria);
        }

    } //class TzReportFilterManager

    /// <summary>
    /// Filter bodies refer to a filter by GUID and hold a fiscal year ID in FilterValueLink.
    /// </summary>
    internal class TzReportFilterBodyManager : TzTableManager {
        internal override TzTable TableEnum { get { return TzTable.ReportFilterBody; } }
        internal override void Init()
        {
            base.Init();
            // As for filters, bulk insert is switched on after base.Init.
            bulkInsert = true;
        }
        internal override TzCommandError Import()
        {
            if ((parent.ImportKind == TzImportKind.OldData_BoatlAndFy) ||
                (parent.ImportKind == TzImportKind.OldData_All) ||
                (parent.ImportKind == TzImportKind.GlobalData))
            {
                return base.Import();
            }
            return TzCommandError.Ok;
        }
        internal override TzCommandError PreImport()
        {
            // GlobalData deletes filter bodies in the current report language with FRN_ReportType
            // 59, the current client and DateModif after mandalinkDocDate.
            if (parent.ImportKind == TzImportKind.GlobalData)
            {
                dbm.Table = TableEnum;
                dbm.Criteria.Add(TzReportFilterBodyFrnFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
                dbm.Criteria.Add(TzReportFilterBodyFrnFilter.FRN_ReportType, TzSQLOperator.EqualTo, 59, true);
                dbm.Criteria.Add(TzReportFilterBodyFrnFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
                dbm.Criteria.Add(TzReportFilterBodyFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
                TzCommandError errCom = dbm.dbDelete();
                if (errCom != TzCommandError.Ok) { return errCom; }
            }
            return base.PreImport();
        }
        internal override TzCommandError OnCheckRow(TzDataRow row)
        {
            Guid oldRepFilter = row[TzReportFilterBodyFilter.Filter].GuidValue;
            Guid newRepFilter = Guid.Empty;

            // The filter GUID is checked first; if it is not registered for TzTable.ReportFilter,
            // the row fails with errMigrMandadorReportFilterReportNA.
            if (parent.FindID(TzTable.ReportFilter, oldRepFilter, ref newRepFilter))
            {
                row[TzReportFilterBodyFilter.Filter].Value = newRepFilter;
            }
            else
            {
                return TzCommandError.errMigrMandadorReportFilterReportNA;
            }

            int oldValue = row[TzReportFilterBodyFilter.FilterValueLink].IntValue;
            int newValue = -1;

            // FilterValueLink is translated as a fiscal year ID, so source year 12 registered as
            // 40 is stored as 40. An unregistered year fails the row.
            if(parent.FindID(TzTable.FiscalYear, oldValue, ref newValue))
            {
                row[TzReportFilterBodyFilter.FilterValueLink].Value = newValue;
            }
            else
            {
                return TzCommandError.errMigrMandadorRepFilterBdFYNA;
            }

            return base.OnCheckRow(row);
        }
        internal override TzCommandError Export()
        {
            if ((parent.ExportKind == TzExportKind.OldData_BoatlAndFy) ||
                (parent.ExportKind == TzExportKind.OldData_All) ||
                (parent.ExportKind == TzExportKind.GlobalData))
            {
                return base.Export();
            }
            return TzCommandError.Ok;
        }
        internal override TzCommandError PrepareExportCriteria(TzCriteria criteria)
        {
            if (parent.ExportKind == TzExportKind.OldData_All)
            {
                criteria.Add(TzReportFilterBodyFrnFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
            }
            if (parent.ExportKind == TzExportKind.OldData_BoatlAndFy)
            {
                // FilterValueLink holds the fiscal year ID, so BoatlAndFy compares it directly
                // with parent.fiscalYearID.
                criteria.Add(TzReportFilterBodyFilter.FilterValueLink, TzSQLOperator.EqualTo, parent.fiscalYearID, true);
            }
            if (parent.ExportKind == TzExportKind.GlobalData)
            {
                criteria.Add(TzReportFilterBodyFrnFilter.FRN_Client, TzSQLOperator.EqualTo, parent.clientID, true);
                criteria.Add(TzReportFilterBodyFrnFilter.DateModif, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
            }
            // Every kind is limited to the current report language and the types from
            // GetExportableFitlerTypes.
            criteria.Add(TzReportFilterBodyFrnFilter.FRN_ReportLanguage, TzSQLOperator.EqualTo, parent.reportLanguageID, true);
            criteria.Add(TzReportFilterBodyFrnFilter.FRN_ReportType, TzSQLOperator.InValues, TzReportUtils.GetExportableFitlerTypes(), true);

            return base.PrepareExportCriteria(criteria);
        }
    } //class TzReportFilterBodyManager 

} //namespace JalraRex
