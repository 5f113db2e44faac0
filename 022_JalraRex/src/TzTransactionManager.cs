/*
 * Manages the import of transactions, postings, invoices, payments and payment runs, and holds the
 * lookup, numbering and counting state for that work. Init must run first, because it resolves the
 * table and column names that the five table properties and PreImport rely on. The manager's
 * lifecycle methods then start, update and stop one error protocol per table. PreImport sets ID
 * primary keys and loads fiscal years and client flags. PostImport queues a client-cache clear
 * and, for local runs, writes paid or unpaid domain events for selected invoices to the outbox.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using IxtaVik;
using ObbenixUtilities;

namespace JalraRex
{
	public partial class TzTransactionManager : TzBaseManager
	{
		internal override TzTable TableEnum => TzTable.Transaction;

		// eigene stehen oben
		const string transactionPoint = "transactionPoint";

		// Buchungen berechnen
		/// <summary>
		/// wird gel채dt mit Wert der verlinkten Invoice oder Empty wenn letzte Buchung Invoice-Buchung ist
		/// Idee: data_Invoices soll clean once verlassen werden mit LastRecord = Empty
		/// </summary>
		public Guid lastTransactionID;
		/// <summary>
		/// wird gel채dt mit Wert der verlinkten Invoice oder Empty wenn letzte Buchung Invoice-Buchung ist
		/// Idee: data_Invoices soll clean once verlassen werden mit LastRecord = Empty
		/// </summary>
		internal Guid lastInvoiceID;
		internal bool isLastInsert;
		internal Hashtable hashTransactions;
		internal Hashtable hashInvoices;
		internal Hashtable hashPayments; // key = paymentID
		internal Hashtable hashPaymentRuns; // key = paymentRunID

		internal TzDataTable lastCurrencyRate;
		bool allowBookClosedFY;
		bool vatSimplefied;

		/// <summary>
		/// this table contains all records with joker costcenter.
		/// only post when processing transaction on last cost center method per account and fy (balance values)
		/// </summary>
		DataTable dtJoker;
		/// <summary>
		/// Filled in PreImport from the fiscal year manager; PreImport returns TableNotFound when
		/// it stays null.
		/// </summary>
		DataTable dt_FiscalYears; // GetCachedFiscalYears
		/// <summary>
		/// Created in Init as an empty table that has only the VAT rate schema.
		/// </summary>
		DataTable dt_VATRates; // GetCachedVATRates
		/// <summary>
		/// Key - FY_ID
		/// Value - costCenterID
		/// </summary>
		Dictionary<int, int> dict_CostCenterAccounts;
		/// <summary>
		/// Set in PreImport from the client row's autoCreateCCPosting flag, then replaced by
		/// parent.addMissingCCPosting whenever that has a value.
		/// </summary>
		bool addMissingCCPosting;
		DataTable dt_CostCenterMethods;
		HashSet<int> hashCCM;
		Dictionary<int, List<DataRow>> dictCCM;

		// Errorprotokoll
		TzErrorProtocol transactionErrors;
		TzErrorProtocol postingErrors;
		TzErrorProtocol invoiceErrors;
		TzErrorProtocol paymentErrors;
		TzErrorProtocol paymentRunErrors;

		/// <summary>
		/// Fortlaufende Nummerierung pro Transaction-Typ und Fiscal Year 
		/// </summary>
		Dictionary<int, TzTransactionNumberArray> dictNumbers;
		Dictionary<int, List<TzTransactionNumberArray>> fyNumbers;
		TzNumberArray salesInvoiceNumbers;
		TzNumberArray purchaseInvoiceNumbers;

		HashSet<Guid> linkedTransactionIDs;
        HashSet<Guid> originTransactionIDs;
        HashSet<Guid> bankLinkTransactionIDs;
        HashSet<Guid> recurrentInvoiceIDs;

		DataRelation relTransactionInvoice;

		TzCharacterNumberArray salesInvoiceFreeNumbers;
		TzCharacterNumberArray purchaseInvoiceFreeNumbers;
		/// <summary>
		/// Both flags come from the first client row in PreImport (incSalesInvFreeNum and
		/// incPurchaseInvFreeNum).
		/// </summary>
		bool incSalesInvFreeNumber;
		bool incPurchaseInvFreeNumber;

		BalanceManager balanceManager; // ermittelt bereits die Balances

		// Datenbankzugriffe via Mandalink
		bool isMandalinkActive;
		/// <summary>
		/// Resolved once in Init; the dt_* properties below look up DS_IN tables by these names.
		/// </summary>
		string transactionTableName;
		string postingTableName;
		string invoiceTableName;
		string paymentTableName;
		string paymentRunTableName;

		/// <summary>
		/// Short column names resolved in Init; PreImport uses the ID names to set primary keys.
		/// </summary>
		string transactionID_name;
		string transactionFID_name;
		string transactionTypeFID_name;
		string postingTypeFID_name;
		string docDate_name;
		string docDateUntil_name;
		string postingIndex_name;
		string invoiceID_name;
		string invoiceFID_name;
		string invoiceDate_name;
		string paymentID_name;
		string paymentRunID_name;
		string vatFID_name;
		string vatPeriodFID_name;
		string fyDateFrom_name;
		string fyDateUntil_name;
		string fiscalYearsBegin;

		/// <summary>
		/// during import of one batch replace the re-imported transactionIDs
		/// </summary>
		System.Collections.ArrayList mandalinkTransactionIDs;
		PostingComparer postingComparer;
		List<FY> allFiscalYears;
		List<FY> listFiscalYears;

		/// <summary>
		/// The *ErrorsCount and *RowsCount pairs hold the values from the last report, so
		/// ProgressManager reports a protocol only when its error count or row counter has changed.
		/// </summary>
		int _transactionPosition;
		int transactionNewCount;
		int transactionChangedCount;
		int invoiceNewCount;
		int invoiceChangedCount;

		int transactionErrorsCount;
		int transactionRowsCount;
		int postingErrorsCount;
		int postingRowsCount;
		int invoiceErrorsCount;
		int invoiceRowsCount;
		int paymentErrorsCount;
		int paymentRowsCount;
		int paymentRunErrorsCount;
		int paymentRunRowsCount;

		/// <summary>
		/// Returns null when there is no input dataset, so callers must check for null before using
		/// the table; the four properties below work the same way.
		/// </summary>
		internal DataTable dt_Transactions
		{
			get
			{
				if (DS_IN != null)
					return DS_IN.Tables[transactionTableName];
				else
					return null;
			}
		}

		internal DataTable dt_Postings
		{
			get
			{
				if (DS_IN != null)
					return DS_IN.Tables[postingTableName];
				else
					return null;
			}
		}

		internal DataTable dt_Invoices
		{
			get
			{
				if (DS_IN != null)
					return DS_IN.Tables[invoiceTableName];
				else
					return null;
			}
		}

		internal DataTable dt_Payments
		{
			get
			{
				if (DS_IN != null)
					return DS_IN.Tables[paymentTableName];
				else
					return null;
			}
		}

		internal DataTable dt_PaymentRuns
		{
			get
			{
				if (DS_IN != null)
					return DS_IN.Tables[paymentRunTableName];
				else
					return null;
			}
		}

		/// <summary>
		/// Extends the base table list with the five tables this manager imports.
		/// </summary>
		internal override List<TzTable> GetTables()
		{
			var ret = base.GetTables();

			ret.Add(TzTable.Transaction);
			ret.Add(TzTable.Posting);
			ret.Add(TzTable.Invoice);
			ret.Add(TzTable.Payment);
			ret.Add(TzTable.PaymentRun);

			return ret;
		}

		/// <summary>
		/// Starts one protocol per table before the base start logic runs.
		/// </summary>
		internal override void StartManager()
		{
			StartManagerProtocol(TzTable.Transaction, dt_Transactions);
			StartManagerProtocol(TzTable.Posting, dt_Postings);
			StartManagerProtocol(TzTable.Invoice, dt_Invoices);
			StartManagerProtocol(TzTable.Payment, dt_Payments);
			StartManagerProtocol(TzTable.PaymentRun, dt_PaymentRuns);

			base.StartManager();
		}

		/// <summary>
		/// Each protocol is handled the same way: validator errors are moved in first, so they
		/// count in this pass. Example: stored 3/400 and now Count 3, counter 500 means the
		/// snapshot becomes 3/500 and a report is sent. Stored 3/500 and still 3/500 means nothing
		/// is reported.
		/// </summary>
		internal override void ProgressManager()
		{
			if ( parent.validator != null )
			{
				parent.validator.MoveValidationErrors(transactionErrors);
			}

			// The snapshot is updated before reporting, so the same values are not reported again
			// on the next call.
			if (transactionErrors.Count != transactionErrorsCount || transactionErrors.counter != transactionRowsCount)
			{
				this.transactionErrorsCount = transactionErrors.Count;
				this.transactionRowsCount   = transactionErrors.counter;
				ProgressManagerProtocol(transactionErrors);
			}


			if (parent.validator != null)
			{
				parent.validator.MoveValidationErrors(postingErrors);
			}

			if (postingErrors.Count != postingErrorsCount || postingErrors.counter != postingRowsCount)
			{
				this.postingErrorsCount = postingErrors.Count;
				this.postingRowsCount   = postingErrors.counter;
				ProgressManagerProtocol(postingErrors);
			}

			if ( parent.validator != null )
			{
				parent.validator.MoveValidationErrors(invoiceErrors);
			}

			if (invoiceErrors.Count != invoiceErrorsCount || invoiceErrors.counter != invoiceRowsCount)
			{
				this.invoiceErrorsCount = invoiceErrors.Count;
				this.invoiceRowsCount = invoiceErrors.counter;
				ProgressManagerProtocol(invoiceErrors);
			}

			if (parent.validator != null)
			{
				parent.validator.MoveValidationErrors(paymentErrors);
			}

			if (paymentErrors.Count != paymentErrorsCount || paymentErrors.counter != paymentRowsCount)
			{
				this.paymentErrorsCount = paymentErrors.Count;
				this.paymentRowsCount   = paymentErrors.counter;
				ProgressManagerProtocol(paymentErrors);
			}

			if (parent.validator != null)
			{
				parent.validator.MoveValidationErrors(paymentRunErrors);
			}

			if (paymentRunErrors.Count != paymentRunErrorsCount || paymentRunErrors.counter != paymentRunRowsCount)
			{
				this.paymentRunErrorsCount = paymentRunErrors.Count;
				this.paymentRunRowsCount   = paymentRunErrors.counter;
				ProgressManagerProtocol(paymentRunErrors);
			}

			base.ProgressManager();
		}

		/// <summary>
		/// Unlike StartManager, the base logic runs first here, and the per-table protocols are
		/// stopped afterwards.
		/// </summary>
		internal override void StopManager(TzCommandError err)
		{
			base.StopManager(err);
			StopManagerProtocol(TzTable.Transaction, err);
			StopManagerProtocol(TzTable.Posting, err);
			StopManagerProtocol(TzTable.Invoice, err);
			StopManagerProtocol(TzTable.Payment, err);
			StopManagerProtocol(TzTable.PaymentRun, err);
		}

		/// <summary>
		/// Initialisierung
		/// </summary>
		internal override void Init()
		{
			base.Init();

			postingComparer = new PostingComparer();

			period = 10000;

			// Resets the links to the last transaction and invoice so that no state carries over
			// from an earlier run.
			lastTransactionID	 = Guid.Empty;
			lastInvoiceID			 = Guid.Empty;
			isLastInsert			 = false;

			// Shares the base protocol instead of creating a new one, unlike the four protocols
			// below.
			transactionErrors = errProtocol;
			postingErrors = new TzErrorProtocol(TzTable.Posting);
			invoiceErrors = new TzErrorProtocol(TzTable.Invoice);
			paymentErrors = new TzErrorProtocol(TzTable.Payment);
			paymentRunErrors = new TzErrorProtocol(TzTable.PaymentRun);

			dt_VATRates = new TzDataRow(TzTable.VATRate).CreateTableSchema(null);

			dictNumbers = new Dictionary<int, TzTransactionNumberArray>();
			fyNumbers = new Dictionary<int, List<TzTransactionNumberArray>>();
			salesInvoiceNumbers = new TzNumberArray();
			purchaseInvoiceNumbers = new TzNumberArray();

			salesInvoiceFreeNumbers = new TzCharacterNumberArray();
			purchaseInvoiceFreeNumbers = new TzCharacterNumberArray();

			hashTransactions = new Hashtable();
			hashInvoices = new Hashtable();
			hashPayments = new Hashtable();
			hashPaymentRuns = new Hashtable();

			balanceManager = new BalanceManager();

			transactionTableName = TzTableProvider.Instance.GetTableName(TzTable.Transaction);
			postingTableName	 = TzTableProvider.Instance.GetTableName(TzTable.Posting);
			invoiceTableName	 = TzTableProvider.Instance.GetTableName(TzTable.Invoice);
			paymentTableName	 = TzTableProvider.Instance.GetTableName(TzTable.Payment);
			paymentRunTableName = TzTableProvider.Instance.GetTableName(TzTable.PaymentRun);

			transactionID_name	 = TzTransactionFilter.ID.GetShortName();
			transactionFID_name	 = TzPostingFilter.TransactionID.GetShortName();
			transactionTypeFID_name= TzTransactionFilter.TransactionTypeID.GetShortName();
			postingTypeFID_name  = TzPostingFilter.PostingTypeID.GetShortName();
			docDate_name		 = TzTransactionFilter.DocDate.GetShortName();
			docDateUntil_name	 = TzFiscalYearFilter.DocDateUntil.GetShortName();
			postingIndex_name	 = TzPostingFilter.Index.GetShortName();
			invoiceID_name		 = TzInvoiceFilter.ID.GetShortName();
			invoiceFID_name  = TzPostingFilter.InvoiceID.GetShortName();
			invoiceDate_name	 = TzInvoiceFilter.Date.GetShortName();
			paymentID_name		 = TzPaymentFilter.ID.GetShortName();
			paymentRunID_name   = TzPaymentRunFilter.ID.GetShortName();
			vatFID_name			 = TzVATRateFilter.VATNo.GetShortName();
			vatPeriodFID_name	 = TzVATRateFilter.VATPeriodNo.GetShortName();
			fyDateFrom_name		 = TzFiscalYearFilter.DateFrom.GetShortName();
			fyDateUntil_name	 = TzFiscalYearFilter.DateUntil.GetShortName();
			mandalinkTransactionIDs = new ArrayList();
		}

		/// <summary>
		/// Each primary key is set in its own try block, so a failure on one table does not stop
		/// the others. ThreadAbortException is rethrown; any other exception is swallowed and
		/// leaves that table without a key.
		/// </summary>
		internal override TzCommandError PreImport()
		{
			try
			{
				if (dt_Transactions != null)
					dt_Transactions.PrimaryKey = new DataColumn[] { dt_Transactions.Columns[transactionID_name] };
			}
			catch (System.Threading.ThreadAbortException)
			{ throw; }
			catch (Exception) { }

			try
			{
				if (dt_Invoices != null)
					dt_Invoices.PrimaryKey = new DataColumn[] { dt_Invoices.Columns[invoiceID_name] };
			}
			catch (System.Threading.ThreadAbortException)
			{ throw; }
			catch (Exception) { }

			try
			{
				if (dt_Payments != null)
					dt_Payments.PrimaryKey = new DataColumn[] { dt_Payments.Columns[paymentID_name] };
			}
			catch (System.Threading.ThreadAbortException)
			{ throw; }
			catch (Exception) { }

			try
			{
                if (dt_PaymentRuns != null)
                    dt_PaymentRuns.PrimaryKey = new DataColumn[] { dt_PaymentRuns.Columns[paymentRunID_name] };
			}
			catch (System.Threading.ThreadAbortException)
			{ throw; }
			catch (Exception) { }

			// The base PreImport must succeed before fiscal year and client data are loaded; its
			// error is returned unchanged.
			TzCommandError err = base.PreImport();
			if (err != TzCommandError.NoError)
				return err;

			// The fiscal year table is required: a missing manager or a null table both give
			// TableNotFound.
			TzBaseManager m = parent.GetManager(TzTable.FiscalYear);
			if (m != null)
				((TzFiscalYearManager)m).GetData(ref dt_FiscalYears);
			if (dt_FiscalYears == null)
				return TzCommandError.TableNotFound;

			m = parent.GetManager(TzTable.Client);
			if (m != null)
			{
				TzClientManager cm = (TzClientManager)m;
				DataTable dt = null;
				cm.GetData(ref dt);
				// Reads Rows[0] directly, so the client table needs at least one row here.
				incSalesInvFreeNumber    = (bool)dt.Rows[0]["incSalesInvFreeNum"];
				incPurchaseInvFreeNumber = (bool)dt.Rows[0]["incPurchaseInvFreeNum"];
				addMissingCCPosting	     = (bool)dt.Rows[0]["autoCreateCCPosting"];
			}
			else
				return TzCommandError.TableNotFound;

			// A value set on the parent takes precedence over the client's autoCreateCCPosting
			// flag.
			if ( parent.addMissingCCPosting.HasValue )
			{
				addMissingCCPosting = parent.addMissingCCPosting.Value;
			}

			// err is NoError at this point, because every failure above has already returned.
			return err;
		}

		internal override TzCommandError PostImport()
		{
			// force clean TzClientInfo
			parent.TZ_CI.QueueClearClientCache(true, false);

			// check if unpaid/paid events have to be created
			if (parent.IsLocal)
			{
				// Selects every report transaction of the current client as the source for
				// invoice-to-client-invoice mapping.
				dbm.Table = TzTable.ReportTransaction;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzReportTransactionFrnFilter.ClientID, TzSQLOperator.IsEqual, parent.clientID, true);
				var err = dbm.dbSelect(out TzDataTable res);
				if (err != TzCommandError.NoError)
					return err;

				// Keeps only rows whose invoice ID is in paidOrUnpaidInvoices and keys them by
				// invoice ID; ToDictionary throws if two kept rows share an invoice ID.
				var dict = res.Rows
					.Where(x => paidOrUnpaidInvoices.Contains(x[TzReportTransactionFilter.InvoiceID].GuidValue))
					.ToDictionary(x => x[TzReportTransactionFilter.InvoiceID].GuidValue, x => x);

				// invoice fields
				dbm.Table = TzTable.Invoice;
				// Selects only the invoice ID and the IsPaid foreign field, and only for the
				// invoice IDs collected above.
				dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.ID;
				dbm.FrnFlt = dbm.FrnFlt.Empty | TzInvoiceFrnFilter.IsPaid;
				dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.IsEqual, dict.Keys.ToArray(), true);
				err = dbm.dbSelect(out TzDataTable dt);
				if (err != TzCommandError.NoError)
					return err;

				foreach (TzDataRow r in dt.Rows)
				{
					// Maps the invoice back to its report row to get the ClientInvoiceID that the
					// event carries.
					Guid g = dict[r[TzInvoiceFilter.ID].GuidValue][TzReportTransactionFilter.ClientInvoiceID].GuidValue;
					Obbenix.Fa.BuildingBlocks.Application.Domain.IDomainEventNotification<Obbenix.Fa.BuildingBlocks.Application.Domain.DomainEvent> evt;
					// An invoice that is not paid gets an unpaid notification; otherwise it gets a
					// paid notification. Both are built with the client GUID.
					if (!r[TzInvoiceFrnFilter.IsPaid].BooleanValue)
					{
						evt = new Action.Transaction.DomainEvents.ReportTransactionUnpaidNotification(parent.clientGUID, g);
					}
					else
					{
						evt = new Action.Transaction.DomainEvents.ReportTransactionPaidNotification(parent.clientGUID, g);
					}

					// Stops at the first outbox failure and returns that error; events already
					// added for earlier invoices stay in the outbox.
					err = Outbox.OutboxAccessor.Add(TZ_CI, parent.clientID, evt);
					if (err != TzCommandError.NoError)
						return err;
				}
				
			}

			// Base PostImport runs only after all events were added without error.
			return base.PostImport();
		}
	}
}
