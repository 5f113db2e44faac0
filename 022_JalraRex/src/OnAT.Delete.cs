/*
 * Loads the lookup tables a transaction editor needs into the client's output dataset, and deletes
 * a transaction together with the records that depend on it. GetTransactionTables can first
 * resolve the numbering range of a transaction already in ds_out. It then appends account,
 * cost-center, VAT, currency, numbering, default-currency, user-setting, started-transaction,
 * template and report tables, and returns at the first step that fails. DeleteById sends invoices
 * to OnInvoice.DeleteInvoices and every other type to DeleteTransactionByID, queuing a
 * client-cache clear on success. DeleteTransactionByID checks closing, fiscal-year and link rules,
 * removes dependent rows, then flags or physically deletes the transaction and steps back its
 * numbering range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelbeNix;
using IxtaVik;
using JalraRex.Providers;
using Obbenix.Fa.Reporting.Contracts.Dto;
using JalraRex.Action.Purchase;
using System.Data.Common;
using JalraRex.Action.Transaction.DomainEvents;
using JalraRex.Outbox;

namespace JalraRex
{
    ///<summary>Class With methods definitions to manage Server-side Transactions.</summary>
    internal partial class OnAT : SQLTransaction
	{
		#region internal static Accessor methods

        /// <summary>
        /// Fills TZ_CI.ds_out for the editor of a transaction of the given Type; returns the first
        /// non-None error, or None after the report step. A vatPeriodID of -1 means the VAT period
        /// is looked up from the transaction date.
        /// </summary>
        internal static TzCommandError GetTransactionTables(TzNetClient TZ_CI, DataTable dt_Posting, TzTransactionType Type, int vatPeriodID = -1)
		{
            TzCommandError command;
            // Fallback date used when ds_out holds no Transaction row, so the VAT period lookup
            // then works from today.
            DateTime dtTransactionDate = DateTime.Today;
            TzDBManager DB = new TzDBManager(TZ_CI, TzTable.FiscalYear);
			DataTable dtTrans = TZ_CI.ds_out.Tables["Transaction"];

			if (dtTrans != null && dtTrans.Rows.Count > 0)
			{
				// The first Transaction row already in ds_out supplies the date and document
				// number used below.
				TzDataRow dataRow = new TzDataRow(dtTrans.Rows[0]);
                dtTransactionDate = dataRow[TzTransactionFilter.Date].DateValue;
				
				int docNum = dataRow[TzTransactionFilter.DocNum].IntValue;
				// Only a saved transaction, with a non-empty Guid and a positive document number,
				// has its numbering range resolved from its date and number; frnMdRangeID is
				// passed by ref so the lookup can replace it.
				if (dataRow.Guid != Guid.Empty && docNum > 0)
				{
					int frnMdRangeID = dataRow[TzTransactionFrnFilter.MdRangeID].IntValue;
					TzDataTable dtMDNumRange = null;
					TzDataTable dtNumRangeMD = null;
                    command = OnMDNumRange.GetByDocDateAndDocNum(TZ_CI, dtTransactionDate, docNum, ref dtMDNumRange, ref dtNumRangeMD, ref frnMdRangeID);
					if
                        (command != TzCommandError.None)
						return command;

					// Reads the first row of the returned range table, so a None result is
					// expected to come with at least one row.
					dataRow[TzTransactionFilter.MdRangeID].Value = dtMDNumRange.Rows[0].ID;
					dataRow[TzTransactionFrnFilter.MdRangeID].Value = frnMdRangeID;

					// The table is emptied and the updated copy of the row exported back, so
					// ds_out carries the row with the resolved range IDs instead of the original
					// row.
					dtTrans.Clear(); //Transaction
					dataRow.ExportToDataRow(dtTrans);
				}
			}
			else
			{
				// With no Transaction row, the caller's vatPeriodID is replaced by the client's;
				// if that is -1, the next block looks the period up by today's date.
				vatPeriodID = TZ_CI.VatPeriodID;
			}

            // Get the VAT Period ID
			if (vatPeriodID == -1)
			{
                // Example: a transaction dated in March with vatPeriodID -1 gets the ID of the VAT
                // period covering that date, which is then passed to GetVATTable.
                command = GetVatPeriodByDate(TZ_CI, dtTransactionDate, out vatPeriodID);
				if (command != TzCommandError.None)
					return command;
			}

			#region Get Account Table

			DataTable dtAccount = null;

            // dtAccount may come back null; it is added to ds_out directly only when present.
            command = GetAccountTable(TZ_CI, Type, null, false, false, dt_Posting, ref dtAccount);
            if (command != TzCommandError.None)
                return command;

            if (dtAccount != null)     // Le Registrazioni di Giornale non gestiscono le Aliquote IVA.
                TZ_CI.ds_out.Tables.Add(dtAccount);

			#endregion
			
			#region Get Cost Center Table

			// The cost-center, VAT and currency-rate steps below all sit inside this branch, so
			// PostingMemorized transactions get none of them.
			if (Type != TzTransactionType.PostingMemorized)  // Le Registrazioni di Giornale non gestiscono l'Imputazione a Conto Costi/Ricavi.
			{
                DataTable dtCostCenter = null;
                List<int> lstAvailableCostCenters = new();

                // Collects the distinct cost centers used by the postings, skipping -1. Example:
                // costCenterFID values 5, -1, 5, 7 give the list [5, 7], so only those two cost
                // centers are requested.
                foreach (DataRow dr in dt_Posting.Rows)
                    if ((int)dr["costCenterFID"] != -1 && !lstAvailableCostCenters.Contains((int)dr["costCenterFID"]))
                        lstAvailableCostCenters.Add((int)dr["costCenterFID"]);

                command = TZ_CI.GetCostCenterTable(true, lstAvailableCostCenters, null, false, true, ref dtCostCenter);
                if (command != TzCommandError.None)
                    return command;

				TZ_CI.AddOutTable(dtCostCenter, null, true);
			
				// Costi/Ricavi (Metodi)
				DB.Table = TzTable.CostCenterMethod;
				// Cost-center methods of the current client, sorted first by the method's RecNum
				// and then by the foreign RecNum.
				DB.SelFlt = DB.SelFlt.All;
				DB.Criteria.Add(TzCostCenterMethodFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
				DB.Order.Add(TzCostCenterMethodFilter.RecNum);
				DB.Order.Add(TzCostCenterMethodFrnFilter.RecNum);

				TzDataTable dtCostCenterMethod;
                command = DB.dbSelect(out dtCostCenterMethod); 
				if (command != TzCommandError.None)
					return command;

				TZ_CI.AddOutTable(dtCostCenterMethod);

				// VAT Table (per select su (di) PostedDocline)
                DataTable dtVAT = null;
                // The VAT table is selected for the VAT period resolved above.
                command = GetVATTable(TZ_CI, dt_Posting, ref dtVAT, vatPeriodID);
                if (command != TzCommandError.None)
                    return command;

                if (dtVAT != null)
                    TZ_CI.AddOutTable(dtVAT, null, true);

                // Assicura la coerenza della richiesta VAT con l'assenza di modifiche Account/Documento
                HashSet<int> hSet = new();
                // Every account whose vatFID is not among the returned VAT IDs has its vatFID
                // reset to -1. Example: returned IDs {10, 22} and an account with vatFID 12 leave
                // that account with -1.
                foreach (DataRow dr in dtVAT.Rows)
                    hSet.Add((int)dr["vatID"]);

                foreach (DataRow drSelled in dtAccount.Rows)
                    if (!hSet.Contains((int)drSelled["vatFID"]))
                        drSelled["vatFID"] = -1;

                #region Assign the Currency Rate to all Accounting Lines

                // The body of this outer if is the inner if below, which repeats the row-count
                // test.
                if (dt_Posting != null && dt_Posting.Rows.Count > 0)

                    // Seleziona le valute coinvolte nella scrittura
                    // ed inserisci il giusto cambio
                    if (dt_Posting.Rows.Count > 0)
                    {
                        // For each currency only the first posting row's exchangeRate is used;
                        // later rows with the same currency are ignored. A rate of 1 leaves
                        // accounts as they are. Example: postings (currency 3, rate 1.2) then (3,
                        // 1.25) set currencyRate 1.2 on every account with currencyFID 3.
                        Dictionary<int, decimal> dicOfCurrency = new();

                        foreach (DataRow drPosting in dt_Posting.Rows)
                        {
                            int currencyID = (int)drPosting["currencyFID"];
                            if (!dicOfCurrency.ContainsKey(currencyID))
                            {
                                var rate = (decimal)drPosting["exchangeRate"];
                                dicOfCurrency.Add(currencyID, rate);
                                if (rate != 1)
                                    foreach (DataRow dr in dtAccount.Select("currencyFID = '" + currencyID.ToString() + "'"))
                                        dr["currencyRate"] = rate;
                            }
                        }
                    }
                #endregion
            }
			#endregion
			
			#region Get AutoText Table

			// Auto-text entries of the current client, all columns.
			DB.Table = TzTable.AutoText;
			DB.SelFlt = DB.SelFlt.All;
			DB.Criteria.Add(TzAutoTextFilter.ReferenceClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			
			DataTable dtAutoText;
            command = DB.dbSelect(out dtAutoText);
			if (command != TzCommandError.None)
				return command;

			TZ_CI.AddOutTable(dtAutoText);
			#endregion
			
            #region Get Currency Table

            // When a Currency table is already in ds_out it is left in place, so its row order is
            // preserved.
            if (!TZ_CI.ds_out.Tables.Contains("Currency")) // Conserva l'ordinamento nel caso di Reselect Operations
            {
                DataTable dtCurrency;
                command = GetCurrency(TZ_CI, out dtCurrency);
                if (command != TzCommandError.None)
                    return command;

                TZ_CI.AddOutTable(dtCurrency);
            }

		    #region Get Currency Rate Table
		    TzDataTable dtCurrencyRate;
            // Currency rates are loaded whether or not the Currency table was just added.
            command = GetCurrencyRate(TZ_CI, out dtCurrencyRate, true, null);
            if (command != TzCommandError.None)
                return command;

            TZ_CI.AddOutTable(dtCurrencyRate);
		    #endregion

		    #region Get Numbering Range Table

			// Numbering ranges of the current fiscal year, ordered by RecNum, with the Indicator
			// foreign field added.
			DB.Table = TzTable.NumRange;			
			DB.SelFlt = DB.SelFlt.All;
			DB.FrnFlt = DB.FrnFlt.Empty | TzNumRangeFrnFilter.Indicator;
			DB.Criteria.Add(TzNumRangeFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
			DB.Order.Add(TzNumRangeFilter.RecNum);

			DataTable dtNumRange;
            command = DB.dbSelect(out dtNumRange);
			if
                (command != TzCommandError.None)
				return command;

			TZ_CI.AddOutTable(dtNumRange);
            #endregion
            #endregion
			
			#region Get Default Currency Table

			// Default currency of the current client, with its currency code as foreign field; its
			// first row feeds the UserSettings table.
			DB.Table = TzTable.Currency;
			DB.SelFlt = DB.SelFlt.All;
			DB.FrnFlt = DB.FrnFlt.Empty | TzIsDefaultFrnFilter.CurrencyCode;
            DB.Criteria.Add(TzIsDefaultFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			
			DataTable dtCurrencyDef;
            command = DB.dbSelect(out dtCurrencyDef);
			if (command != TzCommandError.None)
				return command;

            if (dtCurrencyDef != null)
                TZ_CI.ds_out.Tables.Add(dtCurrencyDef);

			// Assumes the default-currency select returned at least one row.
			TzDataRow dataRowCurr = new TzDataRow(dtCurrencyDef.Rows[0]);
			// UserSettings holds a single row: the key currency ID and trimmed code, and whether
			// the user may edit or select numbering ranges.
			DataTable dtUserData = new DataTable("UserSettings");
			dtUserData.Columns.Add("keyCurrencyID", typeof(int));
			dtUserData.Columns.Add("keyCurrencyCode", typeof(string));
            dtUserData.Columns.Add("isNumRangeEditable", typeof(bool));
            dtUserData.Columns.Add("isNumRangeSelectable", typeof(bool));
			DataRow drUser = dtUserData.NewRow();
            drUser["keyCurrencyID"] = dataRowCurr[TzIsDefaultFilter.CurrencyID].IntValue;
            drUser["keyCurrencyCode"] = dataRowCurr[TzIsDefaultFrnFilter.CurrencyCode].StringTrimValue;
			drUser["isNumRangeEditable"] = TZ_CI.Access(TzAccessArea.NUM_RANGE, TzAccessMethod.Edit);
			drUser["isNumRangeSelectable"] = TZ_CI.Access(TzAccessArea.NUM_RANGE, TzAccessMethod.Select);
			dtUserData.Rows.Add(drUser);
			TZ_CI.ds_out.Tables.Add(dtUserData);
			#endregion

			#region Get Started Transaction Table
			DataTable dtTransStarted = null;
			
			DB.Reset();
			DB.Table = TzTable.Transaction;
			// Looks for a not-deleted transaction whose Time equals the started-status criterion,
			// with fiscal year, user and transaction type passed as query parameters; only its
			// Guid is selected.
			DB.SelFlt = DB.SelFlt.Empty | TzTransactionFilter.Guid;
			DB.Criteria.Add(TzTransactionFilter.Time,TzSQLOperator.Equal,TzCriteriaFilter.TrnStatusStart, true);
			DB.Criteria.Add(TzTransactionFilter.Deleted,TzSQLOperator.Equal,false, true);

			// Parametri per le Attività - Formazione Query di Select
			DB.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
			DB.SetParam(TzFieldParam.UserID, TZ_CI.UserID);
			DB.SetParam(TzFieldParam.TransactionTypeID, (int)Type);
			
			command = DB.dbSelect(out dtTransStarted);
			if (command != TzCommandError.None)
				return command;

			// The column is added after the single UserSettings row exists; it gets the first
			// started transaction's ID, or Guid.Empty when none was found.
			dtUserData.Columns.Add("lastTransactionFID", typeof(Guid));
			if (dtTransStarted.Rows.Count > 0)
			{
				dtUserData.Rows[0]["lastTransactionFID"] = dtTransStarted.Rows[0]["transactionID"];
			}
			else
			{
                dtUserData.Rows[0]["lastTransactionFID"] = Guid.Empty;
			}
			#endregion

			#region Get Transaction Template Table
			// Template visibility: with Select access on templates the client's own ID is the
			// filter value, otherwise -1.
			bool allCliTmplVisible = TZ_CI.Access(TzAccessArea.TRANSACTION_TEMPLATES, TzAccessMethod.Select);
            int filterTypeValue = -1;

            // The editor type filter comes from the input Transaction row only when
            // transactionEditorTypeFID is present as Int32; otherwise it stays -1.
            if (SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "Transaction", 1, "transactionEditorTypeFID", "System.Int32") == TzCommandError.None)
                filterTypeValue = (int)TZ_CI.ds_in.Tables["Transaction"].Rows[0]["transactionEditorTypeFID"];
			
			DB.Table = TzTable.Template;
			DB.SelFlt = DB.SelFlt.Empty | TzTemplateFilter.Guid | TzTemplateFilter.RecNum | TzTemplateFilter.CompactCaption;
			DB.Criteria.Add(TzTemplateFilter.MdType, TzSQLOperator.Equal, filterTypeValue, true); 
			DB.Criteria.Add(TzTemplateFilter.ClientID, TzSQLOperator.Equal, allCliTmplVisible ? TZ_CI.ClientID : -1, true);
			DB.Order.Add(TzTemplateFilter.RecNum);

			DataTable dtTemplate;
            command = DB.dbSelect(out dtTemplate);
			if (command != TzCommandError.None)
				return command;

			TZ_CI.AddOutTable(dtTemplate);
			#endregion
			
			#region Get Transaction Report
			DataTable dtTrnReports = null;
			
			// Report list limited to the Transaction report type.
			command = TzReportsManager.SelectReportList(TZ_CI, new TzReportType[]{TzReportType.Transaction}, ref dtTrnReports);
			if (command != TzCommandError.None)
				return command;

			dtTrnReports.TableName = "TransactionReport";// non toccare non sono legati al CI in questo punto (il nome TransactionReport serve per il nome della chiave di primo livello, 
                                                         // valorizzato tramite avere sull'in colonna GetTransactionTablesResult al valore TransactionReport e non
                                                         // quello sull'in colonna nome "DataSet")
			TZ_CI.AddOutTable(dtTrnReports);
			#endregion

			// Every earlier failure has already returned, so the value here is the report step's
			// None.
			return command;
        }

        /// <summary>
        /// Invoices go through OnInvoice.DeleteInvoices with a one-element array; other types use
        /// the current client's ID. The client cache is cleared only after a successful delete.
        /// </summary>
        internal static TzCommandError DeleteById(TzNetClient TZ_CI, Guid guidTransactionID, TzTransactionType transactionType, bool deletePhisically = false)
        {
            var commandResult = transactionType == TzTransactionType.Invoice ?
                OnInvoice.DeleteInvoices(TZ_CI, new[] { guidTransactionID }, deletePhisically: deletePhisically) :
                DeleteTransactionByID(TZ_CI, TZ_CI.ClientID, guidTransactionID, deletePhisically);

            if (commandResult == TzCommandError.None)
            {
                TZ_CI.QueueClearClientCache();
            }
            return commandResult;
        }

        /// <summary>
        /// Deletes one transaction of clientID, logically by default or physically when
        /// deletePhisically is true, with its links, postings and related rows; returns the first
        /// non-None error.
        /// </summary>
        internal static TzCommandError DeleteTransactionByID(TzNetClient TZ_CI, int clientID, Guid guidTransactionID, bool deletePhisically = false)
		{
			#region Trovo Id della scrittura
			TzDBManager DB = new TzDBManager(TZ_CI, false);
			DB.Table = TzTable.Transaction;
			DB.SelFlt = DB.SelFlt.All;
			DB.FrnFlt = DB.FrnFlt.Empty | TzTransactionFrnFilter.Automatic | TzTransactionFrnFilter.FiscalYearID;
            DB.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.Equal, guidTransactionID, true);
            DB.Criteria.Add(TzTransactionFrnFilter.ClientID, TzSQLOperator.Equal, clientID, true);

			TzDataTable dtTrans;
            TzCommandError dbCommand = DB.dbSelect(out dtTrans);
			// A transaction that is not found returns the select's result, so a missing ID with a
			// successful select yields None and changes nothing.
			if (dbCommand != TzCommandError.None || dtTrans.Rows.Count == 0)
				return dbCommand;

			TzDataRow dataRowTr = dtTrans.Rows[0];
            bool transDeleted = dataRowTr[TzTransactionFilter.Deleted].BooleanValue;
            Guid fiscalYearGuid = dataRowTr[TzTransactionFrnFilter.FiscalYearID].GuidValue;

            // A transaction already flagged as deleted is a no-op for logical deletion; a physical
            // deletion goes on even for flagged rows.
            if (!deletePhisically)
                if (transDeleted)
                    return TzCommandError.None;
			#endregion

            #region Chiudo le tabelle temporanee
            // The per-client temporary table is dropped before any record is changed.
            dbCommand = DB.dbCheckAndDeleteTable(TzDBDataViewManager.GetTempTableName(TZ_CI));
            if (dbCommand != TzCommandError.None) return dbCommand;
            #endregion

            #region Controllo Chiusura Esercizio
            DB.Table = TzTable.MandaLink;
			DB.SelFlt = DB.SelFlt.All; 
            DB.Criteria.Add(TzMandaLinkFilter.ClientId, TzSQLOperator.Equal, clientID, true);

			TzDataTable dtMandaLink;
			dbCommand = DB.dbSelect(out dtMandaLink);
			if (dbCommand != TzCommandError.None) return dbCommand;

			// The client's first MandaLink row sets a cut-off: a transaction whose date and time
			// are both not later than that row's date and time is refused with 602.
			if (dtMandaLink.Rows.Count > 0)
			{
				TzDataRow drMandaLink = dtMandaLink.Rows[0];
				if
					(
					dataRowTr[TzTransactionFilter.Date].DateValue <= drMandaLink[TzMandaLinkFilter.Date].DateValue &&
					dataRowTr[TzTransactionFilter.Time].DateTimeValue <= drMandaLink[TzMandaLinkFilter.Time].DateTimeValue)
					return (TzCommandError)602;
			}
			#endregion
			#region Dichiarati parametri necessari a seguire
            // These values are read from the transaction row before its postings and links are
            // removed, and are passed to the later steps.
            DateTime   transDate = dataRowTr[TzTransactionFilter.Date].DateValue;
			int        fiscalYearID = dataRowTr[TzTransactionFilter.FiscalYearID].IntValue;
			TzTransactionType transactionType = (TzTransactionType)dataRowTr[TzTransactionFilter.Type].IntValue;
			int        docNum = dataRowTr[TzTransactionFilter.DocNum].IntValue;
			bool       jobEachLine = dataRowTr[TzTransactionFilter.JobEachLine].BooleanValue;
			bool       isAutomatic = dataRowTr[TzTransactionFrnFilter.Automatic].BooleanValue;
			#endregion
			#region Trovato FiscalYear
            // The client's allowBookClosedFY flag and the fiscal year's closed flag and bounds
            // feed the checks below.
            DB.Table = TzTable.Client;
			DB.SelFlt = DB.SelFlt.Empty | TzClientFilter.AllowBookClosedFY;
            DB.Criteria.Add(TzClientFilter.Id, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			
			DataTable dtClient;
			dbCommand = DB.dbSelect(out dtClient);
			if (dbCommand != TzCommandError.None)
				return dbCommand;

            DB.Table = TzTable.FiscalYear;
			DB.SelFlt = DB.SelFlt.Empty | TzFiscalYearFilter.Closed;
			DB.SelFlt |= TzFiscalYearFilter.DateStart;
			DB.SelFlt |= TzFiscalYearFilter.DateEnd;
            DB.Criteria.Add(TzFiscalYearFilter.Id, TzSQLOperator.Equal, fiscalYearID, true);

			TzDataTable dtFiscalYear;
			dbCommand = DB.dbSelect(out dtFiscalYear);
			if (dbCommand != TzCommandError.None)
				return dbCommand;

            DataTable   dtSettings;
            dtSettings  = TZ_CI.ds_in.Tables["Settings"];

            // Selezione logic flag: default = false;
            bool        withWarning = false;

            if (dtSettings != null)
            {
                if (dtSettings.Columns.Contains("withWarning"))
                    withWarning = (bool)dtSettings.Rows[0]["withWarning"];
            }

            bool? deleteLinkedDoc       = null;

            if (dtSettings != null)
            {
                if (dtSettings.Columns.Contains("delLinkedDoc"))
                    deleteLinkedDoc     = (bool)dtSettings.Rows[0]["delLinkedDoc"];
            }


            // Only logical deletion runs the closed-year and date-range checks; a physical
            // deletion skips them.
            if (!deletePhisically)
			{
				bool fiscalYearClosed = dtFiscalYear.Rows[0][TzFiscalYearFilter.Closed].BooleanValue;
				DateTime fiscalYearDateStart = dtFiscalYear.Rows[0][TzFiscalYearFilter.DateStart].DateValue;
				DateTime fiscalYearDateEnd = dtFiscalYear.Rows[0][TzFiscalYearFilter.DateEnd].DateValue;
				bool allowBookClosedFY = (bool)dtClient.Rows[0]["allowBookClosedFY"];
				
				// In a closed year, 1524 covers missing Edit access or a client that cannot book
				// closed years. Past that test both are true, so 1507 is returned exactly when
				// withWarning is set; the delete continues only with warning off.
				if (fiscalYearClosed)
				{
					// Access Area "Transaction" with Method "Edit" was not granted.
					if (!TZ_CI.SAR.Access(TzAccessArea.TRANSACTION, TzAccessMethod.Edit) || !allowBookClosedFY)
						return (TzCommandError)1524;
					
					// Dialog Parameter "warning" was not activated.
					// Access Area "Transaction" with Method "Edit" was not granted.
					if (withWarning || !TZ_CI.SAR.Access(TzAccessArea.TRANSACTION, TzAccessMethod.Edit) || !allowBookClosedFY)
						return (TzCommandError)1507;
				}
				
				// Controlla che la registrazione sia compresa nel FiscalYear.
				if (transDate < fiscalYearDateStart || transDate > fiscalYearDateEnd)
				{
					// Access Area "Transaction" with Method "Edit" was not granted.
					if (!TZ_CI.SAR.Access(TzAccessArea.TRANSACTION, TzAccessMethod.Edit))
						return (TzCommandError)6018;
					
					// Dialog Parameter "warning" was not activated.
					else if (withWarning)
						return (TzCommandError)6018;
				}
			}
			#endregion
			#region Trovato TransactionLink In cui coincide anche il TransactionId
            // Any link in which another transaction references this one blocks the deletion with
            // 6065, before anything is removed.
            TzDataTable dtTransLink = null;
            DB.Table = TzTable.TransactionLink;
            DB.SelFlt = DB.SelFlt.Empty | TzTransactionLinkFilter.ReferencedTransactionID | TzTransactionLinkFilter.TransactionID;
			DB.Criteria.Add(TzTransactionLinkFilter.ReferencedTransactionID, TzSQLOperator.Equal, guidTransactionID, true);

            dbCommand = DB.dbSelect(out dtTransLink);
			if (dbCommand != TzCommandError.None)
				return dbCommand;

			if (dtTransLink.Rows.Count > 0)
				//Can't delete the linked transaction!
                return (TzCommandError)6065;

            // Reads every link where this transaction is either side; since referenced links were
            // just refused, the rows found here are those where it is the TransactionID.
            dtTransLink = null;
			DB.Table = TzTable.TransactionLink;
			DB.SelFlt = DB.SelFlt.Empty | TzTransactionLinkFilter.ReferencedTransactionID | TzTransactionLinkFilter.TransactionID;
			DB.Criteria.Add(TzTransactionLinkFilter.ReferencedTransactionID, TzSQLOperator.Equal, guidTransactionID, true);
			DB.Criteria.GroupOperator(TzSQLGroupOperator.Or);
			DB.Criteria.Add(TzTransactionLinkFilter.TransactionID, TzSQLOperator.Equal, guidTransactionID, true);
			
			dbCommand = DB.dbSelect(out dtTransLink); 
			if (dbCommand != TzCommandError.None) return dbCommand;

			#region Elimino TransactionLink Legate ad Altre Registrazioni
			// The links are deleted only after being read into dtTransLink, so the partner
			// transaction IDs are still available below.
			DB.Table = TzTable.TransactionLink;
			DB.Criteria.Add(TzTransactionLinkFilter.ReferencedTransactionID, TzSQLOperator.Equal, guidTransactionID, true);
			DB.Criteria.GroupOperator(TzSQLGroupOperator.Or);
			DB.Criteria.Add(TzTransactionLinkFilter.TransactionID, TzSQLOperator.Equal, guidTransactionID, true);
			
			dbCommand = DB.dbDelete();
			if (dbCommand != TzCommandError.None) return dbCommand;
            #endregion
            if (dtTransLink.Rows.Count > 0)
			{
				// Collects distinct partner IDs, leaving out this transaction's own ID. Example:
				// links (A, this) and (A, this) give [A].
				List<Guid> lstRefTransId = new();
				foreach (TzDataRow dr2 in dtTransLink.Rows)
				{
					if (dr2[TzTransactionLinkFilter.ReferencedTransactionID].GuidValue != guidTransactionID && !lstRefTransId.Contains(dr2[TzTransactionLinkFilter.ReferencedTransactionID].GuidValue))
						lstRefTransId.Add(dr2[TzTransactionLinkFilter.ReferencedTransactionID].GuidValue);
					if (dr2[TzTransactionLinkFilter.TransactionID].GuidValue != guidTransactionID && !lstRefTransId.Contains(dr2[TzTransactionLinkFilter.TransactionID].GuidValue))
						lstRefTransId.Add(dr2[TzTransactionLinkFilter.TransactionID].GuidValue);
				}
				
                // The postings of every partner transaction get Paid set back to false.
                DB.Table = TzTable.Posting;
				DB.UpdFlt = DB.UpdFlt.Empty | TzPostingFilter.Paid;
                DB.DataRow[TzPostingFilter.Paid].Value = false;
				DB.Criteria.Add(TzPostingFilter.TransactionID, TzSQLOperator.In, lstRefTransId, true);

				dbCommand = DB.dbUpdate();
				if (dbCommand != TzCommandError.None) return dbCommand;

			}
			#endregion
			#region Elimino BankLink
			// Bank links and recurring-transaction links of this transaction are removed.
			DB.Table = TzTable.BankLink;
			DB.Criteria.Add(TzBankLinkFilter.TransactionFID, TzSQLOperator.Equal, guidTransactionID, true);

			dbCommand = DB.dbDelete();
			if (dbCommand != TzCommandError.None) return dbCommand;
			#endregion
			#region Elimino RecurrentTransactionLink
			DB.Table = TzTable.RecurrentTransLink;
			DB.Criteria.Add(TzRecurrentTransactionLinkFilter.TransactionFID, TzSQLOperator.Equal, guidTransactionID, true);

			dbCommand = DB.dbDelete();
			if (dbCommand != TzCommandError.None) return dbCommand;
			#endregion
            #region Eliminazione ReportTransaction
            // Report links are read before being deleted, so one deletion notification per removed
            // row can be added to the client outbox with the fiscal year Guid and the emitter
            // name.
            DB.Table = TzTable.ReportTransaction;
            DB.SelFlt = DB.SelFlt.Empty | TzReportTransactionFilter.ReportFID | TzReportTransactionFilter.TransactionFID;
            DB.Criteria.Add(TzReportTransactionFilter.TransactionFID, TzSQLOperator.Equal, guidTransactionID, true);

            TzDataTable dtRepTrans;
            dbCommand = DB.dbSelect(out dtRepTrans);
            if (dbCommand != TzCommandError.None) return dbCommand;

            DB.Table = TzTable.ReportTransaction;
            DB.Criteria.Add(TzReportTransactionFilter.TransactionFID, TzSQLOperator.Equal, guidTransactionID, true);

            dbCommand = DB.dbDelete();
            if (dbCommand != TzCommandError.None) return dbCommand;

            foreach (TzDataRow dr in dtRepTrans.Rows)
            {
                dbCommand = OutboxAccessor.Add(TZ_CI, clientID, new ReportTransactionDeletedNotification(fiscalYearGuid, dr[TzReportTransactionFilter.ReportFID].GuidValue, dr[TzReportTransactionFilter.TransactionFID].GuidValue, TZ_CI.EmmiterName)); // Add to Client Out Event SQL table
                if (dbCommand != TzCommandError.None) return dbCommand;
            }
			#endregion
			#region Elimino Posting
			
			// Postings are deleted using the values captured from the transaction row.
			dbCommand = DeletePostingsByTransactionGuid(TZ_CI, fiscalYearGuid, clientID, guidTransactionID, transDate, jobEachLine, fiscalYearID, transactionType, deletePhisically);
			if (dbCommand != TzCommandError.None) return dbCommand;
			#endregion
			#region Elimino InvoiceBalance
			// Invoice balances exist only for Invoice transactions, so only that type deletes
			// them.
			if (transactionType == TzTransactionType.Invoice)
			{
				DB.Table = TzTable.InvoiceBalance;
				
				DB.Criteria.Add(TzInvoiceBalanceFilter.TransactionFID, TzSQLOperator.Equal, guidTransactionID, true);
			
				dbCommand = DB.dbDelete(); 
				if (dbCommand != TzCommandError.None) return dbCommand;
			}
			#endregion
            #region Elimino Documento Linkato (TransactionLink)
            // Linked documents are handled only for automatic transactions not already flagged
            // deleted. Without delLinkedDoc a linked document gives 6063; true deletes the
            // document, false unlinks it. In debug mode these errors do not stop the deletion.
            if (isAutomatic && !transDeleted)
            {
                bool isLinked;
                dbCommand = OnTransactionFileManager.IsLinkedDocumentExists(TZ_CI, guidTransactionID, guidTransactionID, out isLinked); // Verifica se esiste documento linkato
                if (dbCommand != TzCommandError.None) return dbCommand;

                if (deleteLinkedDoc == null)    // Parametro non passato
                {
                    if (isLinked)
                    {
                        dbCommand = (TzCommandError)6063;
                        if (!TZ_CI.IsDebug)
                            return dbCommand;
                    }
                }
                else
                {
                    if (isLinked)
                    {
                        if ((bool)deleteLinkedDoc)   // Cancella il documento
                            dbCommand = OnTransactionFileManager.DeleteLinkedDocument(TZ_CI, guidTransactionID, guidTransactionID);
                        else // Scollega il documento
                            dbCommand = OnTransactionFileManager.LinkTransactionDocument(TZ_CI, guidTransactionID, guidTransactionID, true);

                        if (dbCommand != TzCommandError.None)
                            if (!TZ_CI.IsDebug)
                                return dbCommand;
                    }
                }
            }
            #endregion
			#region Elimino Transaction
			// Physical deletion removes the transaction row itself.
			if (deletePhisically)
			{
				DB.Table = TzTable.Transaction;
				DB.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.Equal, guidTransactionID, true);

				dbCommand = DB.dbDelete();
				if (dbCommand != TzCommandError.None) return dbCommand;
			}
			else if (!transDeleted)
			{
                // Logical deletion first reads the client's highest transaction RecNum, or 0 when
                // there is none.
                DB.Table = TzTable.Transaction;
                DB.TopValue = 1;

                DB.FrnFlt = DB.FrnFlt.Empty | TzTransactionFrnFilter.RecNum;

                DB.Criteria.Add(TzTransactionFrnFilter.ClientID, TzSQLOperator.Equal, clientID, true);
                DB.Order.Add(TzTransactionFrnFilter.RecNum, SortOrder.Descending);

                TzDataTable dtTrans2;
                dbCommand = DB.dbSelect(out dtTrans2);
                if (dbCommand != TzCommandError.None)
                    return dbCommand;

                int documentIndex = dtTrans2.Rows.Count > 0 ? dtTrans2.Rows[0][TzTransactionFrnFilter.RecNum].IntValue : 0;


                // Flags the row as deleted and stamps user and time; RecNumPost gets the highest
                // RecNum plus one. Example: a highest RecNum of 41 stores 42.
                DB.Table = TzTable.Transaction;
				DB.DataRow[TzTransactionFilter.Deleted].Value = true;
				DB.DataRow[TzTransactionFilter.DeleteUserID].Value = TZ_CI.UserID;
                DB.DataRow[TzTransactionFilter.Time].Value = DateTime.Now;
                DB.DataRow[TzTransactionFilter.RecNumPost].Value = ++documentIndex;

                DB.UpdFlt = DB.UpdFlt.Empty | TzTransactionFilter.Deleted | TzTransactionFilter.DeleteUserID | TzTransactionFilter.Time | TzTransactionFilter.RecNumPost;
				DB.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.Equal, guidTransactionID, true);

				dbCommand = DB.dbUpdate();
				if (dbCommand != TzCommandError.None) return dbCommand;
			}

			// If a range of this fiscal year has LastDocNum equal to docNum + 1, that value is set
			// back to docNum. Example: deleting document 15 turns LastDocNum 16 into 15. It also
			// runs for physical deletion of a row that was not flagged.
			if (!transDeleted)
			{
				int iPostedDocNum = docNum + 1;
				DB.Table = TzTable.NumRange;
				DB.SelFlt = DB.SelFlt.All;

				DB.Criteria.Add(TzNumRangeFilter.FiscalYearID, TzSQLOperator.Equal, fiscalYearID, true);
				DB.Criteria.Add(TzNumRangeFilter.LastDocNum, TzSQLOperator.Equal, iPostedDocNum, true);

				TzDataTable dtNumR;
				dbCommand = DB.dbSelect(out dtNumR); 
				if (dbCommand != TzCommandError.None) return dbCommand;

				if (dtNumR.Rows.Count > 0)
				{
					int rangeID = dtNumR.Rows[0].ID;
					DB.Table = TzTable.NumRange;
					DB.UpdFlt = DB.UpdFlt.Empty | TzNumRangeFilter.LastDocNum;
					DB.DataRow[TzNumRangeFilter.LastDocNum].Value = docNum;
					DB.Criteria.Add(TzNumRangeFilter.Id, TzSQLOperator.Equal, rangeID, true);

					dbCommand = DB.dbUpdate();
					if (dbCommand != TzCommandError.None) return dbCommand;
				}
			}
			#endregion
			// Reached only when every step succeeded.
			return TzCommandError.None;
		}


		#endregion
	}
}
