/*
 * Builds DataSets for reports and cleans strings of characters that are not allowed in file or
 * path names. GeReportDSBulider creates the builder and its DataSet, then calls FillBaseDS, which
 * adds the current client row and today's date. When a report collection id is given, it also adds
 * a one-row "Report" table holding the collection caption and the fiscal year name. Each database
 * select that fails ends the call with its error code, so the builder can be left holding a partly
 * filled DataSet.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using RenvaVex;
using IxtaVik;

namespace JalraRex
{
    using static IxtaVik.TzTypesConsts;
    using static IxtaVik.TzTypesSettings;

    public class AutomationHelperEx : AutomationHelper
    {
        /// <summary>
        /// The character class joins the dot with every invalid file-name and path character,
        /// escaped through Regex.Escape; for example "report/v1.pdf" becomes "reportv1pdf".
        /// </summary>
        private static Regex _illegalRegexp = new Regex(string.Format("[{0}]",
                    Regex.Escape(@"." + new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()))));

        /// <summary>
        /// Method which removes illegal characters from string
        /// </summary>
        /// <param name="name">Name of the file, which must be sanitize</param>
        /// <returns></returns>
        public static string RemoveIllegalCharacters(string name)
        {
            // Trim runs after removal, so spaces left at either end once characters are stripped
            // are also cut.
            return _illegalRegexp.Replace(name, "").Trim();
        }

        /// <summary>
        /// Expects builder.DS to exist already. Selects the client whose id equals
        /// netClient.ClientID, with all columns plus the VAT config foreign field.
        /// </summary>
        internal static TzCommandError FillBaseDS(INetClient netClient, TzDSStringBuilder builder)
        {
            TzDBManager dbm = new(netClient) { Table = TzTable.CLIENTS_it };
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | (Enum)TzClientFrnFilter.clntf_vatConfig;
            dbm.Criteria.Add(TzClientFilter.clnt_id, TzSQLOperator.Equal, netClient.ClientID, true);

            TzCommandError err = dbm.dbSelect(out DataTable dt);
            if (err != TzCommandError.TZ_NO_ERROR)
            {
                return err;
            }

            dt.TableName = "CurrentClient";
            builder.DS.Tables.Add(dt);

            // The date is stored as a string in the current culture's short date format, not as a
            // DateTime column.
            DataTable dtDate = new DataTable("Current_Date");
            dtDate.Columns.Add("date", typeof(System.String));
            dtDate.Rows.Add(dtDate.NewRow());

            dtDate.Rows[0]["date"] = DateTime.Now.ToShortDateString();
            builder.DS.Tables.Add(dtDate);
            return TzCommandError.TZ_NO_ERROR;
        }

        internal static TzCommandError GeReportDSBulider(INetClient netClient, int reportCollectionID,
                                                                                out TzReportDSStringBuilder builder)
        {
            builder = new TzReportDSStringBuilder();
            builder.DS = new DataSet();

            // Any error from FillBaseDS is returned to the caller.
            TzCommandError baseErr = FillBaseDS(netClient, builder);
            if (baseErr != TzCommandError.TZ_NO_ERROR)
            {
                return baseErr;
            }

            // -1 means no report collection, so only the client and date tables are built.
            if (reportCollectionID != -1)
            {

                TzDBManager dbm = new TzDBManager(netClient);
                dbm.Table = TzTable.RPCOLLECT_ae;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.Criteria.Add(TzReportCollectionFilter.rpcl_id, TzSQLOperator.Equal, reportCollectionID, true);

                // Rows[0] below expects this select to return at least one row for the collection
                // id.
                TzCommandError cer = dbm.dbSelect(out TzDataTable dt);
                if ((ushort)cer != 0)
                {
                    return cer;
                }

                dbm.Table = TzTable.FISYEAR_ae;
                dbm.SelFlt = dbm.SelFlt.Empty | (Enum)TzFiscalYearFilter.fsyr_yearName;
                dbm.Criteria.Add(TzFiscalYearFilter.fsyr_id, TzSQLOperator.Equal, netClient.FiscalYearID, true);

                // Rows[0] below expects a fiscal year row for netClient.FiscalYearID.
                cer = dbm.dbSelect(out TzDataTable dt1);
                if ((ushort)cer != 0)
                {
                    return cer;
                }

                DataTable dtReport = new DataTable("Report");
                dtReport.Columns.Add("jobName", typeof(System.String));
                dtReport.Columns.Add("fiscalYearName", typeof(System.String));

                DataRow dr = dtReport.NewRow();
                // StringTrimValue gives the caption with surrounding spaces removed.
                dr["jobName"] = dt.Rows[0][(Enum)TzReportCollectionFilter.rpcl_caption].StringTrimValue;
                dr["fiscalYearName"] = dt1.Rows[0][(Enum)TzFiscalYearFilter.fsyr_yearName].StringTrimValue;

                dtReport.Rows.Add(dr);
                builder.DS.Tables.Add(dtReport);
            }

            return TzCommandError.TZ_NO_ERROR;
        }
    }
}
