/*
 * Imports recurrent transactions and their postings from the incoming DataSet (DS_IN) into the
 * database, exports them to DS_OUT, and reports progress through two error protocols. Init must
 * run first: it resolves table and column names, creates the protocols and clears
 * hashTransactions. Import visits each incoming transaction row once. ImportTransaction resolves
 * dates, the user and the account IDs, then pulls the matching postings and normalizes and
 * balance-checks them in PreparePostings. It then inserts a new transaction or replaces a matched
 * one inside a save point. All database steps go through the shared dbm object: each step sets its
 * Table, filters, Criteria and DataRow before the call.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;

using IxtaVik;

namespace JalraRex
{
	//--------------------------------------------------
	// Class: TzRecurrentTransactionManager
	//--------------------------------------------------
	internal class TzRecurrentTransactionManager : TzBaseManager
		{
		/// <summary>
		/// Guid under which the most recent transaction was stored; set only in ImportTransaction's
		/// finally block while err is still zero.
		/// </summary>
		internal Guid lastRecurrentTransactionID = Guid.Empty;
		/// <summary>
		/// Maps each incoming transaction Guid to the Guid it was stored under. Import skips rows
		/// whose Guid is already a key, and a second Add for the same key makes AddElement report
		/// HashtableItemErroneous. Init replaces it with a new empty table.
		/// </summary>
		internal Hashtable hashTransactions = null;
		
		/// <summary>
		/// Protocols for transaction rows and posting rows; AddError adds errors and warnings to
		/// them, and their Count and counter drive ProgressManager.
		/// </summary>
		private TzErrorProtocol transactionErrors;
		private TzErrorProtocol postingErrors;

		#region field_definitions
		/// <summary>
		/// Names are filled in by Init from the table provider and the attribute short names and
		/// stay empty until then, so the table properties and GetPostings depend on Init having
		/// run.
		/// </summary>
		private string recurrentTransactionTableName = "";
		private string recurrentPostingTableName = "";
		private string recurrentTransactionID_name = "";
		private string recurrentTransactionFID_name = "";
		private string dateValue_name = "";
		private string dateFrom_name = "";
		private string dateUntil_name = "";
		private string valueDate_name = "";
		private string beginDate_name = "";
		private string endDate_name = "";
		private string postingIndex_name = "";
		private string accountID_name = "";
		#endregion field_definitions

		//###################################################
		#region constructors

		#endregion constructors

		//###################################################
		#region properties
		internal override TzTable TableEnum
		{
		get 
			{
			// Identifies this manager by the recurrent transaction table.
			return TzTable.RecurrentTransaction;
			}
		}
		/// <summary>
		/// Incoming transaction table, looked up in DS_IN by the name resolved in Init; null when
		/// no input DataSet is set.
		/// </summary>
		internal DataTable dt_RecurrentTransactions
		{
		get
			{
			if(DS_IN != null)
				return (DataTable)DS_IN.Tables[recurrentTransactionTableName];
			else
				return null;
			}
		}

		/// <summary>
		/// Incoming posting table read by GetPostings; same null rule as dt_RecurrentTransactions.
		/// </summary>
		internal DataTable dt_RecurrentPostings
		{
		get
			{
			if(DS_IN != null)
				return (DataTable)DS_IN.Tables[recurrentPostingTableName];
			else
				return null;
			}
		}
		#endregion properties

		//###################################################
		#region methods
		
		//--------------------------------------------------
		internal override System.Collections.Generic.List<TzTable> GetTables()
			{
			// Extends the base manager's list with both recurrent tables handled here.
			System.Collections.Generic.List<TzTable> results = base.GetTables();				
			results.Add(TzTable.RecurrentTransaction);
			results.Add(TzTable.RecurrentPosting);
			return results;
			}

		/// <summary>
		/// Snapshot of each protocol's Count and counter at the last report; ProgressManager
		/// compares against these values so that it reports only on change.
		/// </summary>
		private int transactionErrorsCount = 0;
		private int transactionRowsCount = 0;

		private int postingErrorsCount = 0;
		private int postingRowsCount = 0;

		//--------------------------------------------------
		internal override void StartManager()
			{
			//-Protocol RecTran - - - - -
			StartManagerProtocol(TzTable.RecurrentTransaction, dt_RecurrentTransactions);
			//-Protocol RecPos- - - - - -
			StartManagerProtocol(TzTable.RecurrentPosting, dt_RecurrentPostings);
			//-Protocol- - - - - - - - - -
			base.StartManager();
			}

		//--------------------------------------------------
		internal override void ProgressManager()
			{
		    // For each protocol, validator errors are moved in first, and a report follows only if
		    // the error count or the row counter differs from the snapshot. Example: last report
		    // Count 3 and counter 40, now Count 3 and counter 41, so the snapshot becomes 3/41 and
		    // a report is sent.
		    if (this.parent.validator != null)
		    {
			    this.parent.validator.MoveValidationErrors(this.transactionErrors);
		    }

		    if (this.transactionErrors.Count != this.transactionErrorsCount || this.transactionErrors.counter != this.transactionRowsCount)
		    {
			    this.transactionErrorsCount = this.transactionErrors.Count;
			    this.transactionRowsCount = this.transactionErrors.counter;

			    ProgressManagerProtocol(this.transactionErrors);
		    }

		    if (this.parent.validator != null)
		    {
			    this.parent.validator.MoveValidationErrors(this.postingErrors);
		    }

		    if (this.postingErrors.Count != this.postingErrorsCount || this.postingErrors.counter != this.postingRowsCount)
		    {
			    this.postingErrorsCount = this.postingErrors.Count;
			    this.postingRowsCount = this.postingErrors.counter;

			    ProgressManagerProtocol(this.postingErrors);
		    }
		    // The base progress step runs after both protocol checks.
		    base.ProgressManager();
			}

		//--------------------------------------------------
		internal override void StopManager(TzCommandError err)
			{
			// The base manager stops before the two table protocols are closed, while StartManager
			// opens the protocols before starting the base.
			base.StopManager(err);
			//-Protocol TAG - - - - - - -
			StopManagerProtocol(TzTable.RecurrentTransaction, err);

			//-Protocol TAV - - - - - - -
			StopManagerProtocol(TzTable.RecurrentPosting, err);
		}
		
		//--------------------------------------------------
		internal override void Init()
			{
			base.Init();
			period = 10000;
			// New protocols and a new hashtable, so each Init starts with empty error lists and no
			// remembered Guids.
			transactionErrors = new TzErrorProtocol(TzTable.RecurrentTransaction);
			postingErrors = new TzErrorProtocol(TzTable.RecurrentPosting);

			hashTransactions = new Hashtable();

			//-get names of tables- - - - - - - - - - - - -
			recurrentTransactionTableName = TzTableProvider.Instance.GetTableName(TzTable.RecurrentTransaction);
			recurrentPostingTableName = TzTableProvider.Instance.GetTableName(TzTable.RecurrentPosting);

			//-get names of fields- - - - - - - - - - - - -
			recurrentTransactionID_name = TzAttributProvider.GetShortName(TzRecurrentTransactionFilter.ID);
			// Column short names; recurrentTransactionFID_name and postingIndex_name build the
			// filter and sort strings in GetPostings.
			recurrentTransactionFID_name = TzAttributProvider.GetShortName(TzRecurrentPostingFilter.RecurrentTransactionFID);
			valueDate_name = TzAttributProvider.GetShortName(TzRecurrentTransactionFrnFilter.RecurrentTransactionValueDate);
			beginDate_name = TzAttributProvider.GetShortName(TzRecurrentTransactionFrnFilter.RecurrentTransactionBeginDate);
			endDate_name = TzAttributProvider.GetShortName(TzRecurrentTransactionFrnFilter.RecurrentTransactionEndDate);
			dateValue_name = TzAttributProvider.GetShortName(TzRecurrentTransactionFilter.RecurrentTransactionDateValue);
			dateFrom_name = TzAttributProvider.GetShortName(TzRecurrentTransactionFilter.RecurrentTransactionBeginDate);
			dateUntil_name = TzAttributProvider.GetShortName(TzRecurrentTransactionFilter.RecurrentTransactionEndDate);
			postingIndex_name = TzAttributProvider.GetShortName(TzRecurrentPostingFilter.RecurrentPostingIndex);
			accountID_name = TzAttributProvider.GetShortName(TzAccountFilter.AccountID);
		}
		
		//--------------------------------------------------
		internal override TzCommandError PreImport()
			{
			return base.PreImport();
			}


		//--------------------------------------------------
		internal override TzCommandError Import()
			{			
			// err ends up holding the result for the last processed row; a row error that AddError
			// accepts does not stop the loop.
			TzCommandError err = TzCommandError.None;

			if(dt_RecurrentTransactions != null)
				{
				foreach (DataRow dr_TransactionIn in dt_RecurrentTransactions.Rows)
					{
					TzDataRow row_Transaction = new TzDataRow(dr_TransactionIn);

					// Rows whose Guid is already in hashTransactions are skipped, so an incoming
					// Guid that appears twice is imported only once.
					if(!(hashTransactions.ContainsKey(row_Transaction.Guid)))
						{
						// The client column is overwritten with the target client before import,
						// whatever the source row held.
						row_Transaction[TzRecurrentTransactionFilter.ClientID].Value = parent.clientID;

						err = ImportTransaction(row_Transaction);
						if(err != 0)
							{
							// A failed row is logged with its error, and Import aborts only when
							// the logging itself fails, returning that error.
							err = AddError(transactionErrors, new TzErrorItem(err, row_Transaction));
							if(err != 0)
								return err;
							}
						}
					}
				}
			return err;
			}

		
		//--------------------------------------------------
		internal override TzCommandError PostImport()
			{
			return base.PostImport();
			}

		//--------------------------------------------------
		internal override TzCommandError Export()
			{
			TzCommandError err = TzCommandError.None;

			TzCriteria criteria = null;
            DataTable dt_PostingsOut = null;

			// Nothing is exported unless a client is selected and the table filter includes
			// recurrent transactions.
			if (parent.clientID != TzConst.cNotSelectedID && parent.TableFilter.Contains(TzTable.RecurrentTransaction))
				{
				criteria = new TzCriteria();
			    
				// Only the VATS_20 export kind limits rows to the selected client; for other kinds
				// the criteria stay empty.
				if(parent.ExportKind == TzExportKind.VATS_20)
					criteria.Add(TzRecurrentTransactionFilter.ClientID, TzSQLOperator.Equal, parent.clientID);

				err = parent.FindData(ref dt_PostingsOut, TzTable.RecurrentTransaction, TzRecurrentTransactionFilter.ClientID, criteria, null, null, null, false);
				if(err != 0)
					return err;
				// Rows pass through AnonymizeData before the table is added to DS_OUT.
				DS_OUT.Tables.Add(AnonymizeData(dt_PostingsOut));


				criteria = new TzCriteria();
				if(parent.ExportKind == TzExportKind.VATS_20)
					criteria.Add(TzRecurrentPostingFrnFilter.ClientFID, TzSQLOperator.Equal, parent.clientID);

				// Reset before reuse because FindData fills the table through the ref parameter.
				dt_PostingsOut = null;
				err = parent.FindData(ref dt_PostingsOut, TzTable.RecurrentPosting, TzRecurrentPostingFrnFilter.ClientFID, criteria, null, null, null, false);
				if(err != 0)
					return err;

				DS_OUT.Tables.Add(AnonymizeData(dt_PostingsOut));
				}

			return err;
			}

		//--------------------------------------------------
		private TzCommandError ImportTransaction(TzDataRow row_Transaction)
			{
			// These take dates resolved from the fiscal year when the row carries none, and keep
			// their default value otherwise.
			DateTime dValue = default(DateTime);
			DateTime dDateFrom = default(DateTime);
			DateTime dDateUntil = default(DateTime);

			string myCheckpoint = "transactionPoint";

			TzCommandError err = TzCommandError.None;

			// The incoming Guid keys the posting lookup and the hashTransactions entry.
			// transactionFID is the Guid the row is stored under; a new Guid is made here and
			// replaced by the matched transaction's Guid when a match is found.
			Guid old_transactionFID = row_Transaction.Guid;
			//new
			Guid transactionFID = Guid.NewGuid();
			// Stamps the last-update column with the local current time.
			row_Transaction[TzRecurrentTransactionFilter.L_LastUpdate].Value = DateTime.Now;

			if(!parent.IsLocal)
				{
				// Only for non-local imports, and only when all three date columns are at
				// SqlDateTime.MinValue, the dates are taken from the Frn text columns and resolved
				// against the client's latest fiscal year.
				if(row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionBeginDate].DateValue == SqlDateTime.MinValue
					&& row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionEndDate].DateValue == SqlDateTime.MinValue
					&& row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionDateValue].DateValue == SqlDateTime.MinValue)
					{
					//-Ermittle Geschäftsjahr- - - - - - - - 
					TzDataTable dt_fiscalYear = null;
					//Where: manager.ClientFID = parent.clientID
					//Order: fiscalYearFromDate DESC
					dbm.Table = TzTable.FiscalYear;
					// One row ordered by FromDate descending gives the fiscal year that starts
					// last.
					dbm.TopValue = 1; //latest fiscal year
					dbm.SelFlt = dbm.SelFlt.All;

					dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, parent.clientID);
					dbm.Order.Add(TzFiscalYearFilter.FromDate, SortOrder.Desc);

					dbm.dbSelect(out dt_fiscalYear);
					if(err != 0)
						return err;
					// Rows[0] is read directly, so this path needs at least one fiscal year for
					// the client. The date handler is built from that year's from and to dates and
					// turns each Frn text value into a DateTime.
					TzDateTimeJockerManager dateHandler = new TzDateTimeJockerManager(dt_fiscalYear.Rows[0][TzFiscalYearFilter.FromDate].DateValue, dt_fiscalYear.Rows[0][TzFiscalYearFilter.ToDate].DateValue);

					dateHandler.GetDate(row_Transaction[TzRecurrentTransactionFrnFilter.RecurrentTransactionValueDate].StringTrimValue, out dValue);
					dateHandler.GetDate(row_Transaction[TzRecurrentTransactionFrnFilter.RecurrentTransactionBeginDate].StringTrimValue, out dDateFrom);
					dateHandler.GetDate(row_Transaction[TzRecurrentTransactionFrnFilter.RecurrentTransactionEndDate].StringTrimValue, out dDateUntil);

					//-Setze ermittelten Datumswerte in Transaktionszeile- -
					row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionBeginDate].Value = dDateFrom;
					row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionEndDate].Value = dDateUntil;
					row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionDateValue].Value = dValue;
					}
				}

			//- Ueberpruefe Geschaeftsjahre auf Konsistenz
			if(row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionBeginDate].DateValue > row_Transaction[TzRecurrentTransactionFilter.RecurrentTransactionEndDate].DateValue)
				return TzCommandError.ValidationRecurrentTransactionBeginDateTooLate;
			//--------------------------------
			if(parent.IsLocal)
                {
				// Local imports always assign the current user.
				row_Transaction[TzRecurrentTransactionFilter.UserID].Value = parent.userID;
                }
			else
				{
				// The source user ID is mapped to a local one, and an unset ID or one that FindID
				// cannot map falls back to the current user.
				int old_userID = row_Transaction[TzRecurrentTransactionFilter.UserID].IntValue;
				int new_userID = TzConst.cNotSelectedID;

				if(old_userID == TzConst.cNotSelectedID)
					new_userID = parent.userID;
				else
					{
					parent.FindID(TzTable.User, old_userID, ref new_userID);
					if(new_userID == TzConst.cNotSelectedID)
						new_userID = parent.userID;
					}

				row_Transaction[TzRecurrentTransactionFilter.UserID].Value = new_userID;
				}
			//- - - - - - - - - - - - - - - - - - - - - - - - - - - - 
			int old_deferralAccountFID = row_Transaction[TzRecurrentTransactionFilter.DeferralAccountFID].IntValue;
			// Both account IDs are mapped through FindID. On failure a local import stops with
			// CannotFindRecurrentTransactionAccount, while a non-local import substitutes the
			// parent's default account, logs a warning and continues.
			int new_deferralAccountFID = TzConst.cNotSelectedID;
			if(parent.FindID(TzTable.Account, old_deferralAccountFID, ref new_deferralAccountFID))
				old_deferralAccountFID = new_deferralAccountFID;
			else
				{
				if(parent.IsLocal)
					return TzCommandError.CannotFindRecurrentTransactionAccount;
				else
					{
					old_deferralAccountFID = parent.defDeferralAccountFID;
					// The result of this AddError call is discarded, so the warning never stops
					// the import.
					AddError(transactionErrors, new TzWarningItem(TzCommandError.RecurrentTransactionDefaultValues, row_Transaction));
					}
				}
			//-
			int old_accrualAccountFID = row_Transaction[TzRecurrentTransactionFilter.AccrualAccountFID].IntValue;
			int new_accrualAccountFID = TzConst.cNotSelectedID;
			if(parent.FindID(TzTable.Account, old_accrualAccountFID, ref new_accrualAccountFID))
				old_accrualAccountFID = new_accrualAccountFID;
			else
				{
				if(parent.IsLocal)
					return TzCommandError.CannotFindRecurrentTransactionAccount;
				else
					{
					old_accrualAccountFID = parent.defAccrualAccountFID;
					AddError(transactionErrors, new TzWarningItem(TzCommandError.RecurrentTransactionDefaultAccrualAccount, row_Transaction));
					}
				}
			//-Assert-
			TzDataRow drDef = parent.FindRow(TzTable.Account, TzAccountFilter.AccountID, old_accrualAccountFID, true);
			if(drDef == null)
				return TzCommandError.CannotFindRecurrentTransactionAccount;
			TzDataRow drSoll = parent.FindRow(TzTable.Account, TzAccountFilter.AccountID, old_deferralAccountFID, true);
			if(drSoll == null)
				return TzCommandError.CannotFindRecurrentTransactionAccount;

			//-
			row_Transaction[TzRecurrentTransactionFilter.DeferralAccountFID].Value = old_deferralAccountFID;
			row_Transaction[TzRecurrentTransactionFilter.AccrualAccountFID].Value = old_accrualAccountFID;
			
			//---
			if(drDef[TzAccountFilter.AccountType].IntValue != (int)TzAccountTypeEnum.Deferral)
				{
				// When the account in the AccrualAccountFID column is not Deferral-type, the
				// column gets the deferral-side account if that one is Deferral-type, else
				// parent.defAccrualAccountFID. The next block mirrors this for DeferralAccountFID
				// and the Accrual type. Example: accrual column holds Accrual-type A and deferral
				// column holds Deferral-type D; this block writes D and the next writes A,
				// swapping them back.
				if(drSoll[TzAccountFilter.AccountType].IntValue == (int)TzAccountTypeEnum.Deferral)
					row_Transaction[TzRecurrentTransactionFilter.AccrualAccountFID].Value = old_deferralAccountFID;
				else 
				    row_Transaction[TzRecurrentTransactionFilter.AccrualAccountFID].Value = parent.defAccrualAccountFID;
                }
			//--
			
			if (drSoll[TzAccountFilter.AccountType].IntValue != (int)TzAccountTypeEnum.Accrual)
				{
				// Both blocks read drDef, drSoll and the saved local IDs, not the column values
				// just written, so the first block's change does not feed into this one.
				if (drDef[TzAccountFilter.AccountType].IntValue == (int)TzAccountTypeEnum.Accrual)
					row_Transaction[TzRecurrentTransactionFilter.DeferralAccountFID].Value = old_accrualAccountFID;
				else 
				    row_Transaction[TzRecurrentTransactionFilter.DeferralAccountFID].Value = parent.defDeferralAccountFID;
                }

			//-Posting DataTable- - - - - - -
			TzDataTable dt_currentPosting = new TzDataTable(TzTable.RecurrentPosting);
			// Postings are looked up in DS_IN by the incoming Guid. Fewer than two, including none
			// when the posting table is absent, fails with BuchungssaetzeAnzahl.
			DataRow[] drsPosting = this.GetPostings(old_transactionFID);
            if (drsPosting.Length < 2)
                return TzCommandError.BuchungssaetzeAnzahl;

			// Collects the posting rows into a recurrent-posting TzDataTable; PreparePostings,
			// FindTransaction and the insert loops all work on this table.
			dt_currentPosting.Clear();
			foreach(DataRow drPosting in drsPosting)
				{
				TzDataRow dr_newPosting = new TzDataRow(drPosting);
				dt_currentPosting.Rows.Add(dr_newPosting);
				}

			// Runs before the match search, so FindTransaction compares mapped IDs and rounded
			// amounts.
			err = PreparePostings(dt_currentPosting);
			if(err != 0)
				return err;

			TzCoincidenceAction coincidenceAction = TzCoincidenceAction.Insert;
			TzDataRow row_hitTransaction = null;

			// Local import: an existing transaction whose ID equals the incoming Guid is updated
			// and keeps its Guid; otherwise a new row is inserted under the fresh Guid.
			if(parent.IsLocal)
				{
				DataTable dt_HitTransaction = null;

				err = parent.FindData(ref dt_HitTransaction, TzTable.RecurrentTransaction, TzRecurrentTransactionFilter.ClientID,
					new TzCriteria(TzRecurrentTransactionFilter.ID, TzSQLOperator.Equal, old_transactionFID),
					null, null, null, false);
				if(err != 0)
					return err;

				if(dt_HitTransaction.Rows.Count > 0)
					{
					row_hitTransaction = new TzDataRow(dt_HitTransaction.Rows[0]);
					transactionFID = row_hitTransaction.Guid;
					coincidenceAction = TzCoincidenceAction.Update;
					}
				}
			else
				{
				// Non-local import: for an existing client, FindTransaction sets
				// row_hitTransaction to an equivalent stored transaction or to null. For a new
				// client no search runs and row_hitTransaction stays null, which leads to an
				// insert.
				coincidenceAction = TzCoincidenceAction.Update;
				if (coincidenceAction == TzCoincidenceAction.Update || coincidenceAction == TzCoincidenceAction.Ignore)
					{
					if(!parent.IsNewClient)
						{
						row_hitTransaction = new TzDataRow(row_Transaction, false);

						err = FindTransaction(parent.clientID, ref row_hitTransaction, dt_currentPosting);
						if(err != 0)
							return err;
						}

					if(row_hitTransaction == null)
						coincidenceAction = TzCoincidenceAction.Insert;
					else
						transactionFID = row_hitTransaction.Guid;
					}
				}
		    // All writes run after the save point is set. The finally block commits or rolls back
		    // according to the value err has when the block runs.
		    try
		    {
            parent.SavePoint(myCheckpoint);

            switch (coincidenceAction)
            {
                case TzCoincidenceAction.Insert:
                    // Local inserts need write access to recurrent transactions.
                    if (parent.IsLocal && !TZ_CI.Access(TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.Write))
                        return TzCommandError.AuthenticateFailNoRights;
                    
                    // The transaction is inserted under transactionFID, and each posting gets that
                    // Guid as its foreign key before its own insert; a posting insert error
                    // returns at once.
                    row_Transaction.Guid = transactionFID;
                    dbm.DataRow = row_Transaction;

                    err = dbm.dbInsertWithID();
                    if (err != 0)
                        break;
                    foreach (TzDataRow drPosting in dt_currentPosting.Rows)
                    {
                        dbm.DataRow = drPosting;
                        drPosting[TzRecurrentPostingFilter.RecurrentTransactionFID].Value = transactionFID;
                        err = dbm.dbInsertWithID();
                        if (err != 0)
                            return err;
                        AddElement(postingErrors, null, null, null);
                    }
                    break;
                case TzCoincidenceAction.Update:
                    if (parent.IsLocal && !TZ_CI.Access(TzAccessArea.RECURRENT_TRANSACTION, TzAccessMethod.Modify))
                        return TzCommandError.AuthenticateFailNoRights;

                    // Update replaces the stored postings: all postings of the matched transaction
                    // are deleted, the header is updated, then the prepared postings are inserted
                    // again.
                    dbm.Table = TzTable.RecurrentPosting;
                    dbm.Criteria.Add(TzRecurrentPostingFilter.RecurrentTransactionFID, TzSQLOperator.Equal, transactionFID);
                    err = dbm.dbDelete();
                    if (err != 0)
                        break;

                    dbm.DataRow = row_Transaction;
                    // ID is left out of the update filter and used as the criterion, so the stored
                    // row keeps transactionFID even though row_Transaction still carries the
                    // incoming Guid.
                    dbm.UpdFlt = dbm.UpdFlt.All ^ TzRecurrentTransactionFilter.ID;
                    dbm.Criteria.Add(TzRecurrentTransactionFilter.ID, TzSQLOperator.Equal, transactionFID);

				    err = dbm.dbUpdate();
				    if(err != 0)
					    break;

                        foreach (TzDataRow drPosting in dt_currentPosting.Rows)
                        {
                            dbm.DataRow = drPosting;
                            drPosting[TzRecurrentPostingFilter.RecurrentTransactionFID].Value = transactionFID;
                            err = dbm.dbInsertWithID();
                            if (err != 0) return err;
                            AddElement(postingErrors, null, null, null);
                        }
					break;
				}
			}
			finally
				{
				// On success the stored Guid is recorded and the incoming-to-stored pair is added
				// to hashTransactions. A duplicate key turns err into HashtableItemErroneous and
				// leads to a rollback.
				if(err == 0)
					{
					lastRecurrentTransactionID = transactionFID;

					err = AddElement(transactionErrors, hashTransactions, old_transactionFID, transactionFID);
					}

				if(err != 0)
					{
					parent.RollbackPoint(myCheckpoint);
					}
				else
					{
					parent.CommitPoint(myCheckpoint);
					}
				}
			return err;
			}			

		//--------------------------------------------------
		private TzCommandError PreparePostings(TzDataTable dt_CurrPostings)
			{
			// postingIndex numbers the rows from 1 in table order, and saldo sums the signed home
			// amounts for the balance check.
			int postingIndex = 0;
			decimal saldo = 0;

			int transactionFilialFID = TzConst.cNotSelectedID;
			int oldFilialFID = TzConst.cNotSelectedID;

			//-Konvertiere die Daten- - - - - - - - - - - - - - - - - - - - - - - 
			foreach(TzDataRow postingRow in dt_CurrPostings.Rows)
				{
				//-Setze New_GUID- - - - - - - - - - - -
				postingRow.Guid = Guid.NewGuid();

				// A true posDebitCredit adds the amount to saldo and false subtracts it. Amounts
				// are rounded to 2 decimals and the rate to 6 using decimal.Round's default
				// round-half-to-even rule, so 100.005 becomes 100.00.
				bool soll = postingRow[TzRecurrentPostingFilter.posDebitCredit].BooleanValue;
				decimal postingAmountHome = decimal.Round(postingRow[TzRecurrentPostingFilter.RecurrentPostingAmountHome].DecimalValue, 2);
				decimal postingAmountFrgn = decimal.Round(postingRow[TzRecurrentPostingFilter.RecurrentPostingAmountFrgn].DecimalValue, 2);
				decimal postingRate = decimal.Round(postingRow[TzRecurrentPostingFilter.RecurrentPostingRate].DecimalValue, 6);

				//-Prüfen und Setzen neuer JOIN-Spalten- - - - - - - - - - - - - - -
				int old_accountFID = postingRow[TzRecurrentPostingFilter.AccountFID].IntValue;
				// Account, tax policy and filial references are mapped through FindID. An unset
				// value is kept as is, and one that cannot be mapped returns CannotFindAccount,
				// CannotFindTaxPolicy or CannotFindFilial.
				if(old_accountFID != TzConst.cNotSelectedID)
					{
					int new_accountFID  = TzConst.cNotSelectedID;
					if(parent.FindID(TzTable.Account, old_accountFID, ref new_accountFID))
						{
						old_accountFID = new_accountFID;
						}
					else
						{
						return TzCommandError.CannotFindAccount;
						}
					}

				postingRow[TzRecurrentPostingFilter.AccountFID].Value = old_accountFID;
			
				//-
				int old_taxPolicyFID = postingRow[TzRecurrentPostingFilter.TaxPolicyFID].IntValue;
				if(old_taxPolicyFID != TzConst.cNotSelectedID)
					{
					int new_taxPolicyFID  = TzConst.cNotSelectedID;
					if(parent.FindID(TzTable.TaxPolicy, old_taxPolicyFID, ref new_taxPolicyFID))
						{
						old_taxPolicyFID = new_taxPolicyFID;
						}
					else
						{
						return TzCommandError.CannotFindTaxPolicy;
						}
					}
			
				postingRow[TzRecurrentPostingFilter.TaxPolicyFID].Value = old_taxPolicyFID;

				//-
				Guid old_filialFID = postingRow[TzRecurrentPostingFilter.FilialFID].GuidValue;
				if(old_filialFID != Guid.Empty)
					{
					Guid new_filialFID = Guid.Empty;
					if(parent.FindID(TzTable.Filial, old_filialFID, ref new_filialFID))
						old_filialFID = new_filialFID;
					else
						return TzCommandError.CannotFindFilial;
					}
			
				postingRow[TzRecurrentPostingFilter.FilialFID].Value = old_filialFID;

				//-
				if(postingRate == decimal.Zero)
					postingRate = decimal.One;

				// A zero rate is stored as 1, and at rate 1 the foreign amount is set equal to the
				// home amount. Example: rate 0, home 50.00 and foreign 0 are stored as rate 1,
				// home 50.00 and foreign 50.00.
				postingRow[TzRecurrentPostingFilter.RecurrentPostingRate].Value = postingRate;
				postingRow[TzRecurrentPostingFilter.RecurrentPostingAmountHome].Value = postingAmountHome;
				if(postingRate == decimal.One)
					postingRow[TzRecurrentPostingFilter.RecurrentPostingAmountFrgn].Value = postingRow[TzRecurrentPostingFilter.RecurrentPostingAmountHome].Value;
				else
					postingRow[TzRecurrentPostingFilter.RecurrentPostingAmountFrgn].Value = postingAmountFrgn;

				// Postings marked NotTaxable in VATCode_Koord are left out of the balance.
				if (postingRow[TzRecurrentPostingFilter.VATCode_Koord].IntValue != (int)TzVATCode_Koord.NotTaxable)
					{
					int multi = soll ? 1 : -1;
					// Example: a debit of 119.00 against credits of 100.00 and 19.00 gives saldo 0
					// and passes; a leftover of 0.01 returns BuchungssaetzeUnausgewogen.
					saldo += postingAmountHome * multi;
					}
				}
			//-
			if(System.Math.Abs(saldo) != decimal.Zero)
				return TzCommandError.BuchungssaetzeUnausgewogen;
			//-
			if(dt_CurrPostings.Rows.Count < 2)
				return TzCommandError.BuchungssaetzeAnzahl;

			//-Neue Filialzugehörigkeit prüfen
			int accountFID = -1;
			// This second pass numbers the postings and stores an account ID in each row's
			// RecurrentTransactionFilialFID. Every row passes the Guid test because the first pass
			// gave each row a new Guid.
			foreach (TzDataRow postingRow in dt_CurrPostings.Rows)
				{
				if(postingRow.Guid != Guid.Empty)
					{
					postingIndex++;
					postingRow["postingIndex"].Value = postingIndex;
					if(postingIndex == 1)
						{
						// For the first posting, the inner loop looks for a single account used by
						// the other postings. It tracks one candidate, lets another account
						// replace the first posting's own account, and resets to cNotSelectedID
						// and stops when two different other accounts appear. Examples: accounts
						// 1000, 2000, 2000 give 2000; 1000, 2000, 3000 give cNotSelectedID; 1000,
						// 1000, 2000 give 2000.
						accountFID = postingRow["accountFID"].IntValue;

						foreach(TzDataRow postRow in dt_CurrPostings.Rows)
							{
							if(postRow != postingRow)
								{
								if(oldFilialFID == TzConst.cNotSelectedID || oldFilialFID == postRow[TzRecurrentPostingFilter.AccountFID].IntValue)
									oldFilialFID = postRow[TzRecurrentPostingFilter.AccountFID].IntValue;
								else if(oldFilialFID != postRow[TzRecurrentPostingFilter.AccountFID].IntValue && postRow[TzRecurrentPostingFilter.AccountFID].IntValue != accountFID)
									{
									if(oldFilialFID != accountFID)
										{
										oldFilialFID = TzConst.cNotSelectedID;
										break;
										}
									else
										oldFilialFID = postRow[TzRecurrentPostingFilter.AccountFID].IntValue;
									}//if
								}//if
							}
						// The first posting stores this result, and so do later postings on the
						// same account as the first; any other posting stores the first posting's
						// account. With accounts 1000, 2000, 2000, the first row stores 2000 and
						// the other two store 1000.
						transactionFilialFID = oldFilialFID;
						}
					else if((int)postingRow[TzRecurrentPostingFilter.AccountFID].Value == (int)accountFID)
						oldFilialFID = transactionFilialFID;
					else
						oldFilialFID = accountFID;

					postingRow[TzRecurrentPostingFilter.RecurrentTransactionFilialFID].Value = oldFilialFID;
					}
				}
			return TzCommandError.None;
			}

		//--------------------------------------------------
		private TzCommandError FindTransaction(int clientFID, ref TzDataRow transaction, TzDataTable dtPostings)
			{
			// Candidates must match the row's begin, end and value dates, its period, both account
			// IDs and the client. Each candidate's stored postings are then compared with
			// ComparePosting, and the first full match is returned through the ref parameter.
			TzCommandError err = TzCommandError.None;

			//-Select- - - - - - - - rtSELECT!
			dbm.Table = TzTable.RecurrentTransaction;
			dbm.SelFlt = dbm.SelFlt.All;

			dbm.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionBeginDate, TzSQLOperator.Equal, transaction[TzRecurrentTransactionFilter.RecurrentTransactionBeginDate].Value);
			dbm.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionEndDate, TzSQLOperator.Equal, transaction[TzRecurrentTransactionFilter.RecurrentTransactionEndDate].Value);
			dbm.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionDateValue, TzSQLOperator.Equal, transaction[TzRecurrentTransactionFilter.RecurrentTransactionDateValue].Value);
			dbm.Criteria.Add(TzRecurrentTransactionFilter.RecurrentTransactionPeriod, TzSQLOperator.Equal, transaction[TzRecurrentTransactionFilter.RecurrentTransactionPeriod].Value);
			dbm.Criteria.Add(TzRecurrentTransactionFilter.DeferralAccountFID, TzSQLOperator.Equal, transaction[TzRecurrentTransactionFilter.DeferralAccountFID].Value);
			dbm.Criteria.Add(TzRecurrentTransactionFilter.AccrualAccountFID, TzSQLOperator.Equal, transaction[TzRecurrentTransactionFilter.AccrualAccountFID].Value);
			dbm.Criteria.Add(TzRecurrentTransactionFilter.ClientID, TzSQLOperator.Equal, clientFID);

			TzDataTable dt_reTransaction = null;
			err = dbm.dbSelect(out dt_reTransaction);
			if(err != 0)
				return err;

			// transaction is cleared before the loop, so when there is no candidate or no posting
			// set matches, the caller gets null and inserts.
			transaction = null;
			if (dt_reTransaction.Rows.Count > 0)
				{
				foreach(TzDataRow tmpTransaction in dt_reTransaction.Rows)
					{
					TzDataTable dt_rePostings = null;

					//-Select- - - - - - - - rbSELECT!
					dbm.Table = TzTable.RecurrentPosting;
					dbm.SelFlt = dbm.SelFlt.All;
					// A candidate's postings are loaded by using its primary key as the
					// transaction foreign key.
					dbm.Criteria.Add(TzRecurrentPostingFilter.RecurrentTransactionFID, TzSQLOperator.Equal, tmpTransaction.PKey.Value);
					err = dbm.dbSelect(out dt_rePostings);
					if(err != 0)
						return err;

					if(ComparePosting(dtPostings, dt_rePostings))
						{
						transaction = tmpTransaction;
						break;
						}
					}
				}
			else
				transaction = null;

			return err;
			}

		//--------------------------------------------------
		private bool ComparePosting(TzDataTable dtCurrentPosting, TzDataTable dtComparePosting)
			{
			// Two tables match only when their row counts are equal and each current posting finds
			// an equal stored row through GetEqualPosting; two empty tables also count as a match.
			if(dtCurrentPosting.Rows.Count != dtComparePosting.Rows.Count)
				return false;

			foreach(TzDataRow drPosting in dtCurrentPosting.Rows)
				{
				TzDataRow drMatch = GetEqualPosting(drPosting, dtComparePosting);
				if(drMatch == null)
					return false;
				}

			return true;
			}

		//--------------------------------------------------
		private TzDataRow GetEqualPosting(TzDataRow drPosting, TzDataTable dtPosting)
			{
			foreach(TzDataRow drCompare in dtPosting.Rows)
				{
				// Equality covers index, account, home and foreign amounts, the account in
				// RecurrentTransactionFilialFID, tax policy, rate, trimmed comment, the
				// debit/credit flag and trimmed Kostenstelle. The first stored row that meets all
				// of these is returned, or null if none does.
				if(	drCompare[TzRecurrentPostingFilter.RecurrentPostingIndex].IntValue == drPosting[TzRecurrentPostingFilter.RecurrentPostingIndex].IntValue
					&& drCompare[TzRecurrentPostingFilter.AccountFID].IntValue == drPosting[TzRecurrentPostingFilter.AccountFID].IntValue
					&& drCompare[TzRecurrentPostingFilter.RecurrentPostingAmountHome].DecimalValue == drPosting[TzRecurrentPostingFilter.RecurrentPostingAmountHome].DecimalValue
					&& drCompare[TzRecurrentPostingFilter.RecurrentTransactionFilialFID].IntValue == drPosting[TzRecurrentPostingFilter.RecurrentTransactionFilialFID].IntValue
					&& drCompare[TzRecurrentPostingFilter.TaxPolicyFID].IntValue == drPosting[TzRecurrentPostingFilter.TaxPolicyFID].IntValue
					&& drCompare[TzRecurrentPostingFilter.RecurrentPostingRate].DecimalValue == drPosting[TzRecurrentPostingFilter.RecurrentPostingRate].DecimalValue
					&& drCompare[TzRecurrentPostingFilter.RecurrentPostingAmountFrgn].DecimalValue == drPosting[TzRecurrentPostingFilter.RecurrentPostingAmountFrgn].DecimalValue
					&& drCompare[TzRecurrentPostingFilter.RecurrentPostingComment].StringTrimValue == drPosting[TzRecurrentPostingFilter.RecurrentPostingComment].StringTrimValue
					&& drCompare[TzRecurrentPostingFilter.posDebitCredit].BooleanValue == drPosting[TzRecurrentPostingFilter.posDebitCredit].BooleanValue
					&& drCompare[TzRecurrentPostingFilter.Kostenstelle].StringTrimValue == drPosting[TzRecurrentPostingFilter.Kostenstelle].StringTrimValue
					)
					{
					return drCompare;
					}
				}
			return null;
			}

		//--------------------------------------------------
		private TzCommandError DeleteTransaction(Guid transactionID)
			{
			// First checks that a recurrent transaction with this ID exists. It then deletes
			// Transaction rows matching the ID and Posting rows whose recurrent transaction
			// foreign key matches; when no such transaction exists, nothing is deleted and None is
			// returned.
			TzCommandError err = TzCommandError.None;

			dbm.Table = TzTable.RecurrentTransaction;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty;
			dbm.Criteria.Add(TzRecurrentTransactionFilter.ID, TzSQLOperator.Equal, transactionID);
			TzDataTable dt_vaTransaction = null;
			err = dbm.dbSelect(out dt_vaTransaction);
			if(err != 0)
				return err;
			if(dt_vaTransaction.Rows.Count > 0)
				{
				dbm.Table = TzTable.Transaction;
				dbm.Criteria.Add(TzRecurrentTransactionFilter.ID, TzSQLOperator.Equal, transactionID);
				err = dbm.dbDelete();
				if(err != 0)
					return err;

				dbm.Table = TzTable.Posting;
				dbm.Criteria.Add(TzRecurrentPostingFilter.RecurrentTransactionFID, TzSQLOperator.Equal, transactionID);
				err = dbm.dbDelete();
				return err;
				}
			return err;
			}

		//--------------------------------------------------
		private DataRow[] GetPostings(Guid transactionFID)
			{
			// With no incoming posting table an empty array is returned, which ImportTransaction
			// rejects as too few postings.
			if(dt_RecurrentPostings == null)
				return new DataRow[0];

			// DataTable.Select over current rows with a filter of the form FID column = 'guid'.
			// Rows are sorted ascending by posting index when that column exists and left unsorted
			// otherwise.
			return ((dt_RecurrentPostings.Columns.Contains(postingIndex_name) == false)
				? dt_RecurrentPostings.Select(recurrentTransactionFID_name + " = " + "'" + transactionFID.ToString() + "'", "", DataViewRowState.CurrentRows)
				: dt_RecurrentPostings.Select(recurrentTransactionFID_name + " = " + "'" + transactionFID.ToString() + "'", postingIndex_name + " ASC", DataViewRowState.CurrentRows));
			}

		//--------------------------------------------------
		private TzCommandError AddElement(TzErrorProtocol errProtocol, Hashtable hash, object oldID, object newID)
			{
			// Adds the old-to-new pair to hash and increases the protocol's counter; with a null
			// hash nothing changes and None is returned. Hashtable.Add throws on a duplicate or
			// null key, and that exception becomes HashtableItemErroneous.
			TzCommandError err = TzCommandError.None;
			try
				{
				if(hash != null)
					{
				    hash.Add(oldID, newID);
						errProtocol.counter++;
					}
				}
			catch(Exception)
				{
				return TzCommandError.HashtableItemErroneous;
				}
			return err;
			}
		#endregion methods
		}
	}
