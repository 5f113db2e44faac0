/*
 * Builds the server side of a report. It keeps the stored report row, a one-row filter table,
 * relation definitions and localized strings, and puts them into the client's output dataset.
 * GetDataSet drives the flow: telemetry, access check, GetFilter, optional data view criteria, the
 * subclass's GetDataMember, and then every table is added to TZ_CI.ds_out under a "_Report_"
 * prefix. GetFilter loads a saved filter body for the client, or a copy from another fiscal year
 * with its dates shifted, and merges it with the empty filter from CreateFilter. FilterRow,
 * SetPreviousYearFilter and the footer step of GetDataSet read m_reportFilter, so a filter must be
 * loaded first. SaveReportFilter, SaveStrings and PrepareToSave write the filter, the strings and
 * the body back.
 */
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using TelbeNix.Core.Online;
using IxtaVik;
using IxtaVik.Telemetry;
using TzLogType = Obbenix.Core.Common.TzLogType;

namespace JalraRex
{
	/// <summary>
	/// Summary description for TzReportBase.
	/// </summary>
	[SuppressMessage("ReSharper", "MemberCanBeMadeStatic.Global")]
	[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[SuppressMessage("ReSharper", "CommentTypo")]
	[SuppressMessage("ReSharper", "ArrangeRedundantParentheses")]
	[SuppressMessage("ReSharper", "UseCollectionCountProperty")]
	[SuppressMessage("ReSharper", "LoopCanBeConvertedToQuery")]
	[SuppressMessage("ReSharper", "LocalizableElement")]
	[SuppressMessage("ReSharper", "InterpolatedStringExpressionIsNotIFormattable")]
	[SuppressMessage("ReSharper", "ConvertToConstant.Local")]
	[SuppressMessage("ReSharper", "UseStringInterpolation")]
	[SuppressMessage("ReSharper", "ReturnTypeCanBeEnumerable.Local")]
	[SuppressMessage("ReSharper", "ReturnTypeCanBeEnumerable.Global")]
	[SuppressMessage("ReSharper", "LocalizableElement")]
	internal abstract class TzReportBase: Attribute
	{
		/// <summary>
		/// Stored report record. Name, ID, Body, ClientFID and RepLanguageFID read from it, and
		/// RefreshFromTable fills it from a one-row table.
		/// </summary>
		private readonly TzReportDataRow m_reportRow;
		/// <summary>
		/// -1 means no specific saved filter, so GetFilter looks for the client's default filter.
		/// SaveReportFilter replaces it with the id returned by the insert or update.
		/// </summary>
		private int m_reportFilterID = -1;
		protected DataTable m_reportFilter = null; //init by: GetFilter

		/// <summary>
		/// Stays null until a subclass fills it. The DataMember property then returns a new empty
		/// table on every call, so changes made to that table are lost.
		/// </summary>
		protected DataTable m_dataMember = null;   //init by: TzReport.GetDataTableX();
		// if report has relation with another table 
		// table structure: 
		//		col name: parentTable   col type: string        [parent table name for relation]
		//		col name: childTable    col type: string        [child table name for relation]
		//		col name: parentColumn  col type: string        [parent column name]
		//		col name: childColumn   col type: string        [child column name]
		private readonly DataTable m_relationTable = null;

		/// <summary>
		/// Sent to the client as the typedReport column by GetDataTable.
		/// </summary>
		private bool m_isTyped = false;
		/// <summary>
		/// Set from getForEdit at the start of GetDataSet, before the access check, and read by
		/// subclasses through LastGetForEdit.
		/// </summary>
		private bool m_isGetForEdit = false;
		/// <summary>
		/// Attribute looked up by Type in the constructor. It supplies Group and DataViewType, and
		/// GetDataSet tests its DataViewType.
		/// </summary>
		private readonly TzReportAttribute m_report = null;
		/// <summary>
		/// Holds the report string table. GetStrings and SaveStrings load it, and GetDataSet parses
		/// it against the finished output dataset.
		/// </summary>
		private readonly TzDSStringBuilder m_stringBuilder = null;
		/// <summary>
		/// Null until GetStrings or SaveStrings runs. ReportStrings falls back to the builder's
		/// current table in that case.
		/// </summary>
		private DataTable m_reportString = null;
		/// <summary>
		/// Columns of a caller-supplied filter whose names start with this prefix carry data view
		/// criteria, in the form prefix_field_kind.
		/// </summary>
		private const string DATAVIEW_PREFIX = "dataview_";

		internal abstract TzReportType Type { get; }

		/// <summary>
		/// Subclasses fill m_dataMember here. GetDataSet calls it through GetDataMemberAsync, after
		/// the filter is loaded and any data view criteria are applied.
		/// </summary>
		internal abstract TzCommandError GetDataMember(TzNetClient TZ_CI);

		/// <summary>
		/// The abstract Type property is read here, so a subclass's Type override runs before that
		/// subclass's constructor body and must not depend on fields set there.
		/// </summary>
		internal TzReportBase()
		{
			m_report = TzAttributProvider.GetReport(Type);
			m_reportRow = new TzReportDataRow();
			// Column layout follows the comment on the field. AddRelation fills the rows, and
			// ClearTables and GetDataSet read them.
			m_relationTable = new DataTable("Relation");
			m_relationTable.Columns.Add("parentTable",typeof(string));
			m_relationTable.Columns.Add("childTable", typeof(string));
			m_relationTable.Columns.Add("parentColumn", typeof(string));
			m_relationTable.Columns.Add("childColumn", typeof(string));
			m_stringBuilder=TzReportUtils.GetReportStringBuilder(Type);
		}

		internal bool IsTyped
		{
			get
			{
				return m_isTyped;
			}
			set
			{
				m_isTyped = value;
			}
		}

		protected bool LastGetForEdit
		{
			get
			{
				return m_isGetForEdit;
			}
			set
			{
				m_isGetForEdit = value;
			}
		}
		
		internal object Body 
		{ 
			get { return m_reportRow[TzReportFrnFilter.FilterBody].Value; } 
		}

		internal string Name 
		{ 
			get { return m_reportRow[TzReportFrnFilter.ReportName].StringTrimValue; } 
			set { m_reportRow[TzReportFrnFilter.ReportName].Value = value; }
		}
		internal Guid ID 
		{ 
			get { return m_reportRow[TzReportFilter.ReportFilter].GuidValue; } 
			set { m_reportRow[TzReportFilter.ReportFilter].Value = value; } 
		}
		internal int ClientFID 
		{ 
			get { return m_reportRow[TzReportFilter.ClientFID].IntValue; } 
		}
		internal int ReportFilterID 
		{
			get { return m_reportFilterID; } 
			set { m_reportFilterID = value; } 
		}
		/// <summary>
		/// Reads filterName from the first filter row. Convert.ToString turns DBNull into an empty
		/// string, and FilterRow throws when no filter has been loaded.
		/// </summary>
		internal string ReportFilterName
		{
			get { return Convert.ToString(FilterRow["filterName"]); }
			set
			{
				// When m_reportFilter is null, ReportFilter returns a new table, so the column is
				// added to a table that is then discarded. The assignment on the next line goes
				// through FilterRow, which needs a loaded filter.
				if (!ReportFilter.Columns.Contains("filterName"))
				{
					ReportFilter.Columns.Add("filterName", typeof(string));
				}
				FilterRow["filterName"] = value;
			}
		}

	    /// <summary>
	    /// When true, GetFilter and SaveReportFilter restrict the filter and its body to the
	    /// current fiscal year. When false, the body is stored under year -1.
	    /// </summary>
	    public virtual bool IsFiscalYearDependentFilter => true;

	    internal int RepLanguageFID
        {
            get { return m_reportRow[TzReportFrnFilter.RepLanguageFID].IntValue; }
        }

        internal TzReportDataRow DataRow
		{
			get	{ return m_reportRow; }
		}

		/// <summary>
		/// PrepareToSave uses this to reuse an existing report id of the same type when saving a
		/// report that has no id yet.
		/// </summary>
		internal virtual bool Singleton
		{
			get { return false; }
		}

		internal virtual bool IsLabel
		{
			get { return false; }
		}

		internal virtual bool WithoutFrames
		{
			get { return m_reportRow[TzReportFrnFilter.WithoutFrame].BooleanValue; }
		}

		internal virtual bool FilteredSource 
		{ 
			get { return false; } 
		}

		internal DataTable DataMember
		{
			get
			{
				// With no data the name seen through DataMemberName is "EmptySource".
				if (m_dataMember == null)
				{
					return new DataTable("EmptySource");
				}
				return m_dataMember;
			}
		}

		internal string DataMemberName => DataMember.TableName;

        internal DataTable ReportFilter
        {
            get
            {
                // Each call returns a fresh empty table named "ReportFilter" while no filter is
                // loaded.
                if (m_reportFilter == null)
                {
                    return new DataTable("ReportFilter");
                }
                return m_reportFilter;
            }
            set { m_reportFilter = value; }
        }
		internal DataTable ReportStrings
		{
			get 
			{
				if (m_reportString == null)
				{
					return m_stringBuilder.GetStringDataTable();
				}
				return m_reportString;
			}
		}
		/// <summary>
		/// First row of the loaded filter. It throws when m_reportFilter is null or has no rows;
		/// GetFilter and CreateFilter leave exactly one row in the usual case.
		/// </summary>
		protected DataRow FilterRow
		{
			get 
			{
				return m_reportFilter.Rows[0];
			}
		}

		/// <summary>
		/// Writes hasPreviousYear, prevDateFrom and prevDateUntil into the filter row. When a
		/// previous fiscal year exists, the bounds of that year are read, and any dates already in
		/// the filter are passed to TzPreviousYearPeriod.Within together with those bounds.
		/// Otherwise a period is derived from the current year's bounds by BeforeFirstFiscalYear.
		/// </summary>
		protected TzCommandError SetPreviousYearFilter(TzNetClient TZ_CI)
		{
			// A filter loaded from a stored body need not contain these columns, so they are added
			// before they are written.
			EnsureColumn("hasPreviousYear", typeof(bool));
			FilterRow["hasPreviousYear"] = TZ_CI.IsPrevFYExists;

			EnsureColumn("prevDateFrom", typeof(DateTime));
			EnsureColumn("prevDateUntil", typeof(DateTime));

			// Both values are passed by ref to GetDates. On an error the method returns before
			// they are used.
			DateTime fyFrom = DateTime.Now;
			DateTime fyUntil = DateTime.Now;

			TzCommandError err = SQLTransaction.GetDates(TZ_CI, ref fyFrom, ref fyUntil,
				TZ_CI.IsPrevFYExists ? TZ_CI.PreviousFiscalYearID : TZ_CI.FiscalYearID);
			if (err != TzCommandError.success)
			{
				return err;
			}

			// FilterDate falls back to the year's own bounds when the filter holds no date, for
			// example DBNull in a freshly added column.
			TzPreviousYearPeriod.Period period = TZ_CI.IsPrevFYExists
				? TzPreviousYearPeriod.Within(FilterDate("prevDateFrom", fyFrom), FilterDate("prevDateUntil", fyUntil), fyFrom, fyUntil)
				: TzPreviousYearPeriod.BeforeFirstFiscalYear(fyFrom, fyUntil);

			FilterRow["prevDateFrom"] = period.From;
			FilterRow["prevDateUntil"] = period.Until;

			return TzCommandError.success;
		}

		/// <summary>
		/// Returns the stored value only when it is a DateTime. DBNull or any other type gives the
		/// fallback.
		/// </summary>
		private DateTime FilterDate(string columnName, DateTime fallback)
		{
			object value = FilterRow[columnName];
			if (value is DateTime dt)
			{
				return dt;
			}
			return fallback;
		}

		/// <summary>
		/// Works on m_reportFilter directly, so a filter must already be loaded.
		/// </summary>
		private void EnsureColumn(string columnName, Type dataType)
		{
			if (!m_reportFilter.Columns.Contains(columnName))
			{
				m_reportFilter.Columns.Add(columnName, dataType);
			}
		}

		internal TzReportGroup Group { get { return m_report.Group; } }
		internal TzDataViewEnum DataViewType { get { return m_report.DataViewType; } }

		internal virtual bool AlwaysShowProperties
		{
			get { return false; }
		}

		protected virtual bool SingleSavedFilter
		{
			get { return false; }
		}

		protected virtual bool HasAdditionalTitle => true;

        public int? LocLanguage { get; set; }

        /// <summary>
        /// Selects the strings for this report, client and language. When that returns no rows, it
        /// selects the defaults stored under client -1. The chosen table is loaded into the
        /// builder, and each row's clientFID is overwritten with the client whose set was found.
        /// </summary>
        internal virtual TzCommandError GetStrings(TzDBManager dbm, int clientFID, int repLanguageFID)
		{
			System.Data.DataTable st = null;
			int curClientFID = clientFID;
			dbm.Table = TzTable.ReportString;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzReportStringFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
			dbm.Criteria.Add(TzReportStringFilter.ClientFID, TzSQLOperator.Equals, clientFID);
			dbm.Criteria.Add(TzReportStringFilter.RepLanguageFID, TzSQLOperator.Equals, repLanguageFID);
			
			TzCommandError err = dbm.dbSelect(out st);

			if (err != TzCommandError.success)
				return err;

			//if not fount string for this client then get default
			if (st.Rows.Count==0)//get string for ClientID=-1 (default values)
			{
				// Remembers that the defaults were used, so the returned rows carry -1.
				curClientFID=-1;
				dbm.Table=TzTable.ReportString;
				dbm.SelFlt=dbm.SelFlt.All;
				dbm.Criteria.Add(TzReportStringFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
				dbm.Criteria.Add(TzReportStringFilter.ClientFID, TzSQLOperator.Equals, -1);
				dbm.Criteria.Add(TzReportStringFilter.RepLanguageFID, TzSQLOperator.Equals, repLanguageFID);	
				err = dbm.dbSelect(out st);

				if (err != TzCommandError.success)
					return err;
			}
			m_stringBuilder.SetStringDataTable(st);
			m_reportString = m_stringBuilder.GetStringDataTable();
			// Each row's clientFID tells the caller which set was found. For example, a client
			// with no strings of its own gets rows marked -1.
			foreach (System.Data.DataRow dr in m_reportString.Rows)
				dr["clientFID"] = curClientFID;

			return TzCommandError.success;
		}
		/// <summary>
		/// Replaces the stored strings of a report language. With overwrite false, an existing set
		/// for currClientFID is left alone and success is returned. Otherwise the rows of
		/// currClientFID are deleted, and the rows are inserted under clientFID. Example:
		/// currClientFID 7 and clientFID -1 deletes the rows of 7 and of -1, then inserts the new
		/// rows as -1. The strings are then read back through GetStrings.
		/// </summary>
		internal virtual TzCommandError SaveStrings(TzDBManager dbm, System.Data.DataTable dtString, bool overwrite, int currClientFID , int clientFID, int repLanguageFID)
		{
			TzCommandError error = TzCommandError.success;
			// The builder takes the caller's table first, so m_reportString reflects the new
			// strings even when the early return below skips the database.
			this.m_stringBuilder.SetStringDataTable(dtString);
			this.m_reportString = m_stringBuilder.GetStringDataTable();

			int count = 0;

			dbm.Table = TzTable.ReportString;
			dbm.Criteria.Add(TzReportStringFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
			dbm.Criteria.Add(TzReportStringFilter.ClientFID, TzSQLOperator.Equals, currClientFID);
			dbm.Criteria.Add(TzReportStringFilter.RepLanguageFID, TzSQLOperator.Equals, repLanguageFID);
			error=dbm.dbCount(out count);

			if (error!=TzCommandError.success)
				return error;

			//if exists for curClient do not overwrite
			if(!overwrite && count>0)
				return TzCommandError.success;

			//else clear string for this client
			dbm.Table=TzTable.ReportString;
			dbm.Criteria.Add(TzReportStringFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
			dbm.Criteria.Add(TzReportStringFilter.ClientFID, TzSQLOperator.Equals, currClientFID);
			dbm.Criteria.Add(TzReportStringFilter.RepLanguageFID, TzSQLOperator.Equals, repLanguageFID);
			error=dbm.dbDelete();

			if (error != TzCommandError.success)
				return error;

			//clear string also for clientFID, if we save string for default report (TZ_CI.ClientID=-1) 
			//and currClientFID = -1 is not default value

			if(currClientFID!=-1 && clientFID==-1)
			{ 
				dbm.Table = TzTable.ReportString;
				dbm.Criteria.Add(TzReportStringFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
				dbm.Criteria.Add(TzReportStringFilter.ClientFID, TzSQLOperator.Equals, clientFID);
				dbm.Criteria.Add(TzReportStringFilter.RepLanguageFID, TzSQLOperator.Equals, repLanguageFID);
				error=dbm.dbDelete();
				if (error != TzCommandError.success)
					return error;
			}	

			foreach(System.Data.DataRow dr in m_reportString.Rows)
			{
				// The manager is reset for each row. The imported row's report, client and
				// language values are then replaced with this report's id, clientFID and
				// repLanguageFID.
				dbm.Reset();
				dbm.Table = TzTable.ReportString;
				dbm.DataRow.Import(dr, false);
				dbm.DataRow[TzReportStringFilter.ReportFilter].Value = this.ID;
				dbm.DataRow[TzReportStringFilter.ClientFID].Value = clientFID;
				dbm.DataRow[TzReportStringFilter.RepLanguageFID].Value = repLanguageFID;
				error=dbm.dbInsert();
				if (error != TzCommandError.success)
					return error;
			}

			// Reloads the strings so m_reportString and the clientFID stamps match what was
			// stored.
			return this.GetStrings(dbm, clientFID, this.RepLanguageFID);
		}

		internal virtual TzCommandError OnAfterSelectFilter(TzNetClient TZ_CI)
		{
			return TzCommandError.success;
		}

		/// <summary>
		/// Columns kept as-is when a filter from another fiscal year is copied; all other
		/// non-string, non-bool columns are shifted or cleared. The base list holds only
		/// dataViewFID.
		/// </summary>
		protected virtual List<string> GetAutoCopiedCoumns()
		{
			return "dataViewFID".Split(',').ToList();
		}

		/// <returns>key: ReportFilterColumn, value: FiscalYearColumn</returns>
        protected virtual Dictionary<string, string> GetAutoCopyFYDictionary()
		{
			return new Dictionary<string, string>();
		}

		/// <summary>
		/// Builds m_reportFilter. An empty template comes from CreateFilter. The body is then taken
		/// from the caller's dtFilter, or loaded from the database for this report and client:
		/// first the requested or default filter of the current fiscal year, then the same filter
		/// from the newest other year, then the default filter from the newest year. A body taken
		/// from another year has its dates shifted and other values cleared. Missing columns and
		/// null values are then filled from the template, and the name, default flag and fixed
		/// extra columns are set.
		/// </summary>
		internal virtual TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter = null)
		{
			TzCommandError error = TzCommandError.success;

			// create empty filter
			error = CreateFilter(TZ_CI);
			if (error != TzCommandError.success) 
				return error;

			// store empty filter
			System.Data.DataTable dtEmptyFilter = m_reportFilter;

			// Cleared so the later "null or no rows" check falls back to the template when nothing
			// is found.
			m_reportFilter = null;
			TzDBManager dbm = new TzDBManager(TZ_CI, false);

			string filterName = string.Empty;
			bool isdefault = true;

			if (dtFilter == null)
			{

				System.Data.DataTable dt = null;

				dbm.Table   = TzTable.ReportFilter;
				// Only clientFID and the filter body are selected.
				dbm.SelFlt  = dbm.SelFlt.Empty|TzReportFilterFilter.ClientFID;
				dbm.FrnFlt  = dbm.FrnFlt.Empty|TzReportFilterFrnFilter.FilterBody;
				dbm.Criteria.Add(TzReportFilterFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
				dbm.Criteria.Add(TzReportFilterFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
				// A specific filter id wins over the default flag.
				if (ReportFilterID != -1)
					dbm.Criteria.Add(TzReportFilterFilter.ReportFilterID, TzSQLOperator.Equals, ReportFilterID);
				else
					dbm.Criteria.Add(TzReportFilterFilter.IsDefault, TzSQLOperator.Equals, true);
				if (IsFiscalYearDependentFilter)
					dbm.Criteria.Add(TzReportFilterFrnFilter.FiscalYearFID, TzSQLOperator.Equals, TZ_CI.FiscalYearID);
				error = dbm.dbSelect(out dt);

				if (error != TzCommandError.success)
					return error;

				bool copy = false;
				int yearDif = 0;

				// Nothing was found for the current fiscal year, so a filter from another year is
				// looked for and copied.
				if (dt.Rows.Count == 0)
				{
					// if filtre ID != -1 but we don't find filter with this ID we try again with default filter (ReportFilterID = -1) 
					if (ReportFilterID != -1)
					{
						dt = null;
						dbm.Table = TzTable.ReportFilter;
						dbm.SelFlt = dbm.SelFlt.Empty | TzReportFilterFilter.ClientFID;
						dbm.Criteria.Add(TzReportFilterFilter.ReportFilterID, TzSQLOperator.Equals, ReportFilterID);
						error = dbm.dbSelect(out dt);

						if (error != TzCommandError.success)
							return error;

						// prevent usage of filters with other client IDs
						if (dt.Rows.Count > 0
							&& (int)dt.Rows[0]["clientFID"] != TZ_CI.ClientID)
							return TzCommandError.missing;
					}

					// Same filter in any fiscal year. The year start must be below
					// SqlDateTime.MaxValue, and years are sorted newest first so the first row is
					// the most recent copy.
					dbm.Table = TzTable.ReportFilter;
					dbm.SelFlt = dbm.SelFlt.Empty;
					dbm.FrnFlt = dbm.FrnFlt.Empty|
						TzReportFilterFrnFilter.FilterBody|
						TzReportFilterFrnFilter.FiscalYearDateFrom;
					dbm.Criteria.Add(TzReportFilterFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
					dbm.Criteria.Add(TzReportFilterFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
					if (ReportFilterID != -1)
						dbm.Criteria.Add(TzReportFilterFilter.ReportFilterID, TzSQLOperator.Equals, ReportFilterID);
					else
						dbm.Criteria.Add(TzReportFilterFilter.IsDefault, TzSQLOperator.Equals, true);
					dbm.Criteria.Add(TzReportFilterFrnFilter.FiscalYearDateFrom, TzSQLOperator.Lower, SqlDateTime.MaxValue);
					dbm.Order.Add(TzReportFilterFrnFilter.FiscalYearDateFrom, SortOrder.Descending);
					
					error = dbm.dbSelect(out dt);

					if (error != TzCommandError.success)
						return error;

					// The requested id has no body in any year, so the client's default filter is
					// used instead.
					if (dt.Rows.Count == 0)
					{
						dbm.Table = TzTable.ReportFilter;
						dbm.SelFlt = dbm.SelFlt.Empty;
						dbm.FrnFlt = dbm.FrnFlt.Empty|
							TzReportFilterFrnFilter.FilterBody|
							TzReportFilterFrnFilter.FiscalYearDateFrom;
						dbm.Criteria.Add(TzReportFilterFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
						dbm.Criteria.Add(TzReportFilterFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
						dbm.Criteria.Add(TzReportFilterFilter.IsDefault, TzSQLOperator.Equals, true);
						dbm.Criteria.Add(TzReportFilterFrnFilter.FiscalYearDateFrom, TzSQLOperator.Lower, SqlDateTime.MaxValue);
						dbm.Order.Add(TzReportFilterFrnFilter.FiscalYearDateFrom, SortOrder.Descending);
					
						error = dbm.dbSelect(out dt);

						if (error != TzCommandError.success)
							return error;
					}
					// Marks the body as coming from another year, which triggers the shifting
					// below.
					copy = true;

					{//get difference between oryginal and current FY date years
						DateTime currentDateFrom = DateTime.Now;
						DateTime currentDateUntil = DateTime.Now;
						error = SQLTransaction.GetDates(TZ_CI, ref currentDateFrom, ref currentDateUntil);
						if (error != TzCommandError.success)
							return error;

						// yearDif is the current year's start year minus the start year of the row
						// that was found. For example, a stored year starting two calendar years
						// earlier gives 2, and every shifted date moves forward two years. With no
						// row found, yearDif stays 0.
						if (dt.Rows.Count > 0)
							yearDif = currentDateFrom.Year - ((DateTime)dt.Rows[0]["fiscalYearDateFrom"]).Year;
					}
				}

				// The body is deserialized only when a row exists and its body is not DBNull.
				// Otherwise m_reportFilter stays null and the template is used.
				if (dt.Rows.Count > 0 && !System.Convert.IsDBNull(dt.Rows[0]["filterBody"]))
				{
					error = SQLTransaction.GetTableFromBytes((byte[])dt.Rows[0]["filterBody"], "ReportFilter", ref m_reportFilter);

					if (copy)
					{
						// create list of autocopied columns
						var autoCopiedColumns = GetAutoCopiedCoumns();

						// create dictionary with autocopied columns and the FY column that count correction is based on
						var autoCopyFYDictionary = GetAutoCopyFYDictionary();

						// correct dates only for the dates not in autocopy lists
						foreach (DataRow dr in m_reportFilter.Rows)
						{
							foreach (DataColumn dc in m_reportFilter.Columns)
							{
								if (dc.DataType != typeof(string) && dc.DataType != typeof(bool) && !autoCopiedColumns.Contains(dc.ColumnName) && !autoCopyFYDictionary.ContainsKey(dc.ColumnName))
								{
									if (dc.DataType == typeof(DateTime) && !Convert.IsDBNull(dr[dc]))
									{
										// MinValue dates stay as they are. A date is shifted only
										// while its year is more than yearDif below MaxValue's
										// year; for example, with yearDif 2 a year-9999 date gives
										// 0 and is left unchanged.
										if ((DateTime)dr[dc] > DateTime.MinValue && (DateTime.MaxValue.Year - ((DateTime)dr[dc]).Year > yearDif))//added DateTime.MaxValue check, for preventing crash when default date is DateTime.MaxValue
											dr[dc] = ((DateTime)dr[dc]).AddYears(yearDif);
									}
									else
										dr[dc] = DBNull.Value;
								}
							}
						}

						// Fiscal years of the client are read once, with id, dateFrom and
						// dateUntil, and then reused for every mapped column.
						if(autoCopyFYDictionary.Count > 0)
						{
							// execute FY select only once per report, table will hold complete FY table if FY columns are correct
							DataTable dtFiscalYears = null;
							{
								dbm.Table = TzTable.FiscalYear;
								dbm.SelFlt = dbm.SelFlt.Empty|
									TzFiscalYearFilter.FiscalYearFID |
									TzFiscalYearFilter.DateFrom |
									TzFiscalYearFilter.DateUntil;
								dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
	    
								error = dbm.dbSelect(out dtFiscalYears);

								if (error != TzCommandError.success)
									return error;
							}

							// change the autocopied columns in ReportFuilter table to FYID for current filter range
							foreach (var columnMaping in autoCopyFYDictionary)
							{
								// A mapped id column that is present, non-null and not -1 is set
								// to the fiscal year whose range holds the mapped date, which was
								// already shifted above. It is set to -1 when no year matches. The
								// id column must hold an int for the cast.
								if (m_reportFilter.Columns.Contains(columnMaping.Key))
								{
									// if column really exists in report filter and is not EMpty (FYID == -1)
									if (FilterRow[columnMaping.Key] != DBNull.Value
										&& (int)FilterRow[columnMaping.Key] != -1)
									{
										// we find FYID by range in FY table
										DataRow[] rows = dtFiscalYears.Select("dateFrom <= #" + ((DateTime)FilterRow[columnMaping.Value]).ToString("d", System.Globalization.CultureInfo.InvariantCulture) +
											"#AND dateUntil >= #" + ((DateTime)FilterRow[columnMaping.Value]).ToString("d", System.Globalization.CultureInfo.InvariantCulture) + "#");
										if (rows.Length > 0)
											FilterRow[columnMaping.Key] = rows[0]["fiscalYearID"];
										else
											FilterRow[columnMaping.Key] = -1;
									}//(int)FilterRow[columnMaping.Key] != -1
								}//m_reportFilter.Columns.Contains(columnMaping.Key)
							}//foreach
						}//autoCopyFYDictionary.Count > 0
					}
				}
				// Hook runs only when the filter was read from the database, not for a
				// caller-supplied dtFilter.
				OnAfterSelectFilter(TZ_CI);
			}
			else
			{
				// A copy is used so later column additions do not change the caller's table.
				m_reportFilter = dtFilter.Copy();
			}

			// if filter is empty we use empty filter otherwise we add all missing collumns to selected filter
			if (m_reportFilter == null || m_reportFilter.Rows.Count == 0)
			{
				m_reportFilter = dtEmptyFilter;
			}
			else if (dtEmptyFilter != null)
			{
				foreach (DataColumn dc in dtEmptyFilter.Columns)
				{
					if (!m_reportFilter.Columns.Contains(dc.ColumnName))
					{
						m_reportFilter.Columns.Add(dc.ColumnName, dc.DataType);
					}
					else if (m_reportFilter.Columns[dc.ColumnName].DataType != dc.DataType)
					{
						TzReportFilterColumnTypeHelper.AlignColumnType(m_reportFilter, dc.ColumnName, dc.DataType);
					}

					if (FilterRow.IsNull(dc.ColumnName))
					{
						FilterRow[dc.ColumnName] = dtEmptyFilter.Rows[0][dc.ColumnName];
					}
				}
			}

			// find filter name and default value
			// select filter name from ReportFilter table
			filterName = string.Empty;
			isdefault = true;

			// The name and default flag are looked up only for a specific id. Without one the
			// filter is treated as the unnamed default.
			if (ReportFilterID != -1)
			{
				TzDataTable dt = null;
				
				dbm.Table = TzTable.ReportFilter;
				dbm.SelFlt = dbm.SelFlt.Empty|TzReportFilterFilter.FilterName|TzReportFilterFilter.IsDefault;
				dbm.Criteria.Add(TzReportFilterFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
				dbm.Criteria.Add(TzReportFilterFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
				dbm.Criteria.Add(TzReportFilterFilter.ReportFilterID, TzSQLOperator.Equals, ReportFilterID);
				error = dbm.dbSelect(out dt);

				if (error != TzCommandError.success)
					return error;

				if (dt.Rows.Count > 0)
				{
					filterName = dt.Rows[0][TzReportFilterFilter.FilterName].StringTrimValue;
					isdefault = dt.Rows[0][TzReportFilterFilter.IsDefault].BooleanValue;
				}
			}
			if (m_reportFilter != null && m_reportFilter.Rows.Count>0)
			{
				if (!m_reportFilter.Columns.Contains("filterName")) 
					m_reportFilter.Columns.Add("filterName",typeof(string));
				if (!m_reportFilter.Columns.Contains("isDefault")) 
					m_reportFilter.Columns.Add("isDefault",typeof(bool));

				m_reportFilter.Rows[0]["filterName"]=filterName;
				m_reportFilter.Rows[0]["isDefault"]=isdefault;
			}

			// skip missing columns
			if (m_reportFilter != null && m_reportFilter.Rows.Count > 0)
			{
				// Columns absent from older bodies get defaults: printCurrentDate true, footer
				// empty, withFrames true, additionalTitle empty.
				if (!m_reportFilter.Columns.Contains("printCurrentDate"))
				{
					m_reportFilter.Columns.Add("printCurrentDate", typeof(bool));
					m_reportFilter.Rows[0]["printCurrentDate"] = true;
				}
				
				if (!m_reportFilter.Columns.Contains("dataViewFID"))
					m_reportFilter.Columns.Add("dataViewFID", typeof(Guid));
				// dataViewFID is reset to Guid.Empty on every load, whether or not the column
				// existed.
				m_reportFilter.Rows[0]["dataViewFID"] = Guid.Empty;
				
				if (!m_reportFilter.Columns.Contains("footer"))
				{
					m_reportFilter.Columns.Add("footer", typeof(string));
					m_reportFilter.Rows[0]["footer"] = string.Empty;
				}

				if (!m_reportFilter.Columns.Contains("withFrames"))
				{
					m_reportFilter.Columns.Add("withFrames", typeof(bool));
					m_reportFilter.Rows[0]["withFrames"] = true;
				}

				if (!m_reportFilter.Columns.Contains("additionalTitle"))
				{
					m_reportFilter.Columns.Add("additionalTitle", typeof(string));
					m_reportFilter.Rows[0]["additionalTitle"] = string.Empty;
				}
			}

			return error;
		}

        /// <summary>
        /// Returns the first row's value as a string. It returns null when the table is null, lacks
        /// the column or has no rows.
        /// </summary>
        private string GetSafeValue(DataTable dtFilter, string columnName)
        {
            if (dtFilter != null &&
                dtFilter != null && 
                dtFilter.Columns.Contains(columnName) &&
                dtFilter.Rows.Count > 0)
            {
                return dtFilter.Rows[0][columnName].ToString();
            }

            return null;
        }


		/// <summary>
		/// Imports the first row of dtReport, then forces ReportTypeNr to this class's Type
		/// whatever the input row held.
		/// </summary>
		internal virtual void RefreshFromTable(System.Data.DataTable dtReport)
		{
			m_reportRow.Import(dtReport.Rows[0],false);
			m_reportRow[TzReportFilter.ReportTypeNr].Value = Type;
		}

		/// <summary>
		/// Prepares dtReport for storage. The type is set, and reportBody in dtReport is replaced
		/// by a byte[] column. The row is then imported into m_reportRow, and the bytes are copied
		/// into FilterBody. For a Singleton report without an id, the id of the first stored report
		/// of the same type is reused when one exists. The loaded filter is dropped at the end.
		/// </summary>
		internal virtual TzCommandError PrepareToSave(TzNetClient TZ_CI, IDBInfo dbInfo, System.Data.DataTable dtReport)
		{
			TzCommandError error = TzCommandError.success;

			m_reportRow[TzReportFilter.ReportTypeNr].Value = Type;
			ConvertToServerBody(dtReport.Rows[0]);

			RefreshFromTable(dtReport);

			m_reportRow[TzReportFrnFilter.FilterBody].Value = dtReport.Rows[0]["reportBody"];

			DataTable dt = null;
			if (Singleton && ID == Guid.Empty)
			{
				TzDBManager dbm = new TzDBManager(dbInfo, TzTable.Report);
				dbm.SelFlt = dbm.SelFlt.Empty | TzReportFilter.ReportFilter;
				dbm.Criteria.Add(TzReportFilter.ReportTypeNr, TzSQLOperator.Equals, (int)Type);
				error = dbm.dbSelect(out dt);
				if (error != TzCommandError.success)
				{
					return error;
				}
				if (dt.Rows.Count > 0)
				{
					m_reportRow[TzReportFilter.ReportFilter].Value = (System.Guid)dt.Rows[0]["reportID"];
				}
			}

			m_reportFilter = null;

			return error;
		}

		/// <summary>
		/// Exports m_reportRow as one row and adds dataMember, typedReport and isLabel. GetDataSet
		/// calls it before the data table is renamed, so dataMember holds the unprefixed name.
		/// </summary>
		internal virtual TzCommandError GetDataTable(TzNetClient TZ_CI, ref DataTable dtReport, bool getForEdit)
		{
			dtReport = new DataTable("Report");
			m_reportRow[TzReportFilter.ReportTypeNr].Value = (int)Type;
			dtReport = m_reportRow.ExportToFullDataTable();

			dtReport.Columns.Add("dataMember",typeof(string));
			dtReport.Rows[0]["dataMember"] = this.DataMemberName;

			dtReport.Columns.Add("typedReport",typeof(bool));
			dtReport.Rows[0]["typedReport"] = this.IsTyped;

			dtReport.Columns.Add("isLabel", typeof(bool));
			dtReport.Rows[0]["isLabel"] = this.IsLabel;

			return TzCommandError.success;
		}


		/// <summary>
		/// Keeps one relation row per parent and child table pair, and joins further column pairs
		/// with commas. Example: A.id to B.aid, then A.year to B.year, gives parentColumn "id,year"
		/// and childColumn "aid,year" in one row.
		/// </summary>
		protected void AddRelation(DataColumn parentColumn, DataColumn childColumn)
		{		
			DataRow newRelationRow = null;

			foreach(DataRow Rel in m_relationTable.Rows)
			{
				if (Rel["parentTable"].ToString().Trim() == parentColumn.Table.TableName.Trim() 
					&& Rel["childTable"].ToString().Trim() == childColumn.Table.TableName.Trim())
				{
					newRelationRow = Rel;
					break;
				}				
			}			
			if (newRelationRow == null)
			{
				newRelationRow = m_relationTable.NewRow();
				m_relationTable.Rows.Add(newRelationRow);
			}

			// A new row holds DBNull, whose ToString is empty, so the first pair fills all four
			// columns.
			if (newRelationRow["parentColumn"].ToString().Trim().Length == 0)
			{
				newRelationRow["parentTable"] = parentColumn.Table.TableName.Trim();
				newRelationRow["childTable"] = childColumn.Table.TableName.Trim();
				newRelationRow["parentColumn"] = parentColumn.ColumnName.Trim() ;
				newRelationRow["childColumn"] = childColumn.ColumnName.Trim();
			}
			else
			{
				newRelationRow["parentColumn"] = newRelationRow["parentColumn"].ToString().Trim()+ "," + parentColumn.ColumnName.Trim();
				newRelationRow["childColumn"] = newRelationRow["childColumn"].ToString().Trim() + "," + childColumn.ColumnName.Trim();
			}

		}

		
		/// <summary>
		/// Empties the rows of the "_Report_" output tables named in the relation rows. Tables
		/// absent from ds_out are skipped.
		/// </summary>
		internal TzCommandError ClearTables(TzNetClient TZ_CI)	
		{
			foreach (DataRow Rel in m_relationTable.Rows)
			{
				DataTable Ptable = TZ_CI.ds_out.Tables["_Report_" + Rel["parentTable"].ToString().Trim()];
				if (Ptable != null)
					Ptable.Clear();
				Ptable = TZ_CI.ds_out.Tables["_Report_" + Rel["childTable"].ToString().Trim()];
				if (Ptable != null)
					Ptable.Clear();
			}
			return TzCommandError.success;
		}

		/// <summary>
		/// Template filter with exactly one row. Subclasses add their columns, and GetFilter merges
		/// saved filters against it.
		/// </summary>
		internal virtual TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			m_reportFilter = new DataTable("ReportFilter");

			if (HasAdditionalTitle)
				m_reportFilter.Columns.Add("additionalTitle", typeof(string));
			m_reportFilter.Rows.Add(m_reportFilter.NewRow());
			if (HasAdditionalTitle)
				this.m_reportFilter.Rows[0]["additionalTitle"] = string.Empty;

			return TzCommandError.success;
		}

		internal virtual void SetClientBody(byte[] body)
		{
			m_reportRow[TzReportFrnFilter.FilterBody].Value = body;
		}

		/// <summary>
		/// A report type without an access attribute passes. Otherwise the request fails with
		/// licenseError when the license status is not valid and the license type is not covered.
		/// It fails with accessError when read access to the area is denied. Each failure is logged
		/// as an audit message.
		/// </summary>
		protected virtual TzCommandError GetAccessError(TzNetClient TZ_CI)
		{
			TzAccessItemAttribute accessItem = TzAttributProvider.GetAttribute(Type, typeof(TzAccessItemAttribute)) as TzAccessItemAttribute;

			if (accessItem == null)
				return TzCommandError.success;

			if (TzLicenseManager.GetInstance(TZ_CI.Login).Status != TzLicenseStatus.valid
				&& !TzLicenseManager.GetInstance(TZ_CI.Login).IsLicensed(accessItem.LicenseType))
			{
				TzServer.LogMessage(String.Format("{0} Report '{1}' ({2}, {3}): not licensed for {4}",
					TZ_CI.IDString, this.Name, this.Type, this.ID, accessItem.LicenseType), TzLogType.audit);
				return TzCommandError.licenseError;
			}

			if (!TZ_CI.Access(accessItem.AccessArea, TzAccessMethod.read))
			{
				TzAccessInfo accessInfo = TZ_CI.CmdInfo.accessInfo;
				TzServer.LogMessage(String.Format("{0} Report '{1}' ({2}, {3}): no {4} right on {5} -> {6} -> {7}",
					TZ_CI.IDString, this.Name, this.Type, this.ID, accessInfo.method, accessInfo.sarKind, accessInfo.groupArea, accessInfo.area), TzLogType.audit);
				return TzCommandError.accessError;
			}

			return TzCommandError.success;
		}

        /// <summary>
        /// Base list is FID and ID. Overrides add to the list passed in, and GetColumnsForRemove
        /// collects the result.
        /// </summary>
        protected virtual void OnGetColumnsForRemove(List<string> colmns)
        {
            colmns.Add("FID");
            colmns.Add("ID");
        }

        /// <summary>
        /// Saves the current filter in two parts. A named filter is matched by ReportFilterID, and
        /// an unnamed one by the default flag. The header row is inserted when no match is counted
        /// and updated otherwise, and its id is kept. The serialized body is then inserted or
        /// updated in the body table for that id and, for year-dependent reports, the current
        /// fiscal year. With SingleSavedFilter, saving a named filter fails with filterExists when
        /// another non-default filter of this report exists in the current year.
        /// </summary>
        internal virtual TzCommandError SaveReportFilter(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.success;

            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.ReportFilter);

            // check if filter with this name already exists

            int count = 0;
            dbm.FrnFlt = dbm.FrnFlt.Empty|TzReportFilterFrnFilter.FilterBody;
            dbm.Criteria.Add(TzReportFilterFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
            dbm.Criteria.Add(TzReportFilterFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
            if (!string.IsNullOrWhiteSpace(ReportFilterName))
            {
                dbm.Criteria.Add(TzReportFilterFilter.ReportFilterID, TzSQLOperator.Equals, ReportFilterID);
            }
            else
            {
                dbm.Criteria.Add(TzReportFilterFilter.IsDefault, TzSQLOperator.Equals, true);
            }
            error = dbm.dbCount(out count);

            if (error != TzCommandError.success)
                return error;

            bool insert = false;

            if (count == 0) insert = true;

            DataTable dt = ReportFilter.Copy();

            // save serialized filter
            DataSet dsMyOut = new DataSet("ReportFilter");
            dsMyOut.Tables.Add(this.ReportFilter.Copy());
            var memoryStream = new System.IO.MemoryStream();
            // WriteSchema stores the column types along with the data, so the types come back when
            // the body is read.
            dsMyOut.WriteXml(memoryStream, System.Data.XmlWriteMode.WriteSchema);
            memoryStream.Close();
            // MemoryStream.ToArray still returns the buffer after Close.
            byte[] buffer = memoryStream.ToArray();

            // count saved filters
            int count2 = 0;

            if (!string.IsNullOrWhiteSpace(ReportFilterName) && SingleSavedFilter)
            {

                dbm.Table = TzTable.ReportFilter;
                dbm.Criteria.Add(TzReportFilterFrnFilter.FiscalYearFID, TzSQLOperator.Equals, TZ_CI.FiscalYearID);
                dbm.Criteria.Add(TzReportFilterFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
                dbm.Criteria.Add(TzReportFilterFilter.IsDefault, TzSQLOperator.Equals, false);
                dbm.Criteria.Add(TzReportFilterFilter.ReportFilterID, TzSQLOperator.NotEquals, ReportFilterID);
                error = dbm.dbCount(out count2);

                if (error != TzCommandError.success)
                    return error;

                if (count2 > 0)
                    return TzCommandError.filterExists;
            }

            dbm.Reset();
            dbm.DataRow = new TzReportFilterDataRow();

            dbm.SelFlt = dbm.SelFlt.Empty | TzReportFilterFilter.ReportFilterID;
            dbm.DataRow[TzReportFilterFilter.ClientFID].Value = TZ_CI.ClientID;
            dbm.DataRow[TzReportFilterFilter.ReportFilter].Value = this.ID;
            // A blank name saves the default filter with an empty name.
            dbm.DataRow[TzReportFilterFilter.IsDefault].Value = string.IsNullOrWhiteSpace(ReportFilterName);
            dbm.DataRow[TzReportFilterFilter.FilterName].Value = string.IsNullOrWhiteSpace(ReportFilterName) ? string.Empty : ReportFilterName;

            if (insert)
            {
                error = dbm.dbInsert(out dt);
            }
            else
            {
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzReportFilterFilter.FilterName;
                dbm.Criteria.Add(TzReportFilterFilter.ReportFilter, TzSQLOperator.Equals, this.ID);
                dbm.Criteria.Add(TzReportFilterFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);
                // allow override default filter with empty name but only the default filter, filer body set accordingly
                dbm.Criteria.Add(TzReportFilterFilter.IsDefault, TzSQLOperator.Equals, string.IsNullOrWhiteSpace(ReportFilterName));
                if (!string.IsNullOrWhiteSpace(ReportFilterName))
                {
                    dbm.Criteria.Add(TzReportFilterFilter.ReportFilterID, TzSQLOperator.Equals, ReportFilterID);
                }
                error = dbm.dbUpdate(out dt);
            }

            if (error != TzCommandError.success)
                return error;

            // The insert or update must return a row with reportFilterID. That id keys the body
            // row below and later loads.
            ReportFilterID = (int)dt.Rows[0]["reportFilterID"];

            // check if we can update body
            int count3 = 0;
            dbm.Table = TzTable.ReportFilterBody;
            dbm.SelFlt = dbm.SelFlt.All;
            if (IsFiscalYearDependentFilter)
                dbm.Criteria.Add(TzReportFilterBodyFilter.ForFiscalYearFID, TzSQLOperator.Equals, TZ_CI.FiscalYearID);
            dbm.Criteria.Add(TzReportFilterBodyFilter.ReportFilterFID, TzSQLOperator.Equals, ReportFilterID);
            error = dbm.dbCount(out count3);

            if (error != TzCommandError.success)
                return error;

            // add or update body collumns of report filter
            dbm.Reset();
            dbm.DataRow = new TzReportFilterBodyDataRow();

            // Year-independent bodies use -1. The count and update criteria then omit the year, so
            // every body row of the filter is updated.
            dbm.DataRow[TzReportFilterBodyFilter.ForFiscalYearFID].Value = IsFiscalYearDependentFilter ? TZ_CI.FiscalYearID : -1;// report filters have different rules !!!
            dbm.DataRow[TzReportFilterBodyFilter.FilterBody].Value = buffer;
            dbm.DataRow[TzReportFilterBodyFilter.ReportFilterFID].Value = ReportFilterID;

            if (count3 == 0)
            {
                error = dbm.dbInsert();
            }
            else
            {
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzReportFilterBodyFilter.FilterBody;
                dbm.Criteria.Add(TzReportFilterBodyFilter.ReportFilterFID, TzSQLOperator.Equals, ReportFilterID);
                if (IsFiscalYearDependentFilter)
                    dbm.Criteria.Add(TzReportFilterBodyFilter.ForFiscalYearFID, TzSQLOperator.Equals, TZ_CI.FiscalYearID);
                error = dbm.dbUpdate(out dt);
            }

            return error;
        }

       internal virtual TzCommandError FinalyzeDataSet(TzNetClient TZ_CI)
		{
			return TzCommandError.success;
		}

		/// <summary>
		/// Sorts the caller's list in place and merges consecutive values into [from, to] pairs.
		/// Example: 5,1,2,3,7 gives [1,3],[5,5],[7,7]. A duplicate starts a new pair, so 2,2,3
		/// gives [2,2],[2,3]; an empty list gives no pairs.
		/// </summary>
		protected List<int[]> GetInteravls(List<int> list)
		{
			List<int[]> LIntervals = new List<int[]>();
			list.Sort();
			int[] interval = null;
			foreach (int i in list)
			{
				if (interval != null && i - interval[1] == 1)
				{
					interval[1] = i;
				}
				else
				{
					interval = new int[] { i, i };
					LIntervals.Add(interval);
				}
			}
			return LIntervals;
		}

		/// <summary>
		/// Builds a SQL condition from the intervals. Ranges become BETWEEN clauses and single
		/// values are gathered into one IN list. Example: [1,3],[5,5],[7,7] on f gives " ( f
		/// BETWEEN 1 AND 3 OR f IN (5 , 7) ) ". With no intervals the result is " ( f IN (-1)  ) ",
		/// which matches no row.
		/// </summary>
		protected string GetCriteria(string fieldName, List<int[]> intervals)
		{
			string criteria = string.Empty;
			string sque = string.Empty;
			foreach (int[] i in intervals)
			{
                // Pairs come from GetInteravls, with equal ends marking a single value.
                if (i[0] == i[1])
                {
                    sque += (sque == string.Empty ? string.Empty : " , ") + i[0];
                }
                else
                {
                    criteria += (criteria == string.Empty ? string.Empty : " OR ") + fieldName +
                                " BETWEEN " + i[0] + " AND " + i[1];
                }
			}

            if (sque != string.Empty)
            {
                criteria += (criteria == string.Empty ? string.Empty : " OR ") + fieldName +
                            " IN (" + sque + ")";
            }

            return " ( " + (criteria == string.Empty
                       ? fieldName + " IN (-1) "
                       : criteria) + " ) ";
		}

		/// <summary>
		/// Maps a saved filter value to a typed array.
		/// </summary>
		/// <typeparam name="T">Type of the value to convert to.</typeparam>
		/// <param name="value">The value to convert into a typed array.</param>
		/// <returns>A T[] containing single or multiple converted values.</returns>
		protected T[] SafeGetArray<T>(object value)
		{
			return TzReportFilterColumnTypeHelper.SafeGetArray<T>(value);
		}

		private bool TryConvertToType<T>(object value, out T result)
		{
			return TzReportFilterColumnTypeHelper.TryConvertToType<T>(value, out result);
		}

        /// <summary>
        /// Names of all columns of DataMember table which should 
        /// be removed when generating report by SqlNo
        /// </summary>
        internal string[] GetColumnsForRemove()
        {
            List<string> result = new List<string>();
            OnGetColumnsForRemove(result);
            return result.ToArray();
        }

		/// <summary>
		/// Async version of GetDataMember. Override this in reports where GetDataMember
		/// does async work.
		/// Default wraps the sync GetDataMember.
		/// </summary>
		protected virtual ValueTask<TzCommandError> GetDataMemberAsync(TzNetClient TZ_CI)
			=> ValueTask.FromResult(GetDataMember(TZ_CI));

		/// <summary>
		/// Fills TZ_CI.ds_out with the report's tables, in this order: data member, filter, report
		/// row, report type row, relations, current date, client, fiscal year and strings.
		/// Telemetry errors are only logged. Any other error stops the method and is returned,
		/// leaving the tables added so far in place.
		/// </summary>
		internal async Task<TzCommandError> GetDataSet(TzNetClient TZ_CI, bool getForEdit, System.Data.DataTable dtFilter)
		{
			try
			{
				if (!ServerServiceLocator.TelemetryClient.TrackReportUsage(ID, Name, Type))
				{
					TzServer.LogMessage("TelemetryClient error: TrackReportUsage", TzLogType.audit);
				}
			}
			catch (Exception ex)
			{
				TzServer.LogMessage("TelemetryClient error: TrackReportUsage skipped - " + ex.Message, TzLogType.audit);
			}

			m_isGetForEdit = getForEdit;

			//check access for the report
			TzCommandError TZ_CI_error = GetAccessError(TZ_CI);
			if (TZ_CI_error != TzCommandError.success)
			{
				return TZ_CI_error;
			}

			// get filters values
			TZ_CI_error = GetFilter(TZ_CI, dtFilter);
			if (TZ_CI_error != TzCommandError.success)
			{
				return TZ_CI_error;
			}

			// The current view is put back after GetDataMemberAsync succeeds.
			TzDataView prevDvm = TZ_CI.CurrentView;

			if (m_report.DataViewType != TzDataViewType.none)
			{
				// integrating DataView
				TzDBDataViewManager dvm = null;
				TZ_CI_error = TzDBDataViewManager.GetInstance(TZ_CI, m_report.DataViewType, false, ref dvm);
				if (TZ_CI_error != TzCommandError.success)
				{
					return TZ_CI_error;
				}

				// Criteria come from the caller's dtFilter, not the loaded filter. Matching
				// columns are removed from the caller's table.
				ApplyDataViewFilter(dtFilter, dvm);
			}

			TZ_CI_error = await GetDataMemberAsync(TZ_CI);
			if (TZ_CI_error != TzCommandError.success)
			{
				return TZ_CI_error;
			}

			TZ_CI.CurrentView = prevDvm;

			DataTable dtReport = null;

			TZ_CI_error = GetDataTable(TZ_CI, ref dtReport, getForEdit);
			if (TZ_CI_error != TzCommandError.success)
			{
				return TZ_CI_error;
			}

			var dbm = new TzDBManager(TZ_CI, false);

			// Report type row for this type, language and client. An empty row is added when none
			// exists, so the output table always has one row.
			DataTable dtReportFilter = null;
			dbm.Table = TzTable.ReportType;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzReportTypeFilter.ReportTypeNr, TzSQLOperator.Equals, (int)Type);
			dbm.Criteria.Add(TzReportTypeFilter.RepLanguageFID,TzSQLOperator.Equals,TZ_CI.RepLanguageID);
			dbm.Criteria.Add(TzReportTypeFilter.ClientFID,TzSQLOperator.Equals,TZ_CI.ClientID);
			TZ_CI_error = dbm.dbSelect(out dtReportFilter);

			if (TZ_CI_error != TzCommandError.success)
				return TZ_CI_error;
			if (dtReportFilter.Rows.Count == 0)
				dtReportFilter.Rows.Add(dtReportFilter.NewRow());

            // Must run after GetFilter, which leaves m_reportFilter non-null with the base
            // CreateFilter.
            LocalizeReportFilter();

			// add report data
			AddOutReportTable(TZ_CI, DataMember);

			// add report filter
			AddOutReportTable(TZ_CI, ReportFilter);
			
			// add report body from DB
			AddOutReportTable(TZ_CI, dtReport);

			// add report filter definition
			AddOutReportTable(TZ_CI, dtReportFilter);

			// add report table relations
			if (m_relationTable.Rows.Count > 0)
				AddOutReportTable(TZ_CI, m_relationTable);

			// add current date table
			var currentDate = new DataTable("Current_Date");
			
			// Columns use the default string type. Date, month name and weekday are formatted with
			// the server's current culture.
			currentDate.Columns.Add("Date");
			currentDate.Columns.Add("Time");
			currentDate.Columns.Add("Day");
			currentDate.Columns.Add("Month");
			currentDate.Columns.Add("Month_name");
			currentDate.Columns.Add("Year");
			currentDate.Columns.Add("Day_of_week");
			
			var rowCurrentDate = currentDate.NewRow();

			rowCurrentDate["Date"] = DateTime.Today.ToShortDateString();
			rowCurrentDate["Time"] = DateTime.Now.TimeOfDay;
			rowCurrentDate["Day"] = DateTime.Today.Day;
			rowCurrentDate["Month"] = DateTime.Today.Month;
			rowCurrentDate["Month_name"] = DateTime.Today.ToString("MMMM");
			rowCurrentDate["Year"] = DateTime.Today.Year;
			rowCurrentDate["Day_of_week"] = DateTime.Today.DayOfWeek;
			
			currentDate.Rows.Add(rowCurrentDate);
			
			AddOutReportTable(TZ_CI, currentDate);

			// Client and fiscal year tables are added only once per output dataset, so several
			// reports in one response share them.
			if (!TZ_CI.ds_out.Tables.Contains("_Report_CurrentClient"))
			{
				dbm.Table = TzTable.Client;
                dbm.SelFlt = dbm.SelFlt.All;
                // XOR toggles the seven country group flags off the All set.
                dbm.FrnFlt = dbm.FrnFlt.All ^
                    TzClientFrnFilter.CountryGroup1 ^
                    TzClientFrnFilter.CountryGroup2 ^
                    TzClientFrnFilter.CountryGroup3 ^
                    TzClientFrnFilter.CountryGroup4 ^
                    TzClientFrnFilter.CountryGroup5 ^
                    TzClientFrnFilter.CountryGroup6 ^
                    TzClientFrnFilter.CountryGroup7;
                dbm.Criteria.Add(TzClientFilter.ClientFID, TzSQLOperator.Equals, TZ_CI.ClientID);

				DataTable dt = null;

				TZ_CI_error = dbm.dbSelect(out dt);

				if (TZ_CI_error != TzCommandError.success)
					return TZ_CI_error;

				dt.TableName ="_Report_CurrentClient";

				if (dt != null)
				{
					TZ_CI.AddOutTable(dt, null, true);
				}
			}

			// add all report critical keywords
			if (TZ_CI.ds_out.Tables.Contains("_Report_FiscalYear") == false)
			{
				dbm.Table = TzTable.FiscalYear;
                dbm.SelFlt = dbm.SelFlt.Empty |
                    TzFiscalYearFilter.DateFrom |
                    TzFiscalYearFilter.DateUntil |
                    TzFiscalYearFilter.Name;
                dbm.Criteria.Add(TzFiscalYearFilter.FiscalYearFID, TzSQLOperator.Equals, TZ_CI.FiscalYearID);
    
				DataTable dt = null;

				TZ_CI_error = dbm.dbSelect(out dt);

				if (TZ_CI_error != TzCommandError.success)
					return TZ_CI_error;

				dbm.Table = TzTable.FiscalYear;
                dbm.SelFlt = dbm.SelFlt.Empty |
                    TzFiscalYearFilter.DateFrom |
                    TzFiscalYearFilter.DateUntil |
                    TzFiscalYearFilter.Name;
                dbm.Criteria.Add(TzFiscalYearFilter.FiscalYearFID, TzSQLOperator.Equals, TZ_CI.PreviousFiscalYearID);

				DataTable dtPrev = null;

				TZ_CI_error = dbm.dbSelect(out dtPrev);

				if (TZ_CI_error != TzCommandError.success)
					return TZ_CI_error;

				dt.Columns.Add("prevName", typeof(string));
				dt.Columns.Add("prevDateFrom", typeof(DateTime));
				dt.Columns.Add("prevDateUntil", typeof(DateTime));

				// Previous year values are used when that year exists and was found. Otherwise
				// prevName stays null, and the dates come from BeforeFirstFiscalYear on the
				// current year.
				if (TZ_CI.IsPrevFYExists && dtPrev.Rows.Count > 0)
				{
					dt.Rows[0]["prevName"] = dtPrev.Rows[0]["name"];
					dt.Rows[0]["prevDateFrom"] = dtPrev.Rows[0]["dateFrom"];
					dt.Rows[0]["prevDateUntil"] = dtPrev.Rows[0]["dateUntil"];
				}
				else
				{
					TzPreviousYearPeriod.Period defaultPeriod = TzPreviousYearPeriod.BeforeFirstFiscalYear(
						(DateTime)dt.Rows[0]["dateFrom"],
						(DateTime)dt.Rows[0]["dateUntil"]);
					dt.Rows[0]["prevDateFrom"] = defaultPeriod.From;
					dt.Rows[0]["prevDateUntil"] = defaultPeriod.Until;
				}

				dt.TableName = "_Report_FiscalYear";

				TZ_CI.AddOutTable(dt, null, true);
			}
            // add all report strings
            TZ_CI_error = GetStrings(dbm, TZ_CI.ClientID,TZ_CI.RepLanguageID);
            if(TZ_CI_error!=TzCommandError.success)
                return TZ_CI_error;

            // The builder is given the output dataset after all other tables have been added, and
            // only then parses.
            m_stringBuilder.DS = TZ_CI.ds_out;
            DataTable dtRepStr = m_stringBuilder.GetParsedStringDataTable();

            // apply top level footer
            dtRepStr.Rows[0]["mainFooter"] = m_reportFilter.Rows[0]["footer"];

            AddOutReportTable(TZ_CI, dtRepStr);
       
            return TZ_CI_error;
        }

		/// <summary>
		/// Applies "dataview_&lt;field&gt;_&lt;kind&gt;" columns to the data view's criteria fields
		/// and then removes them from the caller's table. Example: dataview_Account_firstValue sets
		/// FirstValue of the item named Account. The name must split on '_' into exactly three
		/// parts, so fields containing an underscore are skipped. It returns false when the table
		/// is null or has no such column.
		/// </summary>
		private bool ApplyDataViewFilter(DataTable dtReportFilter, TzDBDataViewManager dvm)
		{
			if (dtReportFilter == null)
			{
				return false;
			}

			var criteriaFields = dtReportFilter.Columns.OfType<DataColumn>().
				Where(x => x.ColumnName.StartsWith(DATAVIEW_PREFIX)).ToList();
				
			if (!criteriaFields.Any())
			{
				return false;
			}

			// Item names are matched case-insensitively, and only items with a criteria field
			// count. A later item with the same name replaces an earlier one.
			var dataViewItems = new Dictionary<string, TzDataViewItem>(StringComparer.OrdinalIgnoreCase);
			foreach (var dataViewItem in dvm.DataView)
			{
				if (dataViewItem.CriteriaField != null)
				{
					dataViewItems[dataViewItem.Name] = dataViewItem;
				}
			}

			foreach (var col in criteriaFields)
			{
				string[] parts = col.ColumnName.Split('_');
				if (parts.Length == 3)
				{
					string fieldName = parts[1];
					if (dataViewItems.TryGetValue(fieldName, out var dataViewItem))
					{
						if (String.CompareOrdinal(parts[2], "singleValue") == 0)
						{
							dataViewItem.CriteriaField.SingleValue = dtReportFilter.Rows[0][col];
						}
						if (String.CompareOrdinal(parts[2], "firstValue") == 0)
						{
							dataViewItem.CriteriaField.FirstValue = dtReportFilter.Rows[0][col];
						}
						if (String.CompareOrdinal(parts[2], "lastValue") == 0)
						{
							dataViewItem.CriteriaField.LastValue = dtReportFilter.Rows[0][col];
						}
						if (String.CompareOrdinal(parts[2], "isEquals") == 0)
						{
							// isEquals columns must hold a bool for this cast.
							dataViewItem.CriteriaField.IsEqual = (bool)dtReportFilter.Rows[0][col];
						}
						// view filter colunms are not interesting for real report any more ... remove them
						dtReportFilter.Columns.Remove(col);
					}
				}// len == 3
			}

			return true;
		}

        /// <summary>
        /// Only string values are replaced. DBNull and other types stay as they are.
        /// </summary>
        private void Localize(DataRow dr, string columnName)
        {
	        if (dr[columnName] is string text)
	        {
		        dr[columnName] = Localize(text);
	        }
        }

		protected string Localize(string value)
		{
			// An unset LocLanguage is passed as 0.
			return TzLocalizationHelper.TryLocalizeJson(this.LocLanguage.GetValueOrDefault(), value);
		}

        private void LocalizeReportFilter()
        {
            // Every cell of every filter row is localized before the filter is added to the
            // output.
            foreach (DataColumn col in m_reportFilter.Columns)
            {
                foreach (DataRow dr in m_reportFilter.Rows)
                {
                    Localize(dr, col.ColumnName);
                }
            }
        }

        // method that converts myslq-safe artificial array type to .NET int[]
        // additionally it can handle DBNUll by the way of returning new int[0]
	    protected static int[] ConvertToIntArray(object value)
        {
            if (value == null || value == DBNull.Value)
                return new int[0];

            if (value is int[] intArray)
                return intArray;

            if (value is object[] objArray)
            {
                if (objArray.Length == 0)
                    return new int[0];

                return objArray.Select(x => x is long ? (int)(long)x : Convert.ToInt32(x)).ToArray();
            }

            if (value is long[] lngArray)
            {
                return lngArray.Select(x => (int)x).ToArray();
            }

            return new int[0];
        }


        /// <summary>
        /// Replaces the byte[] reportBody column with a UTF-8 string column. The column is removed
        /// and re-added, so it moves to the end, and only the passed row gets the text. DBNull
        /// becomes an empty string.
        /// </summary>
        static internal void ConvertToClientBody(System.Data.DataRow dr)
        {
            string text = string.Empty;
            if (!System.Convert.IsDBNull(dr["reportBody"]))
            {
                text = System.Text.Encoding.UTF8.GetString((byte[])dr["reportBody"]);
            }
            dr.Table.Columns.Remove("reportBody");
            dr.Table.Columns.Add("reportBody", typeof(string));
            dr["reportBody"] = text;
        }
		/// <summary>
		/// Turns reportBody into a byte[] column. A string is UTF-8 encoded, and existing bytes are
		/// kept. An empty or DBNull value yields a one-element array holding zero. As above, the
		/// column moves to the end and only this row is filled.
		/// </summary>
		static internal void ConvertToServerBody(System.Data.DataRow dr)
		{
			string text = string.Empty;
			byte[] body = new byte[1];

			if (dr.Table.Columns["reportBody"].DataType.Equals(typeof(string)) == true)
			{
				if (!System.Convert.IsDBNull(dr["reportBody"])) //if  column is empty in db and was get using dbselect 
				{
					text = (string)dr["reportBody"];
				}

				if (text != string.Empty)
					body = System.Text.Encoding.UTF8.GetBytes(text);
			}
			else
			{
				if (!System.Convert.IsDBNull(dr["reportBody"]))//if  column is empty in db and was get using dbselect 
				{
					body = (byte[])dr["reportBody"];
				}
			}

			dr.Table.Columns.Remove("reportBody");
			dr.Table.Columns.Add("reportBody", typeof(byte[]));
			dr["reportBody"] = body;
		}
		/// <summary>
		/// Renames the caller's table in place, then adds it to the output dataset.
		/// </summary>
		protected static void AddOutReportTable(TzNetClient TZ_CI, DataTable dt)
		{
			dt.TableName = "_Report_" + dt.TableName;
			TZ_CI.AddOutTable(dt, null, true);
		}

        protected static void AddOutReportFilterTable(TzNetClient TZ_CI, DataTable dt)
        {
            dt.TableName = "_ReportFilter_" + dt.TableName;
            TZ_CI.AddOutTable(dt, null, true);
        }

        /// <summary>
        /// The DataTableCollection name indexer returns null when the table is absent.
        /// </summary>
        protected static DataTable GetOutReportFilterTable(TzNetClient TZ_CI, string tableName)
        {
            return TZ_CI.ds_out.Tables["_ReportFilter_" + tableName];
        }

        /// <summary>
        /// DataTableCollection.Remove by name throws when the table is not present.
        /// </summary>
        protected static void RemoveOutReportFilterTable(TzNetClient TZ_CI, string tableName)
        {
            TZ_CI.ds_out.Tables.Remove("_ReportFilter_" + tableName);
        }
	}

}
