using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Linq;
using System.Text.RegularExpressions;

using IxtaVik;
using IxtaVik.Shared.Helpers;

namespace JalraRex
{
    /// <summary>
    /// Provides methods to commit any transactions to TZ-Server or CI-Server
    /// </summary>
    public class SQLTransaction
    {
        #region constants

        internal const int amountTrancate = 2;
        internal const int exchangeTrancate = 6;
        internal const int balanceCFstringID = 35068;
        internal const int postingsStringID = 520069;
        internal const int hiddenStringID = 520096;

        #endregion constants

        /// <summary>
        /// Returns bool if the current FY of the provided <paramref name="TZ_CI"/> supports the new ESR payment method
        /// </summary>
        internal static TzCommandError IsEsrSupported(TzNetClient TZ_CI, out bool isSupported)
        {
            return IsEsrSupported(TZ_CI, TZ_CI.FiscalYearID, out isSupported);
        }

        /// <summary>
        /// Returns bool if the FY <paramref name="fiscalYearId"/> supports the new ESR payment method
        /// </summary>
        internal static TzCommandError IsEsrSupported(TzNetClient TZ_CI, int fiscalYearId, out bool isSupported)
        {
            // Fiscal year -1 means none/all and is always treated as supporting ESR, with no
            // database lookup.
            if(fiscalYearId == -1)
            {
                isSupported = true;
                return TzCommandError.NOERROR;
            }

            // Stays false when the date lookup fails, so callers see false together with the
            // returned error.
            isSupported = false;
            DateTime dateFrom = DateTime.MinValue;
            DateTime dateUntil = DateTime.MaxValue;
            TzCommandError err = GetDates(TZ_CI, ref dateFrom, ref dateUntil, fiscalYearId);

            if(err != TzCommandError.NOERROR)
                return err;

            isSupported = PaymentTypeHelper.IsEsrPaymethodSupported(dateFrom);
            return err;
        }

        /// <summary>
        /// Select dates of the current FY of the current client using TZConnectionInfo
        /// </summary>
        /// <param name="TZ_CI">TZConnectionInfo</param>
        /// <param name="dateFrom">FY from</param>
        /// <param name="dateUntil">FY until</param>
        internal static TzCommandError GetDates(INetClient TZ_CI, ref DateTime dateFrom, ref DateTime dateUntil)
        {
            return GetDates(TZ_CI, ref dateFrom, ref dateUntil, TZ_CI.FiscalYearID);
        }

        /// <summary>
        /// Select FY dates of the selected FY of the current client using TZConnectionInfo
        /// </summary>
        /// <param name="TZ_CI">TZConnectionInfo</param>
        /// <param name="dateFrom">FY from</param>
        /// <param name="dateUntil">FY until</param>
        /// <param name="intFYID">FY id</param>
        internal static TzCommandError GetDates(INetClient TZ_CI, ref DateTime dateFrom, ref DateTime dateUntil, int intFYID)
        {
            DateTime docDatesFrom = DateTime.MinValue;
            DateTime docDatesUntil = DateTime.MinValue;
            // Document dates are read but thrown away here; only the FY from/until dates reach the
            // caller.
            return GetDates(TZ_CI, ref dateFrom, ref dateUntil, ref docDatesFrom, ref docDatesUntil, intFYID);
        }

        /// <summary>
        /// Select DocumentDates of the current FY of the current client using TZConnectionInfo
        /// </summary>
        /// <param name="TZ_CI">TZConnectionInfo</param>
        /// <param name="docdateFrom">FY's documentdateFrom</param>
        /// <param name="docdateUntil">FY's documentdateUntil</param>
        internal static TzCommandError GetDocDates(INetClient TZ_CI, ref DateTime docdateFrom, ref DateTime docdateUntil)
        {
            return GetDocDates(TZ_CI, ref docdateFrom, ref docdateUntil, TZ_CI.FiscalYearID);
        }

        /// <summary>
        /// Select DocumentDates of the selected FY of the current client using TZConnectionInfo
        /// </summary>
        /// <param name="TZ_CI">TZConnectionInfo</param>
        /// <param name="docdateFrom">FY's documentdateFrom</param>
        /// <param name="docdateUntil">FY's documentdateUntil</param>
        /// <param name="intFYID">FY id</param>
        internal static TzCommandError GetDocDates(INetClient TZ_CI, ref DateTime docdateFrom, ref DateTime docdateUntil, int intFYID)
        {
            DateTime dtvalDateFrom = DateTime.MinValue;
            DateTime dtvalDateUntil = DateTime.MinValue;
            // Booking dates are read but thrown away here; only the document dates reach the
            // caller.
            return GetDates(TZ_CI, ref dtvalDateFrom, ref dtvalDateUntil, ref docdateFrom, ref docdateUntil, intFYID);
        }

        /// <summary>
        /// Select dates and docdates of the selected FY of the current client using TZConnectionInfo
        /// </summary>
        /// <param name="TZ_CI">TZConnectionInfo</param>
        /// <param name="dateFrom">FY from</param>
        /// <param name="dateUntil">FY until</param>
        /// <param name="docdateFrom">FY docdatefrom</param>
        /// <param name="docdateUntil">FY docdateuntil</param>
        /// <param name="intFYID">FY id</param>
        internal static TzCommandError GetDates(INetClient TZ_CI, ref DateTime dateFrom, ref DateTime dateUntil, ref DateTime docdateFrom, ref DateTime docdateUntil, int intFYID)
        {
            TzCommandError teErr = TzCommandError.OBBENIX_ERROR;

            // use current if set to none/all
            if(intFYID == -1)
            {
                return TzCommandError.NOERROR;
            }

            // Get FY description from db
            TzDBManager dbMgr = new TzDBManager(TZ_CI, TzTable.FISCALYEAR);
            dbMgr.SelFlt |= TzFiscalYearFilter.DateFrom;
            dbMgr.SelFlt |= TzFiscalYearFilter.DateUntil;
            dbMgr.SelFlt |= TzFiscalYearFilter.DocDateFrom;
            dbMgr.SelFlt |= TzFiscalYearFilter.DocDateUntil;
            dbMgr.Criteria.Add(TzFiscalYearFilter.Id, TzSQLOperator.EQUAL, intFYID, true);

            TzDataTable dt = null;
            teErr = dbMgr.dbSelect(out dt);

            if(teErr != TzCommandError.NOERROR)
            {
                return teErr;
            }

            // An unknown fiscal year id gives FISCALYEAR_NOT_EXIST and leaves the ref dates
            // untouched.
            if(dt.Rows.Count == 0)
            {
                return TzCommandError.FISCALYEAR_NOT_EXIST;
            }

            // read dates
            dateFrom = dt.Rows[0][TzFiscalYearFilter.DateFrom].DateValue;
            dateUntil = dt.Rows[0][TzFiscalYearFilter.DateUntil].DateValue;
            docdateFrom = dt.Rows[0][TzFiscalYearFilter.DocDateFrom].DateValue;
            docdateUntil = dt.Rows[0][TzFiscalYearFilter.DocDateUntil].DateValue;
            return TzCommandError.NOERROR;
        }

        /// <summary>Check if the list in the given DataTable exists in the database.</summary>
        internal static TzCommandError CheckIfEntitiesExists(INetClient TZ_CI, DataTable dtIn)
        {
            // An empty input table counts as existing and no query is sent.
            if(dtIn.Rows.Count == 0)
                return TzCommandError.NOERROR;

            TzDataTable tzDataTable = new TzDataTable(dtIn);

            TzTableInfo thisTableInfo = tzDataTable.TableInfo;

            TzDBManager tzDbMgr = new TzDBManager(TZ_CI, false, null);

            tzDbMgr.Table = thisTableInfo.Table;

            tzDbMgr.SelFlt |= thisTableInfo.IDColumn;

            // Every ID in dtIn goes into a single IN clause built from the input table's own ID
            // column.
            tzDbMgr.Criteria.Add(
                thisTableInfo.IDColumn,
                TzSQLOperator.IN,
                TableColumnToArray(dtIn, thisTableInfo.IDColumn),
                true
                                );

            // For client-scoped tables, matches are limited to the connection's client, so IDs
            // belonging to other clients do not count.
            if(thisTableInfo.enumClientFID != null)
            {
                tzDbMgr.Criteria.Add(
                    thisTableInfo.enumClientFID,
                    TzSQLOperator.EQUAL,
                    TZ_CI.ClientID,
                    true
                                    );
            }

            TzCommandError err = tzDbMgr.dbSelect(out DataTable dtOut);

            if(err != TzCommandError.NOERROR)
                return err;

            // DATA_NOT_EXIST is returned when any of the distinct IDs has no match.
            if(dtOut.Rows.Count < TableColumnToArray(dtIn, thisTableInfo.IDColumn).Cast<object>().Distinct().Count())
                return TzCommandError.DATA_NOT_EXIST;

            return TzCommandError.NOERROR;
        }

        /// <summary>
        /// used to get a DataTable from a binary File requested from Datastore
        /// </summary>
        /// <param name="btBody">byte-array containing the "file-stream"</param>
        /// <param name="strTableName">name of the requested table</param>
        /// <param name="dtDataTable">requested DataTable</param>
        internal static TzCommandError GetTableFromBytes(byte[] btBody, string strTableName, ref DataTable dtDataTable)
        {
            using(MemoryStream msTableContent = new MemoryStream(btBody))
            {
                using(DataSet dsContent = new DataSet())
                {
                    try
                    {
                        using(StreamReader streamReader = new StreamReader(msTableContent))
                        {
                            string xml = streamReader.ReadToEnd();
                            // Remove offset
                            // <SyncServer_DocumentDateFrom>2018-09-01+02:00</SyncServer_DocumentDateFrom>
                            xml = Regex.Replace(xml, @"(\>\d{4}\-\d{2}\-\d{2})(T\d{2}\:\d{2}\:\d{2})(\+\d{2}\:\d{2})(\<)", @"$1$4");
                            using(StringReader stringReader = new StringReader(xml))
                            {
                                dsContent.ReadXml(stringReader, XmlReadMode.Auto);
                            }
                        }

                        if(dsContent.Tables.Contains(strTableName) == false)
                        {
                            return TzCommandError.INPUT_TABLE_INVALID;
                        }

                        dtDataTable = dsContent.Tables[strTableName];
                        // Removing the table from the DataSet lets it survive the disposal of
                        // dsContent and be handed to the caller.
                        dsContent.Tables.Remove(dtDataTable);
                    }
                    catch
                    {
                        return TzCommandError.OBBENIX_ERROR;
                    }
                }
            }

            return TzCommandError.NOERROR;
        }

        /// <summary>
        /// rowsCount -1 skips the row checks. Any other value requires exactly that many rows, and
        /// zero rows always fails. Each parameter needs a column of exactly that type, and a length
        /// above 0 caps string lengths, with null treated as empty.
        /// </summary>
        internal static TzCommandError CheckInputValues(DataSet ds, string tableName, int rowsCount, params TzParameter[] parameters)
        {
            if(ds == null)
            {
                return TzCommandError.OBBENIX_ERROR;
            }

            DataTable table = ds.Tables[tableName];

            if(table == null)
            {
                return ErrorHelper.InvalidInputTableName(tableName, true);
            }

            if(rowsCount != -1 && table.Rows.Count == 0)
            {
                return ErrorHelper.InvalidInputRowsCount(table, rowsCount, true);
            }

            if(rowsCount != -1 && table.Rows.Count != rowsCount)
            {
                return ErrorHelper.InvalidInputRowsCount(table, rowsCount, true);
            }

            foreach(TzParameter parameter in parameters)
            {
                if(!table.Columns.Contains(parameter.name))
                {
                    return ErrorHelper.InvalidInputFieldName(table, parameter.name, true);
                }

                DataColumn column = table.Columns[parameter.name];
                if(column.DataType != parameter.type)
                {
                    return ErrorHelper.InvalidInputFieldType(table, parameter.name, parameter.type, true);
                }

                if(parameter.type == typeof(string))
                {
                    foreach(DataRow row in table.Rows)
                    {
                        string s = string.Empty;
                        if(!row.IsNull(column))
                            s = (string)row[column];
                        if(parameter.length > 0 && s.Length > parameter.length)
                        {
                            return ErrorHelper.InvalidInputFieldLength(table, s, parameter.name, 0, parameter.length, s.Length, true);
                        }
                    }
                }
            }

            return TzCommandError.NOERROR;
        }

        ///<summary>
        ///this method should be used to check the Validity of SQL-Input
        ///as if additional fields in the user-appcode exist, 
        ///there is no possibility to match them in the stored procedures
        ///</summary>
        internal static TzCommandError CheckOnInputValues(DataSet ds_in, string strTableName, int intRecordsNumber, params object[] fields)
        {
            return CheckOnInputValues(required: true, ds_in, strTableName, intRecordsNumber, fields);
        }

        internal static TzCommandError CheckOnOptionalInputValues(DataSet ds_in, string strTableName, int intRecordsNumber, params object[] fields)
        {
            return CheckOnInputValues(required: false, ds_in, strTableName, intRecordsNumber, fields);
        }

        /// <summary>
        /// fields is a flat list of name/type pairs. For a string type that matches, the pair is
        /// followed by a max length and an optional int min length. For example, "Name",
        /// "System.String", 50, 1 accepts lengths from 1 to 50. A negative max skips the length
        /// check. required is passed on to every ErrorHelper call.
        /// </summary>
        private static TzCommandError CheckOnInputValues(bool required, DataSet ds_in, string strTableName, int intRecordsNumber, params object[] fields)
        {
            if(ds_in == null)
            {
                throw new ArgumentNullException(nameof(ds_in));
            }

            DataTable dt_in = ds_in.Tables[strTableName];

            if(dt_in == null)
            {
                return ErrorHelper.InvalidInputTableName(strTableName, required);
            }

            if(intRecordsNumber != -1 && dt_in.Rows.Count != intRecordsNumber)
            {
                return ErrorHelper.InvalidInputRowsCount(dt_in, intRecordsNumber, required);
            }

            for(int i = 0; i < fields.Length; i += 2)
            {
                string fieldName = (string)fields[i];

                if(dt_in.Columns.Contains(fieldName) == false)
                {
                    return ErrorHelper.InvalidInputFieldName(dt_in, fieldName, required);
                }

                // The type is given by name and resolved with Type.GetType, so it must be a name
                // Type.GetType can resolve, such as "System.String".
                Type formalType = Type.GetType(fields[i + 1].ToString());

                if(dt_in.Columns[fieldName].DataType == formalType)
                {
                    if(formalType == typeof(string))
                    {
                        int iMaxLength = Convert.ToInt32(fields[i + 2]);
                        int iMinLength = 0;
                        bool has_more_parameters = false;

                        // The min length is taken only when the next field is an int. A following
                        // field name is a string, so it is never mistaken for a min length.
                        if(fields.Length >= i + 4 && fields[i + 3].GetType() == typeof(int))
                        {
                            iMinLength = Convert.ToInt32(fields[i + 3]);
                            has_more_parameters = true;
                        }

                        if(iMaxLength >= 0)
                        {
                            for(int j = 0; j < dt_in.Rows.Count; j++)
                            {
                                string s = string.Empty;
                                if(!dt_in.Rows[j].IsNull(fieldName))
                                    s = (string)dt_in.Rows[j][fieldName];
                                if((s.Length > iMaxLength) || (s.Length < iMinLength))
                                {
                                    return ErrorHelper.InvalidInputFieldLength(dt_in, s, fieldName, iMinLength, iMaxLength, s.Length, required);
                                }
                            }
                        }
                        // Together with the loop's += 2, this skips the max length and, when
                        // present, the min length, so the next pass lands on the next field name.
                        i++;
                        if(has_more_parameters)
                        {
                            i++;
                        }
                    }
                }
                else
                {
                    return ErrorHelper.InvalidInputFieldType(dt_in, fieldName, formalType, required);
                }
            }

            return TzCommandError.NOERROR;
        }

        /// <summary>
        /// Find the row number containing the specific string in the defined field
        /// </summary>
        internal static int FindRowByFieldNameAndValue(DataTable dt, string strField, object obj)
        {
            // Returns -1 when nothing matches, when either argument is null, or when a lookup
            // throws, for example on an unknown column. Matching uses object.Equals, so the types
            // must agree: int 5 does not equal long 5.
            if((dt != null) && (strField != null))
            {
                try
                {
                    for(int i = 0; i < dt.Rows.Count; i++)
                    {
                        if(dt.Rows[i][strField].Equals(obj))
                        {
                            return i;
                        }
                    }
                }
                catch
                {
                    // to ensure functionality, the the function could fail although input-parameters
                    // were checked and passed to function
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns all rows from DataTable given into a Comma-Seperated-List 
        /// </summary>
        internal static string TableRowsToList(DataTable dt, string strRowName)
        {
            if((dt == null) || (strRowName.Length == 0))
            {
                return "";
            }
            string strResult = "";
            for(int i = 0; i < dt.Rows.Count; i++)
            {
                if(i > 0)
                {
                    strResult = strResult + ", ";
                }
                // Guid values are wrapped in single quotes, for example "'a-guid', 'b-guid'". All
                // other values are written with ToString and no quotes.
                if((dt.Columns[strRowName].DataType == typeof(System.Guid)))
                {
                    strResult = strResult + "'" + dt.Rows[i][strRowName].ToString() + "'";
                }
                else
                {
                    strResult = strResult + dt.Rows[i][strRowName].ToString();
                }
            }
            return strResult;
        }

        /// <summary>
        /// Returns all rows from DataTable given into an ArrayList
        /// </summary>
        internal static ArrayList TableColumnToArray(DataTable dt, string strColumnName)
        {
            // Returns null rather than an empty list when dt is null or the column name is empty.
            if((dt == null) || (strColumnName.Length == 0))
            {
                return null;
            }

            var alResult = new ArrayList();

            for(int i = 0; i < dt.Rows.Count; i++)
            {
                alResult.Add(dt.Rows[i][strColumnName]);
            }

            return alResult;
        }

        /// <summary>
        /// Returns all rows from DataTable given into an ArrayList
        /// </summary>
        internal static ArrayList TableColumnToArray(DataTable dt, System.Enum filedEnum)
        {
            string strColumnName = TzAttributProvider.GetShortName(filedEnum);
            return TableColumnToArray(dt, strColumnName);
        }



        /// <summary>
        /// Returns all rows from DataTable given into a Hashtable
        /// !!!ONLY READONLY!!!
        /// </summary>
        internal static Hashtable TableToIntHash(DataTable dt, string strColumnName)
        {
            Hashtable htResult = new Hashtable();

            foreach(DataRow dr in dt.Rows)
            {
                // The key is the column value unboxed to int, so a column of any other type
                // throws. A duplicate key throws as well.
                htResult.Add((int)dr[strColumnName], dr);
            }
            return htResult;
        }
    }
}
