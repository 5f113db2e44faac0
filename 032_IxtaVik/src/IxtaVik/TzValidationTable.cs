using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// Provides table parameters and functions for validation of table contents in database.
    /// </summary>
    public class TzValidationTable
    {
        #region Private members
        List<TzValidationJOIN> m_validationJOINs;

        TzTableSettingsAttribute m_validateTableSettings;

        TzPreValidator m_validator;

        TzErrorProtocol m_errorProtocol;

        #endregion

        #region Constructors and Initializers

        /// <summary>
        /// Create a TzValidationTable with a Validator and an enum for the source table of the table to validate.
        /// </summary>
        /// <param name="tableEnum">The enum that was used to define the source table of the table to validate.</param>
        public TzValidationTable(TzPreValidator validator, System.Enum tableEnum)
        {
            TzTableSettingsAttribute tableSettings = TzAttributProvider.GetTableSettingsAttribute(tableEnum);
            Init(validator, tableSettings);
        }

        /// <summary>
        /// Create a TzValidationTable with a Validator and an TableSettingsAttribute.
        /// </summary>
        /// <param name="validateTableSettings">The table settings used to define the source table the table to validate.</param>
        public TzValidationTable(TzPreValidator validator, TzTableSettingsAttribute validateTableSettings)
        {
            Init(validator, validateTableSettings);
        }

        /// <summary>
        /// Create a TzValidationTable with an enum for the source table of the table to validate.
        /// </summary>
        /// <param name="tableEnum">The enum that was used to define the source table of the table to validate.</param>
        public TzValidationTable(System.Enum tableEnum)
        {
            TzTableSettingsAttribute tableSettings = TzAttributProvider.GetTableSettingsAttribute(tableEnum);
            Init(null, tableSettings);
        }


        /// <summary>
        /// Shared by every constructor: reads the join and security attributes of each primary
        /// filter field of the table, so TableInfo must already resolve from the settings name.
        /// </summary>
        void Init(TzPreValidator validator, TzTableSettingsAttribute validateTableSettings)
        {
            m_validator = validator;
            m_validateTableSettings = validateTableSettings;

            m_validationJOINs = new List<TzValidationJOIN>();

            foreach (System.Enum primeryFilterItem in TableInfo.FilterPrimary)
            {
                TzJoinAttribute joinAttribute = TzAttributProvider.GetJoinAttribute(primeryFilterItem);
                // A primary field becomes a join only when it has a join attribute and is not a
                // security field; security fields never produce a validation join.
                if (joinAttribute != null && TzAttributProvider.GetSecurityFieldAttribute(primeryFilterItem) == null) // valid Primary of Join Table
                {
                    // One join is made per reference table of the attribute, so a field
                    // referencing two tables yields two joins.
                    foreach (System.Enum refTable in joinAttribute.GetReferenceTables()) // tz table enum for reference table
                    {
                        m_validationJOINs.Add(new TzValidationJOIN(TableInfo, refTable, primeryFilterItem));
                    }
                }
            }

            // The error protocol is bound to the table resolved from the settings, not to any row
            // passed later.
            m_errorProtocol = new TzErrorProtocol(TableInfo.Table);
        }
        #endregion

        #region Properties
        public List<TzValidationJOIN> ValidationJOINs
        {
            get { return m_validationJOINs; }
        }

        public string ValidationTableName
        {
            get { return m_validateTableSettings.Name; }
        }

        public TzTableInfo TableInfo
        {
            // Looked up on each access by settings name, so it always reflects the provider's
            // current entry and is never cached here.
            get { return TzTableProvider.Instance[m_validateTableSettings.Name]; }
        }

        public TzPreValidator Validator
        {
            get { return m_validator; }
            set { m_validator = value; }
        }
        #endregion

        #region Filling DGV Null Constrain
        /// <summary>
        /// Fills Criteria with Field and ValueField if value != null.
        /// </summary>
        void CheckCriteriaEnum(TzCriteria criteria, System.Enum field, System.Enum valueField, object value)
        {
            // A criterion is added only when the field links to the given filter field and is not
            // a security field, so security columns never narrow the select.
            if (TzTableInfo.IsLinkedTo(field, valueField) &&
                TzAttributProvider.GetSecurityFieldAttribute(field) == null)
                criteria.Add(field, TzSQLOperator.EQUAL, value, true);
        }
        #endregion

        /// <summary>
        /// A join marked with custom validation info reuses the attribute found on its join enum,
        /// initialised again for this row; otherwise a new info object is built per call.
        /// </summary>
        TzValidationInfoAttribute GetValidationInfo(DataRow validationRow, TzValidationJOIN joinItem)
        {
            TzValidationInfoAttribute info = null;
            if (joinItem.CustomValidationInfo)
            {
               info = TzAttributProvider.GetAttribute(joinItem.JoinEnum, typeof(TzValidationInfoAttribute)) as TzValidationInfoAttribute;
            }
            if (info == null)
            {
                info = new TzValidationInfoAttribute(this, joinItem, validationRow);
            }
            else
            {
                info.Init(this, joinItem, validationRow);
            }
            return info;
        }
        #region Filling of DataBaseManager
        /// <summary>
        /// Fills IDBManager with validation parameters for a grid table
        /// </summary>
        /// <param name="dbm">IDBManager mapped on the table to want to edit</param>
        /// <param name="clientFID">Client id</param>
        /// <param name="fiscalYearFID">May be -1 (optional)</param>
        /// <param name="vatPeriodFID">May be -1 (optional)</param>
        public void FillDbm(IDBManager dbm, int clientFID, int fiscalYearFID, int vatPeriodFID)
        {
            // The table must be set before the filters, because SelFlt.All below is taken from the
            // table's own fields.
            dbm.Table = TableInfo.Table;

            // Starts from all columns; security fields are then removed one by one.
            dbm.SelFlt = dbm.SelFlt.All;    // all Selects

            // to remove Rights -> Eintragsberechtigung (TzRowAuthorisationChanged)
            foreach (System.Enum item in dbm.SelFlt.All)
            {
                // XOR removes the field only because it was set just above; applied to a field not
                // in the filter it would add it.
                if (TzAttributProvider.GetSecurityFieldAttribute(item) != null)
                    dbm.SelFlt ^= item; // XOR weil SetEl 22 Hex
            }

            // add all references for inserts and updates
            foreach (TzValidationJOIN joinItem in ValidationJOINs)
            {
                // Only selectable reference fields are added to the foreign filter, each once.
                foreach (TzValidationReference refItem in joinItem.Fields.Values)
                    if (refItem.Selectable && !dbm.FrnFlt.Contains(refItem.ValidateEnum))
                        dbm.FrnFlt |= refItem.ValidateEnum;
            }

            // For pay methods the default entry is sorted first.
            if (TableInfo.Table.Equals(TzTable.PayMethod))
                dbm.Order.Add(TzPayMethodFrnFilter.isDefault, SortOrder.Descending); // get default first

            TzValidationCriteriaAttribute criteraAttribute =
                TzAttributProvider.GetAttribute(TableInfo.Table, typeof(TzValidationCriteriaAttribute)) as TzValidationCriteriaAttribute;
            if (criteraAttribute != null)
                criteraAttribute.AddCriteria(dbm);
            
            // Client, fiscal year and VAT period criteria are added last, after any table specific
            // criteria.
            FillCriteria(dbm, clientFID, fiscalYearFID, vatPeriodFID);
        }

        /// <summary>
        /// Fills IDBManager with validation parameters for a select in a sql management
        /// </summary>
        /// <param name="dbm">IDBManager mapped on the table to want to edit</param>
        /// <param name="clientFID">Client id</param>
        /// <param name="fiscalYearFID">May be -1 (optional)</param>
        /// <param name="vatPeriodFID">May be -1 (optional)</param>
        public void FillCriteria(IDBManager dbm, int clientFID, int fiscalYearFID, int vatPeriodFID)
        {
            // only for validation
            foreach (System.Enum item in TableInfo.Filter)
            {
                CheckCriteriaEnum(dbm.Criteria, item, TzClientFilter.clientID, clientFID);
                // -1 means no fiscal year; the client criterion is always added when a field links
                // to it.
                if (fiscalYearFID != -1)
                    CheckCriteriaEnum(dbm.Criteria, item, TzFiscalYearFilter.fiscalYearID, fiscalYearFID);
                if (vatPeriodFID != -1)
                    CheckCriteriaEnum(dbm.Criteria, item, TzVATPeriodFilter.vatPeriodID, vatPeriodFID);
            }
        }
        #endregion

        public TzCommandError ValidateRow(DataRow validationRow)
        {
            TzCommandError retVal = TzCommandError.OK;

            // Any state other than NotValidated returns OK at once, so a row already in progress or
            // validated is not checked twice.
            if (TzPreValidator.GetValidationState(validationRow) != TzValidationState.NotValidated) // otherwise foreign data not loaded
                // already validated / does not need to be validated
                return TzCommandError.OK;

            // The row needs a key before its state is set and its joins are validated.
            CheckRowID(validationRow); // exeptions = all

            // The state is set before the joins run; on the first failing join the method returns
            // with the row reset to NotValidated.
            TzPreValidator.SetValidationState(validationRow, TzValidationState.NowProcessed);

            // loop all JOINS
            foreach (TzValidationJOIN joinItem in m_validationJOINs)
            {
                TzValidationInfoAttribute validationInfo = GetValidationInfo(validationRow, joinItem);

                retVal = m_validator.Validate(validationInfo);
                if (retVal != TzCommandError.OK)
                {
                    TzPreValidator.SetValidationState(validationRow, TzValidationState.NotValidated);
                    return retVal;
                }

                // A join is committed only after its validation passed, and earlier joins stay
                // committed if a later one fails.
                m_validator.CommitValidation(validationInfo);
            }
            TzPreValidator.SetValidationState(validationRow, TzValidationState.Validated);

            return TzCommandError.OK;
        }

        public bool IsValidatable(DataTable dt)
        {
            TzTableInfo tableInfo = TzTableProvider.Instance[dt.TableName];
            // A table lacking its key column is always treated as validatable, since CheckRowID
            // will add the key.
            if (tableInfo != null && !dt.Columns.Contains(tableInfo.settingsAttribute.KeyEnumName))
                return true;
            bool columnFound = false;
            foreach (TzValidationJOIN item in m_validationJOINs)
            {
                foreach (TzValidationReference refItem in item.Fields.Values)
                    if (refItem.Selectable && refItem.Validatable && dt.Columns.Contains(refItem.ValidateEnumName))
                    {
                        columnFound = true;
                        break;
                    }
                if (columnFound)
                    break;
            }
            // The row scan runs only when at least one selectable and validatable reference column
            // exists; it stops at the first row that could be validated.
            if (columnFound)
            {
                foreach (TzValidationJOIN joinItem in m_validationJOINs)
                {
                    foreach (TzValidationReference refItem in joinItem.Fields.Values)
                        if (refItem.Selectable && refItem.Validatable && dt.Columns.Contains(refItem.ValidateEnumName))
                            foreach (DataRow row in dt.Rows)
                                if (GetValidationInfo(row, joinItem).CouldBeValidated())
                                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if there is a unique value in the validation row
        /// </summary>
        /// <param name="row">The Row to check.</param>
        public void CheckRowID(DataRow row)
        {
            TzDataRow tdr = new TzDataRow(row);

            // When the key column is missing it is added and every row is numbered from 1, or
            // given a new Guid for Guid keys.
            if (!row.Table.Columns.Contains(tdr.PKey.Name))
            {
                row.Table.Columns.Add(tdr.PKey.Name, tdr.PKey.Type);
                int id = 1;
                foreach (DataRow dr in row.Table.Rows)
                {
                    if (tdr.PKey.Type.Equals(typeof(System.Guid)))
                        dr[tdr.PKey.Name] = System.Guid.NewGuid();
                    else
                        dr[tdr.PKey.Name] = id++;
                }
            }
            else if (System.Convert.IsDBNull(row[tdr.PKey.Name]) ||
                     row[tdr.PKey.Name].Equals(tdr.PKey.DefValue))
            {
                int id = 1;
                if (tdr.PKey.Type.Equals(typeof(System.Int32)))
                {
                    // An Int32 key held in a column of another type is copied into a temporary
                    // Int32 column; values that do not parse become -1. The temporary column then
                    // replaces the original under the same name.
                    if (row.Table.Columns[tdr.PKey.Name].DataType != typeof(System.Int32))
                    {
                        string guid = System.Guid.NewGuid().ToString();
                        row.Table.Columns.Add(guid, typeof(System.Int32));
                        foreach (DataRow b in row.Table.Rows)
                        {
                            int temp = -1;
                            if (!System.Int32.TryParse(b[tdr.PKey.Name].ToString(), out temp))
                                temp = -1;
                            b[guid] = temp;

                        }
                        row.Table.Columns.Remove(tdr.PKey.Name);
                        row.Table.Columns[guid].ColumnName = tdr.PKey.Name;
                    }
                    // The new numbers start above the current highest key, e.g. highest 41 gives
                    // 42, 43, and so on; a result of 0 or less starts at 1.
                    DataRow[] drs = row.Table.Select(
                        "", tdr.PKey.Name + " DESC");
                    if (!System.Convert.IsDBNull(drs[0][tdr.PKey.Name]))
                    {
                        id = (int)drs[0][tdr.PKey.Name];
                        id++;
                        if (id <= 0)
                            id = 1;
                    }
                }
                foreach (DataRow dr in row.Table.Rows)
                {
                    if (System.Convert.IsDBNull(dr[tdr.PKey.Name]) ||
                        dr[tdr.PKey.Name].Equals(tdr.PKey.DefValue))
                    {
                        if (tdr.PKey.Type.Equals(typeof(System.Guid)))
                            dr[tdr.PKey.Name] = System.Guid.NewGuid();
                        else
                            dr[tdr.PKey.Name] = id++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a filter containing all tables to be loaded for this validation
        /// </summary>
        public TzFilter GetReferenceTablesFilter()
        {
            TzFilter filter = TzFilter.EmptyFilter;
            foreach (TzValidationJOIN joinItem in m_validationJOINs)
            {
                // Each reference table enters the filter once even when several joins use it.
                if (!filter.Contains(joinItem.ReferenceTable))
                    filter |= joinItem.ReferenceTable;
            }
            return filter;
        }

        #region Protocol
        /// <summary>
        /// Add a Error to the protocol.
        /// Will be moved to the validation Error Protocol after all validations have been completed.
        /// </summary>
        /// <param name="errorItem">Error to add to the table error protocol.</param>
        public void AddError(TzErrorItem errorItem)
        {
            m_errorProtocol.Add(errorItem);
        }

        /// <summary>
        /// Clears the current table protocol.
        /// </summary>
        void ClearErrors()
        {
            m_errorProtocol.Clear();
        }

        /// <summary>
        /// Adds a protocol entries from given protocol to the table protocol.
        /// </summary>
        /// <param name="protocol">Error protocol to copy.</param>
        void CopyErrors(TzErrorProtocol protocol)
        {
            foreach (TzErrorItem item in m_errorProtocol)
                protocol.Add(item);
        }

        /// <summary>
        /// Moves validation table errors to synchronized protocol and then clears it.
        /// All validation errors must bee already added to table error protocol.
        /// </summary>
        /// <param name="protocol">Error protocol to move errors to.</param>
        public void MoveErrors(TzErrorProtocol protocol)
        {
            if (m_errorProtocol.Count > 0)
            {
                // The lock covers copy and clear together, so other tables moving into the same
                // protocol cannot interleave with them.
                lock (protocol)
                {
                    CopyErrors(protocol);
                    ClearErrors();
                }
            }
        } 
        #endregion
    }
}
