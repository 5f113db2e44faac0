/*
 * Loads report metadata for one database. GetReportData points the client's SQL helper at this
 * database if it is not already there. It then runs three selects through that helper's shared
 * DBM: all report languages, the reports of every type except All and Empty with supplier and
 * customer equal to -1, and the database charset info. Reports with a blank file path are dropped,
 * and a language row built from the charset is put first in the language list. SetRepLanguage
 * narrows that list, so it depends on GetReportData having filled it.
 */
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    public class ObbenixDBObject
    {
        /// <summary>
        /// Integer values of every TzReportType except All and Empty, computed once per type load;
        /// used as the IN list of the report-type criterion in GetReportData.
        /// </summary>
        private static int[] _reportTypes = System.Enum.GetValues(typeof(IxtaVik.TzReportType)).Cast<IxtaVik.TzReportType>().Except(new IxtaVik.TzReportType[] { IxtaVik.TzReportType.All, IxtaVik.TzReportType.Empty }).Select((e) => (int)e).ToArray();
        public IxtaVik.ObbenixDB DB { get; }
        public string ID => DB.ID;
        /// <summary>
        /// Null until GetReportData gets past its second select; after a full run, index 0 holds
        /// the row built from the database charset.
        /// </summary>
        public System.Collections.Generic.List<IxtaVik.TzDataRow> reportLanguages { get; private set; }

        public System.Collections.Generic.List<IxtaVik.TzDataRow> reports { get; private set; }

        public ObbenixDBObject(IxtaVik.ObbenixDB db)
        {
            DB = db;
        }

        public IxtaVik.TzCommandError GetReportData(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError err;
            TzSQLHelper sqlHelper = TZ_CI.sqlHelper;
            // The helper is re-initialised for this database only when its current DBID differs,
            // compared with EqualNoCase; otherwise its existing DBM is reused as is.
            if (!IxtaVik.TzIxtaVikHelper.EqualNoCase(sqlHelper.DBID, ID, false))
            {
                err = sqlHelper.InitSQL(DB, null, true, false, false, false, true);
                if (err != IxtaVik.TzCommandError.None)
                {
                    return err;
                }
            }

            // DBM is shared state. Each select below first resets Table and its filters, so those
            // assignments must come before their dbSelect.
            IxtaVik.TzDBManager DBM = sqlHelper.DBM;
            DBM.Table = IxtaVik.TzTable.ReportLanguage;
            DBM.SelFlt = DBM.SelFlt.All;
            err = DBM.dbSelect(out IxtaVik.TzDataTable dataTable);
            if (err != IxtaVik.TzCommandError.None)
            {
                return err;
            }

            DBM.Table = IxtaVik.TzTable.Report;
            // Only the Enabled and ReportType columns, plus the joined email, file-path and fax
            // file columns, are selected.
            DBM.SelFlt = DBM.SelFlt.Empty | IxtaVik.TzReportFilter.Enabled | IxtaVik.TzReportFilter.ReportType;
            DBM.FrnFlt = DBM.FrnFlt.Empty | IxtaVik.TzReportFrnFilter.EmailFile | IxtaVik.TzReportFrnFilter.FilePath | IxtaVik.TzReportFrnFilter.FaxFile;

            // Restricts reports to the cached type list, and to supplier and customer both equal
            // to -1.
            DBM.Criteria.Add(IxtaVik.TzReportFilter.ReportType, IxtaVik.TzSQLOperator.In, _reportTypes, true);
            DBM.Criteria.Add(IxtaVik.TzReportFilter.Supplier, IxtaVik.TzSQLOperator.Equal, -1, true);
            DBM.Criteria.Add(IxtaVik.TzReportFilter.Customer, IxtaVik.TzSQLOperator.Equal, -1, true);

            IxtaVik.TzDataTable otherDataTable;
            err = DBM.dbSelect(out otherDataTable);
            if (err != IxtaVik.TzCommandError.None)
            {
                return err;
            }

            // Both lists are set only once both selects have succeeded. A later DBInfo failure
            // leaves them set, but without the charset row.
            reportLanguages = dataTable.Rows.Select((r) => r).ToList();
            // Rows whose trimmed FilePath is null, empty or whitespace are dropped.
            reports = otherDataTable.Rows.Where((r) => !string.IsNullOrWhiteSpace(r[TzReportFrnFilter.FilePath].StringTrimValue)).Select((r) => r).ToList();

            DBM.Table = IxtaVik.TzTable.DBInfo;
            DBM.SelFlt = DBM.SelFlt.Empty | IxtaVik.TzDBInfoFilter.db_charset | IxtaVik.TzDBInfoFilter.db_charset_desc;
            err = DBM.dbSelect(out IxtaVik.TzDataTable table);
            if (err != IxtaVik.TzCommandError.None)
            {
                return err;
            }

            IxtaVik.TzDataRow row = new IxtaVik.TzDataRow(IxtaVik.TzTable.ReportLanguage);
            // Only the first DBInfo row is read. Its charset code and description become the
            // rep_code and rep_langname of a new ReportLanguage row.
            row[TzRepLanguageFilter.rep_code].Value = table.Rows[0][TzDBInfoFilter.db_charset].Value;
            row[TzRepLanguageFilter.rep_langname].Value = table.Rows[0][TzDBInfoFilter.db_charset_desc].Value;
            // Inserted at index 0 so the database's own charset comes before the stored languages.
            reportLanguages.Insert(0, row);
            // err is None here, because every failure returned earlier.
            return err;
        }

        public void SetRepLanguage(string repLanguageName)
        {
            // Keeps only rows whose trimmed rep_name equals the argument under ordinal ==. Each
            // call narrows the current list further, and only another GetReportData restores the
            // full list.
            reportLanguages = reportLanguages.Where((r) => r[IxtaVik.TzRepLanguageFilter.rep_name].StringTrimValue == repLanguageName).ToList();
        }

        public override string ToString()
        {
            return DB.ToString();
        }
    }
}
