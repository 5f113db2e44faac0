/*
 * Builds an account statement: one opening-balance row per selected account, followed by its
 * postings with a running balance, appended to the caller's table. Fiscal years are read first to
 * find the year that supplies opening balances and any year-end resets inside the range. Accounts,
 * postings and, when no cost center is given, bulk balance rows are then loaded through one reused
 * DBM query object, whose table, filters and criteria are set anew before each dbSelect. Postings
 * are bucketed per account, and each account is written in order: opening row, period resets, then
 * postings one by one or grouped per month.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlTypes;

using JalraRex.SqlQueries;
using JalraRex.Utils;

using IxtaVik;
using IxtaVik.DataModel;

namespace JalraRex
{
	internal partial class OnAT : SQLTransaction
	{
		internal static TzCommandError GetStatement(TzNetClient TZ_CI, int topValue, IList accIDlist, int costCenterFID, DateTime dateFrom, DateTime dateUntil, DataTable dtSettings, bool useDVManager, bool includeCCPostings, bool onlyConfirmed, List<int> includeIfEmptyList, ref DataTable dtRetPostings, bool returnErrorIfEmpty = true)
		{
			// Result code
			TzCommandError resCmd = TzCommandError.NoError;

			// Check accounts
			if (returnErrorIfEmpty && accIDlist.Count <= 0)
				return TzCommandError.NoAccounts;

			// Account postings
			TzDataTable dtRetDBTab_Postings = null;

			// DBManager
			TzDBManager DBM = new TzDBManager(TZ_CI, false);

			// A cost-center filter only makes sense if cost-center allocation postings (type 8)
			// are fetched, so it overrides the caller's choice.
			if (costCenterFID != -1)
				includeCCPostings = true;

			TzDataRow drFiscalYear_Previous = null;
			TzDataRow drFiscalYear_Yearend = null;
			TzDataTable dtRetDBTab_Yearends = null;

			//haal het boekjaar op: Historie + Reserves
			DBM.Table = TzTable.FiscalYears;
			// Fiscal years are ordered by DateUntil; the loop below relies on this order to find
			// the last year that ends before dateFrom.
			DBM.SelFlt = DBM.SelFlt.Empty | TzFiscalYearFilter.ID | TzFiscalYearFilter.DateUntil | TzFiscalYearFilter.PeriodUntil | TzFiscalYearFilter.YearReserves;
			DBM.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
			DBM.Order.Add(TzFiscalYearFilter.DateUntil);																																		// Boekjaar
			resCmd = DBM.dbSelect(out dtRetDBTab_Yearends);
			if (resCmd != TzCommandError.NoError)
				return resCmd;

			bool forceYearendItem = false;
			// Ends with Previous as the last year whose DateUntil and PeriodUntil both precede
			// dateFrom, and Yearend as the first year that does not. For years A, B, C with
			// dateFrom inside B, Previous is A and Yearend is B. If every year precedes dateFrom,
			// the loop never breaks, so Yearend and Previous are both the last row.
			foreach (TzDataRow drYearend in dtRetDBTab_Yearends.Rows)
			{
				drFiscalYear_Yearend = drYearend;

				if (drYearend[TzFiscalYearFilter.DateUntil].DateValue < dateFrom.Date && drYearend[TzFiscalYearFilter.PeriodUntil].DateValue < dateFrom.Date)
				{
					drFiscalYear_Previous = drYearend;
					continue;
				}

				break;
			}
			// True when no earlier year exists, or when Yearend and Previous are the same row. In
			// that case the opening balance is the plain starting balance and no balance rows are
			// used.
			forceYearendItem = (drFiscalYear_Previous == null ||
				                  drFiscalYear_Yearend.ID == drFiscalYear_Previous.ID);

			if (drFiscalYear_Previous == null)
			{
				forceYearendItem = true;
				// With no earlier year, the first year by DateUntil stands in as the source for
				// the balance query further down.
				drFiscalYear_Previous = dtRetDBTab_Yearends.Rows[0];
			}

			//het hele jaar niet meer van tel.
			List<TzDataRow> lstResetBalancesYearend =
				dtRetDBTab_Yearends.Rows
				                   .Where(
				                          dr => dr[TzFiscalYearFilter.DateUntil].DateValue > dateFrom.Date && dr[TzFiscalYearFilter.DateUntil].DateValue <= dateUntil.Date &&
				                                dr[TzFiscalYearFilter.YearReserves].IntValue != -1)
				                   .ToList();

			// Tekst
			string CFstring = TZ_CI.LocalizeString(balanceCFstringID);
			string postingsstring = TZ_CI.LocalizeString(postingsStringID);

			// Accounts
			TzDataTable dtRetDBTab_Accounts = null;

			// Accounts
			DBM.Table = TzTable.Accounts;
			DBM.SelFlt = DBM.SelFlt.Empty | TzAccountFilter.ID | TzAccountFilter.AccountTypeFID | TzAccountFilter.CollectionFID
											 | TzAccountFilter.Code | TzAccountFilter.Name | TzAccountFilter.Name2;
			DBM.FrnFlt = DBM.FrnFlt.Empty |
				TzAccountFrnFilter.Code | TzAccountFrnFilter.CurrencyFID | TzAccountFrnFilter.StartingBalance | TzAccountFrnFilter.StartingBalanceFC |
				TzAccountFrnFilter.DefaultVatCodeFID | TzAccountFrnFilter.DefaultVatAcquisitoinCodeFID | TzAccountFrnFilter.IsAnalysisAccount;
			DBM.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
			// An empty list becomes an ID of -1 so the query matches nothing rather than every
			// account.
			if (accIDlist.Count > 0)
				DBM.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.InSet, accIDlist, true);// accIDList
			else
				DBM.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.EqualTo, -1, true);
			DBM.SetParam(TzFieldParam.FiscalYearFID, TZ_CI.FiscalYearID);																 // FiscalYearFID
			DBM.Order.Add(TzAccountFrnFilter.Code);																					 // Code
			resCmd = DBM.dbSelect(out dtRetDBTab_Accounts);
			if (resCmd != TzCommandError.NoError)
				return resCmd;

			bool foundPrivileged = false;
			// Analysis accounts are removed when the user lacks account view access; i-- keeps the
			// loop on the row that shifts into the removed index.
			for (int i = 0; i < dtRetDBTab_Accounts.Rows.Count; i++)
			{
				if (dtRetDBTab_Accounts.Rows[i][TzAccountFrnFilter.IsAnalysisAccount].BooleanValue == true &&
					 TZ_CI.Access(TzAccessArea.ACCOUNT, TzAccessMethod.View) == false)
				{
					foundPrivileged = true;
					dtRetDBTab_Accounts.Rows.RemoveAt(i);
					i--;
				}
			}

			// Reported only when privileges emptied the list; an account list that was empty from
			// the start falls through to the NoAccounts check further down.
			if (foundPrivileged == true && dtRetDBTab_Accounts.Rows.Count == 0)
			{
				return TzCommandError.InsufficientPreviliges;
			}

			// Defaults
			DataTable dtDefaults = null;
			DBM.Table = TzTable.DatabaseDefaults;
			DBM.SelFlt = DBM.SelFlt.Empty | TzIsDefaultFilter.DefCurrencyFID;
			DBM.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);
			resCmd = DBM.dbSelect(out dtDefaults);
			if (resCmd != TzCommandError.NoError)
				return resCmd;
			// Only the first defaults row is read. Comparing an account's currency with this value
			// decides whether its foreign-currency balance simply mirrors the base balance.
			int defCurrencyFID = (int)dtDefaults.Rows[0]["defCurrencyFID"];

			// Gekozen datums
			DateTime chosenDateMin = drFiscalYear_Yearend[TzFiscalYearFilter.DateUntil].DateValue;
			DateTime chosenDateMax = drFiscalYear_Yearend[TzFiscalYearFilter.PeriodUntil].DateValue;

			// Settings
			bool newPagePer_Account = false;
			bool includeEmpty = true;
			bool suppressDetail = false;
			bool suppressInvisible = false;
			int coaTreeViewFID = -1;
			if (dtSettings != null)
			{
				// Only the first settings row is read, and all five columns must be present when a
				// settings table is passed.
				newPagePer_Account = (bool)dtSettings.Rows[0]["newPagePerAccount"];
				includeEmpty = (bool)dtSettings.Rows[0]["includeEmpty"];
				suppressDetail = (bool)dtSettings.Rows[0]["suppressDetail"];
				suppressInvisible = (bool)dtSettings.Rows[0]["suppressInvisible"];
				//overrides printing labels.
				coaTreeViewFID = (int)dtSettings.Rows[0]["coaFID"];
			}

			// Aantal in te vullen records
			int count = dtRetDBTab_Accounts.Rows.Count;
			// Checked after privilege filtering, so a list that only held hidden analysis accounts
			// also counts as empty.
			if (returnErrorIfEmpty && count == 0)
				return TzCommandError.NoAccounts;

			// De criteria per blok zetten
			PrepareDBM(ref DBM, topValue);

			// Postings
			TzFilter fltPostings = TzFilter.EmptyFilter | DBM.SelFlt | DBM.FrnFlt;
			// A posting qualifies if any selected account is its account, contra account or VAT
			// account. -2 forces an empty result when no IDs were given.
			DBM.Criteria.BeginGroup();
			if (accIDlist.Count > 0)
				DBM.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.InSet, accIDlist, true);// accIDList
			else// Forceer lege rapportage
				DBM.Criteria.Add(TzPostingFilter.AccountFID, TzSQLOperator.EqualTo, -2, true);
			DBM.Criteria.GroupOperator(TzSQLGroupOperator.Or);
			if (accIDlist.Count > 0)
				DBM.Criteria.Add(TzPostingFilter.ContraAccountFID, TzSQLOperator.InSet, accIDlist, true);// accIDList
			else// Forceer lege rapportage
				DBM.Criteria.Add(TzPostingFilter.ContraAccountFID, TzSQLOperator.EqualTo, -2, true);
			DBM.Criteria.GroupOperator(TzSQLGroupOperator.Or);
			if (accIDlist.Count > 0)
				DBM.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.InSet, accIDlist, true);// accIDList
			else// Forceer lege rapportage
				DBM.Criteria.Add(TzPostingFilter.VatAccountFID, TzSQLOperator.EqualTo, -2, true);
			DBM.Criteria.EndGroup();

			DBM.Criteria.GroupOperator(TzSQLGroupOperator.And);
			// Both date bounds are inclusive on DocDate.
			DBM.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.GreaterThanOrEqualTo, dateFrom, true);// DateFrom
			DBM.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.LessThanOrEqualTo, dateUntil, true);// DateUntil
			// Keeps non-automatic postings, automatic invisible postings dated exactly on dateFrom
			// or dateUntil, and automatic visible postings whose ValueDate lies outside the
			// requested range.
			if (suppressInvisible)
			{
				DBM.Criteria.BeginGroup();
				DBM.Criteria.Add(TzPostingFilter.IsAutomaticEntry, TzSQLOperator.EqualTo, false, true);// Niet automatisch aangemaakt
				DBM.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				DBM.Criteria.BeginGroup();
				DBM.Criteria.Add(TzPostingFilter.IsAutomaticEntry, TzSQLOperator.EqualTo, true, true);// Automatisch aangemaakt
				DBM.Criteria.GroupOperator(TzSQLGroupOperator.And);
				DBM.Criteria.Add(TzPostingFrnFilter.IsVisible, TzSQLOperator.EqualTo, false, true);
				DBM.Criteria.GroupOperator(TzSQLGroupOperator.And);
				DBM.Criteria.BeginGroup();
				DBM.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.EqualTo, dateUntil, true);// DateUntil
				DBM.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				DBM.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.EqualTo, dateFrom, true);// DateFrom
				DBM.Criteria.EndGroup();
				DBM.Criteria.EndGroup();
				DBM.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				DBM.Criteria.BeginGroup();
				DBM.Criteria.Add(TzPostingFilter.IsAutomaticEntry, TzSQLOperator.EqualTo, true, true);// Automatisch aangemaakt
				DBM.Criteria.GroupOperator(TzSQLGroupOperator.And);
				DBM.Criteria.Add(TzPostingFrnFilter.IsVisible, TzSQLOperator.EqualTo, true, true);
				DBM.Criteria.BeginGroup();
				DBM.Criteria.Add(TzPostingFrnFilter.ValueDate, TzSQLOperator.GreaterThan, dateUntil, true);// DateUntil
				DBM.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				DBM.Criteria.Add(TzPostingFrnFilter.ValueDate, TzSQLOperator.LessThan, dateFrom, true);// DateFrom
				DBM.Criteria.EndGroup();
				DBM.Criteria.EndGroup();
				DBM.Criteria.EndGroup();
			}
			DBM.Criteria.GroupOperator(TzSQLGroupOperator.And);
			if (includeCCPostings == false)
				DBM.Criteria.Add(TzPostingFilter.PostingTypeFID, TzSQLOperator.NotEqualTo, 8, true);// 8=indeling KS
			if (costCenterFID != -1)
				DBM.Criteria.Add(TzPostingFilter.CostCenterFID, TzSQLOperator.EqualTo, costCenterFID, true);// Kostenplaats

			// Date, entry, ID order matters: running balances, the reset timing checks and the
			// month grouping below all assume postings arrive in chronological order.
			DBM.Order.Add(TzPostingFrnFilter.DocDate);
			DBM.Order.Add(TzPostingFrnFilter.Entry);
			DBM.Order.Add(TzPostingFilter.ID);

			TzDBDataViewManager dvm = null;
			// With the data-view manager, the confirmed and split criteria come from its own
			// settings instead of the onlyConfirmed flag.
			if (useDVManager)
			{
				resCmd = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.OnAT, ref dvm);
				if (resCmd != TzCommandError.NoError)
					return resCmd;

				dvm.FillDBManagerCriteria(DBM);
			}
			else																							     // if we are using DVM, criteria will be added by filling up DBM.
			{
				if (onlyConfirmed)
				{
					DBM.Criteria.Add(TzPostingFrnFilter.IsConfirmed, TzSQLOperator.EqualTo, true, true);
				}
				DBM.Criteria.Add(TzPostingFrnFilter.IsSplit, TzSQLOperator.EqualTo, false, true);
			}
			resCmd = DBM.dbSelect(out dtRetDBTab_Postings);
			if (resCmd != TzCommandError.NoError)
				return resCmd;

			fltPostings |= TzFilter.EmptyFilter | TzPostingFrnFilter.DocNo | TzPostingFrnFilter.DocID | TzPostingFrnFilter.CodeName |
						   TzPostingFrnFilter.AccountFID | TzPostingFrnFilter.AccountCode | TzPostingFrnFilter.AccountName |
						   TzPostingFrnFilter.ContraAccountFID | TzPostingFrnFilter.ContraAccountCode | TzPostingFrnFilter.ContraAccountName |
						   TzPostingFrnFilter.Vat | TzPostingFrnFilter.VatAmount | TzPostingFrnFilter.VatFcAmount |
						   TzPostingFrnFilter.Explanation | TzPostingFrnFilter.Remark;

			// A null table gets a new schema that includes IsCFPosting. A table passed in is
			// appended to as is, so repeated calls can collect several statements in one table.
			if (dtRetPostings == null)
			{
				fltPostings |= TzFilter.EmptyFilter | TzPostingFrnFilter.IsCFPosting;
				TzDataRow drSchema = new TzDataRow(TzTable.Postings);
				dtRetPostings = drSchema.CreateTableSchema(fltPostings);
			}

			//overrides printing labels.
			DataTable dtCOAOverrides = null;
			// When a chart-of-accounts view is set in the settings, its code and names replace the
			// account's own labels on the printed rows.
			if (coaTreeViewFID != -1)
			{
				DBM.Table = TzTable.COATreeView;
				DBM.SelFlt = DBM.SelFlt.Empty | TzCOATreeViewFilter.AccountFID | TzCOATreeViewFilter.Code | TzCOATreeViewFilter.Name | TzCOATreeViewFilter.Name2;
				DBM.Criteria.Add(TzCOATreeViewFilter.COAFID, TzSQLOperator.EqualTo, coaTreeViewFID, true);
				resCmd = DBM.dbSelect(out dtCOAOverrides);
				if (resCmd != TzCommandError.NoError)
					return resCmd;
			}

			//store all postings by account#
			Dictionary<int, List<TzDataRow>> dictPostings = new Dictionary<int, List<TzDataRow>>(count);
			// Every kept account gets a bucket first, so the lookup in the report loop never
			// misses, even for accounts without postings.
			for (int i = 0; i < count; i++)
			{
				int accountFID = dtRetDBTab_Accounts.Rows[i]["accountID"].IntValue;
				dictPostings.Add(accountFID, new List<TzDataRow>());
			}
			// A posting is listed under its account, and also under its contra and VAT accounts
			// when those are selected and differ from the account. For example, account 10, contra
			// 20 and VAT 30, all selected, puts the posting in three buckets.
			for (int i = 0; i < dtRetDBTab_Postings.Rows.Count; i++)
			{
				TzDataRow posting = dtRetDBTab_Postings.Rows[i];
				int accountID = posting[TzPostingFilter.AccountFID].IntValue;
				int contraAccountFID = posting[TzPostingFilter.ContraAccountFID].IntValue;
				int vatAccountFID = posting[TzPostingFilter.VatAccountFID].IntValue;

				if (dictPostings.ContainsKey(accountID))
				{
					dictPostings[accountID].Add(posting);
				}
				if (contraAccountFID != -1 && contraAccountFID != accountID && dictPostings.ContainsKey(contraAccountFID))
				{
					dictPostings[contraAccountFID].Add(posting);
				}
				if (vatAccountFID != -1 && vatAccountFID != accountID && dictPostings.ContainsKey(vatAccountFID))
				{
					dictPostings[vatAccountFID].Add(posting);
				}
			}

			//Store all balances
			DataTable dtRetDBTab_Balances = null;																							// Totalen ophalen
			Dictionary<int, DataRow> balances = new Dictionary<int, DataRow>();
			DataTable dtRetDBTab_YearendBalances = null;
			Dictionary<int, DataRow> balancesYearend = new Dictionary<int, DataRow>();

			TzDataTable dtRetDBTab_ResetBalances = null;
			Dictionary<int, List<TzDataRow>> balancesReset = new Dictionary<int, List<TzDataRow>>();

			//Haal alle CF in 1 stap, en bouw een hash per account.
			if (costCenterFID == -1)
			{																											  //kostenplaatsspecifieke saldo's worden bijgebracht door SelectAccountsBalanceByDate, die vroegtijdig in de loops wordt aangeroepen. BugFix 4792
				DBM.Table = TzTable.Balance;
				DBM.SelFlt = DBM.SelFlt.Empty | TzBalanceFilter.AmountDebit | TzBalanceFilter.AmountCredit | TzBalanceFilter.AmountDebitFC
												 | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.AccountFID;
				if (accIDlist.Count > 0)
					DBM.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.InSet, accIDlist, true);// accIDList
				else
					DBM.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.EqualTo, -1, true);
				DBM.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.EqualTo, drFiscalYear_Previous.ID, true);// Boekjaar
				resCmd = DBM.dbSelect(out dtRetDBTab_Balances);
				if (resCmd != TzCommandError.NoError)
					return resCmd;

				// Dictionary.Add throws on a repeated accountFID, so one balance row per account
				// is expected.
				foreach (DataRow balance in dtRetDBTab_Balances.Rows)
				{
					balances.Add((int)balance["accountFID"], balance);
				}

				//Historie
				DBM.Table = TzTable.Balance;
				DBM.SelFlt = DBM.SelFlt.Empty | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount | TzBalanceFilter.AccountFID;
				if (accIDlist.Count > 0)
					DBM.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.InSet, accIDlist, true);// accIDList
				else
					DBM.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.EqualTo, -1, true);
				// Result carry-forward amounts are read only for account types 1 and 2, for the
				// current fiscal year.
				DBM.Criteria.Add(TzBalanceFrnFilter.AccountTypeFID, TzSQLOperator.InSet, new int[] { 1, 2 }, true);
				DBM.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID, true);
				resCmd = DBM.dbSelect(out dtRetDBTab_YearendBalances);
				if (resCmd != TzCommandError.NoError)
					return resCmd;

				foreach (DataRow balance in dtRetDBTab_YearendBalances.Rows)
				{
					balancesYearend.Add((int)balance["accountFID"], balance);
				}

				if (lstResetBalancesYearend.Count > 0)
				{
					DBM.Table = TzTable.Balance;
					DBM.SelFlt = DBM.SelFlt.Empty | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount | TzBalanceFilter.AccountFID
													 | TzBalanceFilter.FiscalYearFID;
					DBM.FrnFlt |= TzBalanceFrnFilter.DateFrom;
					DBM.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.InSet, lstResetBalancesYearend.Select(dr => dr[TzFiscalYearFilter.YearReserves].IntValue).ToArray(), true);
					DBM.Criteria.Add(TzBalanceFrnFilter.AccountTypeFID, TzSQLOperator.InSet, new int[] { 1, 2 }, true);
					DBM.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.InSet, lstResetBalancesYearend.Select(dr => dr[TzFiscalYearFilter.ID].IntValue).ToArray(), true);
					DBM.Order.Add(TzBalanceFrnFilter.DateFrom);
					resCmd = DBM.dbSelect(out dtRetDBTab_ResetBalances);
					if (resCmd != TzCommandError.NoError)
						return resCmd;

					// cancel yearly balances from resetted balances;
					foreach (TzDataRow drResetBalance in dtRetDBTab_ResetBalances.Rows)
					{
						List<TzDataRow> listResetsBalance;
						if (!balancesReset.TryGetValue(drResetBalance[TzBalanceFilter.AccountFID].IntValue, out listResetsBalance))
						{
							listResetsBalance = new List<TzDataRow>();
							balancesReset.Add(drResetBalance["accountFID"].IntValue, listResetsBalance);
						}

						foreach (TzDataRow drResetToCancel in listResetsBalance)
						{
							// Cancel previous reset from this reset. (differ in amounts)
							drResetBalance[TzBalanceFilter.ResultCFDebitAmount].Value = drResetBalance[TzBalanceFilter.ResultCFDebitAmount].DecimalValue -
								drResetToCancel[TzBalanceFilter.ResultCFDebitAmount].DecimalValue;
							drResetBalance[TzBalanceFilter.ResultCFCreditAmount].Value = drResetBalance[TzBalanceFilter.ResultCFCreditAmount].DecimalValue -
								drResetToCancel[TzBalanceFilter.ResultCFCreditAmount].DecimalValue;
						}
						listResetsBalance.Add(drResetBalance);
					}
				}
			}

			//rapportage
			for (int i = 0; i < count; i++)
			{
				TzDataRow drAccount = dtRetDBTab_Accounts.Rows[i];
				int drAccount_AccountFID = drAccount["accountID"].IntValue;
				TzAccountTypeEnum accountTypeFID = (TzAccountTypeEnum)drAccount["accTypeFID"].IntValue;
				string code = drAccount["code"].StringValue;
				string name = drAccount["name"].StringValue;
				string name2 = drAccount["name2"].StringValue;
				string currencyCode = drAccount["currencyCode"].StringValue;
				int accountFID = drAccount["accountID"].IntValue;
				int currencyFID = drAccount["currencyFID"].IntValue;

				//overrides printing labels.
				if (dtCOAOverrides != null)
				{
					// The chart view may lack the account; then the account's own code and names
					// are kept.
					DataRow[] drLabels = dtCOAOverrides.Select("accountFID = " + accountFID.ToString());
					if (drLabels.Length > 0)
					{
						code = (string)drLabels[0]["code"];
						name = (string)drLabels[0]["name"];
						name2 = (string)drLabels[0]["name2"];
					}
				}

				decimal balance = 0;
				decimal fcBalance = 0;

				DataTable balanceTable = null;

				TzDataRow balanceRow = null;

				// Only collection and balance-sheet accounts carry an opening balance from earlier
				// years; other types start at zero and pick up only the bridging balance below.
				if (accountTypeFID == TzAccountTypeEnum.Collection || accountTypeFID == TzAccountTypeEnum.Balance_sheet)   // BugFix: #2463
				{

					if (costCenterFID == -1)//shortcut sinds eerder berekend.
					{
						// Uses the previous year's totals. balances and balancesYearend must hold
						// a row for the account, or the lookup throws.
						if (forceYearendItem == false)
						{
							balanceRow = new TzDataRow(balances[drAccount_AccountFID]);
							if (accountTypeFID == TzAccountTypeEnum.Collection)
							{				//beginbalans + debet (D1) - credit (Kr1)
								// Collection accounts are debit-positive: a starting balance of
								// 1000 with debits of 300 and credits of 100 gives 1200.
								balance = drAccount["startingBalance"].DecimalValue +
								              balanceRow["amountDebit"].DecimalValue -
								              balanceRow["amountCredit"].DecimalValue;
								fcBalance = drAccount["startingBalanceFC"].DecimalValue +
								            balanceRow["amountDebitFC"].DecimalValue -
								            balanceRow["amountCreditFC"].DecimalValue;
							}
							else
							{																		       //beginbalans + credit (Kr1) - debet (D1)
								// Balance-sheet accounts are credit-positive: the same figures
								// give 1000 + 100 - 300 = 800, after which the current year's
								// result carry-forward (credit minus debit) is added.
								balance = drAccount["startingBalance"].DecimalValue +
								          balanceRow["amountCredit"].DecimalValue -
								          balanceRow["amountDebit"].DecimalValue;
								fcBalance = drAccount["startingBalanceFC"].DecimalValue +
								            balanceRow["amountCreditFC"].DecimalValue -
								            balanceRow["amountDebitFC"].DecimalValue;

								//Continu rekeningen, boekings saldo + reset saldo.
								balanceRow = new TzDataRow(balancesYearend[drAccount_AccountFID]);

								balance = balance + balanceRow["resultCFCreditAmount"].DecimalValue - balanceRow["resultCFDebitAmount"].DecimalValue;
								fcBalance = fcBalance + balanceRow["resultCFCreditAmount"].DecimalValue - balanceRow["resultCFDebitAmount"].DecimalValue;
							}
						}
						else
						{
							// With no earlier year to read, the opening balance is just the
							// account's starting balance.
							balance = drAccount["startingBalance"].DecimalValue;
							fcBalance = drAccount["startingBalanceFC"].DecimalValue;
						}
					}
					else
					{
						// Cost-center balance from the earliest SQL date up to the start of the
						// chosen year. For accounts in the default currency, the FC balance is set
						// equal to the base balance.
						resCmd = SqlQueries.Account.SelectAccountsBalanceByDate(TZ_CI, ref balanceTable, SqlDateTime.MinValue.Value, chosenDateMin, true, true, accountFID.ToString(), costCenterFID);
						if (resCmd != TzCommandError.NoError)
							return resCmd;
						balanceRow = new TzDataRow(balanceTable.Rows[0]);

						balance += balanceRow["balance"].DecimalValue;
						if (defCurrencyFID == currencyFID)  // BugFix: #2463
						{   // isKC
							fcBalance = balance;
						}
						else
						{
							fcBalance += balanceRow["balanceFC"].DecimalValue;
						}
					}
				}
				// When dateFrom is not the start of the chosen year, or dateUntil is not its end,
				// the movement between chosenDateMin and dateFrom is added so the opening balance
				// matches dateFrom. This also covers ranges that cross a year-end.
				if (dateFrom.Date != chosenDateMin.Date || dateUntil.Date != chosenDateMax.Date)
				{
					// Previous PCF period, might apply on 3 month interval reports (cross yearends)
					resCmd = SqlQueries.Account.SelectAccountsBalanceByDate(TZ_CI, ref balanceTable, chosenDateMin, dateFrom, true, true, accountFID.ToString(), costCenterFID);
					if (resCmd != TzCommandError.NoError)
						return resCmd;
					balanceRow = new TzDataRow(balanceTable.Rows[0]);

					balance += balanceRow["balance"].DecimalValue;
					if (defCurrencyFID == currencyFID)  // BugFix: #2463
					{   // isKC
						fcBalance = balance;
					}
					else
					{
						fcBalance += balanceRow["balanceFC"].DecimalValue;
					}
				}

				//alle transacties voor gegeven rekening
				List<TzDataRow> postingDataRow = dictPostings[accountFID];
				//  Account CF posting

				//Maak een manipuleerbare DataRow van het Account, als startpunt voor de drPosting
				DataRow drPosting = dtRetPostings.NewRow();
				// The opening-balance row is always built, but it is only added when includeEmpty
				// is set, a balance is non-zero or the account is listed in includeIfEmptyList.
				// Otherwise it is held back until a reset or a non-zero posting forces it in
				// through the added flag.
				FillBalanceCFRow(dateFrom, CFstring, defCurrencyFID, drAccount, code, name, name2, currencyCode, accountFID, currencyFID, balance, fcBalance, drPosting);

				bool added = false;
				if (includeEmpty || balance != decimal.Zero || fcBalance != decimal.Zero || includeIfEmptyList.Contains(accountFID))
				{
					dtRetPostings.Rows.Add(drPosting);
					added = true;
				}

				//Hier weer is het makkelijker om het begin te kennen, alvorens te loopen begin per account
				bool groupedByMonth = (suppressDetail && drAccount["noAccDetails"].BooleanValue == true);
				DataRow groupedPostingsRow = dtRetPostings.NewRow();
				int groupedPostingCount = 0;
				DateTime lastResetCheckDate = DateTime.MinValue;
				for (int ii = 0; ii < postingDataRow.Count; ii++)
				{
					TzDataRow drPost = new TzDataRow(postingDataRow[ii], false);

					List<TzDataRow> postingBalanceReset;
					// Resets dated on or before this posting's date are written before the posting
					// and then removed, so each reset appears once. Any still left are written
					// after the loop.
					if (balancesReset.TryGetValue(accountFID, out postingBalanceReset))
					{
						List<TzDataRow> drRestBalanceCF_ofPeriod = postingBalanceReset.Where(dr => dr[TzBalanceFrnFilter.DateFrom].DateValue <= drPost[TzPostingFrnFilter.DocDate].DateValue).ToList();

						if (!added)
						{
							dtRetPostings.Rows.Add(drPosting);
						}
						added = true;
						// give resets first
						AddResultBalanceCF(dtRetPostings, CFstring, defCurrencyFID, drAccount, accountTypeFID, code, name, name2,
						   currencyCode, accountFID, currencyFID, ref balance, ref fcBalance, drRestBalanceCF_ofPeriod);
						// remove from list
						foreach (TzDataRow drRestBalanceCF in drRestBalanceCF_ofPeriod)
						{
							postingBalanceReset.Remove(drRestBalanceCF);
						}
					}

					int vat_account = drPost["vatAccountFID"].IntValue;
					int vatAcquisition_account = drPost["vatAcquisitionAccountFID"].IntValue;
					decimal amount = drPost["amount"].DecimalValue;
					decimal fcAmount = drPost["fcAmount"].DecimalValue;

					decimal gross_amount = drPost["amount"].DecimalValue + drPost["vatAmount"].DecimalValue;
					decimal gross_fc_amount = drPost["fcAmount"].DecimalValue + drPost["vatFcAmount"].DecimalValue;

					// For profit-and-loss and analysis accounts, the first posting only records
					// the next reset date. A later posting dated past that date zeroes the running
					// balance, so each year starts from nil.
					if ((accountTypeFID == TzAccountTypeEnum.Profit_loss || accountTypeFID == TzAccountTypeEnum.Analysis) &&
						 (ii == 0 || lastResetCheckDate < drPost[TzPostingFrnFilter.DocDate].DateValue))
					{ //resultatenrekening: boeking nu eerste boeking, of boeking later dan laatste boeking.
						if (ii > 0)
						{   //dan resultatenrekening: berekende resultaat CF nu begincf. => reset van B/F op nul.
							balance = 0;
							fcBalance = 0;
						}
						lastResetCheckDate = GetNextResetDate(drPost[TzPostingFrnFilter.DocDate].DateValue, dtRetDBTab_Yearends);

					}

					bool isDebit = drPost["isDebit"].BooleanValue;

					// On the VAT account, only the VAT amount is booked; for acquisition VAT the
					// side is reversed, so a debit posting shows as a credit.
					if (vat_account == accountFID || vatAcquisition_account == accountFID)
					{
						amount = drPost["vatAmount"].DecimalValue;
						fcAmount = drPost["vatFcAmount"].DecimalValue;
						gross_amount = drPost["vatAmount"].DecimalValue;
						gross_fc_amount = drPost["vatFcAmount"].DecimalValue;
						if (vatAcquisition_account != -1 && vatAcquisition_account == accountFID)
						{
							isDebit = !isDebit;
						}
					}

					// Postings with zero amounts in both currencies are left out of the report and
					// the balance.
					if (amount != decimal.Zero || fcAmount != decimal.Zero)
					{
						if (!added)
						{
							dtRetPostings.Rows.Add(drPosting);
							added = true;
						}


						// Exactly one side is filled and the other is zeroed, so the balance
						// update below can subtract one from the other without checking isDebit.
						if (isDebit == true)
						{
							drPost["creditAmount"].Value = 0;
							drPost["creditFcAmount"].Value = 0;
							drPost["debitAmount"].Value = amount;
							drPost["debitFcAmount"].Value = fcAmount;
						}
						else
						{
							drPost["creditAmount"].Value = amount;
							drPost["creditFcAmount"].Value = fcAmount;
							drPost["debitAmount"].Value = 0;
							drPost["debitFcAmount"].Value = 0;
						}
						// Without a cost center, type 8 allocation postings are still shown but do
						// not move the running balance.
						if (costCenterFID != -1 || drPost["postingTypeFID"].IntValue != 8) // BugFix 4792 KS-indeling wel meetellen, maar niet rapporteren
						{
							// Balance-sheet and analysis accounts add credit minus debit; the
							// others add debit minus credit, matching the opening-balance signs
							// above.
							if (accountTypeFID == TzAccountTypeEnum.Balance_sheet || accountTypeFID == TzAccountTypeEnum.Analysis)   // BugFix: #2463
							{
								balance += drPost["creditAmount"].DecimalValue - drPost["debitAmount"].DecimalValue;
								fcBalance += drPost["creditFcAmount"].DecimalValue - drPost["debitFcAmount"].DecimalValue;
							}
							else
							{
								balance += drPost["debitAmount"].DecimalValue - drPost["creditAmount"].DecimalValue;
								fcBalance += drPost["debitFcAmount"].DecimalValue - drPost["creditFcAmount"].DecimalValue;
							}
						}

						drPost["isKCAccount"].Value = (defCurrencyFID == currencyFID);
						drPost["isCFPosting"].Value = false;
						drPost["accountCode"].Value = code;
						drPost["accountName"].Value = name;
						drPost["currencyCode"].Value = currencyCode;
						drPost["currencyFID"].Value = currencyFID;
						drPost["balance"].Value = balance;
						drPost["balanceFC"].Value = fcBalance;
						drPost["grossAmount"].Value = gross_amount;
						drPost["grossFcAmount"].Value = gross_fc_amount;
						drPost["isDebit"].Value = isDebit;

						if (groupedByMonth)
						{
							// Type 8 postings are left out of grouped output; their balance
							// effect, if any, is already applied.
							if (drPost["postingTypeFID"].IntValue == 8)
							{
								continue;// loop
							}

							// A new group is started whenever the last table row is not the
							// current group row, for example after a reset row or on the first
							// posting. Each new group gets a fresh row object.
							if (dtRetPostings.Rows[dtRetPostings.Rows.Count - 1].Equals(groupedPostingsRow) == false)
							{
								//create new group
								groupedPostingsRow = dtRetPostings.NewRow();
								groupedPostingCount = 1;
								groupedPostingsRow["isInvisible"] = false;
								groupedPostingsRow["accountCode"] = code;
								groupedPostingsRow["accountName"] = name;
								groupedPostingsRow["currencyCode"] = currencyCode;
								groupedPostingsRow["currencyFID"] = currencyFID;
								groupedPostingsRow["balance"] = balance;
								groupedPostingsRow["balanceFC"] = fcBalance;
								groupedPostingsRow["isKCAccount"] = drPost["isKCAccount"].Value;
								groupedPostingsRow["debitAmount"] = drPost["debitAmount"].Value;
								groupedPostingsRow["creditAmount"] = drPost["creditAmount"].Value;
								groupedPostingsRow["debitFcAmount"] = drPost["debitFcAmount"].Value;
								groupedPostingsRow["creditFcAmount"] = drPost["creditFcAmount"].Value;
								groupedPostingsRow["grossAmount"] = drPost["grossAmount"].Value;
								groupedPostingsRow["grossFcAmount"] = drPost["grossFcAmount"].Value;
								// Snaps the date to the last day of the posting's month: day 17
								// becomes the first of the month, plus one month, minus one day.
								groupedPostingsRow["docDate"] = new DateTime(drPost["docDate"].DateTimeValue.Year, drPost["docDate"].DateTimeValue.Month, 1).AddMonths(1).AddDays(-1);
								groupedPostingsRow["text"] = DateHelper1.LocalizeMonth((DateTime)groupedPostingsRow["docDate"], TZ_CI) + " " + groupedPostingCount + " " + postingsstring;
								dtRetPostings.Rows.Add(groupedPostingsRow);
							}
							else
							{
								// Same group row but a different year or month: a fresh row is
								// started with the current posting as its first entry.
								if (((DateTime)groupedPostingsRow["docDate"]).Year != drPost["docDate"].DateTimeValue.Year ||
									((DateTime)groupedPostingsRow["docDate"]).Month != drPost["docDate"].DateTimeValue.Month)
								{
									groupedPostingCount = 1;
									groupedPostingsRow["isInvisible"] = false;
									groupedPostingsRow = dtRetPostings.NewRow();
									groupedPostingsRow["accountCode"] = code;
									groupedPostingsRow["accountName"] = name;
									groupedPostingsRow["currencyCode"] = currencyCode;
									groupedPostingsRow["currencyFID"] = currencyFID;
									groupedPostingsRow["balance"] = balance;
									groupedPostingsRow["balanceFC"] = fcBalance;
									groupedPostingsRow["isKCAccount"] = drPost["isKCAccount"].Value;
									groupedPostingsRow["debitAmount"] = drPost["debitAmount"].Value;
									groupedPostingsRow["creditAmount"] = drPost["creditAmount"].Value;
									groupedPostingsRow["debitFcAmount"] = drPost["debitFcAmount"].Value;
									groupedPostingsRow["creditFcAmount"] = drPost["creditFcAmount"].Value;
									groupedPostingsRow["grossAmount"] = drPost["grossAmount"].Value;
									groupedPostingsRow["grossFcAmount"] = drPost["grossFcAmount"].Value;
									groupedPostingsRow["docDate"] = new DateTime(drPost["docDate"].DateTimeValue.Year, drPost["docDate"].DateTimeValue.Month, 1).AddMonths(1).AddDays(-1);
									groupedPostingsRow["text"] = DateHelper1.LocalizeMonth((DateTime)groupedPostingsRow["docDate"], TZ_CI) + " " + groupedPostingCount + " " + postingsstring;
									dtRetPostings.Rows.Add(groupedPostingsRow);
								}
								else
								{
									// Same month: the amounts are summed, the balance shows the
									// running value after this posting, and the text is rebuilt
									// with the new count.
									groupedPostingsRow["balance"] = balance;
									groupedPostingsRow["balanceFC"] = fcBalance;

									// We can add up
									groupedPostingsRow["debitAmount"] = (decimal)groupedPostingsRow["debitAmount"] + drPost["debitAmount"].DecimalValue;
									groupedPostingsRow["creditAmount"] = (decimal)groupedPostingsRow["creditAmount"] + drPost["creditAmount"].DecimalValue;
									groupedPostingsRow["debitFcAmount"] = (decimal)groupedPostingsRow["debitFcAmount"] + drPost["debitFcAmount"].DecimalValue;
									groupedPostingsRow["creditFcAmount"] = (decimal)groupedPostingsRow["creditFcAmount"] + drPost["creditFcAmount"].DecimalValue;
									groupedPostingsRow["grossAmount"] = (decimal)groupedPostingsRow["grossAmount"] + drPost["grossAmount"].DecimalValue;
									groupedPostingsRow["grossFcAmount"] = (decimal)groupedPostingsRow["grossFcAmount"] + drPost["grossFcAmount"].DecimalValue;
									groupedPostingCount++;
									groupedPostingsRow["text"] = DateHelper1.LocalizeMonth((DateTime)groupedPostingsRow["docDate"], TZ_CI) + " " + groupedPostingCount + " " + postingsstring;

									continue; // we do not initialize the row since we can add up in our grouped row here...
								}
							}
						}
						else
						{
							// Without grouping, each posting is copied into the output table with
							// its computed sides, balance and labels.
							drPost.ExportToDataRow(dtRetPostings, null);
						}
					}
				}

				List<TzDataRow> postingBalanceReset2;
				// Resets dated after the last posting, or on an account with no postings, are
				// written here, at the end of the account.
				if (balancesReset.TryGetValue(accountFID, out postingBalanceReset2))
				{
					// give resets rest
					if (!added)
					{
						dtRetPostings.Rows.Add(drPosting);
					}
					added = true;

					AddResultBalanceCF(dtRetPostings, CFstring, defCurrencyFID, drAccount, accountTypeFID, code, name, name2,
						currencyCode, accountFID, currencyFID, ref balance, ref fcBalance, postingBalanceReset2);
				}

				// Save some memory
				postingDataRow.Clear();
				postingDataRow = null;
				dictPostings.Remove(accountFID);
			}

			// Save some memory
			dictPostings.Clear();
			dictPostings = null;

			return TzCommandError.NoError;
		}
	}
}
