/*
 * Builds recap and balance tables for accounting reports from postings, invoices, fiscal-year
 * balance snapshots and cost-center data. CalculateRecapitualtion and
 * CalculateInvoiceRecapitulation total rows already in memory into per-account, per-currency,
 * per-VAT or per-party rows, using lookups keyed by ID so each key gets a single accumulator row.
 * GetAccountsBalance queries fiscal years, accounts, balance-side snapshots and postings through
 * TzDBManager and fills many computed columns on the account table. The wrappers pick the client
 * ID and whether the current posting data view filter may apply, and GetAccountsBalances splits
 * accounts into balance-side and economic groups and calls GetAccountsBalance once for each group.
 * The cost-center methods spread posting or budget amounts over cost centers by percentage and
 * total them per account, and every database step returns its error code at once when nonzero.
 */
namespace JalraRex
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using IxtaVik;

	/// <summary>
	/// Static helpers with no fields: each method works only on its parameters, its local tables
	/// and its own TzDBManager, so callers need no particular call order.
	/// </summary>
	internal static class TzReportCalculator
	{
		/// <summary>
		/// Calcolo delle statistiche del report di ricapitolazione
		/// </summary>
		/// <param name="relID">Chiave del report</param>
		/// <param name="dtPositng">DataTable of posting</param>
		/// <param name="dtAccountRecap">DataTable dei conti</param>
		internal static TzCommandError CalculateRecapitualtion(TzNetClient TZ_CI, object relID, DataTable dtPositng, out DataTable dtAccountRecap, out DataTable dtCurrencyRecap, out DataTable dtVATRecap)
		{
			// Only the account-details query can change this value; every other path returns None.
			TzCommandError cmdError = TzCommandError.None;
			// Rows accumulate in these working tables. The out tables are empty clones with the
			// same columns and are filled only at the end, sorted by code. The relID column takes
			// the runtime type of relID, so relID must not be null.
			DataTable accountRecap = new DataTable("AccountRecap");
			accountRecap.Columns.Add("accountID", typeof(int));
			accountRecap.Columns.Add("relID", relID.GetType());
			accountRecap.Columns.Add("accountCode", typeof(string));
			accountRecap.Columns.Add("accountName", typeof(string));
			accountRecap.Columns.Add("currencyCode", typeof(string));
			accountRecap.Columns.Add("accountType", typeof(int));
			accountRecap.Columns.Add("debitAmount", typeof(decimal));
			accountRecap.Columns.Add("debitAmountFC", typeof(decimal));
			accountRecap.Columns.Add("debitCount", typeof(int));
			accountRecap.Columns.Add("creditAmount", typeof(decimal));
			accountRecap.Columns.Add("creditAmountFC", typeof(decimal));
			accountRecap.Columns.Add("creditCount", typeof(int));
			accountRecap.Columns.Add("isVat", typeof(bool));
			// The out tables are assigned before any query, so an early error return still hands
			// the caller empty tables with the full schema.
			dtAccountRecap = accountRecap.Clone();
			DataTable vatRecap = new DataTable("VATRecap");
			vatRecap.Columns.Add("vatID", typeof(int));
			vatRecap.Columns.Add("relID", relID.GetType());
			vatRecap.Columns.Add("vatCode", typeof(string));
			vatRecap.Columns.Add("netAmount", typeof(decimal));
			vatRecap.Columns.Add("vatAmount", typeof(decimal));
			vatRecap.Columns.Add("grossAmount", typeof(decimal));
			dtVATRecap = vatRecap.Clone();
			DataTable currencyRecap = new DataTable("CurrencyRecap");
			currencyRecap.Columns.Add("currencyID", typeof(int));
			currencyRecap.Columns.Add("relID", relID.GetType());
			currencyRecap.Columns.Add("currencyCode", typeof(string));
			currencyRecap.Columns.Add("debitAmount", typeof(decimal));
			currencyRecap.Columns.Add("debitAmountFC", typeof(decimal));
			currencyRecap.Columns.Add("creditAmount", typeof(decimal));
			currencyRecap.Columns.Add("creditAmountFC", typeof(decimal));
			dtCurrencyRecap = currencyRecap.Clone();

			// htAccount maps an account ID to its recap row and is shared with GetAccountRow, so
			// an account seen in any role (own, VAT or VAT acquisition) ends up in one row; htVAT
			// does the same for VAT IDs.
			Hashtable htAccount = new Hashtable();
			Hashtable htVAT = new Hashtable();
			// A single pass over the postings updates the account totals and the VAT totals
			// together; currency totals are built afterwards from the finished account rows.
			foreach (DataRow drPosting in dtPositng.Rows)
			{
				// IVA-type postings are skipped entirely, so they reach neither the account nor
				// the VAT totals.
				if ((int)drPosting["postingTypeFID"] == (int)TzPostingType.IVA) {
					continue;
				}
				// The net amount goes to the posting's own account on the posting's side. Example:
				// a debit posting of 100 on account 10 adds 100 to debitAmount, its fcAmount to
				// debitAmountFC, and 1 to debitCount.
				DataRow drAccount = GetAccountRow(relID, htAccount, accountRecap, (int)drPosting["accountFID"], false);
				if (drAccount != null)
				{
					if ((bool)drPosting["isDebit"])
					{
						drAccount["debitAmount"] = (decimal)drAccount["debitAmount"] + (decimal)drPosting["amount"];
						drAccount["debitAmountFC"] = (decimal)drAccount["debitAmountFC"] + (decimal)drPosting["fcAmount"];
						drAccount["debitCount"] = (int)drAccount["debitCount"] + 1;
					}
					else
					{
						drAccount["creditAmount"] = (decimal)drAccount["creditAmount"] + (decimal)drPosting["amount"];
						drAccount["creditAmountFC"] = (decimal)drAccount["creditAmountFC"] + (decimal)drPosting["fcAmount"];
						drAccount["creditCount"] = (int)drAccount["creditCount"] + 1;
					}
				}

				// The VAT amount goes to the VAT account on the same side as the posting. It is
				// skipped when the VAT account is the posting's own account, which was already
				// credited with the net amount. The isVat flag is set only when GetAccountRow
				// first creates a row, so an account first met as a posting account keeps isVat
				// false.
				drAccount = GetAccountRow(relID, htAccount, accountRecap, (int)drPosting["vatAccountFID"], true);
				// Example: a debit posting with amount 100 and vatAmount 22, account 10 and VAT
				// account 20, gives account 10 a debit of 100 and account 20 a debit of 22.
				if (drAccount != null && (int)drPosting["accountFID"] != (int)drPosting["vatAccountFID"])
				{
					if ((bool)drPosting["isDebit"])
					{
						drAccount["debitAmount"] = (decimal)drAccount["debitAmount"] + (decimal)drPosting["vatAmount"];
						drAccount["debitAmountFC"] = (decimal)drAccount["debitAmountFC"] + (decimal)drPosting["vatFcAmount"];
						drAccount["debitCount"] = (int)drAccount["debitCount"] + 1;
					}
					else
					{
						drAccount["creditAmount"] = (decimal)drAccount["creditAmount"] + (decimal)drPosting["vatAmount"];
						drAccount["creditAmountFC"] = (decimal)drAccount["creditAmountFC"] + (decimal)drPosting["vatFcAmount"];
						drAccount["creditCount"] = (int)drAccount["creditCount"] + 1;
					}
				}

				// The acquisition VAT account receives the VAT amount on the side opposite to the
				// posting: a debit posting with vatAmount 22 credits this account with 22, and a
				// credit posting debits it.
				drAccount = GetAccountRow(relID, htAccount, accountRecap, (int)drPosting["vatAcquisitionAccountFID"], true);
				if (drAccount != null && (int)drPosting["accountFID"] != (int)drPosting["vatAcquisitionAccountFID"])
				{
					if (!(bool)drPosting["isDebit"])
					{
						drAccount["debitAmount"] = (decimal)drAccount["debitAmount"] + (decimal)drPosting["vatAmount"];
						drAccount["debitAmountFC"] = (decimal)drAccount["debitAmountFC"] + (decimal)drPosting["vatFcAmount"];
						drAccount["debitCount"] = (int)drAccount["debitCount"] + 1;
					}
					else
					{
						drAccount["creditAmount"] = (decimal)drAccount["creditAmount"] + (decimal)drPosting["vatAmount"];
						drAccount["creditAmountFC"] = (decimal)drAccount["creditAmountFC"] + (decimal)drPosting["vatFcAmount"];
						drAccount["creditCount"] = (int)drAccount["creditCount"] + 1;
					}
				}

				// A vatFID of -1 means the posting has no VAT code, so it adds nothing to the VAT
				// recap.
				if ((int)drPosting["vatFID"] != -1)
				{
					DataRow drVAT = null;
					// The first posting for a VAT ID creates its row, fixing vatCode from that
					// posting and zeroing the sums so the decimal casts below never meet DBNull.
					if (htVAT.Contains((int)drPosting["vatFID"]))
					{
						drVAT = htVAT[(int)drPosting["vatFID"]] as DataRow;
					}
					else
					{
						drVAT = vatRecap.NewRow();
						vatRecap.Rows.Add(drVAT);
						htVAT.Add((int)drPosting["vatFID"], drVAT);
						drVAT["vatID"] = drPosting["vatFID"];
						drVAT["relID"] = relID;
						drVAT["vatCode"] = drPosting["vatCode"];
						drVAT["netAmount"] = 0;
						drVAT["vatAmount"] = 0;
						drVAT["grossAmount"] = 0;
					}

					// By default gross is net plus VAT, e.g. 100 + 22 = 122. When the posting's
					// own account is the VAT account, or is a set acquisition account, gross is
					// the VAT amount alone (22), while net still adds the posting amount.
					decimal netAmount = (decimal)drPosting["amount"];
					decimal vatAmount = (decimal)drPosting["vatAmount"];
					decimal grossAmount = netAmount + vatAmount;
					if ((int)drPosting["accountFID"] == (int)drPosting["vatAccountFID"])
					{
						grossAmount = vatAmount;
					}
					// The -1 test makes this case apply only when the posting has an acquisition
					// account.
					if ((int)drPosting["vatAcquisitionAccountFID"] != -1 && (int)drPosting["accountFID"] == (int)drPosting["vatAcquisitionAccountFID"]) {
						grossAmount = vatAmount;
					}
					// A null invoiceAmount leaves the signs unchanged. A negative one flips all
					// three values, so 100, 22 and 122 are added as -100, -22 and -122.
					if (!Convert.IsDBNull(drPosting["invoiceAmount"])) {
						if ((decimal)drPosting["invoiceAmount"] < 0) {
							netAmount = -netAmount;
							vatAmount = -vatAmount;
							grossAmount = -grossAmount;
						}
					}

					drVAT["netAmount"] = (decimal)drVAT["netAmount"] + netAmount;
					drVAT["vatAmount"] = (decimal)drVAT["vatAmount"] + vatAmount;
					drVAT["grossAmount"] = (decimal)drVAT["grossAmount"] + grossAmount;
				}
			}
			// With no account rows, the lookup query is skipped and the currency table stays
			// empty.
			if (accountRecap.Rows.Count > 0)
			{
				Hashtable htCurrency = new Hashtable();
				DataTable dtAccountInfo = null;
				// A single query returns code, name, currency and type for every collected account
				// ID, limited by the IN criterion on the accountID column of accountRecap.
				TzDBManager DBManager = new TzDBManager(TZ_CI) { Table = TzTable.Account };
				DBManager.SelFlt = DBManager.SelFlt.Empty | TzAccountFilter.PKey | TzAccountFilter.CurrencyFID | TzAccountFilter.AccTypeFID;
				DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzAccountFrnFilter.Code | TzAccountFrnFilter.CurrencyCode | TzAccountFrnFilter.AccountName;
				DBManager.Criteria.Add(TzAccountFilter.PKey, TzSQLOperator.In, SQLTransaction.TableColumnToArray(accountRecap, "accountID"), true);
				cmdError = DBManager.dbSelect(out dtAccountInfo);
				// On failure the working totals are dropped and the out tables stay empty.
				if (((ushort)cmdError) != 0)
					return cmdError;

				foreach (DataRow drRecap in dtAccountInfo.Rows)
				{
					// Each returned ID was collected from htAccount, so this lookup finds the
					// matching recap row. Accounts that the query does not return keep null code,
					// name, currency and type.
					DataRow drAccount = htAccount[(int)drRecap["accountID"]] as DataRow;
					drAccount["accountCode"] = drRecap["code"];
					drAccount["currencyCode"] = drRecap["currencyCode"];
					drAccount["accountName"] = drRecap["name"];
					drAccount["accountType"] = drRecap["accTypeFID"];
					// Per-currency totals sum the finished per-account totals of every account in
					// that currency. Example: accounts A (debit 100) and B (debit 50), both in
					// currency X, give X a debit of 150. Counts are not carried over to the
					// currency rows.
					DataRow drCurrency = null;
					if (htCurrency.Contains((int)drRecap["currencyFID"]))
					{
						drCurrency = htCurrency[(int)drRecap["currencyFID"]] as DataRow;
					}
					else
					{
						drCurrency = currencyRecap.NewRow();
						currencyRecap.Rows.Add(drCurrency);
						drCurrency["currencyCode"] = drRecap["currencyCode"];
						drCurrency["currencyID"] = drRecap["currencyFID"];
						drCurrency["relID"] = relID;
						drCurrency["debitAmount"] = 0;
						drCurrency["debitAmountFC"] = 0;
						drCurrency["creditAmount"] = 0;
						drCurrency["creditAmountFC"] = 0;
						htCurrency.Add((int)drRecap["currencyFID"], drCurrency);
					}
					// Every account row adds its totals once, because the query returns each
					// account once.
					drCurrency["debitAmount"] = (decimal)drCurrency["debitAmount"] + (decimal)drAccount["debitAmount"];
					drCurrency["debitAmountFC"] = (decimal)drCurrency["debitAmountFC"] + (decimal)drAccount["debitAmountFC"];
					drCurrency["creditAmount"] = (decimal)drCurrency["creditAmount"] + (decimal)drAccount["creditAmount"];
					drCurrency["creditAmountFC"] = (decimal)drCurrency["creditAmountFC"] + (decimal)drAccount["creditAmountFC"];
				}
			}
			// Select with an empty filter returns every row, sorted by the given column; ImportRow
			// copies each one into the out table in that order.
			foreach (DataRow dr in accountRecap.Select("", "accountCode"))
			{
				dtAccountRecap.ImportRow(dr);
			}
			foreach (DataRow dr in currencyRecap.Select("", "currencyCode"))
			{
				dtCurrencyRecap.ImportRow(dr);
			}
			foreach (DataRow dr in vatRecap.Select("", "vatCode"))
			{
				dtVATRecap.ImportRow(dr);
			}
			return TzCommandError.None;
		}

		/// <summary>
		/// Calcolo delle statistiche del report di ricapitolazione
		/// </summary>
		/// <param name="relID">Chiave del report</param>
		/// <param name="dtInvoice">DataTable di <see cref="IxtaVik.TzTable.Invoice"/></param>
		public static void CalculateInvoiceRecapitulation(object relID, TzDataTable dtInvoice, out DataTable dtAccountRecap,
			out DataTable dtCurrencyRecap, out DataTable dtPartyRecap)
		{
			// All three out tables are built here directly from the invoice rows; no database
			// access takes place and no error code is returned.
			dtCurrencyRecap = new DataTable("CurrencyRecap");
			dtCurrencyRecap.Columns.Add("currencyID", typeof(int));
			dtCurrencyRecap.Columns.Add("currencyCode", typeof(string));
			dtCurrencyRecap.Columns.Add("amount", typeof(decimal));
			dtCurrencyRecap.Columns.Add("relID", relID.GetType());

			dtAccountRecap = new DataTable("AccountRecap");
			dtAccountRecap.Columns.Add("accountID", typeof(int));
			dtAccountRecap.Columns.Add("accountCode", typeof(string));
			dtAccountRecap.Columns.Add("accountName", typeof(string));
			dtAccountRecap.Columns.Add("currencyCode", typeof(string));
			dtAccountRecap.Columns.Add("amount", typeof(decimal));
			dtAccountRecap.Columns.Add("relID", relID.GetType());

			dtPartyRecap = new DataTable("PartyRecap");
			dtPartyRecap.Columns.Add("partyID", typeof(int));
			dtPartyRecap.Columns.Add("partyName", typeof(string));
			dtPartyRecap.Columns.Add("partyShortName", typeof(string));
			dtPartyRecap.Columns.Add("partyNum", typeof(int));
			dtPartyRecap.Columns.Add("freePartyNum", typeof(string));		
			dtPartyRecap.Columns.Add("amount", typeof(decimal));
			dtPartyRecap.Columns.Add("relID", relID.GetType());

			// One dictionary per grouping key guarantees a single accumulator row per currency,
			// account category and party.
			Dictionary<int, DataRow> htCurrency = new Dictionary<int, DataRow>();
			Dictionary<int, DataRow> htAccountsCategories = new Dictionary<int, DataRow>();
			Dictionary<int, DataRow> htParty = new Dictionary<int, DataRow>();

			// Each invoice is added to its category, currency and party rows in the same pass.
			foreach (TzDataRow drInvoice in dtInvoice.Rows)
			{
				int currencyFID = drInvoice[TzInvoiceFrnFilter.CurrencyFID].IntValue;
				int partyFID = drInvoice[TzInvoiceFilter.SubAccount].IntValue;
				int accountsCategoriesFID = drInvoice[TzInvoiceFrnFilter.AccountsCategoriesFID].IntValue;

				DataRow drAccoutsCategories;
				// The first invoice seen for a category fixes its code, name and currency code;
				// later invoices only add to the amount. A category used by invoices in several
				// currencies therefore shows the first invoice's currency code.
				if (!htAccountsCategories.TryGetValue(accountsCategoriesFID, out drAccoutsCategories)) {
					drAccoutsCategories = dtAccountRecap.NewRow();
					dtAccountRecap.Rows.Add(drAccoutsCategories);
					drAccoutsCategories["accountID"] = accountsCategoriesFID;
					drAccoutsCategories["accountCode"] = drInvoice[TzInvoiceFrnFilter.AccountsCategoriesCode].StringTrimValue;
					drAccoutsCategories["accountName"] = drInvoice[TzInvoiceFrnFilter.AccountsCategoriesName].StringTrimValue;
					drAccoutsCategories["currencyCode"] = drInvoice[TzInvoiceFrnFilter.CurrencyCode].StringTrimValue;
					drAccoutsCategories["amount"] = 0;
					drAccoutsCategories["relID"] = relID;
					htAccountsCategories[accountsCategoriesFID] = drAccoutsCategories;
				}

				DataRow drCurrency;
				// A new currency row starts at 0 so the decimal cast in the sum below never meets
				// DBNull.
				if (!htCurrency.TryGetValue(currencyFID, out drCurrency)) {
					drCurrency = dtCurrencyRecap.NewRow();
					dtCurrencyRecap.Rows.Add(drCurrency);
					drCurrency["currencyID"] = currencyFID;
					drCurrency["currencyCode"] = drInvoice[TzInvoiceFrnFilter.CurrencyCode].StringTrimValue;
					drCurrency["amount"] = 0;
					drCurrency["relID"] = relID;
					htCurrency[currencyFID] = drCurrency;
				}

				DataRow drParty;
				// Party rows are keyed by the invoice's sub-account; name, short name and numbers
				// come from the first invoice for that party.
				if (!htParty.TryGetValue(partyFID, out drParty))
				{
					drParty = dtPartyRecap.NewRow();
					dtPartyRecap.Rows.Add(drParty);
					drParty["partyID"] = partyFID;
					drParty["partyName"] = drInvoice[TzInvoiceFrnFilter.SubAccountName].StringTrimValue;
					drParty["partyShortName"] = drInvoice[TzInvoiceFrnFilter.SubAccountShortName].StringTrimValue;
					drParty["partyNum"] = drInvoice[TzInvoiceFrnFilter.SubAccountNum].IntValue;
					drParty["freePartyNum"] = drInvoice[TzInvoiceFrnFilter.SubAccountFreeNum].IntValue;
					drParty["amount"] = 0;
					drParty["relID"] = relID;
					htParty[partyFID] = drParty;
				}

				// Only the invoice total feeds the recap amounts.
				decimal totalInvoice = drInvoice[TzInvoiceFrnFilter.InvoiceAmount].DecimalValue;
				decimal invoiceLiquidation = drInvoice[TzInvoiceFrnFilter.LiquidatedAmount].DecimalValue;

				// Example: two invoices of 100 and 50 for the same party, category and currency
				// add 150 to each of the three rows.
				drAccoutsCategories["amount"] = (decimal)drAccoutsCategories["amount"] + totalInvoice;
				drParty["amount"] = (decimal)drParty["amount"] + totalInvoice;
				drCurrency["amount"] = (decimal)drCurrency["amount"] + totalInvoice;
			}
		}

		/// <summary>
		/// Restituisce l'account contabile (aggiungendolo all'occorrenza) presente nel report di ricapitolazione.
		/// </summary>
		/// <param name="relID">Chiave dell'estrazione</param>
		/// <param name="htAccount">Hashtable per individuare l'estrazione nella tabella</param>
		/// <param name="dtAccount">Tabella di estrazione dei dettagli del conto</param>
		/// <param name="accountID">Account del movimento</param>
		/// <param name="isVat">Indica se il riepilogo è di un conto contabile oppure di un conto IVA</param>
		/// <returns>La riga di estrazione per conto contabile</returns>
		private static DataRow GetAccountRow(object relID, Hashtable htAccount, DataTable dtAccount, int accountID, bool isVat)
		{
			// -1 marks an absent account; callers check for the null return and skip the update.
			if (accountID == -1)
			{
				return null;
			}

			// An account already in the recap returns its existing row, so the same account used
			// in several roles shares one row.
			if (htAccount.Contains(accountID))
			{
				return htAccount[accountID] as DataRow;
			}

			// A new row starts with zero sums and counts so callers can add to them by casting.
			// Code, name, currency and type stay null until the detail query fills them.
			DataRow drNew = dtAccount.NewRow();
			drNew["accountID"] = accountID;
			drNew["relID"] = relID;
			drNew["debitAmount"] = 0;
			drNew["debitAmountFC"] = 0;
			drNew["debitCount"] = 0;
			drNew["creditAmount"] = 0;
			drNew["creditAmountFC"] = 0;
			drNew["creditCount"] = 0;
			// isVat records only the role in which the account was first met.
			drNew["isVat"] = isVat;
			// The hash and the table are updated together, which keeps them in step for the
			// currency pass that looks rows up by ID.
			htAccount.Add(accountID, drNew);
			dtAccount.Rows.Add(drNew);
			return drNew;
		}

		#region Get Account Balance / Account Balance with Starting Balance
		/// <summary>
		/// Uses the current client and lets GetAccountsBalance apply the current posting data view
		/// when it qualifies.
		/// </summary>
		internal static TzCommandError GetAccountsBalanceWithDataView(TzNetClient TZ_CI, IList accIDList, DateTime dateFrom, DateTime dateUntil, bool isBalanceOrNominal, bool calculateNominalCF, ref DataTable dtAccount)
		{
			return GetAccountsBalance(TZ_CI, TZ_CI.ClientID, accIDList, dateFrom, dateUntil, isBalanceOrNominal, calculateNominalCF, true, ref dtAccount);
		}

		/// <summary>
		/// Restituisce la tabella del bilancio dei conti a una data.
		/// </summary>
		/// <param name="TZ_CI">Oggetto che racchiude i parametri di connessione e di environment dell'ambiente</param>
		/// <param name="accIDList">Lista di conti di cui visualizzare il saldo</param>
		/// <param name="dateFrom">Data iniziale</param>
		/// <param name="dateUntil">Data finale</param>
		/// <param name="isBalanceOrNominal">Indica se il bilancio o la tabella dei conti deve essere visualizzata</param>
		/// <param name="calculateNominalCF">Indica se il calcolo deve partire dall'inizio dell'esercizio</param>
		/// <param name="dtAccount">Datatable di risultato</param>
		/// <returns><see cref="IxtaVik.TzCommandError.None"/></returns>
		internal static TzCommandError GetAccountsBalance(TzNetClient TZ_CI, int clientFID, IList accIDList, DateTime dateFrom, DateTime dateUntil, bool isBalanceOrNominal, bool calculateNominalCF, bool useDataViewDef, ref DataTable dtAccount)
		{
			// One DBManager is reused for every query below, with Table, SelFlt, FrnFlt and
			// Criteria set again before each select.
			TzDBManager DBManager = new TzDBManager(TZ_CI);
			TzDataRow drFiscYear = null;
			TzDataRow drPrevFiscYear = null;

			// Times are dropped so comparisons with fiscal-year dates work on whole days.
			// currPeriodStart keeps the requested start, because dateFrom may later be moved back
			// to the start of the fiscal year.
			dateFrom = dateFrom.Date;
			dateUntil = dateUntil.Date;
			DateTime currPeriodStart = dateFrom;

			TzCommandError cmdError;
			TzDataTable dtFYear = null;
			#region Select FiscalYear
			// Loads this client's fiscal years that start on or before dateFrom, ordered by start.
			// The last row is the current year and the one before it is the previous year; e.g.
			// with years A, B and C starting before dateFrom, C is current and B is previous.
			DBManager.Table = TzTable.FiscalYear;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzFiscalYearFilter.ID | TzFiscalYearFilter.DateFrom | TzFiscalYearFilter.DateUntil;
			DBManager.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.Equal, clientFID, true);
			DBManager.Criteria.Add(TzFiscalYearFilter.DateFrom, TzSQLOperator.IsLessOrEqual, dateFrom, true);
			DBManager.Order.Add(TzFiscalYearFilter.DateFrom);

			cmdError = DBManager.dbSelect(out dtFYear);
			if (((ushort)cmdError) != 0)
				return cmdError;

			// With no matching fiscal year, drFiscYear stays null and the no-fiscal-year branch at
			// the end is used.
			if (dtFYear.Rows.Count > 0)
			{
				drFiscYear = dtFYear.Rows[dtFYear.Rows.Count - 1];
				if (dtFYear.Rows.Count > 1)
				{
					drPrevFiscYear = dtFYear.Rows[dtFYear.Rows.Count - 2];
				}
			}
			#endregion
			#region Select Account
			// The caller's table is replaced by the account query result, ordered by account code,
			// and extended with computed columns.
			dtAccount = null;
			DBManager.Table = TzTable.Account;
			DBManager.SelFlt = DBManager.SelFlt.All;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzAccountFrnFilter.Code | TzAccountFrnFilter.CurrencyCode | TzAccountFrnFilter.AccountName | TzAccountFrnFilter.AccTypeID | TzAccountFrnFilter.StartingBalance | TzAccountFrnFilter.StartingBalanceFC;
			DBManager.Criteria.Add(TzAccountFilter.PKey, TzSQLOperator.In, accIDList, true);
			DBManager.Order.Add(TzAccountFrnFilter.Code);
			cmdError = DBManager.dbSelect(out dtAccount);
			if (((ushort)cmdError) != 0)
				return cmdError;
			#endregion
			#region Starting balance column setup
			// da, ca, dafc and cafc keep the full debit and credit totals, because debitAmount and
			// creditAmount are overwritten at the end with the amounts of the requested period
			// only.
			dtAccount.Columns.Add("da", typeof(decimal));
			dtAccount.Columns.Add("ca", typeof(decimal));
			dtAccount.Columns.Add("dafc", typeof(decimal));
			dtAccount.Columns.Add("cafc", typeof(decimal));
			// ------------------------- CF -------------------------
			dtAccount.Columns.Add("balance", typeof(decimal));
			dtAccount.Columns.Add("debitAmount", typeof(decimal));
			dtAccount.Columns.Add("creditAmount", typeof(decimal));
			dtAccount.Columns.Add("currDebitAmount", typeof(decimal));
			dtAccount.Columns.Add("currCreditAmount", typeof(decimal));
			// ------------------------- CF FC -------------------------
			dtAccount.Columns.Add("balanceFC", typeof(decimal));
			dtAccount.Columns.Add("debitAmountFC", typeof(decimal));
			dtAccount.Columns.Add("creditAmountFC", typeof(decimal));
			// ------------------------- NCF -------------------------
			dtAccount.Columns.Add("balanceCF", typeof(decimal));
			// ------------------------- NCF FC -------------------------
			dtAccount.Columns.Add("balanceCFFC", typeof(decimal));

			// postingsCount counts postings in any role; the debit and credit counts split it by
			// side after VAT acquisition flipping.
			dtAccount.Columns.Add("postingsCount", typeof(int));
			dtAccount.Columns.Add("debitPostingsCount", typeof(int));
			dtAccount.Columns.Add("creditPostingsCount", typeof(int));

			// Zero defaults let the no-fiscal-year branch copy them into null cells, and give
			// every computed column a numeric value.
			dtAccount.Columns["balance"].DefaultValue = 0M;
			dtAccount.Columns["debitAmount"].DefaultValue = 0M;
			dtAccount.Columns["creditAmount"].DefaultValue = 0M;
			dtAccount.Columns["currDebitAmount"].DefaultValue = 0M;
			dtAccount.Columns["currCreditAmount"].DefaultValue = 0M;
			dtAccount.Columns["balanceFC"].DefaultValue = 0M;
			dtAccount.Columns["debitAmountFC"].DefaultValue = 0M;
			dtAccount.Columns["creditAmountFC"].DefaultValue = 0M;
			dtAccount.Columns["balanceCF"].DefaultValue = 0M;
			dtAccount.Columns["balanceCFFC"].DefaultValue = 0M;
			dtAccount.Columns["postingsCount"].DefaultValue = 0;
			dtAccount.Columns["debitPostingsCount"].DefaultValue = 0;
			dtAccount.Columns["creditPostingsCount"].DefaultValue = 0;
			#endregion
			// Both paths below need a fiscal year to know the opening date and which balance
			// snapshots to read.
			if (drFiscYear != null)
			{
				// The data view is applied only when the caller allows it, the client's current
				// view is the default posting view, and that view is neither searching nor just
				// inserted.
				bool useDataView = useDataViewDef && TZ_CI.CurrentView != null && TZ_CI.CurrentView.DataViewEnum == TzDataViewEnum.PostingDefault
					&& TZ_CI.CurrentView.State != TzDataViewState.Searching && TZ_CI.CurrentView.State != TzDataViewState.Inserted;

				// For balance or carry-forward requests, summing starts at the fiscal year start.
				// Postings dated between that start and currPeriodStart then land in balanceCF
				// rather than in the period amounts.
				if (isBalanceOrNominal | calculateNominalCF)
				{

					dateFrom = drFiscYear[TzFiscalYearFilter.DateFrom].DateValue;
				}
				// Postings are summed whenever a data view filter applies or the range is not
				// exactly the fiscal year; otherwise the stored balance-side snapshots give the
				// figures directly.
				if (useDataView || currPeriodStart != drFiscYear[TzFiscalYearFilter.DateFrom].DateValue || dateUntil != drFiscYear[TzFiscalYearFilter.DateUntil].DateValue)
				{
					// BalanceSide: tabella contenente i dati dei movimenti per sezione di bilancio e valuta
					#region Select BalanceSide
					IList balanceSideAccList = new ArrayList();
					// Only active and passive balance-side accounts have snapshot rows read;
					// economic accounts get no opening amounts in this branch.
					foreach (DataRow accountRow in dtAccount.Rows)
					{
						TzDataRow drAccount = new TzDataRow(accountRow);
						if (drAccount[TzAccountFilter.AccTypeFID].IntValue == (int)TzAccountTypeEnum.SideActive
							|| drAccount[TzAccountFilter.AccTypeFID].IntValue == (int)TzAccountTypeEnum.SidePassive)
						{
							balanceSideAccList.Add(drAccount.PKey.IntValue);
						}
					}

					DataTable dtBalanceSideRes = null;
					DataTable dtBalanceSideResPrevFY = null;
					// With no balance-side accounts, both snapshot tables stay null and the
					// opening step below adds nothing.
					if (balanceSideAccList.Count > 0)
					{
						// Snapshots are read only when summing starts at the fiscal year start,
						// because the opening amounts they supply belong at that date.
						if (dateFrom == drFiscYear[TzFiscalYearFilter.DateFrom].DateValue)
						{
							// Bilancio Stato Patrimoniale: ultimo esercizio
							if (drFiscYear != null)
							{
								DBManager.Table = TzTable.BalanceSide;
								DBManager.SelFlt = DBManager.SelFlt.Empty | TzBalanceFilter.AmountCredit | TzBalanceFilter.AmountDebit | TzBalanceFilter.AccountFID | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.AmountDebitFC | TzBalanceFilter.NumCredit | TzBalanceFilter.NumDebit | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount;
								DBManager.FrnFlt = DBManager.FrnFlt.Empty;
								DBManager.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.In, balanceSideAccList, true);
								DBManager.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, drFiscYear.PKey.IntValue, true);
								cmdError = DBManager.dbSelect(out dtBalanceSideRes);
								if (((ushort)cmdError) != 0)
									return cmdError;
							}
							// Bilancio Stato Patrimoniale: esercizio penultimo
							if (drPrevFiscYear != null)
							{
								DBManager.Table = TzTable.BalanceSide;
								DBManager.SelFlt = DBManager.SelFlt.Empty | TzBalanceFilter.AmountCredit | TzBalanceFilter.AmountDebit | TzBalanceFilter.AccountFID | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.AmountDebitFC | TzBalanceFilter.NumCredit | TzBalanceFilter.NumDebit | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount;
								DBManager.FrnFlt = DBManager.FrnFlt.Empty;
								DBManager.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.In, balanceSideAccList, true);
								DBManager.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, drPrevFiscYear.PKey.IntValue, true);
								cmdError = DBManager.dbSelect(out dtBalanceSideResPrevFY);
								if (((ushort)cmdError) != 0)
									return cmdError;
							}
						}
					}
					// non selezioniamo i conti economici perche' si aggregano per classi
					#endregion
					#region Select Posting
					// Posting: tabella movimenti che fanno la differenza tra il saldo di apertura e i singoli bilanci per data
					DBManager.Table = TzTable.Posting;
					// Postings are selected if any listed account appears as the account, the VAT
					// account or the VAT acquisition account, within dateFrom to dateUntil, valid
					// and not marked as VAT.
					DBManager.SelFlt = DBManager.SelFlt.Empty | TzPostingFilter.IsDebit | TzPostingFilter.FCAmount | TzPostingFilter.AccountFID | TzPostingFilter.VatAccountFID | TzPostingFilter.VatAcquisitionAccountFID | TzPostingFilter.VatAmount | TzPostingFilter.VatFCAmount | TzPostingFilter.Amount;
					DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzPostingFrnFilter.DocDate;
					// With an empty account list the group holds only accountFID = -1.
					DBManager.Criteria.BeginGroup();
					if (accIDList.Count > 0)
					{
						DBManager.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.In, accIDList, true);
					}
					else
					{
						DBManager.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.Equal, -1, true);
					}
					DBManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
					if (accIDList.Count > 0)
					{
						DBManager.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.In, accIDList, true);
					}
					DBManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
					if (accIDList.Count > 0)
					{
						DBManager.Criteria.Add(TzPostingFilter.VatAcquisitionAccountFID, TzSQLOperator.In, accIDList, true);
					}
					DBManager.Criteria.EndGroup();
					DBManager.Criteria.GroupOperator(TzSQLGroupOperator.And);
					// These date and status criteria are combined with AND after the account
					// group.
					DBManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.IsGreaterOrEqual, dateFrom, true);
					DBManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.IsLessOrEqual, dateUntil, true);
					DBManager.Criteria.Add(TzPostingFrnFilter.Valid, TzSQLOperator.Equal, (object)true, true);
					DBManager.Criteria.Add(TzPostingFrnFilter.IsVAT, TzSQLOperator.Equal, (object)false, true);

					// Unless the data view manager reports UseCCFilter, postings whose Domain
					// equals 8 are excluded; when a view is used, its own criteria are added to
					// the same query first.
					bool useCondominiCriteria = true;
					if (useDataView) {
						TzDBDataViewManager dvManager = null;
						cmdError = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PostingDefault, false, ref dvManager);
						if (((ushort)cmdError) != 0)
							return cmdError;

						dvManager.FillDBManagerCriteria(DBManager);
						useCondominiCriteria = !((TzPostingDVManager)dvManager).UseCCFilter;
					}

					if(useCondominiCriteria) {
						DBManager.Criteria.Add(TzPostingFilter.Domain, TzSQLOperator.NotEqual, (object)8, true);
					}

					// Every posting needed for all accounts is loaded once, then split per account
					// in memory.
					DataTable dtPostingRes;
					cmdError = DBManager.dbSelect(out dtPostingRes);
					if (((ushort)cmdError) != 0)
						return cmdError;
					#endregion
					#region Calculate Eachline of Account
					//supporto per non duplicare i conti nella sommatoria
					Hashtable htAccount = new Hashtable();
					// Holds the accounts handled so far, plus -1 so that an unused VAT or
					// acquisition slot counts as handled.
					htAccount.Add(-1, -1);
					// Accounts are handled in code order; each pass builds the opening amounts,
					// adds its postings and then splits the result into totals and period amounts.
					foreach (DataRow drAccount in dtAccount.Rows)
					{
						// The amounts are reset because the account query leaves the added columns
						// null; they are rebuilt from openings and postings.
						drAccount["debitAmount"] = 0;
						drAccount["creditAmount"] = 0;
						drAccount["debitAmountFC"] = 0;
						drAccount["creditAmountFC"] = 0;
						drAccount["currDebitAmount"] = 0;
						drAccount["currCreditAmount"] = 0;	//valore per movimenti di posting nel periodo visualizzato
						// Economic accounts start from zero; only balance-side accounts take a
						// starting balance and snapshot openings.
						if ((int)drAccount["accTypeFID"] == (int)TzAccountTypeEnum.SideActive
							|| (int)drAccount["accTypeFID"] == (int)TzAccountTypeEnum.SidePassive)
						{
							// The starting balance goes to one side via SetDebitCreditAmount, then
							// the current-year result carry-forward and the previous-year totals
							// from the snapshots are added.
							if (drFiscYear == null || dateFrom == drFiscYear[TzFiscalYearFilter.DateFrom].DateValue)
							{
								SetDebitCreditAmount(drAccount, "debitAmount", "creditAmount", "startingBalance");
								SetDebitCreditAmount(drAccount, "debitAmountFC", "creditAmountFC", "startingBalanceFC");
								// Aggiornamento DEBIT/CREDIT_AMOUNT sul conto in base al risultato del BalanceSide
								if (dtBalanceSideRes != null)
								{
									// The snapshot row for this account is looked up by accountFID
									// and its first match is used.
									DataRow[] drBalanceSideCurrFY = dtBalanceSideRes.Select("accountFID = " + drAccount["accountID"].ToString());
									drAccount["debitAmount"] = (decimal)drAccount["debitAmount"] + (decimal)drBalanceSideCurrFY[0]["resultCFDebitAmount"];
									drAccount["creditAmount"] = (decimal)drAccount["creditAmount"] + (decimal)drBalanceSideCurrFY[0]["resultCFCreditAmount"];
									drAccount["debitAmountFC"] = (decimal)drAccount["debitAmountFC"] + (decimal)drBalanceSideCurrFY[0]["resultCFDebitAmount"];
									drAccount["creditAmountFC"] = (decimal)drAccount["creditAmountFC"] + (decimal)drBalanceSideCurrFY[0]["resultCFCreditAmount"];
								}
								if (dtBalanceSideResPrevFY != null)
								{
									// The previous year adds its debit and credit totals, in local
									// and foreign currency.
									DataRow[] drBalanceSidePrevFY = dtBalanceSideResPrevFY.Select("accountFID = " + drAccount["accountID"].ToString());
									drAccount["debitAmount"] = (decimal)drAccount["debitAmount"] + (decimal)drBalanceSidePrevFY[0]["amountDebit"];
									drAccount["creditAmount"] = (decimal)drAccount["creditAmount"] + (decimal)drBalanceSidePrevFY[0]["amountCredit"];
									drAccount["debitAmountFC"] = (decimal)drAccount["debitAmountFC"] + (decimal)drBalanceSidePrevFY[0]["amountDebitFC"];
									drAccount["creditAmountFC"] = (decimal)drAccount["creditAmountFC"] + (decimal)drBalanceSidePrevFY[0]["amountCreditFC"];
								}
							}
						}

						// The opening debit minus credit gives the starting balance, and balanceCF
						// starts from the same value before earlier postings are added.
						drAccount["balance"] = (decimal)drAccount["debitAmount"] - (decimal)drAccount["creditAmount"];
						drAccount["balanceFC"] = (decimal)drAccount["debitAmountFC"] - (decimal)drAccount["creditAmountFC"];

						// balanceCF and balanceCFFC collect the opening plus postings dated before
						// currPeriodStart.
						drAccount["balanceCF"] = drAccount["balance"];
						drAccount["balanceCFFC"] = drAccount["balanceFC"];

						// The account is marked as handled before its postings are scanned, so a
						// posting whose roles are all this account or earlier ones can be dropped
						// below.
						htAccount.Add(((int)drAccount["accountID"]), ((int)drAccount["accountID"]));

						// Selects this account's postings in any of the three roles; the count
						// includes all of them.
						DataRow[] drPosting = dtPostingRes.Select("accountFID = " + drAccount["accountID"].ToString() + "OR vatAccountFID = " + drAccount["accountID"].ToString() + "OR vatAcquisitionAccountFID = " + drAccount["accountID"].ToString());
						// The debit and credit counts restart at 0 and are counted per posting
						// below.
						drAccount["postingsCount"] = drPosting.Length;
						drAccount["debitPostingsCount"] = 0;
						drAccount["creditPostingsCount"] = 0;

						// Each posting adds to balance, to the debit or credit total and to one
						// count, in both local and foreign currency.
						foreach (DataRow drPost in drPosting)
						{
							decimal amount = (decimal)drPost["amount"];
							decimal fcAmount = (decimal)drPost["fcAmount"];
							bool isDebit = (bool)drPost["isDebit"];
							// For a posting reached through its VAT or VAT acquisition account,
							// the VAT amounts replace the net amounts; a VAT acquisition account
							// gets the side opposite to the posting's own direction.
							if ((int)drPost["vatAccountFID"] == (int)drAccount["accountID"] || (int)drPost["vatAcquisitionAccountFID"] == (int)drAccount["accountID"])
							{
								amount = (decimal)drPost["vatAmount"];
								fcAmount = (decimal)drPost["vatFcAmount"];
								if ((int)drPost["vatAcquisitionAccountFID"] != -1 && (int)drPost["vatAcquisitionAccountFID"] == (int)drAccount["accountID"]) {
									isDebit = !isDebit;
								}
							}
							// A debit raises the balance. Postings dated on or after
							// currPeriodStart go to currDebitAmount; earlier ones, reached only
							// when dateFrom was moved back to the fiscal year start, go to
							// balanceCF and balanceCFFC.
							if (isDebit)
							{
								drAccount["balance"] = (decimal)drAccount["balance"] + amount;
								drAccount["debitAmount"] = (decimal)drAccount["debitAmount"] + amount;
								drAccount["debitPostingsCount"] = (int)drAccount["debitPostingsCount"] + 1;

								// Example: period starting mid-year with dateFrom moved to the
								// year start; a debit of 40 dated before the period adds 40 to
								// balanceCF, one dated inside it adds 40 to currDebitAmount, and
								// both add to balance and debitAmount.
								if ((DateTime)drPost["docDate"] >= currPeriodStart)
								{
									drAccount["currDebitAmount"] = (decimal)drAccount["currDebitAmount"] + amount;
								}
								else
								{
									drAccount["balanceCF"] = (decimal)drAccount["balanceCF"] + amount;
									drAccount["balanceCFFC"] = (decimal)drAccount["balanceCFFC"] + fcAmount;
								}

								// The foreign-currency balance and debit total take every posting,
								// with no period split.
								drAccount["balanceFC"] = (decimal)drAccount["balanceFC"] + fcAmount;
								drAccount["debitAmountFC"] = (decimal)drAccount["debitAmountFC"] + fcAmount;
							}
							else
							{
								// A credit lowers the balance and follows the same period split,
								// with the carried part subtracted from balanceCF.
								drAccount["balance"] = (decimal)drAccount["balance"] - amount;
								drAccount["creditAmount"] = (decimal)drAccount["creditAmount"] + amount;
								drAccount["creditPostingsCount"] = (int)drAccount["creditPostingsCount"] + 1;
								if ((DateTime)drPost["docDate"] >= currPeriodStart)
								{
									drAccount["currCreditAmount"] = (decimal)drAccount["currCreditAmount"] + amount;
								}
								else
								{
									drAccount["balanceCF"] = (decimal)drAccount["balanceCF"] - amount;
									drAccount["balanceCFFC"] = (decimal)drAccount["balanceCFFC"] - fcAmount;
								}
								drAccount["balanceFC"] = (decimal)drAccount["balanceFC"] - fcAmount;
								drAccount["creditAmountFC"] = (decimal)drAccount["creditAmountFC"] + fcAmount;
							}

							// Once every account a posting references has been handled (or is -1),
							// the posting is removed so later Select calls scan fewer rows; a
							// posting still needed by a later account stays.
							if (htAccount.Contains((int)drPost["accountFID"]) && htAccount.Contains((int)drPost["vatAccountFID"]) && htAccount.Contains((int)drPost["vatAcquisitionAccountFID"]))
							{
								dtPostingRes.Rows.Remove(drPost);
							}
						}
						// The full totals are saved before debitAmount and creditAmount are
						// replaced with the in-period amounts only.
						drAccount["da"] = (decimal)drAccount["debitAmount"];
						drAccount["ca"] = (decimal)drAccount["creditAmount"];
						drAccount["dafc"] = (decimal)drAccount["debitAmountfc"];
						drAccount["cafc"] = (decimal)drAccount["creditAmountfc"];
						// Example: opening debit 100 plus in-period debits of 30 give da 130 and
						// debitAmount 30.
						drAccount["debitAmount"] = (decimal)drAccount["currDebitAmount"];
						drAccount["creditAmount"] = (decimal)drAccount["currCreditAmount"];
					}
					#endregion
				}
				else
				{
					#region Select BalanceSide
					// Reached only when the range is exactly the fiscal year and no data view
					// applies, so the stored snapshots give all figures without reading postings.
					DataTable dtBalanceRes = null;
					DataTable dtBalanceResPrevFY = null;
					if (drFiscYear != null)
					{
						DBManager.Table = TzTable.BalanceSide;
						DBManager.SelFlt = DBManager.SelFlt.Empty | TzBalanceFilter.AmountCredit | TzBalanceFilter.AmountDebit | TzBalanceFilter.AccountFID | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.AmountDebitFC | TzBalanceFilter.NumCredit | TzBalanceFilter.NumDebit | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount;
						DBManager.FrnFlt = DBManager.FrnFlt.Empty;
						DBManager.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.In, accIDList, true);
						DBManager.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, drFiscYear.PKey.IntValue, true);
						cmdError = DBManager.dbSelect(out dtBalanceRes);
						if (((ushort)cmdError) != 0)
							return cmdError;
					}
					if (drPrevFiscYear != null)
					{
						DBManager.Table = TzTable.BalanceSide;
						DBManager.SelFlt = DBManager.SelFlt.Empty | TzBalanceFilter.AmountCredit | TzBalanceFilter.AmountDebit | TzBalanceFilter.AccountFID | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.AmountDebitFC | TzBalanceFilter.NumCredit | TzBalanceFilter.NumDebit | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount;
						DBManager.FrnFlt = DBManager.FrnFlt.Empty;
						DBManager.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.In, accIDList, true);
						DBManager.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, drPrevFiscYear.PKey.IntValue, true);
						cmdError = DBManager.dbSelect(out dtBalanceResPrevFY);
						if (((ushort)cmdError) != 0)
							return cmdError;
					}
					#endregion
					#region Calculate Eachline of Account from BalanceSide
					// Every account, economic or balance-side, is built from the current and
					// previous year snapshots.
					foreach (DataRow drAccount in dtAccount.Rows)
					{
						drAccount["debitAmount"] = 0;
						drAccount["creditAmount"] = 0;
						drAccount["debitAmountFC"] = 0;
						drAccount["creditAmountFC"] = 0;
						// balanceCF is reset here because it is rebuilt from the starting balance
						// and the previous year below.
						drAccount["balanceCF"] = 0;
						drAccount["balanceCFFC"] = 0;
						// The account type drives both the sign of the opening carry-forward and
						// the side chosen by SetDebitCreditAmount.
						TzAccountTypeEnum accType = (TzAccountTypeEnum)drAccount["accTypeFID"];
						decimal startingBalance = (decimal)drAccount["startingBalance"];
						decimal startingBalanceFC = (decimal)drAccount["startingBalanceFC"];
						// The carry-forward starts from the starting balance, kept as is for
						// active accounts and negated for passive ones, e.g. a passive starting
						// balance of 80 gives -80.
						if (accType == TzAccountTypeEnum.SideActive || accType == TzAccountTypeEnum.SidePassive)
						{
							if (accType == TzAccountTypeEnum.SideActive)
							{
								drAccount["balanceCF"] = startingBalance;
								drAccount["balanceCFFC"] = startingBalanceFC;
							}
							else
							{
								drAccount["balanceCF"] = -startingBalance;
								drAccount["balanceCFFC"] = -startingBalanceFC;
							}
							// The starting balance is then placed on the debit or credit side,
							// using the same rule as in the posting path.
							SetDebitCreditAmount(drAccount, "debitAmount", "creditAmount", "startingBalance");
							SetDebitCreditAmount(drAccount, "debitAmountFC", "creditAmountFC", "startingBalanceFC");
						}

						int postingsCount = 0;
						int debitPostingsCount = 0;
						int creditPostingsCount = 0;
						// The current-year snapshot adds its totals and its result carry-forward
						// to the opening, and sets the period amounts and posting counts.
						if (dtBalanceRes != null)
						{
							DataRow[] drBalanceCurrFY = dtBalanceRes.Select("accountFID = " + drAccount["accountID"].ToString());
							// Example: opening debit 100, amountDebit 500 and resultCFDebitAmount
							// 20 give a debitAmount of 620 before the split below.
							drAccount["debitAmount"] = (decimal)drAccount["debitAmount"] + (decimal)drBalanceCurrFY[0]["amountDebit"] + (decimal)drBalanceCurrFY[0]["resultCFDebitAmount"];
							drAccount["creditAmount"] = (decimal)drAccount["creditAmount"] + (decimal)drBalanceCurrFY[0]["amountCredit"] + (decimal)drBalanceCurrFY[0]["resultCFCreditAmount"];
							drAccount["debitAmountFC"] = (decimal)drAccount["debitAmountFC"] + (decimal)drBalanceCurrFY[0]["amountDebitFC"] + (decimal)drBalanceCurrFY[0]["resultCFDebitAmount"];
							drAccount["creditAmountFC"] = (decimal)drAccount["creditAmountFC"] + (decimal)drBalanceCurrFY[0]["amountCreditFC"] + (decimal)drBalanceCurrFY[0]["resultCFCreditAmount"];
							drAccount["currDebitAmount"] = (decimal)drBalanceCurrFY[0]["amountDebit"];
							drAccount["currCreditAmount"] = (decimal)drBalanceCurrFY[0]["amountCredit"];
							// The total count is the snapshot's debit count plus its credit count.
							postingsCount = (int)drBalanceCurrFY[0]["numDebit"] + (int)drBalanceCurrFY[0]["numCredit"];
							debitPostingsCount = (int)drBalanceCurrFY[0]["numDebit"];
							creditPostingsCount = (int)drBalanceCurrFY[0]["numCredit"];
							if ((int)drAccount["accTypeFID"] == (int)TzAccountTypeEnum.SideActive
								|| (int)drAccount["accTypeFID"] == (int)TzAccountTypeEnum.SidePassive)
							{
								// For balance-side accounts with a previous-year snapshot, the
								// previous year's values are subtracted from the current snapshot
								// to get the period amounts and counts.
								if (dtBalanceResPrevFY != null)
								{
									DataRow[] drBalancePrevFY = dtBalanceResPrevFY.Select("accountFID = " + drAccount["accountID"].ToString());
									postingsCount = postingsCount - (int)drBalancePrevFY[0]["numDebit"] - (int)drBalancePrevFY[0]["numCredit"];
									debitPostingsCount -= (int)drBalancePrevFY[0]["numDebit"];
									creditPostingsCount -= (int)drBalancePrevFY[0]["numCredit"];
									// Example: current amountDebit 500 and previous 200 give
									// currDebitAmount 300; counts are reduced the same way.
									drAccount["currDebitAmount"] = (decimal)drBalanceCurrFY[0]["amountDebit"] - (decimal)drBalancePrevFY[0]["amountDebit"];
									drAccount["currCreditAmount"] = (decimal)drBalanceCurrFY[0]["amountCredit"] - (decimal)drBalancePrevFY[0]["amountCredit"];
									// balanceCF adds the previous year's net (debit minus credit)
									// and the current year's result carry-forward net to the
									// starting balance.
									drAccount["balanceCF"] = (decimal)drAccount["balanceCF"] + (decimal)drBalancePrevFY[0]["amountDebit"] - (decimal)drBalancePrevFY[0]["amountCredit"]
										+ (decimal)drBalanceCurrFY[0]["resultCFDebitAmount"] - (decimal)drBalanceCurrFY[0]["resultCFCreditAmount"];
									drAccount["balanceCFFC"] = (decimal)drAccount["balanceCFFC"] + (decimal)drBalancePrevFY[0]["amountDebitFC"] - (decimal)drBalancePrevFY[0]["amountCreditFC"]
										+ (decimal)drBalanceCurrFY[0]["resultCFDebitAmount"] - (decimal)drBalanceCurrFY[0]["resultCFCreditAmount"];
								}
							}
						}

						// The balance uses the full totals, computed before debitAmount and
						// creditAmount are replaced with the period amounts.
						drAccount["balance"] = (decimal)drAccount["debitAmount"] - (decimal)drAccount["creditAmount"];
						drAccount["balanceFC"] = (decimal)drAccount["debitAmountFC"] - (decimal)drAccount["creditAmountFC"];
						drAccount["da"] = (decimal)drAccount["debitAmount"];
						drAccount["ca"] = (decimal)drAccount["creditAmount"];
						drAccount["dafc"] = (decimal)drAccount["debitAmountfc"];
						drAccount["cafc"] = (decimal)drAccount["creditAmountfc"];
						drAccount["debitAmount"] = (decimal)drAccount["currDebitAmount"];
						drAccount["creditAmount"] = (decimal)drAccount["currCreditAmount"];
						drAccount["postingsCount"] = postingsCount;
						drAccount["debitPostingsCount"] = debitPostingsCount;
						drAccount["creditPostingsCount"] = creditPostingsCount;
					}
					#endregion
				}
			}
			else
			{
				// With no fiscal year, no period figures are computed: each null cell takes its
				// column default when one is set, and the row is then passed to
				// TzStartingBalanceResolver.ApplyTo.
				foreach (DataRow dr in dtAccount.Rows)
				{
					foreach (DataColumn dc in dtAccount.Columns)
					{
						if (Convert.IsDBNull(dr[dc]) && !Convert.IsDBNull(dc.DefaultValue))
							dr[dc] = dc.DefaultValue;
					}
					TzStartingBalanceResolver.ApplyTo(dr);
				}
			}
			// Every path that does not return an error passes the filled table to
			// OnAT.CheckAccountBalance before returning.
			OnAT.CheckAccountBalance(TZ_CI, dtAccount);
			return TzCommandError.None;
		}
		/// <summary>
		/// Writes the absolute starting balance to exactly one of the two columns and leaves the
		/// other as it was, so callers zero both first.
		/// </summary>
		private static void SetDebitCreditAmount(DataRow drAccount, string debitColumn, string creditColumn, string balanceColumn)
		{
			TzAccountTypeEnum accTypeFID = (TzAccountTypeEnum)drAccount["accTypeFID"];
			decimal balance = (decimal)drAccount[balanceColumn];

			// Economic accounts are left untouched.
			if (accTypeFID != TzAccountTypeEnum.SideActive && accTypeFID != TzAccountTypeEnum.SidePassive)
				return;

			// Active with a positive balance or passive with a negative one goes to debit,
			// anything else to credit. Example: active 150 gives debit 150, active -40 gives
			// credit 40, passive -30 gives debit 30, passive 80 gives credit 80, and zero gives
			// credit 0.
			if ((accTypeFID == TzAccountTypeEnum.SideActive && balance > 0) || (accTypeFID == TzAccountTypeEnum.SidePassive && balance < 0))
				drAccount[debitColumn] = Math.Abs(balance);
			else
				drAccount[creditColumn] = Math.Abs(balance);
		}
		#endregion
		#region Get Account and Posting balance (BAL - BEL)
		/// <summary>
		/// Uses the current client with the data view allowed; fixAccountSign decides whether
		/// balances are sign-corrected by account type.
		/// </summary>
		internal static TzCommandError GetAccountsBalancesWithDataView(TzNetClient TZ_CI, bool fixAccountSign, IList accIDList, DateTime dateFrom, DateTime dateUntil, ref DataTable dtAccount)
		{
			return GetAccountsBalances(TZ_CI, TZ_CI.ClientID, fixAccountSign, accIDList, dateFrom, dateUntil, true, ref dtAccount);
		}
		/// <summary>
		/// Same as the overload above with no sign correction.
		/// </summary>
		internal static TzCommandError GetAccountsBalancesWithDataView(TzNetClient TZ_CI, IList accIDList, DateTime dateFrom, DateTime dateUntil, ref DataTable dtAccount)
		{
			return GetAccountsBalances(TZ_CI, TZ_CI.ClientID, false, accIDList, dateFrom, dateUntil, true, ref dtAccount);
		}

		/// <summary>
		/// Lets the caller choose the client, and never applies the current data view.
		/// </summary>
		internal static TzCommandError GetAccountsBalancesNoDataView(TzNetClient TZ_CI, int clientFID, bool fixAccountSign, IList accIDList, DateTime dateFrom, DateTime dateUntil, ref DataTable dtAccount)
		{
			return GetAccountsBalances(TZ_CI, clientFID, fixAccountSign, accIDList, dateFrom, dateUntil, false, ref dtAccount);
		}
		/// <summary>
		/// Looks up the type of each requested account, splits them into balance-side and economic
		/// lists, and runs GetAccountsBalance once for each list.
		/// </summary>
		private static TzCommandError GetAccountsBalances(TzNetClient TZ_CI, int clientFID, bool fixAccountSign, IList accIDList, DateTime dateFrom, DateTime dateUntil, bool defUseDataView, ref DataTable dtAccount)
		{
			// Only the key and type are needed here; the full account data comes from the two
			// GetAccountsBalance calls.
			TzDBManager DBManager = new TzDBManager(TZ_CI) { Table = TzTable.Account };
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzAccountFilter.PKey | TzAccountFilter.AccTypeFID;
			DBManager.Criteria.Add(TzAccountFilter.PKey, TzSQLOperator.In, accIDList, true);
			TzCommandError cmdError;
			TzDataTable dtAcc;
			cmdError = DBManager.dbSelect(out dtAcc);
			if (((ushort)cmdError) != 0)
				return cmdError;

			IList balanceAccounts = new ArrayList();
			IList economicAccounts = new ArrayList();
			// Active and passive accounts are balance-side; every other type counts as economic.
			foreach (TzDataRow drAccount in dtAcc.Rows)
			{
				if (drAccount[TzAccountFilter.AccTypeFID].IntValue == (int)TzAccountTypeEnum.SideActive
					|| drAccount[TzAccountFilter.AccTypeFID].IntValue == (int)TzAccountTypeEnum.SidePassive)
				{
					balanceAccounts.Add(drAccount[TzAccountFilter.PKey].IntValue);
				}
				else
				{
					economicAccounts.Add(drAccount[TzAccountFilter.PKey].IntValue);
				}
			}

			// Balance-side accounts use balance mode, so their postings are summed from the fiscal
			// year start and the period split applies.
			DataTable dtBalances = null;
			cmdError = GetAccountsBalance(TZ_CI, clientFID, balanceAccounts, dateFrom, dateUntil, true, false, defUseDataView, ref dtBalances);
			if (((ushort)cmdError) != 0)
				return cmdError;

			DataTable dtEconomics = null;
			// Economic accounts run in non-balance mode, so their postings are summed from
			// dateFrom only.
			cmdError = GetAccountsBalance(TZ_CI, clientFID, economicAccounts, dateFrom, dateUntil, false, false, defUseDataView, ref dtEconomics);
			if (((ushort)cmdError) != 0)
				return cmdError;

			// Both tables come from the same schema built in GetAccountsBalance, so economic rows
			// import into a copy of the balance table and follow the balance-side rows.
			dtAccount = dtBalances.Copy();
			foreach (DataRow dr in dtEconomics.Rows)
				dtAccount.ImportRow(dr);

			// With sign fixing, active balance-side and ProfitEconomicActive accounts keep
			// debit-minus-credit, and every other type is negated. Example: a passive account with
			// debit 100 and credit 300 turns -200 into 200.
			if (fixAccountSign)
			{
				foreach (DataRow dr in dtAccount.Rows)
				{
					if ((int)dr["accTypeFID"] == (int)TzAccountTypeEnum.SideActive || (int)dr["accTypeFID"] == (int)TzAccountTypeEnum.ProfitEconomicActive)
					{
						dr["balance"] = dr["balance"];
						dr["balanceCF"] = dr["balanceCF"];
						dr["balanceFC"] = dr["balanceFC"];
						dr["balanceCFFC"] = dr["balanceCFFC"];
					}
					else
					{
						dr["balance"] = -(decimal)dr["balance"];
						dr["balanceCF"] = -(decimal)dr["balanceCF"];
						dr["balanceFC"] = -(decimal)dr["balanceFC"];
						dr["balanceCFFC"] = -(decimal)dr["balanceCFFC"];
					}
				}
			}

			return TzCommandError.None;
		}
		#endregion
		#region Cost Center Reporting
		/// <summary>
		/// Returns one row per account with the signed posting total over the selected cost
		/// centers, debits positive and credits negative, in local and foreign currency.
		/// </summary>
		public static TzCommandError GetCostCenterAmount(TzNetClient TZ_CI, IList accountList, string ccCodeFrom,
			string ccCodeUntil, string ccCodes, DateTime dateFrom, DateTime dateUntil, int clientID, ref DataTable dtCCResult)
		{
			TzCommandError cmdError = 0;
			Dictionary<int, DataRow> htCC = new Dictionary<int, DataRow>();
			TzDBManager DBManager = new TzDBManager(TZ_CI);
			// The result table is created before any query, so every early return hands back this
			// schema.
			dtCCResult = new DataTable("CC");
			dtCCResult.Columns.Add("accountFID", typeof(int));
			dtCCResult.Columns.Add("code", typeof(string));
			dtCCResult.Columns.Add("amount", typeof(decimal));
			dtCCResult.Columns.Add("fcAmount", typeof(decimal));
			#region Select CostCenter
			//vengono filtrati i centri di grado principale in base al range dei codici selezionato
			ArrayList ccList = new ArrayList();
			DataTable dtCC = null;
			DBManager.Table = TzTable.CostCenter;
			DBManager.SelFlt = DBManager.SelFlt.All;
			// Only non-leaf, valid cost centers of the client are considered.
			DBManager.Criteria.Add(TzCostCenterFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
			DBManager.Criteria.Add(TzCostCenterFrnFilter.Leaf, TzSQLOperator.Equal, false, true);
			DBManager.Criteria.Add(TzCostCenterFilter.Invalid, TzSQLOperator.Equal, false, true);
			// The code range applies only when no explicit code list is given, and each bound only
			// when it is non-empty (the last argument of Add); the list itself is then applied by
			// TzReportHelper.FilterDataTableByCode.
			if (string.IsNullOrWhiteSpace(ccCodes))
			{
				DBManager.Criteria.Add(TzCostCenterFilter.Code, TzSQLOperator.IsGreaterOrEqual, ccCodeFrom, !string.IsNullOrEmpty(ccCodeFrom));
				DBManager.Criteria.Add(TzCostCenterFilter.Code, TzSQLOperator.IsLessOrEqual, ccCodeUntil, !string.IsNullOrEmpty(ccCodeUntil));
			}
			cmdError = DBManager.dbSelect(out dtCC);
			if (((ushort)cmdError) != 0)
				return cmdError;

			//filtro dei centri di costo in base ai codici indicati
			TzReportHelper.FilterDataTableByCode(ccCodes, dtCC);
			//dizionario per tenere traccia delle corrispondenze tra accountID e codice del conto
			Dictionary<int, string> htCCCodes = new Dictionary<int, string>();
			// ccList holds the keys of the cost centers left after filtering.
			ccList = new ArrayList(SQLTransaction.TableColumnToArray(dtCC, TzCostCenterFilter.PKey));
			//tutti gli account
			DataTable dtAccount = null;
			DBManager.Table = TzTable.Account;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzAccountFilter.PKey;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzAccountFrnFilter.Code;
			// Accounts are limited to the client and, when a list is given, to that list;
			// accountList is then rebuilt from the rows found, so only IDs that exist for this
			// client remain.
			DBManager.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
			if (accountList != null)
			{
				DBManager.Criteria.Add(TzAccountFilter.PKey, TzSQLOperator.In, accountList, true);
			}
			cmdError = DBManager.dbSelect(out dtAccount);
			if (((ushort)cmdError) != 0)
				return cmdError;


			accountList = new ArrayList(SQLTransaction.TableColumnToArray(dtAccount, TzAccountFilter.PKey));
			foreach (DataRow drAcc in dtAccount.Rows)
			{
				// Despite its name, htCCCodes maps an account ID to that account's code.
				htCCCodes.Add((int)drAcc["accountID"], (string)drAcc["code"]);
			}
			#endregion
			// With no accounts or no cost centers, the result keeps its columns but has no rows.
			if (accountList.Count == 0 || ccList.Count == 0)
				return TzCommandError.None;
			//creazione della colonne identificate dagli account
			foreach (int accountID in accountList)
			{
				if (!htCC.ContainsKey(accountID))
				{
					DataRow drAccount = dtCCResult.NewRow();
					dtCCResult.Rows.Add(drAccount);
					drAccount["accountFID"] = accountID;
					drAccount["amount"] = 0;
					drAccount["fcAmount"] = 0;
					htCC.Add(accountID, drAccount);
				}
			}
			#region Select CostCenterMethod
			// Method rows give, for each selected master center, its child centers and the
			// percentage each one receives.
			DataTable dtMethod = null;
			DBManager.Table = TzTable.CostCenterMethod;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzCostCenterMethodFilter.CCMasterFID | TzCostCenterMethodFilter.CCChildFID | TzCostCenterMethodFilter.Percentage;
			DBManager.Criteria.Add(TzCostCenterMethodFilter.CCMasterFID, TzSQLOperator.In, ccList, true);
			cmdError = DBManager.dbSelect(out dtMethod);
			if (((ushort)cmdError) != 0)
				return cmdError;

			// mixedCCs lists each master center that has at least one method row, once.
			ArrayList mixedCCs = new ArrayList();
			foreach (DataRow drM in dtMethod.Rows)
			{
				if (!mixedCCs.Contains((int)drM["costCenterMasterFID"]))
				{
					mixedCCs.Add((int)drM["costCenterMasterFID"]);
				}
			}
			#endregion
			#region Select Posting
			// Posting: tabella movimenti che fanno la differenza tra il saldo di apertura e i singoli bilanci per data
			DataTable dtPostingRes = null;
			// Postings are limited to the date range, the remaining accounts, the selected or
			// mixed cost centers, and non-VAT postings.
			DBManager.Table = TzTable.Posting;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzPostingFilter.IsDebit | TzPostingFilter.Amount | TzPostingFilter.FCAmount | TzPostingFilter.AccountFID | TzPostingFilter.CostCenterFID;
			DBManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.IsGreaterOrEqual, dateFrom, true);
			DBManager.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.IsLessOrEqual, dateUntil, true);
			DBManager.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.In, accountList, true);
			if (mixedCCs.Count > 0)
			{
				DBManager.Criteria.BeginGroup();
				DBManager.Criteria.Add(TzPostingFilter.CostCenterFID, TzSQLOperator.In, ccList, true);
				DBManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				DBManager.Criteria.Add(TzPostingFilter.CostCenterFID, TzSQLOperator.In, mixedCCs, true);
				DBManager.Criteria.EndGroup();
			}
			else
			{
				DBManager.Criteria.Add(TzPostingFilter.CostCenterFID, TzSQLOperator.In, ccList, true);
			}
			DBManager.Criteria.Add(TzPostingFrnFilter.IsVAT, TzSQLOperator.Equal, (object)false, true);
			cmdError = DBManager.dbSelect(out dtPostingRes);
			if (((ushort)cmdError) != 0)
				return cmdError;
			#endregion
			//ciclo GLOBALE di tutti i conti:
			foreach (int accountID in accountList)
			{
				//SymbolTable dove vengono tenuti i valori dei centri di costo per ogni account, la chiave deve essere il centro di costo 
				//non master perchè se no non si riescono a fare delle somme successive per gli account.
				Dictionary<int, Tuple<decimal, decimal>> symTable = new Dictionary<int, Tuple<decimal, decimal>>();
				//choiceRow: ciclo su tutti i centri di costo riferiti all'account corrente
				foreach (DataRow drPos in dtPostingRes.Select("accountFID = " + accountID.ToString()))
				{
					// Credits are negated so the sum gives a net figure; e.g. a credit of 50
					// counts as -50.
					int ccFID = (int)drPos["costCenterFID"];
					decimal amount = (bool)drPos["isDebit"] ? (decimal)drPos["amount"] : -(decimal)drPos["amount"];
					decimal fcAmount = (bool)drPos["isDebit"] ? (decimal)drPos["fcAmount"] : -(decimal)drPos["fcAmount"];

					// A posting on a selected center adds its signed amounts straight to that
					// center's entry.
					if (ccList.Contains(ccFID))
					{
						if (!symTable.ContainsKey(ccFID))
						{
							symTable.Add(ccFID, new Tuple<decimal,decimal>(0, 0));
						}
						symTable[ccFID] = new Tuple<decimal, decimal>(symTable[ccFID].Item1 + amount, symTable[ccFID].Item2 + fcAmount);
					}
					else
					{
						// Otherwise each method row naming the posting's center as master gives
						// its child percentage × amount / 100; e.g. 30 percent of -200 adds -60 to
						// that child.
						foreach (DataRow drMet in dtMethod.Rows)
						{
							if ((int)drMet["costCenterMasterFID"] == ccFID)
							{
								if (!symTable.ContainsKey((int)drMet["costCenterChildFID"]))
								{
									symTable.Add((int)drMet["costCenterChildFID"], new Tuple<decimal, decimal>(0, 0));
								}
								symTable[(int)drMet["costCenterChildFID"]] = new Tuple<decimal, decimal>(symTable[(int)drMet["costCenterChildFID"]].Item1 + (decimal)drMet["percentage"] * amount / 100,
									symTable[(int)drMet["costCenterChildFID"]].Item2 + (decimal)drMet["percentage"] * fcAmount / 100);
							}
						}
					}
				}

				//ciclo per tutti i centri di costo, se l'account è omogeneo l'entry corrispondente nella symTable non c'è
				//quindi il centro di costo viene printato singolarmente altrimente viene printato con il valore di tutti i centri
				//di costo al suo interno con il rispettivo valore, l'account è sempre omogeneo prendere lo stesso del centro principale.
				htCC[accountID]["code"] = htCCCodes[accountID];
				// The account total is the sum over all its center entries, so the per-center
				// split stays inside this loop and is not returned.
				foreach (Tuple<decimal, decimal> amounts in symTable.Values)
				{
					htCC[accountID]["amount"] = (decimal)htCC[accountID]["amount"] + amounts.Item1;
					htCC[accountID]["fcAmount"] = (decimal)htCC[accountID]["fcAmount"] + amounts.Item2;
				}
			}
			return TzCommandError.None;
		}

		/// <summary>
		/// Same shape as GetCostCenterAmount, but it sums budget period amounts without sign or
		/// foreign currency, and selects cost centers only by code range, with no leaf, validity or
		/// code-list filter.
		/// </summary>
		public static TzCommandError GetCostCenterBudget(TzNetClient TZ_CI, IList accountList, string ccCodeFrom,
			string ccCodeUntil, int budgetFID, DateTime dateFrom, DateTime dateUntil, int clientID, ref DataTable dtCCResult)
		{
			TzCommandError cmdError = 0;
			Dictionary<int, DataRow> htCC = new Dictionary<int, DataRow>();
			TzDBManager DBManager = new TzDBManager(TZ_CI);
			// The result table exists before any query, so early returns hand back an empty table
			// with this schema.
			dtCCResult = new DataTable("CC");
			dtCCResult.Columns.Add("accountFID", typeof(int));
			dtCCResult.Columns.Add("code", typeof(string));
			dtCCResult.Columns.Add("amount", typeof(decimal));
			#region Select CostCenter
			ArrayList pKeyCC = new ArrayList();
			DataTable dtCC = null;
			DBManager.Table = TzTable.CostCenter;
			DBManager.SelFlt = DBManager.SelFlt.All;
			DBManager.Criteria.Add(TzCostCenterFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
			// Each code bound is applied only when it is non-empty.
			DBManager.Criteria.Add(TzCostCenterFilter.Code, TzSQLOperator.IsGreaterOrEqual, ccCodeFrom, !string.IsNullOrEmpty(ccCodeFrom));
			DBManager.Criteria.Add(TzCostCenterFilter.Code, TzSQLOperator.IsLessOrEqual, ccCodeUntil, !string.IsNullOrEmpty(ccCodeUntil));
			cmdError = DBManager.dbSelect(out dtCC);
			if (((ushort)cmdError) != 0)
				return cmdError;
			//dizionario per tenere traccia delle corrispondenze tra accountID e codice del conto
			Dictionary<int, string> htCCCodes = new Dictionary<int, string>();

			// pKeyCC plays the role of ccList in GetCostCenterAmount.
			pKeyCC = new ArrayList(SQLTransaction.TableColumnToArray(dtCC, TzCostCenterFilter.PKey));

			DataTable dtAccount = null;
			DBManager.Table = TzTable.Account;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzAccountFilter.PKey;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzAccountFrnFilter.Code;
			DBManager.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
			if (accountList != null)
			{
				DBManager.Criteria.Add(TzAccountFilter.PKey, TzSQLOperator.In, accountList, true);
			}
			cmdError = DBManager.dbSelect(out dtAccount);
			if (((ushort)cmdError) != 0)
				return cmdError;


			// accountList is rebuilt from the accounts found, and htCCCodes maps each one to its
			// code.
			accountList = new ArrayList(SQLTransaction.TableColumnToArray(dtAccount, TzAccountFilter.PKey));
			foreach (DataRow drAcc in dtAccount.Rows)
			{
				htCCCodes.Add((int)drAcc["accountID"], (string)drAcc["code"]);
			}
			#endregion
			#region Get Budget ID

			// -1 asks for the client's budget whose date range covers the whole requested range.
			if (budgetFID == -1)
			{
				DBManager.Table = TzTable.Budget;
				DBManager.SelFlt = DBManager.SelFlt.Empty | TzBudgetFilter.PKey;
				DBManager.Criteria.Add(TzBudgetFrnFilter.ClientFID, TzSQLOperator.Equal, clientID, true);
				DBManager.Criteria.Add(TzBudgetFrnFilter.DateFrom, TzSQLOperator.IsLessOrEqual, dateFrom, true);
				DBManager.Criteria.Add(TzBudgetFrnFilter.DateUntil, TzSQLOperator.IsGreaterOrEqual, dateUntil, true);
				TzDataTable dtBudgetHeader;
				cmdError = DBManager.dbSelect(out dtBudgetHeader);
				if (((ushort)cmdError) != 0)
					return cmdError;

				if (dtBudgetHeader.Rows.Count > 0)
				{
					// No order is set on this query, so when several budgets match, the first row
					// returned is used.
					budgetFID = dtBudgetHeader.Rows[0].ID;
				}
			}
			// With no accounts, no cost centers, or no budget found, the result keeps its columns
			// but has no rows.
			if (accountList.Count == 0 || pKeyCC.Count == 0 || budgetFID == -1)
				return TzCommandError.None;
			#endregion
			//region: creazione della colonne identificate dagli account
			foreach (int accountID in accountList)
			{
				// Every account gets a zero row first, so accounts without budget rows still
				// appear.
				if (!htCC.ContainsKey(accountID))
				{
					DataRow drAccount = dtCCResult.NewRow();
					dtCCResult.Rows.Add(drAccount);
					drAccount["accountFID"] = accountID;
					drAccount["amount"] = 0;
					htCC.Add(accountID, drAccount);
				}
			}

			#region Select CostCenterMethod
			DataTable dtMethod = null;
			DBManager.Table = TzTable.CostCenterMethod;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzCostCenterMethodFilter.CCMasterFID | TzCostCenterMethodFilter.CCChildFID | TzCostCenterMethodFilter.Percentage;
			DBManager.Criteria.Add(TzCostCenterMethodFilter.CCMasterFID, TzSQLOperator.In, pKeyCC, true);
			cmdError = DBManager.dbSelect(out dtMethod);
			if (((ushort)cmdError) != 0)
				return cmdError;

			// mixedCCs lists each master center that has distribution rows, once.
			ArrayList mixedCCs = new ArrayList();
			foreach (DataRow drM in dtMethod.Rows)
			{
				if (!mixedCCs.Contains((int)drM["costCenterMasterFID"]))
				{
					mixedCCs.Add((int)drM["costCenterMasterFID"]);
				}
			}
			#endregion
			#region Select Budget
			DataTable dtBudget = null;
			// Budget period rows are limited to the chosen budget, the date range, the accounts
			// and the selected or mixed cost centers.
			DBManager.Table = TzTable.BudgetPeriod;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzBudgetPeriodFilter.Amount | TzBudgetPeriodFilter.CostCenterFID | TzBudgetPeriodFilter.AccountFID | TzBudgetPeriodFilter.Date;
			DBManager.Criteria.Add(TzBudgetPeriodFilter.BudgetFID, TzSQLOperator.Equal, budgetFID, true);
			DBManager.Criteria.Add(TzBudgetPeriodFilter.Date, TzSQLOperator.IsGreaterOrEqual, dateFrom, true);
			DBManager.Criteria.Add(TzBudgetPeriodFilter.Date, TzSQLOperator.IsLessOrEqual, dateUntil, true);
			DBManager.Criteria.Add(TzBudgetPeriodFilter.AccountFID, TzSQLOperator.In, accountList, true);
			if (mixedCCs.Count > 0)
			{
				DBManager.Criteria.BeginGroup();
				DBManager.Criteria.Add(TzBudgetPeriodFilter.CostCenterFID, TzSQLOperator.In, pKeyCC, true);
				DBManager.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				DBManager.Criteria.Add(TzBudgetPeriodFilter.CostCenterFID, TzSQLOperator.In, mixedCCs, true);
				DBManager.Criteria.EndGroup();
			}
			else
			{
				DBManager.Criteria.Add(TzBudgetPeriodFilter.CostCenterFID, TzSQLOperator.In, pKeyCC, true);
			}
			// All matching budget rows are loaded once and then split per account in memory.
			cmdError = DBManager.dbSelect(out dtBudget);
			if (((ushort)cmdError) != 0)
				return cmdError;
			#endregion
			//ciclo GLOBALE di tutti i conti:
			foreach (int accountID in accountList)
			{
				//SymbolTable dove vengono tenuti i valori dei centri di costo per ogni account, la chiave deve essere il centro di costo
				//non master perchè se no non si riescono a fare delle somme successive per gli account.
				Hashtable symTable = new Hashtable();
				//selezione del budget del conto corrente
				foreach (DataRow drBud in dtBudget.Select("accountFID = " + accountID.ToString()))
				{
					// Budget amounts are added as stored, without any debit or credit sign.
					int ccFID = (int)drBud["costCenterFID"];
					decimal amount = (decimal)drBud["amount"]; ;

					// A budget row on a selected center adds directly; otherwise its amount is
					// spread to the children by percentage, e.g. 40 percent of 500 adds 200.
					if (pKeyCC.Contains(ccFID))
					{
						if (!symTable.Contains(ccFID))
						{
							symTable.Add(ccFID, (decimal)0);
						}
						symTable[ccFID] = (decimal)symTable[ccFID] + amount;
					}
					else
					{
						// Every method row whose master is this center receives its share, so
						// percentages summing to less than 100 leave the rest uncounted.
						foreach (DataRow drMet in dtMethod.Rows)
						{
							if ((int)drMet["costCenterMasterFID"] == ccFID)
							{
								if (!symTable.Contains((int)drMet["costCenterChildFID"]))
								{
									symTable.Add((int)drMet["costCenterChildFID"], (decimal)0);
								}
								// Values are stored as boxed decimals in the Hashtable, so each
								// read needs a cast back to decimal.
								symTable[(int)drMet["costCenterChildFID"]] = (decimal)symTable[(int)drMet["costCenterChildFID"]] +
																			 ((decimal)drMet["percentage"] * amount / 100);
							}
						}
					}
				}

				htCC[accountID]["code"] = htCCCodes[accountID];
				// The account amount is the sum of all center entries collected for that account.
				foreach (decimal amounts in symTable.Values)
				{
					htCC[accountID]["amount"] = (decimal)htCC[accountID]["amount"] + amounts;
				}
			}
			// Reaching here always returns None; only the queries above can return an error.
			return TzCommandError.None;
		}
		#endregion
	}
}
