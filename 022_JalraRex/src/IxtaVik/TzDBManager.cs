/*
 * Builds SQL Server statements for one table described by a TzDataRow and runs them on a shared
 * connection and transaction. Most SQL failures come back as a TzCommandError rather than an
 * exception. Callers first set the table, which rebuilds all state through Init, then set field
 * filters, criteria, order and placeholder values, and then call a db* method. Each builder clears
 * joinList, turns filters and criteria into text, collects values as @P parameters in paramTable,
 * and hands the text to CreateSqlCommand, which loads the one reused SqlCommand. Execution methods
 * first run the license check and dbInfo's state check, and inserts and updates also check license
 * restriction counts.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace IxtaVik
{
    /// <summary>
    /// One instance holds one command and one set of query state at a time. Builders, executors and
    /// CheckRestriction all read and write the same criteria, paramTable, joinList and err fields,
    /// so calls on an instance must not interleave. The _split fields carry chunking state from
    /// dbSelectSplit and dbDeleteSplit into CreateCriteriaItemText.
    /// </summary>
    public class TzDBManager : IDBManager, IDisposable
    {
        #region Consts & Enums

        /// <summary>
        /// Primary key kind, taken from the CLR type of DataRow.PKey; dbInsert throws for UNKNOWN
        /// because it cannot tell how to obtain the new key.
        /// </summary>
        public enum PKeyTypeEnum
        {
            UNKNOWN,
            INT,
            GUID
        }

        #endregion

        #region Fields

        /// <summary>
        /// Source of the connection, login, localization language and error manager, and of the
        /// state check that Check runs before and after each execution.
        /// </summary>
        private IDBInfo dbInfo;

        /// <summary>
        /// Taken once in InitSql; every SqlCommand created by InitCommand is bound to this
        /// connection and to the transaction below, and either may be null when dbInfo carries no
        /// connection.
        /// </summary>
        private SqlConnection connection;

        private SqlTransaction transaction;

        /// <summary>
        /// Values for TzFieldParam placeholders ('?') inside field expressions, keyed by the
        /// parameter enum; Init seeds it from DefaultValue attributes and SetParam overrides
        /// entries; AddJoin reads it.
        /// </summary>
        private Dictionary<Enum, object> fieldParams;

        /// <summary>
        /// Recreated by Init with the row's filter types; read by every builder that emits WHERE,
        /// and also written to by CheckRestriction, GetCoincedenceString and dbInsert.
        /// </summary>
        private TzCriteria criteria;

        private TzOrder order;

        /// <summary>
        /// Result of the last operation; builders that return false leave the reason here, and
        /// their public callers return this value.
        /// </summary>
        private TzCommandError err;

        private string str_err;

        /// <summary>
        /// Name used in FROM, INSERT INTO, UPDATE and DELETE; Init overwrites it from
        /// dataRow.TableName whenever a row is set.
        /// </summary>
        private string tableName = string.Empty;

        /// <summary>
        /// Defines the table, its filter enum types and the values written by insert and update;
        /// while it is null, Init creates none of the filters.
        /// </summary>
        private TzDataRow dataRow;

        /// <summary>
        /// Fields emitted as SUM(column) AS shortName at the front of the SELECT list.
        /// </summary>
        private TzFilter sumFlt;

        /// <summary>
        /// Fields emitted as COUNT(column) AS shortName after the sums.
        /// </summary>
        private TzFilter countFlt;

        /// <summary>
        /// Fields for GROUP BY; unlike the other filters it also accepts foreign-filter enums.
        /// </summary>
        private TzFilter grpFlt;

        /// <summary>
        /// Plain columns of the own table for SELECT, SUM, coincidence and temporary-table
        /// commands.
        /// </summary>
        private TzFilter selFlt;

        /// <summary>
        /// Foreign fields whose text comes from AddJoin, so selecting them adds their JOINs.
        /// </summary>
        private TzFilter frnFlt;

        /// <summary>
        /// Columns written by UPDATE, each set from the matching dataRow value.
        /// </summary>
        private TzFilter updFlt;

        /// <summary>
        /// Columns written by INSERT; CreateInsertString replaces it with all fields, with or
        /// without the key.
        /// </summary>
        private TzFilter insFlt;

        /// <summary>
        /// Emits TOP n in GetSelectString when greater than zero; Init and Reset put it back to 0.
        /// </summary>
        private int topValue;

        /// <summary>
        /// When false, CheckLicensing and CheckRestriction let every command through.
        /// </summary>
        private bool m_checkLicense = true;

        /// <summary>
        /// When true, dbFill turns a failed license check into an empty result with NOERROR.
        /// </summary>
        private bool m_hideLicenseError = true;

        /// <summary>
        /// When true, Init sets CheckLicense back to true, so turning the check off lasts only
        /// until the next table change.
        /// </summary>
        private bool m_autoResetCheckLicense = true;

        /// <summary>
        /// Largest number of list items put into one IN list by the split methods; for example
        /// 25000 items give three commands of 10240, 10240 and 4520 items.
        /// </summary>
        private readonly int _splitCount = 10240;

        /// <summary>
        /// The single command that builders fill and executors run; InitCommand disposes and
        /// replaces it.
        /// </summary>
        private SqlCommand cmd;

        /// <summary>
        /// Parameter name to value for the command being built; every entry is attached by
        /// CreateSqlCommand, and entries stay until Init creates a new dictionary or Reset clears
        /// it.
        /// </summary>
        private Dictionary<string, object> paramTable;

        /// <summary>
        /// JOIN clauses collected by AddJoin while criteria, order and foreign columns are turned
        /// into text; builders clear it first and read it through GetJoinString last.
        /// </summary>
        private List<TzJoinString> joinList;

        private int paramCounter;

        /// <summary>
        /// When true, table names passed to the temporary-table methods get the "##" prefix of a
        /// SQL Server global temporary table.
        /// </summary>
        private bool m_temporaryHandling;

        /// <summary>
        /// When true and no SqlException is given, Check returns NOERROR whatever dbInfo reports.
        /// </summary>
        private readonly bool m_ignore = false;

        /// <summary>
        /// Timeout copied into each new command by InitCommand; it stays 0 unless set, and
        /// SqlCommand treats 0 as no time limit.
        /// </summary>
        private int commandTimeout;

        /// <summary>
        /// Index in _splitList where the current chunk starts.
        /// </summary>
        private int _splitPosition;

        /// <summary>
        /// Number of items in the current chunk.
        /// </summary>
        private int _splitLength;

        /// <summary>
        /// The list object being split; CreateCriteriaItemText replaces only this list with its
        /// current chunk.
        /// </summary>
        private IList _splitList;

        /// <summary>
        /// Database identifier taken from the connection wrapper, written into a "dbID" column when
        /// AutoSetDBID is on.
        /// </summary>
        private string _dbID;

        /// <summary>
        /// Only dbFill(string, out DataTable) reads this: when false it rethrows the SqlException
        /// after recording it in err.
        /// </summary>
        public bool catchExceptions = true;

        #endregion

        #region Construction

        /// <summary>
        /// Init runs even with no row, so the command and criteria exist but all filters stay null
        /// until Table or DataRow is set; m_ignore must be set before Init because it is readonly.
        /// </summary>
        public TzDBManager(IDBInfo dbInfo, bool ignore = false, IObbenixSqlConnection obbenixSqlConnection = null)
        {
            m_ignore = ignore;
            InitSql(dbInfo, obbenixSqlConnection);
            Init();
        }

        /// <summary>
        /// Setting DataRow runs Init, which creates the command and the filter sets for this row.
        /// </summary>
        public TzDBManager(IDBInfo dbInfo, TzDataRow dataRow)
        {
            InitSql(dbInfo);
            DataRow = dataRow;
        }

        /// <summary>
        /// Wraps a plain ADO.NET row so its table definition drives the filters.
        /// </summary>
        public TzDBManager(IDBInfo dbInfo, DataRow dataRow)
        {
            InitSql(dbInfo);
            DataRow = new TzDataRow(dataRow);
        }

        /// <summary>
        /// Builds an empty row for the given table enum; Init then takes the table name from it.
        /// </summary>
        public TzDBManager(IDBInfo dbInfo, Enum tableEnum)
        {
            InitSql(dbInfo);
            DataRow = new TzDataRow(tableEnum);
        }

        /// <summary>
        /// Builds an empty row from the table name; Init then takes tableName from that row.
        /// </summary>
        public TzDBManager(IDBInfo dbInfo, string tableName)
        {
            InitSql(dbInfo);
            DataRow = new TzDataRow(tableName);
        }

        #endregion

        #region Propertes
        /// <summary>
        /// Adds a "dbID" column or value to filled results; Init and Reset turn it off, so it must
        /// be set again after each table change or reset.
        /// </summary>
        public bool AutoSetDBID { get; set; }

        /// <summary>
        /// Gates CheckLicensing and CheckRestriction; dbDelete and dbDeleteSplit turn it off while
        /// they execute and then restore it.
        /// </summary>
        public bool CheckLicense
        {
            get { return m_checkLicense; }
            set { m_checkLicense = value; }
        }

        /// <summary>
        /// See m_autoResetCheckLicense: controls whether Init turns the license check back on.
        /// </summary>
        public bool AutoResetCheckLicense
        {
            get { return m_autoResetCheckLicense; }
            set { m_autoResetCheckLicense = value; }
        }

        /// <summary>
        /// Only dbFill honours it; dbExec and the other executors still return the license error.
        /// </summary>
        public bool HideLicenseError
        {
            get { return m_hideLicenseError; }
            set { m_hideLicenseError = value; }
        }

        /// <summary>
        /// Switches temporary-table commands between "##name" in tempdb and a plain table in the
        /// current database.
        /// </summary>
        public bool TemporaryHandling
        {
            get
            {
                return m_temporaryHandling;
            }

            set
            {
                m_temporaryHandling = value;
            }
        }

        #region Database Properties

        /// <summary>
        /// Last recorded result; reading it after a db* call gives the same value that call
        /// returned.
        /// </summary>
        public TzCommandError Err => err;

        public IDBInfo DBInfo => dbInfo;

        /// <summary>
        /// The getter puts spaces in place of line breaks for tracing; the setter skips
        /// ProcessLocalization and leaves any parameters already on the command.
        /// </summary>
        public string CommandText
        {
            get => cmd.CommandText.Replace(Environment.NewLine, " ");
            set { cmd.CommandText = value; }
        }

        /// <summary>
        /// While a command exists, a new value goes only to that command, and the next InitCommand
        /// (from Init or Reset) uses the stored field again.
        /// </summary>
        public int CommandTimeout
        {
            get
            {
                if (cmd != null)
                {
                    return cmd.CommandTimeout;
                }

                return commandTimeout;
            }

            set
            {
                if (cmd == null)
                {
                    commandTimeout = value;
                }
                else
                {
                    cmd.CommandTimeout = value;
                }
            }
        }

        /// <summary>
        /// Parameters of the current command; they are replaced on the next CreateSqlCommand.
        /// </summary>
        public SqlParameterCollection CommandParameters => cmd.Parameters;

        /// <summary>
        /// A null assignment is ignored; any other row replaces the current one and runs Init,
        /// discarding filters, criteria, order and placeholder values.
        /// </summary>
        public TzDataRow DataRow
        {
            get => dataRow;

            set
            {
                if (value != null)
                {
                    dataRow = value;
                    Init();
                }
            }
        }

        /// <summary>
        /// Stores a TzDataRow newly built from the given row with the second argument false,
        /// instead of the row itself, then runs Init.
        /// </summary>
        public TzDataRow DataRow2
        {
            get => dataRow;

            set
            {
                if (value != null)
                {
                    dataRow = new TzDataRow(value, false);
                    Init();
                }
            }
        }

        /// <summary>
        /// Setting it builds a fresh row for the enum and runs Init, so all query state is rebuilt;
        /// the getter gives null while no row is set.
        /// </summary>
        public Enum Table
        {
            get
            {
                if (dataRow != null)
                {
                    return dataRow.TableEnum;
                }

                return null;
            }

            set
            {
                dataRow = new TzDataRow(value);
                Init();
            }
        }

        /// <summary>
        /// Setting it does not change dataRow, and the next Init replaces it with the row's table
        /// name.
        /// </summary>
        public string TableName
        {
            get => tableName;
            set => tableName = value;
        }

        /// <summary>
        /// Row limit applied as TOP n by GetSelectString; 0 or less means no limit.
        /// </summary>
        public int TopValue
        {
            get => topValue;
            set => topValue = value;
        }

        /// <summary>
        /// Assigning null clears the existing criteria in place instead of dropping the object, so
        /// the field never becomes null through this setter.
        /// </summary>
        public TzCriteria Criteria
        {
            get
            {
                return criteria;
            }

            set
            {
                if (value == null)
                {
                    criteria.Reset();
                    return;
                }

                criteria = value;
            }
        }

        /// <summary>
        /// Like Criteria, null resets the existing order rather than replacing it.
        /// </summary>
        public TzOrder Order
        {
            get
            {
                return order;
            }

            set
            {
                if (value == null)
                {
                    order.Reset();
                    return;
                }

                order = value;
            }
        }

        public TzFilter SumFlt
        {
            get => sumFlt;
            set => sumFlt = value;
        }

        public TzFilter CountFlt
        {
            get => countFlt;
            set => countFlt = value;
        }

        public TzFilter GrpFlt
        {
            get => grpFlt;
            set => grpFlt = value;
        }

        public TzFilter SelFlt
        {
            get => selFlt;
            set => selFlt = value;
        }

        public TzFilter FrnFlt
        {
            get => frnFlt;
            set => frnFlt = value;
        }

        public TzFilter UpdFlt
        {
            get => updFlt;
            set => updFlt = value;
        }

        /// <summary>
        /// Private: CreateInsertString overwrites this set before each insert, so the value set
        /// through SetInsFilter does not choose the inserted columns.
        /// </summary>
        private TzFilter InsFlt
        {
            get => insFlt;
            set => insFlt = value;
        }

        /// <summary>
        /// Maps the key's CLR type: Guid to GUID, int to INT, anything else or no row to UNKNOWN.
        /// </summary>
        public PKeyTypeEnum PKeyType
        {
            get
            {
                if (DataRow == null)
                {
                    return PKeyTypeEnum.UNKNOWN;
                }

                if (DataRow.PKey.Type == typeof(Guid))
                {
                    return PKeyTypeEnum.GUID;
                }

                if (DataRow.PKey.Type == typeof(int))
                {
                    return PKeyTypeEnum.INT;
                }

                return PKeyTypeEnum.UNKNOWN;
            }
        }

        /// <summary>
        /// Unlike the other *FltEnums lists, selected fields are not filtered by SQLVisible.
        /// </summary>
        private List<Enum> SelFltEnums => selFlt.Enums;

        /// <summary>
        /// Keeps only fields whose attribute in the row's table info is marked SQLVisible, building
        /// a new list on each read; for SumFlt {A, B} with B not visible it returns [A].
        /// </summary>
        private List<Enum> SumFltEnums
        {
            get
            {
                int count = SumFlt.Count;
                var list = new List<Enum>(count);

                for (int i = 0; i < count; i++)
                {
                    Enum tableEnum = SumFlt[i];
                    var att = dataRow.TableInfo.FieldAttributes[tableEnum];

                    if (att != null && att.SQLVisible)
                    {
                        list.Add(tableEnum);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Same visibility rule as SumFltEnums, applied to CountFlt.
        /// </summary>
        private List<Enum> CountFltEnums
        {
            get
            {
                int count = CountFlt.Count;
                var list = new List<Enum>(count);

                for (int i = 0; i < count; i++)
                {
                    Enum tableEnum = CountFlt[i];
                    var att = dataRow.TableInfo.FieldAttributes[tableEnum];

                    if (att != null && att.SQLVisible)
                    {
                        list.Add(tableEnum);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Same visibility rule as SumFltEnums, applied to GrpFlt.
        /// </summary>
        private List<Enum> GrpFltEnums
        {
            get
            {
                int count = GrpFlt.Count;
                var list = new List<Enum>(count);

                for (int i = 0; i < count; i++)
                {
                    Enum tableEnum = GrpFlt[i];
                    var att = dataRow.TableInfo.FieldAttributes[tableEnum];

                    if (att != null && att.SQLVisible)
                    {
                        list.Add(tableEnum);
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Same visibility rule as SumFltEnums, applied to FrnFlt; foreign fields are looked up in
        /// the own table's field attributes.
        /// </summary>
        private List<Enum> FrnFltEnums
        {
            get
            {
                int count = FrnFlt.Count;
                var list = new List<Enum>(count);

                for (int i = 0; i < count; i++)
                {
                    Enum tableEnum = FrnFlt[i];
                    var att = dataRow.TableInfo.FieldAttributes[tableEnum];

                    if (att != null && att.SQLVisible)
                    {
                        list.Add(tableEnum);
                    }
                }

                return list;
            }
        }

        #endregion

        #endregion

        #region Private Help Methods

        /// <summary>
        /// An explicit connection wrapper wins over the one held by dbInfo; without either,
        /// connection, transaction and _dbID stay null.
        /// </summary>
        private void InitSql(IDBInfo dbinfo, IObbenixSqlConnection obbenixSqlConnection = null)
        {
            dbInfo = dbinfo;

            if (obbenixSqlConnection == null)
            {
                connection = dbinfo.ObbenixSQLConnection?.SqlConnection;
                transaction = dbinfo.ObbenixSQLConnection?.SqlTransaction;
                _dbID = dbinfo.ObbenixSQLConnection?.DBID;
            }
            else
            {
                connection = obbenixSqlConnection.SqlConnection;
                transaction = obbenixSqlConnection.SqlTransaction;
                _dbID = obbenixSqlConnection.DBID;
            }
        }

        /// <summary>
        /// Resets all per-table query state for the current row; it runs from the first constructor
        /// and from every DataRow, DataRow2 or Table assignment.
        /// </summary>
        private void Init()
        {
            TzTypesSettings.Trace("Init", Table);

            // A fresh, empty command comes first; the old one is disposed, so text and parameters
            // built earlier are gone.
            InitCommand("");

            fieldParams = new Dictionary<Enum, object>();

            // Each TzFieldParam member that carries a DefaultValue attribute gets that value as
            // its starting placeholder value.
            foreach (Enum e in Enum.GetValues(typeof(TzFieldParam)))
            {
                DefaultValueAttribute att = TzAttributProvider.GetDefaultValueAttribute(e);

                if (att != null)
                {
                    fieldParams.Add(e, att.Value);
                }
            }

            err = TzCommandError.NOERROR;
            str_err = string.Empty;

            // Criteria and order are typed with the row's filter and foreign filter types; with no
            // row both get null types.
            criteria = new TzCriteria(dataRow?.FilterType, dataRow?.ForeignFilterType);

            order = new TzOrder(dataRow?.FilterType, dataRow?.ForeignFilterType);

            topValue = 0;

            AutoSetDBID = false;

            // Turns the license check back on for the new table when AutoResetCheckLicense is set.
            if (AutoResetCheckLicense)
            {
                CheckLicense = true;
            }

            // Filters exist only when there is a row; with no row, the filter properties stay null
            // and the Set*Filter methods would fail.
            if (dataRow != null)
            {
                grpFlt = new TzFilter(dataRow.FilterType);
                // Adding the foreign filter type lets GROUP BY take fields from joined tables.
                grpFlt.EnumTypes.Add(dataRow.ForeignFilterType);
                grpFlt.Lock();

                sumFlt = new TzFilter(dataRow.FilterType);
                sumFlt.Lock();

                countFlt = new TzFilter(dataRow.FilterType);
                countFlt.Lock();

                selFlt = new TzFilter(dataRow.FilterType);
                selFlt.Lock();

                insFlt = new TzFilter(dataRow.FilterType);
                insFlt.Lock();

                updFlt = new TzFilter(dataRow.FilterType);
                updFlt.Lock();

                frnFlt = new TzFilter(dataRow.ForeignFilterType);
                frnFlt.Lock();

                tableName = dataRow.TableName;
            }

            // paramCounter is not reset here, so parameter numbering continues after a table
            // change, while the dictionary starts empty.
            paramTable = new Dictionary<string, object>();
            joinList = new List<TzJoinString>();
        }

        private void Done()
        {
            DoneCommand();
        }

        /// <summary>
        /// Returns true when an equal join, with its two fields in either order, is already
        /// collected; a join onto the manager's own table throws instead.
        /// </summary>
        private bool ContainsJoinString(TzJoinString str)
        {
            // A join back to the table in FROM is rejected with an exception rather than skipped.
            if (str.TableName == TableName)
            {
                throw new Exception("JOIN");
            }

            for (int i = 0; i < joinList.Count; i++)
            {
                var s = joinList[i];
                // A join with fields (A, B) also matches a collected join with (B, A), so the same
                // relation is added only once.
                if ((s.LeftField == str.LeftField && s.RightField == str.RightField) ||
                    (s.LeftField == str.RightField && s.RightField == str.LeftField))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gives the SQL text of a field, registering the JOINs it needs and putting parameter
        /// names in place of its '?' placeholders. Criteria and order use the full name; selected
        /// foreign columns use the long name. Its callers must read joinList only after all their
        /// AddJoin calls.
        /// </summary>
        private string AddJoin(Enum enumValue, bool isCriteria)
        {
            string s = string.Empty;

            if (isCriteria)
            {
                s = TzAttributProvider.GetFullName(enumValue);
            }
            else
            {
                s = TzAttributProvider.GetLongName(enumValue);
            }

            // Each join the field needs is added once; the order of first use is the order the
            // JOINs appear in the SQL.
            foreach (var str in TzAttributProvider.GetJoinStrings(enumValue))
            {
                if (!ContainsJoinString(str))
                {
                    joinList.Add(str);
                }
            }

            // Placeholders are filled in the order of the field's parameter list, each from
            // fieldParams.
            ArrayList paramList = TzAttributProvider.GetParameters(enumValue);
            if (paramList.Count > 0)
            {
                string str = TzAttributProvider.GetName(enumValue);
                int counter = 0;

                foreach (TzFieldParam fieldParam in paramList)
                {
                    // A placeholder with no value in fieldParams throws, naming the parameter and
                    // the field; after Reset this includes ones Init had given defaults.
                    if (!fieldParams.ContainsKey(fieldParam))
                    {
                        throw new Exception("AddJoin: fieldParam = '" + fieldParam.ToString() + "', enumValue = '" + enumValue + "'");
                    }

                    object obj = fieldParams[fieldParam];

                    // A list value becomes one parameter per element, joined with ", "; an empty
                    // list leaves nothing where the '?' was.
                    if (obj is IList)
                    {
                        IList list = (IList)obj;
                        int count = list.Count;
                        int b = 1;
                        StringBuilder sb = new StringBuilder();

                        foreach (var ii in list)
                        {
                            string a = AddParam(enumValue, fieldParam, ii);
                            sb.Append(a);

                            if (b < count)
                            {
                                sb.Append(", ");
                            }

                            b++;
                        }

                        // Earlier placeholders are already replaced, so repeated IndexOf calls
                        // from the same position land on the first '?' still in the text; for
                        // "f(?, ?)" with 5 then {1, 2} the text becomes "f(@P0, ?)" and then
                        // "f(@P0, @P1, @P2)".
                        var pos = 0;

                        for (int i = 0; i <= counter; ++i)
                        {
                            pos = s.IndexOf("?", pos);
                        }

                        s = s.Substring(0, pos) + sb + s.Substring(pos + 1);
                    }
                    else
                    {
                        // Scalar values also replace the first remaining '?'; if none is left,
                        // IndexOf gives -1 and Substring throws ArgumentOutOfRangeException.
                        int t = s.IndexOf("?", 0);
                        string p = AddParam(enumValue, fieldParam, obj);
                        s = s.Substring(0, t) + p + s.Substring(t + 1);
                    }

                    counter++;
                }
            }

            return s;
        }

        private string AddParam(Enum enumValue, TzFieldParam fieldParam, object objValue)
        {
            string paramName = "@P" + paramCounter++;
            paramTable.Add(paramName, objValue);

            return paramName;
        }

        /// <summary>
        /// Turns one criteria item into SQL text, registering joins and parameters as a side
        /// effect. The kind of objValue picks the form: null gives the bare field expression,
        /// DBNull gives IS NULL, an Enum compares two columns, an IList gives an operator plus a
        /// value list, and anything else is compared through a parameter.
        /// </summary>
        private string CreateCriteriaItemText(TzCriteriaItem item)
        {
            // A non-empty Statement is used as given, with no joins or parameters added.
            if (item.Statement != string.Empty)
            {
                return item.Statement;
            }

            StringBuilder sb = new StringBuilder();

            object objValue = item.objValue;
            Enum enumValue = item.enumValue;
            TzSQLOperator op = item.op;

            // With no value, the field's own text (with its placeholders filled) is the whole
            // condition.
            if (objValue == null)
            {
                string crt = AddJoin(enumValue, true);
                sb.Append(crt);
            }
            else if (objValue is DBNull)
            {
                string crt = AddJoin(enumValue, true);
                sb.Append(crt + " IS NULL ");
            }
            else if (objValue is Enum)
            {
                Enum valueEnum = (Enum)objValue;
                string a = AddJoin(enumValue, true);
                string b = AddJoin(valueEnum, true);
                string s = TzAttributProvider.GetName(op);

                sb.Append(a + " " + s + " " + b);
            }
            else if (objValue is IList)
            {
                IList list = (IList)objValue;

                string a = AddJoin(enumValue, true);
                string s = TzAttributProvider.GetName(op);

                sb.Append(a + " " + s + " ( ");

                // Equals on the standard list types is reference identity, so only the list object
                // being split is cut down to items _splitPosition to _splitPosition + _splitLength
                // - 1.
                if (_splitList != null && list.Equals(_splitList))
                {
                    ArrayList splitList = new ArrayList(_splitLength);
                    for (int i = 0; i < _splitLength; i++)
                    {
                        splitList.Add(list[_splitPosition + i]);
                    }
                    list = splitList;
                }

                int count = list.Count;

                // An empty list becomes "( NULL )", which keeps the SQL valid.
                if (count == 0)
                {
                    sb.Append("NULL");
                }
                else
                {
                    int z = 0;

                    for (int i = 0; i < list.Count; i++)
                    {
                        object item2 = list[i];
                        string t;

                        // Null items become NULL, int items are written as digits, Guid items are
                        // quoted, and every other item becomes a parameter; {3, null, "x"} gives
                        // "3, NULL, @Pn".
                        if (item2 == null)
                        {
                            t = "NULL";
                        }
                        else if (item2.GetType().Equals(typeof(int)))
                        {
                            t = item2.ToString();
                        }
                        else if (item2.GetType().Equals(typeof(Guid)))
                        {
                            t = '\'' + item2.ToString() + '\'';
                        }
                        else
                        {
                            t = AddParam(enumValue, 0, item2);
                        }

                        // z counts items written, so a comma follows every item except the last.
                        bool lastValue = ++z == count;

                        sb.Append(t + (lastValue ? "" : ", "));
                    }
                }

                sb.Append(" ) ");
            }
            else
            {
                string a = AddJoin(enumValue, true);
                string s = TzAttributProvider.GetName(op);

                // The caller's string is used after escaping, with no wildcards added; ESCAPE '/'
                // follows only when GetLikeString escaped something.
                if (op == TzSQLOperator.LIKE && objValue is string)
                {
                    string e;
                    string c = AddParam(enumValue, 0, GetLikeString((string)objValue, out e));

                    sb.Append(a + " " + s + " " + c + e);
                }
                else if (op == TzSQLOperator.LIKE_CS && objValue is string)
                {
                    string e;
                    string c = AddParam(enumValue, 0, GetLikeString((string)objValue, out e));

                    sb.Append(a + " " + s + " " + c + " COLLATE Latin1_General_CS_AS" + e);
                }
                else if ((op == TzSQLOperator.IS_START_WITH || op == TzSQLOperator.IS_END_WITH) && objValue is string)
                {
                    string pattern = GetLikeString((string)objValue, out _);
                    string c = AddParam(enumValue, 0, op == TzSQLOperator.IS_START_WITH ? pattern + "%" : "%" + pattern);

                    sb.Append(" RTRIM(" + a + ") " + s);

                    if (op == TzSQLOperator.IS_START_WITH)
                    {
                        sb.Append(" " + c);
                    }
                    else
                    {
                        sb.Append(" " + c + " collate Latin1_General_CS_AS ");
                    }

                    sb.Append(" ESCAPE '/'");
                }
                else if (op == TzSQLOperator.IS_ZERO || op == TzSQLOperator.NOT_NULL)
                {
                    // These operators take no value.
                    sb.Append(a + " " + s);
                }
                else
                {
                    // Any other operator compares the field with one parameter holding the value.
                    string c = AddParam(enumValue, 0, objValue);

                    sb.Append(a + " " + s + " " + c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Puts '/' before every character listed in TzTypesSettings.EscapeChars, so they match
        /// literally. escapedString becomes " ESCAPE '/'" only when at least one was found; if '_'
        /// is listed, "a_b" becomes "a/_b".
        /// </summary>
        private string GetLikeString(string str, out string escapedString)
        {
            escapedString = string.Empty;
            StringBuilder sb = new StringBuilder();
            bool modified = false;

            foreach (char ch in str)
            {
                if (TzTypesSettings.EscapeChars.Contains(ch))
                {
                    modified = true;
                    sb.Append('/');
                }

                sb.Append(ch);
            }

            if (modified)
            {
                escapedString = " ESCAPE '/'";
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds " WHERE " followed by each item with its connecting operator and any bracket text
        /// from Criteria; with no items it returns "" and the statement has no WHERE. Item text
        /// also registers joins, so callers must call it before GetJoinString.
        /// </summary>
        private string CreateCriteriaString()
        {
            if (Criteria.Count > 0)
            {
                StringBuilder sb = new StringBuilder(" WHERE " + Criteria.GetOperator(0) + " " + Criteria.isBrecket(0, true) + CreateCriteriaItemText(criteria[0]) + Criteria.isBrecket(0, false));

                for (int i = 1; i < Criteria.Count; i++)
                {
                    sb.Append(" " + Criteria.GetOperator(i) + " " + Criteria.isBrecket(i, true) + CreateCriteriaItemText(criteria[i]) + Criteria.isBrecket(i, false) + " ");
                }

                return sb.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Order fields go through AddJoin as well, so ordering by a foreign field adds its JOIN;
        /// this must run before GetJoinString.
        /// </summary>
        private string CreateOrderText()
        {
            foreach (TzOrderItem item in Order.Items)
            {
                item.UpdateValue(AddJoin(item.enumValue, true));
            }

            return Order.Text;
        }

        /// <summary>
        /// Concatenates the collected joins in the order they were added, using each join's string
        /// form.
        /// </summary>
        private string GetJoinString()
        {
            var sb = new StringBuilder();

            foreach (var str in joinList)
            {
                sb.Append(str);
            }

            return sb.ToString();
        }

        private bool GetSelectString()
        {
            return GetSelectString(false);
        }

        private bool GetSelectString(bool isDistinct)
        {
            return GetSelectString(isDistinct, null);
        }

        /// <summary>
        /// Builds the SELECT: sums, then counts, then plain fields, then foreign fields, followed
        /// by FROM, JOINs, WHERE, GROUP BY and order. With immediateCriteriaField the WHERE turns
        /// into "field IN (SELECT field FROM table joins where)". It returns false with
        /// UNSELECTED_SELECT_ERROR when no column is chosen.
        /// </summary>
        private bool GetSelectString(bool isDistinct, Enum immediateCriteriaField)
        {
            StringBuilder sf_text = new StringBuilder();

            // Joins from a previous build must not leak into this statement.
            joinList.Clear();

            bool b = false;

            for (int i = 0; i < SumFltEnums.Count; i++)
            {
                Enum enumValue = SumFltEnums[i];
                string longName = TzAttributProvider.GetLongName(enumValue);
                string shortName = TzAttributProvider.GetShortName(enumValue);

                sf_text.Append((b ? ", " : "") + "SUM (" + longName + ") AS " + shortName);
                b = true;
            }

            for (int i = 0; i < CountFltEnums.Count; i++)
            {
                Enum enumValue = CountFltEnums[i];
                string longName = TzAttributProvider.GetLongName(enumValue);
                string shortName = TzAttributProvider.GetShortName(enumValue);

                sf_text.Append((b ? ", " : "") + "COUNT (" + longName + ") AS " + shortName);
                b = true;
            }

            for (int i = 0; i < SelFltEnums.Count; i++)
            {
                Enum enumValue = SelFltEnums[i];
                string longName = TzAttributProvider.GetLongName(enumValue);

                sf_text.Append(((b) ? ", " : "") + longName);
                b = true;
            }

            // Foreign columns are the only SELECT columns that add joins here.
            for (int i = 0; i < FrnFltEnums.Count; i++)
            {
                Enum enumValue = FrnFltEnums[i];
                string joinField = AddJoin(enumValue, false);

                sf_text.Append((b ? ", " : "") + joinField);
                b = true;
            }

            // b stays false only when all four column lists are empty.
            if (!b)
            {
                err = TzCommandError.UNSELECTED_SELECT_ERROR;
                return false;
            }

            string groupString = string.Empty;

            // Grouping uses full names; with no visible group fields no GROUP BY is written.
            for (int i = 0; i < GrpFltEnums.Count; i++)
            {
                Enum enumValue = GrpFltEnums[i];
                groupString += (groupString == string.Empty ? "" : ", ") + TzAttributProvider.GetFullName(enumValue);
            }

            groupString = (groupString == string.Empty ? string.Empty : "GROUP BY " + groupString);

            // Criteria and order are turned into text before GetJoinString is called below, so
            // their joins are included.
            string criteriaText = CreateCriteriaString();

            string orderText = CreateOrderText();

            // The inner SELECT repeats the joins and criteria, and the outer statement still gets
            // the JOIN text too.
            if (immediateCriteriaField != null)
            {
                criteriaText = " WHERE " + TzAttributProvider.GetLongName(immediateCriteriaField) + " IN (SELECT " + TzAttributProvider.GetLongName(immediateCriteriaField) + " FROM [" + tableName + "] " + GetJoinString() + " " + criteriaText + " )";
            }

            CreateSqlCommand(

            "SELECT " + (isDistinct ? " DISTINCT " : "") + (topValue > 0 ? " TOP " + topValue.ToString() + " " : "") + sf_text + " FROM [" + tableName + "] " + GetJoinString() + " " + criteriaText + "  " + groupString + " " + orderText);

            return true;
        }

        /// <summary>
        /// Builds INSERT INTO with every field of the row, each value from dataRow as a parameter;
        /// it returns false when there is no column.
        /// </summary>
        private bool CreateInsertString(bool withPkey)
        {
            StringBuilder arg = new StringBuilder();
            StringBuilder arg2 = new StringBuilder();

            // Without withPkey, a non-Guid key (an identity column) is left out so the server
            // assigns it; a Guid key is always written because dbInsert generates it.
            if (withPkey == false && dataRow.PKey.Type != typeof(Guid))
            {
                insFlt = insFlt.All ^ dataRow.PKeyEnum;//Excepting all identity filter for SQL special (int)
            }
            else
            {
                insFlt = insFlt.All;//All insert filter for SQL (string, decimal, int)
            }

            if (insFlt.Count == 0)
            {
                return false;
            }

            int n = 0;
            // n gives the position so that no comma follows the last column or value.
            foreach (Enum enumValue in insFlt)
            {
                string a = TzAttributProvider.GetLongName(enumValue);
                string b = AddParam(enumValue, 0, dataRow[enumValue].Value);
                arg.Append(a + ((n == insFlt.Count - 1) ? "" : ", "));
                arg2.Append(b + ((n == insFlt.Count - 1) ? "" : ", "));
                n++;
            }

            string cmdText = "INSERT INTO [" + tableName + "] ( " + arg + " ) VALUES ( " + arg2 + " ) ";

            // When the caller supplies an int key, IDENTITY_INSERT is turned on around the insert
            // so SQL Server accepts the explicit value.
            if (withPkey && dataRow != null && dataRow.IsInt)
            {
                cmdText = string.Format("SET IDENTITY_INSERT [dbo].[{0}] ON ", tableName) + cmdText + string.Format(" SET IDENTITY_INSERT [dbo].[{0}] OFF", tableName);
            }

            CreateSqlCommand(cmdText);

            return true;
        }

        private bool CreateUpdateString()
        {
            joinList.Clear();

            StringBuilder sb = new StringBuilder();

            if (updFlt.Count == 0)
            {
                return false;
            }

            int n = 0;
            foreach (Enum enumValue in UpdFlt)
            {
                string a = TzAttributProvider.GetLongName(enumValue);
                string b = AddParam(enumValue, 0, dataRow[enumValue].Value);
                sb.Append(a + " = " + b + (n == UpdFlt.Count - 1 ? "" : ", "));
                n++;
            }

            CreateSqlCommand("UPDATE [" + tableName + "] SET " + sb + CreateCriteriaString());

            return true;
        }

        /// <summary>
        /// Builds DELETE with the current criteria; criteria that needed joins change the form of
        /// the statement.
        /// </summary>
        private void GetDeleteString()
        {
            joinList.Clear();

            string s = CreateCriteriaString();
            string js = GetJoinString();

            // Criteria text is made before the join check, so joinList is complete here; without
            // joins a plain DELETE with WHERE is enough.
            if (joinList.Count == 0)
            {
                CreateSqlCommand("DELETE FROM [" + tableName + "] " + s);
            }
            else
            {
                // With joins, rows are chosen by primary key through a subselect, because the
                // JOINs cannot sit in a plain DELETE.
                string pKeyName = TzAttributProvider.GetFullName(DataRow.PKeyEnum);

                CreateSqlCommand("DELETE FROM [" + tableName + "] WHERE " + pKeyName + " IN (SELECT " + pKeyName + " FROM [" + tableName + "] " + js + s + ")");
            }
        }

        /// <summary>
        /// Counts rows matching the current criteria, with any joins those criteria need.
        /// </summary>
        private void GetCountString()
        {
            joinList.Clear();

            string str_cri = CreateCriteriaString();
            string str_j = GetJoinString();

            CreateSqlCommand("SELECT count(*) FROM [" + tableName + "] " + str_j + str_cri);
        }

        /// <summary>
        /// Builds a one-row SELECT of sums: SUM over each selected field under its short name, then
        /// over each foreign field; it returns false when both lists are empty.
        /// </summary>
        private bool GetSumString()
        {
            StringBuilder sf_q = new StringBuilder();
            StringBuilder fr_q = new StringBuilder();
            StringBuilder sb = new StringBuilder();

            joinList.Clear();

            bool notEmpty_sf_q = SelFltEnums.Count > 0;

            for (int i = 0; i < SelFltEnums.Count; i++)
            {
                Enum enumValue = SelFltEnums[i];
                string a = TzAttributProvider.GetLongName(enumValue);
                string b = TzAttributProvider.GetShortName(enumValue);

                fr_q.Append("SUM (" + a + ") as " + b + (i == SelFltEnums.Count - 1 ? "" : ", "));
            }

            bool notEmpty_fr_q = FrnFltEnums.Count > 0;

            for (int i = 0; i < FrnFltEnums.Count; i++)
            {
                Enum enumValue = FrnFltEnums[i];
                string a = AddJoin(enumValue, true);
                string b = TzAttributProvider.GetShortName(enumValue);

                sb.Append("SUM (" + a + ") as " + b + (i == FrnFltEnums.Count - 1 ? "" : ", "));
            }

            string s = CreateCriteriaString();

            // The four cases only decide whether a comma sits between the two groups.
            if (notEmpty_sf_q && !notEmpty_fr_q)
            {
                sf_q.Append(fr_q);
            }
            else if (!notEmpty_sf_q && notEmpty_fr_q)
            {
                sf_q.Append(sb);
            }
            else if (notEmpty_sf_q && notEmpty_fr_q)
            {
                sf_q.Append(fr_q + ", " + sb);
            }
            else
            {
                return false;
            }

            CreateSqlCommand("SELECT " + sf_q + " FROM [" + tableName + "] " + GetJoinString() + s);

            return true;
        }

        /// <summary>
        /// Builds a SELECT of rows whose fields equal the row's current values for each field in
        /// coincedenceFilter. Strings are matched with LIKE, other values with EQ. The primary key
        /// is always selected, and it returns false when no column is selected or the filter is
        /// empty.
        /// </summary>
        private bool GetCoincedenceString(TzFilter coincedenceFilter)
        {
            joinList.Clear();

            StringBuilder sf_text = new StringBuilder();
            StringBuilder sfsel = new StringBuilder();
            StringBuilder sfFrn = new StringBuilder();

            // The key is added to SelFlt itself, so it stays selected for later commands on this
            // manager.
            SelFlt |= DataRow.PKeyEnum;

            bool notEmpty_selFlt = SelFltEnums.Count > 0;

            for (int i = 0; i < SelFltEnums.Count; i++)
            {
                Enum enumValue = SelFltEnums[i];
                sfsel.Append(TzAttributProvider.GetLongName(enumValue) + (i == SelFltEnums.Count - 1 ? "" : ", "));
            }

            bool notEmpty_frnFlt = FrnFltEnums.Count > 0;

            for (int i = 0; i < FrnFltEnums.Count; i++)
            {
                Enum enumValue = FrnFltEnums[i];
                string str = AddJoin(enumValue, false);
                sfFrn.Append(str + (i == FrnFltEnums.Count - 1 ? "" : ", "));
            }

            if (notEmpty_selFlt && !notEmpty_frnFlt)
            {
                sf_text.Append(sfsel);
            }
            else if (!notEmpty_selFlt && notEmpty_frnFlt)
            {
                sf_text.Append(sfFrn);
            }
            else if (notEmpty_selFlt && notEmpty_frnFlt)
            {
                sf_text.Append(sfsel + ", " + sfFrn);
            }
            else
            {
                return false;
            }

            // Criteria are added to the existing ones and not removed afterwards.
            if (coincedenceFilter.Count > 0)
            {
                foreach (Enum enumValue in coincedenceFilter)
                {
                    object obj = dataRow[enumValue].Value;

                    if (obj is string)
                    {
                        Criteria.Add(enumValue, TzSQLOperator.LIKE, obj);
                    }
                    else
                    {
                        Criteria.Add(enumValue, TzSQLOperator.EQ, obj);
                    }
                }
            }
            else
            {
                return false;
            }

            string s = CreateCriteriaString();
            string orderText = CreateOrderText();
            StringBuilder sb = new StringBuilder("SELECT " + sf_text + " FROM [" + tableName + "] " + GetJoinString() + " " + s + "  " + orderText);

            CreateSqlCommand(sb.ToString());

            return true;
        }

        /// <summary>
        /// Creates a table whose rank identity column is the primary key and which has a nullable
        /// column for each selected and foreign field. rank gives GetSelectAllString a stable order
        /// for paging.
        /// </summary>
        private bool GetCreateString(string tableName)
        {
            StringBuilder sb = new StringBuilder();
            string sep = string.Empty;

            for (int i = 0; i < SelFltEnums.Count; i++)
            {
                Enum enumValue = SelFltEnums[i];
                sb.Append(sep + GetCreationFieldString(enumValue));
                sep = ", ";
            }

            for (int i = 0; i < FrnFltEnums.Count; i++)
            {
                Enum enumValue = FrnFltEnums[i];
                sb.Append(sep + GetCreationFieldString(enumValue));
                sep = ", ";
            }

            CreateSqlCommand("CREATE TABLE " + GetTableName(tableName) + " ( rank int identity not null, " + sb + ", CONSTRAINT PK_RANK_" + tableName + " PRIMARY KEY (rank))");

            return true;
        }

        /// <summary>
        /// With TemporaryHandling, "Tmp" becomes "##Tmp", a global temporary table in tempdb;
        /// otherwise the name is used unchanged.
        /// </summary>
        private string GetTableName(string tableName)
        {
            if (TemporaryHandling)
            {
                return "##" + tableName;
            }
            else
            {
                return tableName;
            }
        }

        /// <summary>
        /// Gives "[name] type NULL" from the field's attribute; a type not listed below gives an
        /// empty type text.
        /// </summary>
        private string GetCreationFieldString(Enum enumValue)
        {
            TzFieldAttribute att = TzAttributProvider.GetRecursiveFieldAttribute(enumValue);
            string a = TzAttributProvider.GetName(enumValue);
            string b = string.Empty;

            if (att.Type.Equals(typeof(int)))
            {
                b = "int";
            }
            else if (att.Type.Equals(typeof(string)))
            {
                // MaxSymbols of 0 means no limit and gives ntext; otherwise nvarchar of that
                // length.
                if (att.MaxSymbols != 0)
                {
                    b = "[nvarchar](" + att.MaxSymbols.ToString() + ")";
                }
                else
                {
                    b = "[ntext]";
                }
            }
            else if (att.Type.Equals(typeof(bool)))
            {
                b = "[bit]";
            }
            else if (att.Type.Equals(typeof(DateTime)))
            {
                b = "[datetime]";
            }
            else if (att.Type.Equals(typeof(decimal)))
            {
                // Decimals whose attribute name contains "rate" (any case) get more fraction
                // digits: numeric(15, 6) instead of numeric(19, 4).
                if (att.Name.ToLower().Contains("rate"))
                {
                    b = "[numeric](15, 6)";
                }
                else
                {
                    b = "[numeric](19, 4)";
                }
            }
            else if (att.Type.Equals(typeof(Guid)))
            {
                b = "[uniqueidentifier]";
            }

            return "[" + a + "] " + b + " NULL";
        }

        /// <summary>
        /// Drops the table if it exists: temporary tables are looked up with OBJECT_ID in tempdb,
        /// others by name in INFORMATION_SCHEMA of the current database.
        /// </summary>
        private bool GetCheckAndDeleteString(string tableName)
        {
            if (TemporaryHandling)
            {
                CreateSqlCommand(@"IF OBJECT_ID('tempdb.." + GetTableName(tableName) + @"') IS NOT NULL 
                                DROP TABLE " + GetTableName(tableName));
            }
            else
            {
                CreateSqlCommand("IF  EXISTS (SELECT  *  FROM  INFORMATION_SCHEMA.TABLES WHERE table_name = '" + GetTableName(tableName) + "')  DROP TABLE [dbo]." + GetTableName(tableName));
            }

            return true;
        }

        /// <summary>
        /// Builds INSERT INTO the work table followed by the SELECT from GetSelectString. The
        /// column names use the same selected-then-foreign order and the same names as
        /// GetCreateString, so values line up when no sum or count fields are set.
        /// </summary>
        private bool GetInsertIntoString(string tableName, Enum immediateCriteriaField)
        {
            StringBuilder sb = new StringBuilder();
            string sep = string.Empty;

            for (int i = 0; i < SelFltEnums.Count; i++)
            {
                Enum enumValue = SelFltEnums[i];
                sb.Append(sep + TzAttributProvider.GetName(enumValue));
                sep = ", ";
            }

            for (int i = 0; i < FrnFltEnums.Count; i++)
            {
                Enum enumValue = FrnFltEnums[i];
                sb.Append(sep + TzAttributProvider.GetName(enumValue));
                sep = ", ";
            }

            // On failure err already holds the reason, and nothing is prefixed.
            if (!GetSelectString(false, immediateCriteriaField))
            {
                return false;
            }

            // The SELECT text and its parameters are already on the command, so only the text is
            // prefixed.
            cmd.CommandText = "INSERT INTO " + GetTableName(tableName) + "(" + sb + ") " + cmd.CommandText;

            return true;
        }

        /// <summary>
        /// BETWEEN includes both ends, so from 1 until 50 returns up to 50 rows, ordered by nothing
        /// but the rank filter.
        /// </summary>
        private bool GetSelectAllString(string tableName, int from, int until)
        {
            CreateSqlCommand("SELECT * FROM " + GetTableName(tableName) + " WHERE rank BETWEEN " + from + " AND " + until);

            return true;
        }

        /// <summary>
        /// The value travels as a parameter; idName and the table name go into the text.
        /// </summary>
        private bool GetSelectAllByEntryIdString(string tableName, string idName, object entrID)
        {
            paramTable["idValue"] = entrID;
            CreateSqlCommand("SELECT * FROM " + GetTableName(tableName) + " WHERE " + idName + " = @idValue");

            return true;
        }

        private bool GetDropString(string tableName)
        {
            CreateSqlCommand("DROP TABLE " + GetTableName(tableName));

            return true;
        }

        private void CreateSqlCommand(string sqlText)
        {
            cmd.Parameters.Clear();
            cmd.CommandText = ProcessLocalization(sqlText);

            foreach (var value in paramTable.Keys)
            {
                var parameter = paramTable[value];

                if (parameter is decimal)
                {
                    cmd.Parameters.AddWithValue(value, SqlDbType.Float).Value = parameter;
                }
                else if (parameter is string)
                {
                    cmd.Parameters.AddWithValue(value, SqlDbType.NVarChar).Value = parameter;
                }
                else if (parameter is byte[])
                {
                    cmd.Parameters.AddWithValue(value, SqlDbType.Binary).Value = parameter;
                }
                else if (parameter is DateTime)
                {
                    // DateTime values earlier than SqlDateTime.MinValue, the earliest value SQL
                    // datetime holds, are raised to it so the command does not fail on, for
                    // example, DateTime.MinValue.
                    cmd.Parameters.AddWithValue(value, SqlDbType.DateTime).Value =
                        (((DateTime)parameter) < SqlDateTime.MinValue.Value) ? SqlDateTime.MinValue.Value : parameter;
                }
                else
                {
                    cmd.Parameters.AddWithValue(value, parameter);
                }
            }
        }

        public string ProcessLocalization(string sql)
        {
            if (!sql.Contains("#"))
            {
                return sql;
            }

            int counter = 0;
            // -1 stands for no database-level language, so the product-wide language is used.
            int locLanguageID = dbInfo.LocLanguageID == -1 ? TzTypesSettings.ProductLanguageFID : dbInfo.LocLanguageID;            
            var sqlParams = new Dictionary<string,string>();
            // "##Tmp" is left alone because the pattern needs digits between the two '#'.
            return Regex.Replace(sql, @"#(?<localization>[\d]+)#",
                                m =>
                                {
                                    var lKey = m.Groups["localization"].Value;
                                    // counter grows on every match, so each occurrence, even of a
                                    // repeated key, gets its own parameter: "#12# #12#" becomes
                                    // "@L0 @L1".
                                    var paramName = $"@L{counter++}";
                                    var val = lKey;
                                    if (sqlParams.ContainsKey(paramName))
                                        val = sqlParams[paramName];
                                    else
                                    {
                                        val = new ObbenixLocalizer().LocalizeBy(locLanguageID, lKey).text;
                                        cmd.Parameters.AddWithValue(paramName, val);
                                        sqlParams.Add(paramName, val);
                                    }

                                    return paramName;
                                });
        }

        /// <summary>
        /// Asks dbInfo to judge the command state; null means a check before or after execution,
        /// and a SqlException means a failure to map.
        /// </summary>
        private TzCommandError Check(SqlException ex)
        {
            err = dbInfo.CheckSqlCommandState(cmd, ex);
            // With m_ignore, a check with no exception always passes, although err keeps what
            // dbInfo reported.
            if (ex == null && m_ignore == true)
            {
                return TzCommandError.NOERROR;
            }

            // Success records the time of the last database contact on dbInfo.
            if (err == TzCommandError.NOERROR)
            {
                dbInfo.LastTimeStamp = DateTime.Now;
            }

            return err;
        }

        /// <summary>
        /// Checks the license of the current table for the login; it passes when the check is off,
        /// there is no row, or the table has no table info.
        /// </summary>
        private TzCommandError CheckLicensing()
        {
            err = TzCommandError.NOERROR;

            if (CheckLicense && dataRow != null)
            {
                TzTableInfo info = TzTableProvider.Instance[TableName];

                if (info != null)
                {
                    err = TzLicenseManager.CheckLicense(info.TableLicense.GetLicenseType(this), DBInfo.Login);
                    return err;
                }
            }

            return TzCommandError.NOERROR;
        }

        /// <summary>
        /// Refuses inserts and updates that would go over the license's record limit. A user-client
        /// license on insert also counts clients per license group. Test mode and a disabled
        /// license check skip everything. Criteria added for counting are removed again after an
        /// insert.
        /// </summary>
        private TzCommandError CheckRestriction(bool isInsert)
        {
            if (DBInfo.IsTestMode)
            {
                return TzCommandError.NOERROR;
            }

            TzTableInfo info = TzTableProvider.Instance[TableName];

            // With no row, no table info or the check turned off, there is nothing to restrict.
            if (CheckLicense && dataRow != null && info != null)
            {
                TzTypesSettings.Trace("BEGIN", Table);

                try
                {
                    var item = TzLicenseManager.GetInstance(DBInfo.Login).AllLicenseItems[info.TableLicense.GetLicenseType(this)] as ITzServerLicenseItem;

                    // Inserting a user client is counted against the license of the user's
                    // template group rather than the login's license.
                    if (isInsert && item is TzUserClientLicenseItem)
                    {
                        // A separate manager does the lookups, so this manager's command and
                        // criteria stay intact.
                        var mngr = new TzDBManager(DBInfo);

                        TzDataTable userTable = null;
                        mngr.Table = TzTable.UserAccounts;
                        mngr.SelFlt = mngr.SelFlt.Empty | TzUserAccountFilter.TemplateGroup | TzUserAccountFilter.UserName;
                        mngr.Criteria.Add(TzUserAccountFilter.Login, TzSQLOperator.EQ, dataRow[TzUserClientFilter.LoginName].Value);

                        err = mngr.dbSelect(out userTable);

                        if (err != TzCommandError.NOERROR)
                        {
                            return err;
                        }

                        // When the user is not found, the group check is skipped and only the
                        // general restriction below applies.
                        if (userTable.Rows.Count > 0)
                        {
                            string userGroup = userTable.Rows[0][TzUserAccountFilter.TemplateGroup].StringTrimValue.ToLower();
                            string userName = userTable.Rows[0][TzUserAccountFilter.UserName].StringTrimValue.ToLower();

                            TzLicenseInstance userLicense = TzLicenseManager.LicenseInstance;

                            // A non-blank template group selects that group's license file instead
                            // of the default license.
                            if (!string.IsNullOrWhiteSpace(userGroup))
                            {
                                userLicense = new TzLicenseInstance(TzLicenseManager.GetFileNameByGroup(userGroup));
                            }

                            var clientItem = userLicense.AllLicenseItems[TzLicenseItemType.UserClient] as TzUserClientLicenseItem;

                            int accessCount = clientItem.RestrictionCount;

                            // A restriction count of 0 or less means no limit for user clients.
                            if (accessCount > 0)
                            {
                                HashSet<string> users = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                                // Cached user-client rows of users in this group are marked with
                                // the group name so GetCount can count them per license.
                                foreach (TzDataRow userRow in DBInfo.Users)
                                {
                                    if ((userRow[TzUserAccountFilter.TemplateGroup].StringValue).EqualNoCase(userGroup))
                                        users.Add(userRow[TzUserAccountFilter.UserName].StringValue);
                                }
                                foreach (TzDataRow usClRow in DBInfo.UserClients)
                                {
                                    if (users.Contains(usClRow[TzUserClientFrnFilter.UserName].StringValue))
                                        usClRow[TzUserClientFrnFilter.LicenseName].Value = userGroup;
                                }
                                TzDataTable clientTable = null;
                                mngr.Table = TzTable.Clients;
                                mngr.SelFlt = mngr.SelFlt.Empty | TzClientFilter.UserGroup;
                                mngr.Criteria.Add(TzClientFilter.LoginName, TzSQLOperator.EQ, dataRow[TzUserClientFilter.ClientLoginName].Value);

                                err = mngr.dbSelect(out clientTable);

                                if (err != TzCommandError.NOERROR)
                                {
                                    return err;
                                }

                                // The new client row is added to a copy of the cached list, so the
                                // count includes it before the insert happens.
                                var list = new List<TzDataRow>(DBInfo.UserClients);

                                var row = new TzDataRow(TzTable.UserClients);
                                row.Import(dataRow);
                                row[TzUserClientFrnFilter.LicenseName].Value = userGroup;
                                row[TzUserClientFrnFilter.UserName].Value = userName;
                                row[TzUserClientFrnFilter.ClientSetting].Value = clientTable.Rows[0][TzClientFilter.UserGroup].Value;
                                list.Add(row);

                                int count = clientItem.GetCount(userGroup, list, DBInfo.Users);

                                // Being over the limit logs the counts, records an error item for
                                // the license type and refuses the insert.
                                if (count > accessCount)
                                {
                                    TzTypesSettings.LogMessage("Licensing: ", $"User:{userName}  {TzCommandError.RESTRICTION_LICENSE_EXPORING} User Clients, Restriction Count: {count}/{accessCount} License Status: {TzLicenseManager.GetInstance(DBInfo.Login).Status} License name: {userGroup}");
                                    this.DBInfo.ErrorManager.AddErrorItem(new TzErrorItem(TzCommandError.RESTRICTION_LICENSE_EXPORING, new TzGenericErrorDataRow(TzLocalization.GetEnumText(item.Type, false))));
                                    return TzCommandError.RESTRICTION_LICENSE_EXPORING;
                                }

                            }
                        }
                    }

                    // Only license items that check on insert and update with a restriction count
                    // of 0 or more go on to count rows.
                    if (item.CheckOnInsertUpdate && item.IsRestrictionLicense && item.RestrictionCount >= 0)
                    {
                        int count = 0;

                        if (isInsert)
                        {
                            foreach (Enum e in info.Filter)
                            {
                                // For tables licensed per client, the count is narrowed to records
                                // of the same client and fiscal year as the row being inserted; a
                                // value of -1 adds no condition.
                                if (info.TableLicense.CheckByClientFID == true)
                                {
                                    TzJoinAttribute joinAtt = TzAttributProvider.GetJoinAttribute(e);

                                    if (joinAtt != null && joinAtt.GetInfo(TzClientFilter.ClientID) != null && joinAtt.GetInfo(TzClientFilter.ClientID).keyEnum.Equals(TzClientFilter.ClientID))
                                    {
                                        if (dataRow[e].IntValue != -1)
                                        {
                                            // Add to criteria only the filter with same FID(ClientFID-a / ClientID in end tables)
                                            criteria.Add(e, TzSQLOperator.EQ, dataRow[e].IntValue);
                                        }
                                    }

                                    // When restriction is by client fiscal year and fiscal yeat FID != -1
                                    // when is a global table (contains ClientFID and FiscalYear) and when ClientFiscalYearFID == -1, this is a global table and so when we take the count,
                                    // we take all records, that's why we have to check the FID
                                    joinAtt = TzAttributProvider.GetJoinAttribute(e);
                                    // When fiscal year record is first line with id 0 FID is 0
                                    if (joinAtt != null && joinAtt.GetInfo(TzFiscalYearFilter.FiscalYearID) != null && joinAtt.GetInfo(TzFiscalYearFilter.FiscalYearID).keyEnum.Equals(TzFiscalYearFilter.FiscalYearID))
                                    {
                                        if (dataRow[e].IntValue != -1)
                                        {
                                            criteria.Add(e, TzSQLOperator.EQ, dataRow[e].Value);
                                        }
                                    }
                                }
                            }
                        }

                        // For an update, the count runs with the caller's update criteria, so it
                        // counts the rows the update targets.
                        err = dbCount(out count);

                        if (err != TzCommandError.NOERROR)
                        {
                            return err;
                        }

                        // Only the criteria added above for an insert are removed; for updates the
                        // caller's criteria are still needed.
                        if (isInsert)
                        {
                            criteria.Reset();
                        }

                        // Inserting needs room for one more row, while updating must not exceed
                        // the limit: with a limit of 5, an insert is refused at 5 existing rows
                        // and an update is refused at 6.
                        if ((isInsert && count >= item.RestrictionCount) || (!isInsert && count > item.RestrictionCount))
                        {
                            TzTypesSettings.LogMessage("Licensing: ",
                                $"{TzCommandError.RESTRICTION_LICENSE_EXPORING} Item Type: {item.Type} Restriction Count: {count}/{item.RestrictionCount} License Status: {TzLicenseManager.GetInstance(DBInfo.Login).Status.ToString()} License File: {TzLicenseManager.GetInstance(DBInfo.Login).LicenseFilePath}");
                            this.DBInfo.ErrorManager.AddErrorItem(new TzErrorItem(TzCommandError.RESTRICTION_LICENSE_EXPORING, new TzGenericErrorDataRow(TzLocalization.GetEnumText(item.Type, false))));
                            return TzCommandError.RESTRICTION_LICENSE_EXPORING;
                        }
                    }

                    return err;
                }
                finally
                {
                    TzTypesSettings.Trace("END", Table);
                }
            }
            else
            {
                return TzCommandError.NOERROR;
            }
        }

        #endregion

        #region Public Help Methods

        /// <summary>
        /// Creates a new command on the shared connection and transaction with the stored timeout;
        /// each objParams item is added to the collection, which takes SqlParameter objects.
        /// </summary>
        public void InitCommand(string sql, params object[] objParams)
        {
            DoneCommand();

            cmd = new SqlCommand(sql, connection, transaction);
            cmd.CommandTimeout = commandTimeout;

            if (objParams != null)
            {
                foreach (object objParam in objParams)
                {
                    cmd.Parameters.Add(objParam);
                }
            }
        }

        /// <summary>
        /// Leaves cmd null, so members that use cmd need a new InitCommand first.
        /// </summary>
        private void DoneCommand()
        {
            if (cmd != null)
            {
                cmd.Dispose();
                cmd = null;
            }
        }

        /// <summary>Releases the last command; the manager stays usable (the next command is created anew).</summary>
        public void Dispose() => DoneCommand();

        #endregion

        #region IDatabaseOperations Members

        /// <summary>
        /// Returns this manager, so code written against IDBManager can reach the concrete type.
        /// </summary>
        public TzDBManager dbm => this;

        public TzDBManager GetManager() => this;

        /// <summary>
        /// Prepares the manager for a new command on the same table. The command, counters and TOP
        /// are reset; when a row exists, the select, foreign, insert and update filters, criteria,
        /// placeholder values, row values, parameters and joins are cleared. SumFlt, CountFlt,
        /// GrpFlt and Order keep their contents.
        /// </summary>
        public IDBManager Reset()
        {
            // InitCommand already gives an empty command; the two lines after it restate that.
            InitCommand("");
            cmd.CommandText = string.Empty;
            cmd.Parameters.Clear();

            err = TzCommandError.NOERROR;
            str_err = string.Empty;

            topValue = 0;

            paramCounter = 0;

            AutoSetDBID = false;            

            if (dataRow != null)
            {
                FrnFlt.Reset();
                InsFlt.Reset();
                SelFlt.Reset();
                UpdFlt.Reset();
                criteria.Reset();
                // fieldParams is emptied rather than filled again with Init's defaults, so fields
                // with placeholders need SetParam after a Reset.
                fieldParams.Clear();
                dataRow.Reset();
                paramTable.Clear();
                joinList.Clear();
            }

            return this;
        }

        /// <summary>
        /// Goes through the Table setter, so all earlier filters, criteria and order are discarded.
        /// </summary>
        public IDBManager SetTable(TzTable table)
        {
            Table = table;
            return this;
        }

        /// <summary>
        /// Replaces the current selection with only the given field; the table must be set first,
        /// because SelFlt is null until then. The other Set*Filter methods follow the same pattern.
        /// </summary>
        public IDBManager SetSelFilter(Enum selEnum)
        {
            SelFlt = SelFlt.Empty | selEnum;
            return this;
        }

        public IDBManager SetSelFilter(TzFilter selFlt)
        {
            SelFlt = SelFlt.Empty | selFlt;
            return this;
        }

        public IDBManager SetFrnFilter(Enum frnEnum)
        {
            FrnFlt = FrnFlt.Empty | frnEnum;
            return this;
        }

        public IDBManager SetFrnFilter(TzFilter frnFlt)
        {
            FrnFlt = FrnFlt.Empty | frnFlt;
            return this;
        }

        public IDBManager SetUpdFilter(Enum updEnum)
        {
            UpdFlt = UpdFlt.Empty | updEnum;
            return this;
        }

        public IDBManager SetUpdFilter(TzFilter updFlt)
        {
            UpdFlt = UpdFlt.Empty | updFlt;
            return this;
        }

        /// <summary>
        /// Stored, but CreateInsertString replaces InsFlt with all fields before each insert.
        /// </summary>
        public IDBManager SetInsFilter(Enum insEnum)
        {
            InsFlt = InsFlt.Empty | insEnum;
            return this;
        }

        public IDBManager SetInsFilter(TzFilter insFlt)
        {
            InsFlt = InsFlt.Empty | insFlt;
            return this;
        }

        public IDBManager SetSumFilter(Enum sumEnum)
        {
            SumFlt = SumFlt.Empty | sumEnum;
            return this;
        }

        public IDBManager SetSumFilter(TzFilter sumFlt)
        {
            SumFlt = SumFlt.Empty | sumFlt;
            return this;
        }

        public IDBManager SetCountFilter(Enum countEnum)
        {
            CountFlt = CountFlt.Empty | countEnum;
            return this;
        }

        public IDBManager SetCountFilter(TzFilter countFlt)
        {
            CountFlt = CountFlt.Empty | countFlt;
            return this;
        }

        /// <summary>
        /// Grouping fields may come from the foreign filter type as well as the own table.
        /// </summary>
        public IDBManager SetGrpFilter(Enum grpEnum)
        {
            GrpFlt = GrpFlt.Empty | grpEnum;
            return this;
        }

        public IDBManager SetGrpFilter(TzFilter grpFlt)
        {
            GrpFlt = GrpFlt.Empty | grpFlt;
            return this;
        }

        public IDBManager AddCriteria(TzCriteriaItem criteriaItem)
        {
            Criteria.Add(criteriaItem);
            return this;
        }

        /// <summary>
        /// The condition form lets callers chain optional criteria without if statements; a false
        /// condition adds nothing.
        /// </summary>
        public IDBManager AddCriteria(bool condition, TzCriteriaItem criteriaItem)
        {
            if (condition)
            {
                Criteria.Add(criteriaItem);
            }

            return this;
        }

        public IDBManager AddCriteria(Enum enumValue, TzSQLOperator op, object objValue)
        {
            Criteria.Add(enumValue, op, objValue);
            return this;
        }

        public IDBManager AddCriteria(bool condition, Enum enumValue, TzSQLOperator op, object objValue)
        {
            if (condition)
            {
                AddCriteria(enumValue, op, objValue);
            }

            return this;
        }

        /// <summary>
        /// Order fields may be foreign; their joins are added when the SELECT is built.
        /// </summary>
        public IDBManager AddOrder(Enum enumValue)
        {
            Order.Add(enumValue);
            return this;
        }

        public IDBManager AddOrder(bool condition, Enum enumValue)
        {
            if (condition)
            {
                Order.Add(enumValue);
            }

            return this;
        }

        public IDBManager AddOrder(Enum enumValue, SortOrder sortOrder)
        {
            Order.Add(enumValue, sortOrder);
            return this;
        }

        public IDBManager AddOrder(bool condition, Enum enumValue, SortOrder sortOrder)
        {
            if (condition)
            {
                Order.Add(enumValue, sortOrder);
            }

            return this;
        }

        /// <summary>
        /// Runs each non-blank script in turn and stops at the first error; an empty array returns
        /// NOERROR.
        /// </summary>
        public TzCommandError ExecScripts(string[] sqls)
        {
            TzCommandError error = TzCommandError.NOERROR;

            foreach (var sqlScript in sqls)
            {
                if (!string.IsNullOrWhiteSpace(sqlScript))
                {
                    // Setting CommandText skips localization and keeps whatever parameters the
                    // command already holds.
                    dbm.CommandText = sqlScript;
                    error = dbm.dbExec();

                    if (error != TzCommandError.NOERROR)
                    {
                        return error;
                    }
                }
            }

            return error;
        }

        public IDBManager AddOrder(TzOrderItem orderItem)
        {
            Order.Add(orderItem);
            return this;
        }

        public IDBManager AddOrder(bool condition, TzOrderItem orderItem)
        {
            if (condition)
            {
                Order.Add(orderItem);
            }

            return this;
        }

        /// <summary>
        /// Stores or replaces the value for a placeholder parameter; an IList value expands to one
        /// SQL parameter per element when AddJoin fills the placeholder.
        /// </summary>
        public IDBManager SetParam(Enum enumValue, object obj)
        {
            if (!fieldParams.ContainsKey(enumValue))
            {
                fieldParams.Add(enumValue, obj);
            }

            fieldParams[enumValue] = obj;

            return this;
        }

        /// <summary>
        /// Runs SELECT 1 through dbExec, so it also goes through the license and state checks.
        /// </summary>
        public TzCommandError dbTest()
        {
            CreateSqlCommand("SELECT 1");
            return dbExec();
        }

        /// <summary>
        /// Fills a DataTable named after the table; a build failure returns err with dt still null.
        /// </summary>
        public TzCommandError dbSelect(out DataTable dt)
        {
            dt = null;

            if (!GetSelectString())
            {
                return err;
            }

            err = dbFill(tableName, out dt);

            return err;
        }

        /// <summary>
        /// Like dbSelect, but the WHERE becomes the "field IN (subselect)" form built by
        /// GetSelectString.
        /// </summary>
        public TzCommandError dbSelect(out DataTable dt, Enum immediateString)
        {
            dt = null;

            if (!GetSelectString(false, immediateString))
            {
                return err;
            }

            err = dbFill(tableName, out dt);

            return err;
        }

        /// <summary>
        /// Same as dbSelect with DISTINCT added.
        /// </summary>
        public TzCommandError dbSelectDistinct(out DataTable dt)
        {
            dt = null;

            if (!GetSelectString(true))
            {
                return err;
            }

            err = dbFill(TableName, out dt);

            return err;
        }

        /// <summary>
        /// Copies the result into a TzDataTable and disposes the intermediate DataTable.
        /// </summary>
        public TzCommandError dbSelectDistinct(out TzDataTable dt)
        {
            dt = null;
            DataTable table = null;

            err = dbSelectDistinct(out table);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (table != null)
            {
                dt = new TzDataTable(table);
                table.Dispose();
            }

            return err;
        }

        /// <summary>
        /// Uses the reader-based dbFill, which maps columns onto the table's field indexes.
        /// </summary>
        public TzCommandError dbSelect(out TzDataTable dt)
        {
            dt = null;

            if (!GetSelectString())
            {
                return err;
            }

            err = dbFill(Table, out dt);

            return err;
        }

        /// <summary>
        /// Runs a SELECT whose IN list, given as the same object as a criteria value, has more
        /// items than fit in one command. Each chunk is run separately and the rows are merged into
        /// one table; the split state is always cleared at the end, so later builds use whole
        /// lists.
        /// </summary>
        public TzCommandError dbSelectSplit(out TzDataTable dt, IList list, bool isDistinct = false)
        {
            dt = null;

            // 25000 items give n = 25000 / 10240 + 1 = 3; fewer than 10240 items give 1 and a
            // single ordinary select.
            int n = list.Count / _splitCount + 1;

            if (n == 1)
            {
                if (isDistinct)
                {
                    return dbSelectDistinct(out dt);
                }
                else
                {
                    return dbSelect(out dt);
                }
            }

            try
            {
                _splitPosition = 0;
                _splitList = list;
                for (int i = 0; i < n; i++)
                {
                    // The last chunk takes what is left: for 25000 items the lengths are 10240,
                    // 10240 and 4520.
                    _splitLength = _splitPosition + _splitCount < list.Count ? _splitCount : list.Count - _splitPosition;
                    if (!GetSelectString(isDistinct))
                    {
                        return err;
                    }

                    TzDataTable ndt = null;

                    err = dbFill(Table, out ndt);

                    if (err != TzCommandError.NOERROR)
                    {
                        return err;
                    }

                    // The first chunk's table provides the result; later chunks only add their
                    // rows.
                    if (dt == null)
                    {
                        dt = new TzDataTable(ndt.Table);
                    }

                    foreach (TzDataRow row in ndt.Rows)
                    {
                        dt.Rows.Add(row);
                    }

                    // Moves to the next chunk and stops once past the end of the list.
                    _splitPosition += _splitCount;

                    if (_splitPosition > list.Count)
                    {
                        return err;
                    }
                }

                return err;
            }
            finally
            {
                // Clearing the split state keeps later commands from cutting the same list object.
                _splitPosition = 0;
                _splitLength = 0;
                _splitList = null;
            }
        }

        /// <summary>
        /// DataTable form of the split select: the first chunk's schema is cloned and each chunk's
        /// rows are imported into it.
        /// </summary>
        public TzCommandError dbSelectSplit(out DataTable dt, IList list, bool isDistinct = false)
        {
            dt = null;

            int n = list.Count / _splitCount + 1;

            if (n == 1)
            {
                if (isDistinct)
                {
                    return dbSelectDistinct(out dt);
                }
                else
                {
                    return dbSelect(out dt);
                }
            }

            try
            {
                _splitPosition = 0;
                _splitList = list;
                for (int i = 0; i < n; i++)
                {
                    _splitLength = _splitPosition + _splitCount < list.Count ? _splitCount : list.Count - _splitPosition;
                    if (!GetSelectString(isDistinct))
                    {
                        return err;
                    }

                    DataTable ndt = null;

                    err = dbFill(TableName, out ndt);

                    if (err != TzCommandError.NOERROR)
                    {
                        return err;
                    }

                    if (dt == null)
                    {
                        dt = ndt.Clone();
                    }

                    foreach (DataRow row in ndt.Rows)
                    {
                        dt.ImportRow(row);
                    }

                    _splitPosition += _splitCount;

                    if (_splitPosition > list.Count)
                    {
                        return err;
                    }
                }

                return err;
            }
            finally
            {
                _splitPosition = 0;
                _splitLength = 0;
                _splitList = null;
            }
        }

        /// <summary>
        /// Runs the insert and throws away the re-read row table.
        /// </summary>
        public TzCommandError dbInsert()
        {
            DataTable dt = null;
            err = dbInsert(out dt);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (dt != null)
            {
                dt.Dispose();
            }

            return err;
        }

        /// <summary>
        /// Inserts with the key already in DataRow and throws away the re-read row table.
        /// </summary>
        public TzCommandError dbInsertWithID()
        {
            DataTable dt = null;
            err = dbInsertWithID(out dt);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (dt != null)
            {
                dt.Dispose();
            }

            return err;
        }

        /// <summary>
        /// Converts the DataTable result into a TzDataTable and disposes the original.
        /// </summary>
        public TzCommandError dbInsert(out TzDataTable dt)
        {
            dt = null;
            DataTable table = null;

            err = dbInsert(out table);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (table != null)
            {
                dt = new TzDataTable(table);
                table.Dispose();
            }

            return err;
        }

        /// <summary>
        /// TzDataTable form of dbInsertWithID(out DataTable).
        /// </summary>
        public TzCommandError dbInsertWithID(out TzDataTable dt)
        {
            dt = null;

            DataTable table = null;

            err = dbInsertWithID(out table);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (table != null)
            {
                dt = new TzDataTable(table);
                table.Dispose();
            }

            return err;
        }

        /// <summary>
        /// Inserts dataRow and writes the new key back into DataRow.PKey. When any select or
        /// foreign fields are set, it then re-reads the new row by that key into dt.
        /// </summary>
        public TzCommandError dbInsert(out DataTable dt)
        {
            dt = null;

            // The restriction check runs before any key is generated or SQL is built.
            err = CheckRestriction(true);
            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            object pkey = -1;

            // Guid keys are made on the client so the inserted row can be found again.
            if (DataRow.PKey.Type == typeof(Guid))
            {
                DataRow.PKey.Value = pkey = Guid.NewGuid();
            }

            // false leaves an int identity key out of the column list.
            CreateInsertString(false);

            // An int key is read back through SELECT @@IDENTITY after the insert; a Guid key is
            // already known.
            switch (PKeyType)
            {
                case PKeyTypeEnum.INT:
                    {
                        int result = -1;
                        err = dbExecAndSelect(out result);

                        if (err != TzCommandError.NOERROR)
                        {
                            return err;
                        }

                        DataRow.PKey.Value = pkey = result;
                    }
                    break;

                case PKeyTypeEnum.GUID:
                    {
                        err = dbExec();

                        if (err != TzCommandError.NOERROR)
                        {
                            return err;
                        }
                    }
                    break;
                // Key types other than int and Guid cannot be inserted this way.
                default:
                    throw new Exception("TzDBManager.dbInsert");
            }

            // The current criteria are replaced by a key match, so earlier criteria are gone after
            // an insert.
            if (SelFlt.Count != 0 || FrnFlt.Count != 0)
            {
                Criteria.Reset();
                Criteria.Add(dataRow.PKeyEnum, TzSQLOperator.EQ, pkey);
                err = dbSelect(out dt);
            }

            return err;
        }

        /// <summary>
        /// Inserts with the key value already in DataRow, with IDENTITY_INSERT around it for int
        /// keys, and re-reads the row when fields are selected.
        /// </summary>
        public TzCommandError dbInsertWithID(out DataTable dt)
        {
            dt = null;

            err = CheckRestriction(true);
            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            object pkey = -1;
            pkey = DataRow.PKey.Value;

            // The command's success is judged by dbExec; the return value of the builder is not
            // read.
            CreateInsertString(true);
            err = dbExec();

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (SelFlt.Count != 0 || FrnFlt.Count != 0)
            {
                Criteria.Reset();
                Criteria.Add(dataRow.PKeyEnum, TzSQLOperator.EQ, pkey);
                err = dbSelect(out dt);
            }

            return err;
        }

        /// <summary>
        /// Runs the update and drops the affected-row count.
        /// </summary>
        public TzCommandError dbUpdate()
        {
            int countRows = 0;
            return dbUpdate(out countRows);
        }

        /// <summary>
        /// After updating, selects with the same criteria, so dt holds the rows that still match
        /// them.
        /// </summary>
        public TzCommandError dbUpdate(out DataTable dt)
        {
            dt = null;

            err = dbUpdate();

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (SelFlt.Count != 0 || FrnFlt.Count != 0)
            {
                err = dbSelect(out dt);
            }

            return err;
        }

        /// <summary>
        /// TzDataTable form of dbUpdate(out DataTable), disposing the intermediate table.
        /// </summary>
        public TzCommandError dbUpdate(out TzDataTable dt)
        {
            dt = null;
            DataTable table = null;

            err = dbUpdate(out table);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (table != null)
            {
                dt = new TzDataTable(table);
                table.Dispose();
            }

            return err;
        }


        /// <summary>
        /// countRows is the number of rows the UPDATE changed, or -1 when it was refused, had
        /// nothing to set or failed.
        /// </summary>
        public TzCommandError dbUpdate(out int countRows)
        {
            countRows = -1;

            err = CheckRestriction(false);
            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            // With an empty UpdFlt nothing runs, and whatever err holds is returned.
            if (!CreateUpdateString())
            {
                return err;
            }

            err = dbExec(out countRows);

            return err;
        }

        /// <summary>
        /// Returns the rows that match dataRow on the fields of coincedenceFilter, for example to
        /// find duplicates before saving.
        /// </summary>
        public TzCommandError dbCheckCoincidence(out DataTable dt, TzFilter coincedenceFilter)
        {
            dt = null;

            if (!GetCoincedenceString(coincedenceFilter))
            {
                return err;
            }

            err = dbFill(tableName, out dt);

            return err;
        }

        /// <summary>
        /// isExist is true when INFORMATION_SCHEMA lists the name, with "##" added under
        /// TemporaryHandling; any error or empty result leaves it false.
        /// </summary>
        public TzCommandError dbCheckTableOnExisting(string tableName, out bool isExist)
        {
            isExist = false;
            DataTable dt = null;

            if (GetCheckTableOnExistingString(tableName) == false)
            {
                return err;
            }

            err = dbFill("Result", out dt);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            if (dt == null || dt.Rows.Count == 0)
            {
                return err;
            }

            // COUNT(*) comes back as an int, so the cast is exact.
            if ((int)dt.Rows[0]["tableCount"] != 0)
            {
                isExist = true;
            }
            else
            {
                isExist = false;
            }

            return err;
        }

        /// <summary>
        /// Checks the manager's own table name.
        /// </summary>
        public TzCommandError dbCheckTableOnExisting(out bool isExist)
        {
            return dbCheckTableOnExisting(tableName, out isExist);
        }

        /// <summary>
        /// Deletes the rows matching the current criteria with the license check turned off for
        /// that one execution and then restored.
        /// </summary>
        public TzCommandError dbDelete()
        {
            GetDeleteString();
            var lic = CheckLicense;
            CheckLicense = false;
            err = dbExec();
            CheckLicense = lic;

            return err;
        }

        /// <summary>
        /// Deletes in chunks of the same list object, as dbSelectSplit does, with the license check
        /// off for the whole run and restored in finally; it stops at the first error.
        /// </summary>
        public TzCommandError dbDeleteSplit(ArrayList list)
        {
            int n = list.Count / _splitCount + 1;

            if (n == 1)
            {
                return dbDelete();
            }

            var lic = CheckLicense;
            CheckLicense = false;
            try
            {
                _splitPosition = 0;
                _splitList = list;
                for (int i = 0; i < n; i++)
                {
                    _splitLength = _splitPosition + _splitCount < list.Count ? _splitCount : list.Count - _splitPosition;
                    GetDeleteString();
                    err = dbExec();

                    if (err != TzCommandError.NOERROR)
                    {
                        return err;
                    }

                    _splitPosition += _splitCount;

                    if (_splitPosition > list.Count)
                    {
                        return err;
                    }
                }

                return err;
            }
            finally
            {
                _splitPosition = 0;
                _splitLength = 0;
                _splitList = null;
                CheckLicense = lic;
            }
        }

        /// <summary>
        /// count is the value of COUNT(*), or 0 when the fill fails or returns anything but one
        /// row.
        /// </summary>
        public TzCommandError dbCount(out int count)
        {
            GetCountString();
            count = 0;
            DataTable dt = null;

            err = dbFill(tableName, out dt);

            // When HideLicenseError hides a license failure, dbFill returns an empty table with
            // NOERROR, so count stays 0.
            if (dt != null && dt.Rows.Count == 1 && err == TzCommandError.NOERROR)
            {
                count = (int)dt.Rows[0][0];
                dt.Dispose();
            }

            return err;
        }

        /// <summary>
        /// Runs the sum query and returns its one row as a TzDataTable; a build failure returns err
        /// with dt null.
        /// </summary>
        public TzCommandError dbSum(out TzDataTable dt)
        {
            dt = null;
            DataTable table = null;

            if (!GetSumString())
            {
                return err;
            }

            err = dbFill(tableName, out table);

            if (table != null)
            {
                dt = new TzDataTable(table);
                table.Dispose();
            }

            return err;
        }

        /// <summary>
        /// DataTable form of dbSum.
        /// </summary>
        public TzCommandError dbSum(out DataTable dt)
        {
            dt = null;

            if (!GetSumString())
            {
                return err;
            }

            err = dbFill(tableName, out dt);

            return err;
        }

        /// <summary>
        /// Runs the current command into a DataTable through SqlDataAdapter. Most SqlExceptions
        /// become err through Check; ThreadAbortException is recorded and rethrown, and
        /// catchExceptions false rethrows SQL errors too.
        /// </summary>
        public TzCommandError dbFill(string tableName, out DataTable dt)
        {
            TzTypesSettings.Trace("BEGIN", Table);

            try
            {
                dt = null;

                // A hidden license failure gives an empty table shaped for the selected and
                // foreign fields, or a bare named table without a row, and reports success.
                err = CheckLicensing();
                if (err != TzCommandError.NOERROR)
                {
                    if (HideLicenseError)
                    {
                        if (dataRow != null)
                        {
                            dt = dataRow.CreateTableSchema(TzFilter.EmptyFilter | SelFlt | FrnFlt);
                        }
                        else
                        {
                            dt = new DataTable(tableName);
                        }

                        return TzCommandError.NOERROR;
                    }

                    return err;
                }

                // The state check runs before execution; a successful fill leaves err at this
                // result.
                err = Check(null);

                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                try
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        dt = new DataTable(tableName);
                        TzTypesSettings.Trace(CommandText);
                        adapter.Fill(dt);
                    }

                    // Adds a "dbID" column and fills every row with the connection's database
                    // identifier.
                    if (AutoSetDBID)
                    {
                        dt.Columns.Add("dbID", typeof(string));

                        foreach (DataRow row in dt.Rows)
                        {
                            row["dbID"] = _dbID;
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    err = TzCommandError.THREAD_ABORT;
                    throw;
                }
                catch (SqlException ex)
                {
                    // The SQL error is mapped into err, and it propagates only when
                    // catchExceptions is false.
                    err = Check(ex);
                    if (!catchExceptions)
                        throw;
                }

                return err;
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }
        }

        /// <summary>
        /// Reads the current command with a data reader into a TzDataTable for the given table
        /// enum. Result columns are matched by name to the table's field indexes; unknown columns
        /// are skipped and DBNull leaves the field unset. SqlExceptions are always turned into err
        /// here.
        /// </summary>
        public TzCommandError dbFill(Enum tableEnum, out TzDataTable dt)
        {
            TzTypesSettings.Trace("BEGIN", Table);

            dt = null;

            err = CheckLicensing();
            if (err != TzCommandError.NOERROR)
            {
                if (HideLicenseError)
                {
                    dt = new TzDataTable(tableEnum);
                    return TzCommandError.NOERROR;
                }

                return err;
            }

            err = Check(null);

            if (err != TzCommandError.NOERROR)
            {
                return err;
            }

            try
            {
                // The empty table is created before reading, so a query with no rows still returns
                // a table.
                dt = new TzDataTable(tableEnum);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        TzTypesSettings.Trace(CommandText);

                        int fieldCount = reader.FieldCount;
                        List<TzDataColumn> clmnList = new List<TzDataColumn>(fieldCount);

                        for (int z = 0; z < fieldCount; z++)
                        {
                            string name = reader.GetName(z);

                            int index = -1;

                            // Columns without a matching field get index -1 and are ignored when
                            // rows are read.
                            var tableInfo = TzTableProvider.Instance[tableEnum];
                            if (tableInfo.AllStringEnum.ContainsKey(name))
                            {
                                index = tableInfo[name].Index;
                            }

                            clmnList.Add(new TzDataColumn(reader.GetName(z), reader.GetFieldType(z), index));
                        }

                        while (reader.Read())
                        {
                            object fldValue = null;
                            TzDataRow newRow = dt.NewRow();

                            // The row is added before its values are set; every read row appears
                            // even when all its known fields are null.
                            dt.Rows.AddRow(newRow);

                            for (int z = 0; z < fieldCount; z++)
                            {
                                TzDataColumn clmn = clmnList[z];

                                if (clmn.Index != -1)
                                {
                                    if (!reader.IsDBNull(z))
                                    {
                                        fldValue = reader[z];
                                        newRow.SetValue(clmn.Index, fldValue);
                                    }
                                }
                            }
                        }
                    }
                }

                // Writes the connection's database identifier into each row's dbID field.
                if (AutoSetDBID)
                {
                    foreach (TzDataRow row in dt.Rows)
                    {
                        row["dbID"].Value = _dbID;
                    }
                }
            }
            catch (SqlException ex)
            {
                err = Check(ex);
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }

            return err;
        }

        /// <summary>
        /// Runs the current command without reading a result: license check, state check, then
        /// ExecuteNonQuery, with SQL errors mapped by Check.
        /// </summary>
        public TzCommandError dbExec()
        {
            TzTypesSettings.Trace("BEGIN", Table);

            try
            {
                err = CheckLicensing();
                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                err = Check(null);

                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                try
                {
                    TzTypesSettings.Trace(CommandText);
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    err = Check(ex);
                }

                return err;
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }
        }

        /// <summary>
        /// Like dbExec, but countRows gets the rows affected as reported by ExecuteNonQuery, or -1
        /// when the command was refused or failed.
        /// </summary>
        public TzCommandError dbExec(out int countRows)
        {
            TzTypesSettings.Trace("BEGIN", Table);

            try
            {
                countRows = -1;

                err = CheckLicensing();
                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                err = Check(null);

                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                countRows = -1;

                try
                {
                    TzTypesSettings.Trace(CommandText);
                    countRows = cmd.ExecuteNonQuery();
                }
                catch (SqlException ex)
                {
                    err = Check(ex);
                }

                return err;
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }
        }

        /// <summary>
        /// Runs raw SQL into a DataTable; there is no license check, only the state check, and any
        /// error goes into the returned value only, not into err.
        /// </summary>
        public TzCommandError dbExecToDataTable(string cmdText, out DataTable dt, string tableName = null)
        {
            TzCommandError error = TzCommandError.NOERROR;
            dt = null;

            TzTypesSettings.Trace("BEGIN", Table);

            try
            {
                error = Check(null);

                if (error != TzCommandError.NOERROR)
                {
                    return error;
                }

                // Setting CommandText keeps the parameters already attached and skips
                // localization.
                CommandText = cmdText;

                try
                {
                    TzTypesSettings.Trace(CommandText);

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        dt = new DataTable(tableName);
                        adapter.Fill(dt);
                    }
                }
                catch (SqlException ex)
                {
                    error = Check(ex);
                }

                return error;
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }
        }

        /// <summary>
        /// Runs raw SQL into a DataSet named "DS" unless a name is given; each result set the query
        /// returns becomes a table of the set.
        /// </summary>
        public TzCommandError dbExecToDataSet(string cmdText, out DataSet ds, string dataSetName = null)
        {
            TzCommandError error = TzCommandError.NOERROR;
            ds = null;

            TzTypesSettings.Trace("BEGIN", Table);

            try
            {
                error = Check(null);

                if (error != TzCommandError.NOERROR)
                {
                    return error;
                }

                CommandText = cmdText;

                try
                {
                    TzTypesSettings.Trace(CommandText);

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        ds = new DataSet(dataSetName == null ? "DS" : dataSetName);
                        adapter.Fill(ds);
                    }
                }
                catch (SqlException ex)
                {
                    error = Check(ex);
                }

                return error;
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }
        }

        public TzCommandError dbExecAndSelect(out int intID)
        {
            TzTypesSettings.Trace("BEGIN", Table);

            try
            {
                intID = -1;

                err = CheckLicensing();
                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                err = Check(null);

                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                intID = -1;

                try
                {
                    TzTypesSettings.Trace(CommandText);
                    cmd.ExecuteNonQuery();

                    // The state is checked between the two statements, so a failed insert is not
                    // followed by the identity query.
                    err = Check(null);

                    if (err != TzCommandError.NOERROR)
                    {
                        return err;
                    }

                    // The insert's parameters are removed so the identity query runs without them;
                    // CommandText afterwards shows the identity query.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT @@IDENTITY";
                    intID = Convert.ToInt32(cmd.ExecuteScalar());
                }
                catch (SqlException ex)
                {
                    err = Check(ex);
                }

                return err;
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }
        }

        /// <summary>
        /// boolState is true when the first column of the first row is a non-zero int, and false
        /// when it is zero or the command fails.
        /// </summary>
        public TzCommandError dbExecScalar(out bool boolState)
        {
            TzTypesSettings.Trace("BEGIN", Table);

            try
            {
                boolState = false;

                err = CheckLicensing();
                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                err = Check(null);

                if (err != TzCommandError.NOERROR)
                {
                    return err;
                }

                try
                {
                    TzTypesSettings.Trace(CommandText);

                    if ((int)cmd.ExecuteScalar() != 0)
                    {
                        boolState = true;
                    }
                    else
                    {
                        boolState = false;
                    }
                }
                catch (SqlException ex)
                {
                    err = Check(ex);
                }

                return err;
            }
            finally
            {
                TzTypesSettings.Trace("END", Table);
            }
        }

        /// <summary>
        /// Runs raw text through dbExec, so the command's existing parameters stay attached;
        /// dbIdentityOff works the same way.
        /// </summary>
        public TzCommandError dbIdentityOn()
        {
            CommandText = TzFormat.CreateText("SET IDENTITY_INSERT [{0}] ON", TableName);
            return dbExec();
        }

        public TzCommandError dbIdentityOff()
        {
            CommandText = TzFormat.CreateText("SET IDENTITY_INSERT [{0}] OFF", TableName);
            return dbExec();
        }

        /// <summary>
        /// Reseeds the identity of the manager's table; with startValue 100, SQL Server bases the
        /// next identity value on 100.
        /// </summary>
        public TzCommandError dbIdentityReset(int startValue)
        {
            CommandText = TzFormat.CreateText("DBCC CHECKIDENT ('{0}',RESEED, {1})", TableName, startValue);
            return dbExec();
        }

        /// <summary>
        /// Creates the work table for the current selection; pair it with dbInsertIntoTable and the
        /// same filters so the columns line up.
        /// </summary>
        public TzCommandError dbCreateTemporary(string tableName)
        {
            if (!GetCreateString(tableName))
            {
                return err;
            }

            err = dbExec();

            return err;
        }

        /// <summary>
        /// Drops the work table if it exists; it is safe to call before dbCreateTemporary.
        /// </summary>
        public TzCommandError dbCheckAndDeleteTable(string tableName)
        {
            if (!GetCheckAndDeleteString(tableName))
            {
                return err;
            }

            err = dbExec();

            return err;
        }

        /// <summary>
        /// Drops the work table unconditionally; SQL Server reports an error if it does not exist.
        /// </summary>
        public TzCommandError dbDropTable(string tableName)
        {
            if (!GetDropString(tableName))
            {
                return err;
            }

            err = dbExec();

            return err;
        }

        /// <summary>
        /// Fills the work table from the current SELECT; rowsCount is the number of inserted rows,
        /// or -1 on failure.
        /// </summary>
        public TzCommandError dbInsertIntoTable(string tableName, Enum immediateCriteriaField, out int rowsCount)
        {
            rowsCount = 0;
            if (!GetInsertIntoString(tableName, immediateCriteriaField))
            {
                return err;
            }

            err = dbExec(out rowsCount);

            return err;
        }

        /// <summary>
        /// Reads one rank range from the work table; the result DataTable is named after the
        /// manager's table, not the work table.
        /// </summary>
        public TzCommandError dbSelectAll(string tableName, int from, int until, out DataTable dt)
        {
            dt = null;

            if (!GetSelectAllString(tableName, from, until))
            {
                return err;
            }

            // this.tableName is the manager's table; the argument only chooses the work table in
            // the SQL.
            err = dbFill(this.tableName, out dt);

            return err;
        }

        /// <summary>
        /// Reads the rows of the work table whose idName column equals entryID, passed as a
        /// parameter.
        /// </summary>
        public TzCommandError dbSelectAllById(string tableName, string idName, object entryID, out DataTable dt)
        {
            dt = null;

            if (!GetSelectAllByEntryIdString(tableName, idName, entryID))
            {
                return err;
            }

            err = dbFill(this.tableName, out dt);

            return err;
        }

        /// <summary>
        /// Always returns true; the method is public, and dbCheckTableOnExisting uses the command
        /// it builds.
        /// </summary>
        public bool GetCheckTableOnExistingString(string tableName)
        {
            // The table name is passed as a parameter. With TemporaryHandling it carries the "##"
            // prefix, so it is looked up under that name in INFORMATION_SCHEMA of tempdb.
            // Otherwise the current database is used.
            paramTable["@tableName"] = GetTableName(tableName);
            CreateSqlCommand("SELECT  COUNT(*) AS tableCount FROM  " + (TemporaryHandling ? "tempdb." : "") + "INFORMATION_SCHEMA.TABLES WHERE table_name = @tableName");

            return true;
        }

        #endregion
    }
}
