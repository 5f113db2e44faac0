/*
 * Reverses and re-creates the postings of accounting transactions, and keeps account balances and
 * invoice balances in step with them. DeletePostings reads a transaction's postings through dbm,
 * queues a subtracting record per affected account in balanceManager, and adjusts or removes the
 * matching InvoicesBalance rows. ImportPostings inserts postings and queues adding records the
 * same way. Balances change only when BalanceManager.Commit applies the queued records to the
 * in-memory balances loaded by AddData, which are keyed by fiscal year and account. The Get*
 * helpers find rows in cached DataTables, and the fiscal-year helpers choose which years a record
 * touches. Every database step here goes through the shared dbm object, so each one sets its
 * table, columns and criteria just before it runs.
 */
using System;
using System.Collections;

using System.Data;
using System.Globalization;


using IxtaVik;
using System.Collections.Generic;

namespace JalraRex
{
	public partial class TzTransactionManager : TzBaseManager
	{
		/// <summary>
		/// Takes a transaction's postings back out of the balances and invoice balances, then
		/// optionally deletes them from the database. Returns the first failing dbm result;
		/// otherwise TZ_OK.
		/// </summary>
		private TzCommandError DeletePostings(TzDataRow row_Transaction, bool physicalyRemove)
		{
			TzCommandError e = TzCommandError.TZ_OK;
			Guid transactionFID = row_Transaction.Guid;
			int docNum = row_Transaction[TzTransactionFilter.Fid_UserCode1].IntValue;
			DateTime docDate = row_Transaction[TzTransactionFilter.DocDate].DateTimeValue;


			// Balance and invoice work is skipped entirely when the parent is in client
			// verification or the transaction is flagged RevRecord. Physical removal below still
			// happens in that case.
			if (!parent.isClientVerify && !row_Transaction[TzTransactionFilter.RevRecord].BooleanValue)
			{


				TzDataTable dt_Postings = null;
				dbm.Table = TzTable.Postings;
				// These columns are enough for the balance reversal. The link columns are only
				// needed by the invoice-balance pass, so they are added only for non-INV
				// currencies.
				dbm.SelFlt = dbm.SelFlt.Empty |
					TzPostingFilter.IsDebit |
					TzPostingFilter.Amount |
					TzPostingFilter.AmountFC |
					TzPostingFilter.Balance |
					TzPostingFilter.BalanceFC |
					TzPostingFilter.Fid_Account |
					TzPostingFilter.Fid_AccountDebit |
					TzPostingFilter.Fid_AccountCredit |
					TzPostingFilter.Deleted;
				if (row_Transaction[TzTransactionFilter.fid_Currency].IntValue != (int)TzCurrency.INV)
				{
					dbm.SelFlt = dbm.SelFlt |
						TzPostingFilter.Fid_Posting_Deleted |
						TzPostingFilter.Fid_Transaction |
						TzPostingFilter.SystemPosting;
				}

				// Selects all postings of this transaction except Deallocation postings.
				dbm.Criteria.Add(TzPostingFilter.Fid_Transaction, TzSQLOperator.Equal, transactionFID, true);
				dbm.Criteria.Add(TzPostingFilter.SystemPosting, TzSQLOperator.NotEqual, (int)TzPostingStatus.Deallocation, true);

				e = dbm.dbSelect(out dt_Postings);
				if (e != TzCommandError.TZ_OK)
					return e;

				// Only transactions counted in the balance (RevBalance) queue reversal records.
				if (row_Transaction[TzTransactionFilter.RevBalance].BooleanValue)
				{
					ArrayList balanceList_income = null;
					// Holds just the fiscal year that contains the document date. It stays empty
					// when no year, or more than one year, matches, so income and expense records
					// then change no year.
					ArrayList balanceList_expense = new ArrayList();
					TzDataRow row_FiscalYear = GetFiscalYear(docDate);
					if (row_FiscalYear != null)
						balanceList_expense.Add(row_FiscalYear.ID);

					ArrayList balanceList_all = new ArrayList();
					// Holds every fiscal year that ends on or after the document date, so
					// balance-sheet accounts are corrected in the current year and in every later
					// year.
					CreateFiscalYearList(balanceList_all, docDate);

					foreach (TzDataRow row_Posting in dt_Postings.Rows)
					{
						if (row_Posting[TzPostingFilter.SystemPosting].IntValue != (int)TzPostingStatus.Deallocation)
						{
							bool isDebit = row_Posting[TzPostingFilter.IsDebit].BooleanValue;
							decimal amount = row_Posting[TzPostingFilter.Amount].DecimalValue;
							decimal amountFC = row_Posting[TzPostingFilter.AmountFC].DecimalValue;
							decimal balance = row_Posting[TzPostingFilter.Balance].DecimalValue;
							decimal balanceFC = row_Posting[TzPostingFilter.BalanceFC].DecimalValue;
							int fid_Account = row_Posting[TzPostingFilter.Fid_Account].IntValue;
							int fid_AccountDebit = row_Posting[TzPostingFilter.Fid_AccountDebit].IntValue;
							int fid_AccountCredit = row_Posting[TzPostingFilter.Fid_AccountCredit].IntValue;
							int postingDeleted = row_Posting[TzPostingFilter.Deleted].IntValue;
							// The account type chooses the year list. Income and expense accounts
							// are per year, and any other type carries forward into later years.
							TzAccountTypeEnum accType = (TzAccountTypeEnum)parent.FindRow(TzTable.Accounts, TzAccountFilter.ID, fid_Account, true)[TzAccountFilter.Fid_AccType].IntValue;
							if (accType == TzAccountTypeEnum.Income || accType == TzAccountTypeEnum.Expense)
								balanceList_income = balanceList_expense;
							else
								balanceList_income = balanceList_all;
							// IncOrDec false makes ChangeBalance subtract. For example, a debit
							// posting of 100 / FC 80 lowers amountDebit by 100, amountDebitFC by
							// 80 and numDebit by 1 in each listed year.
							balanceManager.AddRecord(balanceList_income, fid_Account, amount, amountFC, isDebit, false);

							// A posting marked Deleted = -1 only reverses its own account.
							// Otherwise its counter accounts are reversed with the Balance
							// amounts, not the Amount values.
							if (postingDeleted != -1)
							{
								// The debit counter account is skipped when it is the posting's
								// own account, which was already reversed above.
								if (fid_Account != fid_AccountDebit)
								{
									TzAccountTypeEnum accType2 = (TzAccountTypeEnum)parent.FindRow(TzTable.Accounts, TzAccountFilter.ID, fid_AccountDebit, true)[TzAccountFilter.Fid_AccType].IntValue;
									if (accType2 == TzAccountTypeEnum.Income || accType2 == TzAccountTypeEnum.Expense)
										balanceList_income = balanceList_expense;
									else
										balanceList_income = balanceList_all;
									balanceManager.AddRecord(balanceList_income, fid_AccountDebit, balance, balanceFC, isDebit, false);
								}


								// -1 means no credit account. The credit side is reversed with the
								// opposite direction (!isDebit), so a debit posting reduces that
								// account's credit totals.
								if (fid_AccountCredit != -1 && fid_Account != fid_AccountCredit)
								{
									TzAccountTypeEnum accType3 = (TzAccountTypeEnum)parent.FindRow(TzTable.Accounts, TzAccountFilter.ID, fid_AccountCredit, true)[TzAccountFilter.Fid_AccType].IntValue;
									if (accType3 == TzAccountTypeEnum.Income || accType3 == TzAccountTypeEnum.Expense)
										balanceList_income = balanceList_expense;
									else
										balanceList_income = balanceList_all;
									balanceManager.AddRecord(balanceList_income, fid_AccountCredit, balance, balanceFC, !isDebit, false);
								}
							}
						}

					}

				}

				// Second pass, for non-INV currencies only: postings that point at another
				// transaction's posting (Fid_Posting_Deleted) change that invoice's balance.
				if (row_Transaction[TzTransactionFilter.fid_Currency].IntValue != (int)TzCurrency.INV)
				{

					foreach (TzDataRow row_Posting in dt_Postings.Rows)
					{
						// A link to a posting of another transaction records that posting's ID.
						// The HashSet ignores repeats when several postings share one link.
						if (
							row_Posting[TzPostingFilter.Fid_Transaction].GuidValue != row_Posting[TzPostingFilter.Fid_Posting_Deleted].GuidValue &&
							row_Posting[TzPostingFilter.Fid_Posting_Deleted].GuidValue != Guid.Empty
							)
						{
							paidOrUnpaidInvoices.Add(row_Posting[TzPostingFilter.Fid_Posting_Deleted].GuidValue);
						}
						// The InvoiceDeleted, TIY, BIY and Deallocation statuses are recorded
						// above but leave InvoicesBalance unchanged.
						if (
							row_Posting[TzPostingFilter.Fid_Posting_Deleted].GuidValue != Guid.Empty &&
							row_Posting[TzPostingFilter.Fid_Transaction].GuidValue != row_Posting[TzPostingFilter.Fid_Posting_Deleted].GuidValue &&
							row_Posting[TzPostingFilter.SystemPosting].IntValue != (int)TzPostingStatus.InvoiceDeleted &&
							row_Posting[TzPostingFilter.SystemPosting].IntValue != (int)TzPostingStatus.TIY &&
							row_Posting[TzPostingFilter.SystemPosting].IntValue != (int)TzPostingStatus.BIY &&
							row_Posting[TzPostingFilter.SystemPosting].IntValue != (int)TzPostingStatus.Deallocation
							)
						{
							TzDataTable dt_InvBalance = null;

							dbm.Table = TzTable.InvoicesBalance;
							dbm.SelFlt = dbm.SelFlt.All;
							// Finds the balance row for the linked posting in this transaction's
							// currency. The code expects at least one such row, since it reads
							// Rows[0] below.
							dbm.Criteria.Add(TzInvoiceBalanceFilter.Fid_Posting, TzSQLOperator.Equal, row_Posting[TzPostingFilter.Fid_Posting_Deleted].GuidValue, true);
							dbm.Criteria.Add(TzInvoiceBalanceFilter.Fid_Currency, TzSQLOperator.Equal, row_Transaction[TzTransactionFilter.fid_Currency].IntValue, true);

							e = dbm.dbSelect(out dt_InvBalance);

							if (e != TzCommandError.TZ_OK)
								return e;

							dbm.Table = TzTable.InvoicesBalance;
							// The row is loaded into dbm so that the subtractions below edit the
							// row that is later updated or deleted.
							dbm.DataRow = dt_InvBalance.Rows[0];

							// Debit postings take from the paid-side columns and credit postings
							// from the unpaid side. RevBalance chooses the plain columns,
							// otherwise the Base columns are used.
							if (row_Posting[TzPostingFilter.IsDebit].BooleanValue) // paid
							{
								if (row_Transaction[TzTransactionFilter.RevBalance].BooleanValue)
								{
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceDedit].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceDedit].DecimalValue - row_Posting[TzPostingFilter.Amount].DecimalValue;
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditFC].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditFC].DecimalValue - row_Posting[TzPostingFilter.AmountFC].DecimalValue;
								}
								else
								{
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceDeditBase].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceDeditBase].DecimalValue - row_Posting[TzPostingFilter.Amount].DecimalValue;
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBaseFC].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBaseFC].DecimalValue - row_Posting[TzPostingFilter.AmountFC].DecimalValue;
								}
							}
							else // unpaid
							{
								if (row_Transaction[TzTransactionFilter.RevBalance].BooleanValue)
								{
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceCredit].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceCredit].DecimalValue - row_Posting[TzPostingFilter.Amount].DecimalValue;
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitFC].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitFC].DecimalValue - row_Posting[TzPostingFilter.AmountFC].DecimalValue;
								}
								else
								{
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBase].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBase].DecimalValue - row_Posting[TzPostingFilter.Amount].DecimalValue;
									dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitBaseFC].Value = dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitBaseFC].DecimalValue - row_Posting[TzPostingFilter.AmountFC].DecimalValue;
								}
							}

							// Once all eight balance columns reach zero, nothing is left on the
							// invoice and its balance row is deleted instead of updated.
							if (
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceDedit].DecimalValue) == 0 &&
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditFC].DecimalValue) == 0 &&
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceDeditBase].DecimalValue) == 0 &&
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBaseFC].DecimalValue) == 0 &&
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceCredit].DecimalValue) == 0 &&
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitFC].DecimalValue) == 0 &&
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBase].DecimalValue) == 0 &&
								(dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitBaseFC].DecimalValue) == 0)
							{

								// Deletes by the row's own ID. dbm.Table is still InvoicesBalance
								// from the assignment above.
								dbm.Criteria.Add(TzInvoiceBalanceFilter.ID, TzSQLOperator.Equal, dt_InvBalance.Rows[0].Guid, true);
								e = dbm.dbDelete();

								if (e != TzCommandError.TZ_OK)
									return e;


							}

							else
							{
								// The balance stays, so the next query looks for the most recent
								// other credit posting on the same invoice posting and currency,
								// to record as the new Fid_Posting_Deleted.
								TzDataTable dt_Invoice = null;

								dbm.Table = TzTable.Postings;
								// TopValue 1 combined with DateCommit descending returns only the
								// latest matching posting.
								dbm.TopValue = 1;
								dbm.SelFlt = dbm.SelFlt.Empty |
									TzPostingFilter.Fid_Transaction;
								dbm.Criteria.Add(TzPostingFilter.SystemPosting, TzSQLOperator.NotEqual, (int)TzPostingStatus.InvoiceDeleted, true);
								dbm.Criteria.Add(TzPostingFilter.SystemPosting, TzSQLOperator.NotEqual, (int)TzPostingStatus.BIY, true);
								dbm.Criteria.Add(TzPostingFilter.SystemPosting, TzSQLOperator.NotEqual, (int)TzPostingStatus.TIY, true);
								dbm.Criteria.Add(TzPostingFilter.Fid_Posting_Deleted, TzSQLOperator.Equal, dt_InvBalance.Rows[0][TzInvoiceBalanceFilter.Fid_Posting].GuidValue, true);
								dbm.Criteria.Add(TzPostingFrnFilter.Fid_Currency, TzSQLOperator.Equal, dt_InvBalance.Rows[0][TzInvoiceBalanceFilter.Fid_Currency].IntValue, true);
								dbm.Criteria.Add(TzPostingFilter.Fid_Posting_Deleted, TzSQLOperator.NotEqual, TzPostingFilter.Fid_Transaction, true);
								// Excludes the transaction being deleted, so a posting of this
								// transaction cannot become the new link.
								dbm.Criteria.Add(TzPostingFilter.Fid_Transaction, TzSQLOperator.NotEqual, row_Posting[TzPostingFilter.Fid_Transaction].Value, true);
								dbm.Criteria.Add(TzPostingFrnFilter.IsDebit, TzSQLOperator.Equal, false, true);
								dbm.Order.Add(TzPostingFrnFilter.DateCommit, SortOrder.DESC);
								e = dbm.dbSelect(out dt_Invoice);
								if (e != TzCommandError.TZ_OK)
									return e;

								// The posting query switched dbm to Postings, so the table and the
								// edited balance row are set again before the update.
								dbm.Table = TzTable.InvoicesBalance;
								dbm.DataRow = dt_InvBalance.Rows[0];
								// Guid.Empty is stored when no other posting refers to the
								// invoice.
								if (dt_Invoice.Rows.Count > 0)
									dbm.DataRow[TzInvoiceBalanceFilter.Fid_Posting_Deleted].Value = dt_Invoice.Rows[0][TzPostingFilter.Fid_Transaction].Value;
								else
									dbm.DataRow[TzInvoiceBalanceFilter.Fid_Posting_Deleted].Value = Guid.Empty;
								// Writes every column except the key columns ID, Fid_Posting and
								// Fid_Currency, which stay as they were selected.
								dbm.UpdFlt = dbm.UpdFlt.All ^ TzInvoiceBalanceFilter.ID ^ TzInvoiceBalanceFilter.Fid_Posting ^ TzInvoiceBalanceFilter.Fid_Currency;
								dbm.Criteria.Add(TzInvoiceBalanceFilter.ID, TzSQLOperator.Equal, dt_InvBalance.Rows[0].Guid, true);
								int rowsAffected = 0;
								e = dbm.dbUpdate(out rowsAffected);
								if (e != TzCommandError.TZ_OK)
									return e;
							}
						}
					}
				}
			}



			// Deletes every posting of the transaction, Deallocation ones included, whether or not
			// the balance work above ran. The result of the delete is returned.
			if (physicalyRemove)
			{
				// delete in DB
				dbm.Table = TzTable.Postings;
				dbm.Criteria.Add(TzPostingFilter.Fid_Transaction, TzSQLOperator.Equal, transactionFID, true);
				e = dbm.dbDelete();
				return e;
			}

			return e;
		}



		/// <summary>
		/// Writes the postings of an imported transaction under its new ID. They keep their own
		/// IDs when the transaction keeps its own (its stored postings are gone or never were),
		/// else each gets a new one. For a transaction in the balance (RevBalance) their balance
		/// changes are queued for balanceManager.Commit, as DeletePostings takes them back: the
		/// posting's account with its amounts (an income or expense account in the transaction's
		/// fiscal year, any other account in every fiscal year ending on or after the document
		/// date), the debit and credit counter accounts with its balance amounts unless it is
		/// marked Deleted = -1. Deallocation postings leave the balance alone.
		/// </summary>
		private TzCommandError ImportPostings(TzDataRow row_Transaction, Guid transactionID_New, TzDataTable dt_NewPostings)
		{
			// e stays TZ_OK unless an insert fails.
			TzCommandError e = TzCommandError.TZ_OK;
			// When the transaction keeps its ID, postings keep theirs; otherwise all posting IDs
			// are replaced.
			bool keepIDs = transactionID_New == row_Transaction.Guid;
			bool inBalance = row_Transaction[TzTransactionFilter.RevBalance].BooleanValue;
			// Unlike DeletePostings, the income/expense year comes from the transaction's stored
			// FY_ID rather than from a lookup by date.
			ArrayList balanceList_year = new ArrayList { row_Transaction[TzTransactionFilter.FY_ID].IntValue };
			ArrayList balanceList_all = new ArrayList();
			CreateFiscalYearList(balanceList_all, row_Transaction[TzTransactionFilter.DocDate].DateTimeValue);
			// Local helper that closes over both year lists. It looks up each account's type on
			// every call.
			ArrayList YearsOf(int accountFID)
			{
				TzAccountTypeEnum accType = (TzAccountTypeEnum)parent.FindRow(TzTable.Accounts, TzAccountFilter.ID, accountFID, true)[TzAccountFilter.Fid_AccType].IntValue;
				return accType == TzAccountTypeEnum.Income || accType == TzAccountTypeEnum.Expense ? balanceList_year : balanceList_all;
			}

			foreach (TzDataRow row_Posting in dt_NewPostings.Rows)
			{
				// Writes the new transaction ID into the caller's row, so dt_NewPostings itself is
				// changed.
				row_Posting[TzPostingFilter.transactionFID].Value = transactionID_New;
				// An empty ID always receives a new Guid, even when IDs are kept.
				if (!keepIDs || row_Posting.Guid == Guid.Empty)
					row_Posting.Guid = Guid.NewGuid();
				dbm.Table = TzTable.Postings;
				dbm.DataRow = new TzDataRow(row_Posting, false);
				// Stops at the first failed insert. Postings inserted before that point stay in
				// the database, and their balance records stay queued.
				if ((e = dbm.dbInsertWithID()) != TzCommandError.TZ_OK)
					return e;
				// postingErrors.counter counts successful inserts only.
				postingErrors.counter++;

				if (!inBalance || row_Posting[TzPostingFilter.SystemPosting].IntValue == (int)TzPostingStatus.Deallocation)
					continue;
				bool isDebit = row_Posting[TzPostingFilter.IsDebit].BooleanValue;
				decimal balance = row_Posting[TzPostingFilter.Balance].DecimalValue;
				decimal balanceFC = row_Posting[TzPostingFilter.BalanceFC].DecimalValue;
				int fid_Account = row_Posting[TzPostingFilter.Fid_Account].IntValue;
				int fid_AccountDebit = row_Posting[TzPostingFilter.Fid_AccountDebit].IntValue;
				int fid_AccountCredit = row_Posting[TzPostingFilter.Fid_AccountCredit].IntValue;
				// IncOrDec true makes ChangeBalance add. This mirrors the subtracting records in
				// DeletePostings, so a delete followed by a reimport with the same values cancels
				// out after Commit.
				balanceManager.AddRecord(YearsOf(fid_Account), fid_Account, row_Posting[TzPostingFilter.Amount].DecimalValue,
					row_Posting[TzPostingFilter.AmountFC].DecimalValue, isDebit, true);
				if (row_Posting[TzPostingFilter.Deleted].IntValue == -1)
					continue;
				if (fid_Account != fid_AccountDebit)
					balanceManager.AddRecord(YearsOf(fid_AccountDebit), fid_AccountDebit, balance, balanceFC, isDebit, true);
				if (fid_AccountCredit != -1 && fid_Account != fid_AccountCredit)
					balanceManager.AddRecord(YearsOf(fid_AccountCredit), fid_AccountCredit, balance, balanceFC, !isDebit, true);
			}
			return e;
		}

		/// <summary>
		/// Returns the fiscal year whose DateFrom..DateUntil range contains the date. Null is
		/// returned when none matches, and also when several overlap.
		/// </summary>
		private TzDataRow GetFiscalYear(DateTime docDate)
		{
			// DataTable.Select needs a #...# date literal. The invariant "d" format gives
			// month/day/year, which the expression parser accepts.
			string dateStr = "#" + docDate.Date.ToString("d", CultureInfo.InvariantCulture) + "#";
			DataRow[] dra = dt_FiscalYears.Select(fyDateUntil_name + " >= " + dateStr + " AND " + fyDateFrom_name + " <= " + dateStr);
			if (dra != null && dra.Length == 1)
				return new TzDataRow(dra[0]);
			return null;

		}
		internal Guid cloneDeletedTransactionFID = Guid.Empty;

		/// <summary>
		/// Collects the IDs of postings whose invoices DeletePostings touched. As a set, it holds
		/// each ID once.
		/// </summary>
		private HashSet<Guid> paidOrUnpaidInvoices = new HashSet<Guid>();

		/// <summary>
		/// Orders postings by PostingIndex ascending, but puts indexes below 1 after all indexes of
		/// 1 or more. For example, indexes 0, 2, -1, 1 sort as 1, 2, -1, 0.
		/// </summary>
		internal class PostingComparer : IComparer<TzDataRow>
		{
			public int Compare(TzDataRow x, TzDataRow y)
			{
				int ref_index_x = x[TzPostingFilter.PostingIndex].IntValue;
				int ref_index_y = y[TzPostingFilter.PostingIndex].IntValue;
				if (ref_index_x < 1 && ref_index_y >= 1)
					return 1;
				if (ref_index_y < 1 && ref_index_x >= 1)
					return -1;
				return ref_index_x.CompareTo(ref_index_y);
			}
		}

		/// <summary>
		/// Orders currency rate rows by date, oldest first.
		/// </summary>
		internal class CurrencyRateComparer : IComparer<TzDataRow>
		{
			public int Compare(TzDataRow x, TzDataRow y)
			{
				DateTime date_x = x[TzCurrencyRateFilter.Date].DateValue;
				DateTime date_y = y[TzCurrencyRateFilter.Date].DateValue;
				return date_x.CompareTo(date_y);
			}
		}


		/// <summary>
		/// Returns the cached postings of one transaction, sorted by posting index when that column
		/// exists and in table order otherwise. A missing table yields an empty array, not null.
		/// </summary>
		private DataRow[] GetPostings(Guid transactionFID)
		{
			if (dt_Postings != null)
			{
				//select all postings of specified transaction from table 'Posting'
				if (dt_Postings.Columns.Contains(postingIndex_name))
					return dt_Postings.Select(transactionFID_name + " = '" + transactionFID.ToString() + "'", postingIndex_name + " ASC", DataViewRowState.CurrentRows);
				return dt_Postings.Select(transactionFID_name + " = '" + transactionFID.ToString() + "'", "", DataViewRowState.CurrentRows);
			}
			return new DataRow[0];
		}

		/// <summary>
		/// Succeeds only when exactly one cached transaction has this ID. Zero or duplicate matches
		/// return false with a null row.
		/// </summary>
		private bool GetTransaction(Guid transactionID, out DataRow dr_Transaction)
		{
			dr_Transaction = null;
			if (dt_Transactions != null)
			{
				//select specified transaction from table 'Transaction'
				DataRow[] dra_Trans = dt_Transactions.Select(transactionID_name + " = '" + transactionID.ToString() + "'", "", DataViewRowState.CurrentRows);
				if (dra_Trans != null && dra_Trans.Length == 1)
				{
					dr_Transaction = dra_Trans[0];
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Like GetTransaction: true only for exactly one matching invoice.
		/// </summary>
		private bool GetInvoice(Guid invoiceID, out DataRow dr_Invoice)
		{
			dr_Invoice = null;
			if (dt_Invoices != null)
			{
				//select specified invoice from table 'Invoice'
				DataRow[] dra_Invs = dt_Invoices.Select(invoiceID_name + " = '" + invoiceID.ToString() + "'", "", DataViewRowState.CurrentRows);
				if (dra_Invs != null && dra_Invs.Length == 1)
				{
					dr_Invoice = dra_Invs[0];
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Matches by invoice number and person role, not by ID. Any number of matches is accepted:
		/// rows that are not deleted sort first, then the most recently modified row, and the first
		/// of these is returned.
		/// </summary>
		private bool GetInvoiceExt(TzDataRow invoice, out DataRow dr_Invoice)
		{
			dr_Invoice = null;
			if (dt_Invoices != null)
			{
				//select specified invoice from table 'Invoice'
				DataRow[] dra_Invs = dt_Invoices.Select(
					string.Format("invoiceNum='{0}' AND personRoleFID='{1}'", invoice[TzInvoiceFilter.InvoiceNum].IntValue, invoice[TzInvoiceFilter.Fid_PersonRole].IntValue),
					"isDeleted ASC, modifyDate DESC",
					DataViewRowState.CurrentRows);
				if (dra_Invs != null && dra_Invs.Length > 0)
				{
					dr_Invoice = dra_Invs[0];
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True only for exactly one matching payment.
		/// </summary>
		private bool GetPayment(Guid paymentID, out DataRow dr_Payment)
		{
			dr_Payment = null;
			if (dt_Payments != null)
			{
				//select specified payment from table 'Payment'
				DataRow[] dra_Pays = dt_Payments.Select(paymentID_name + " = '" + paymentID.ToString() + "'", "", DataViewRowState.CurrentRows);
				if (dra_Pays != null && dra_Pays.Length == 1)
				{
					dr_Payment = dra_Pays[0];
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True only for exactly one matching payment run.
		/// </summary>
		private bool GetPaymentRun(Guid paymentRunID, out DataRow dr_PaymentRun)
		{
			dr_PaymentRun = null;
			if (dt_PaymentRuns != null)
			{
				//select specified payment run from table 'PaymentRun'
				DataRow[] dra_PayRuns = dt_PaymentRuns.Select(paymentRunID_name + " = '" + paymentRunID.ToString() + "'", "", DataViewRowState.CurrentRows);
				if (dra_PayRuns != null && dra_PayRuns.Length == 1)
				{
					dr_PaymentRun = dra_PayRuns[0];
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Appends, without clearing the list, the IDs of every fiscal year ending on or after the
		/// date, in order of end date. This covers the date's own year and all later years.
		/// </summary>
		private void CreateFiscalYearList(ArrayList list, DateTime date)
		{
			string dateStr = "#" + date.Date.ToString("d", CultureInfo.InvariantCulture) + "#";
			DataRow[] dra_FY = dt_FiscalYears.Select(fyDateUntil_name + " >= " + dateStr, fyDateUntil_name + " ASC");
			foreach (DataRow dr_FY in dra_FY)
			{
				TzDataRow fyDr = new TzDataRow(dr_FY);
				list.Add(fyDr.ID);
			}
		}

		/// <summary>
		/// Caches a fiscal year's range bounds along with filter-ready string forms of them.
		/// </summary>
		internal class FY
		{
			public readonly TzDataRow row;
			public readonly int ID = -1;
			public readonly DateTime dateBegin = DateTime.MinValue;
			public readonly DateTime dateEnd = DateTime.MinValue;
			public readonly DateTime docDateBegin = DateTime.MinValue;
			public readonly DateTime docDateEnd = DateTime.MinValue;
			public readonly string dateBeginStr;
			public readonly string dateEndStr;
			public FY(TzDataRow row, DateTime fyLastDate)
			{
				this.row = row;
				ID = row.ID;
				dateBegin = row[TzFiscalYearFilter.DateFrom].DateValue;
				// One day is added so that dateEnd and docDateEnd are exclusive upper bounds. A
				// date d lies in the year when dateBegin <= d < dateEnd.
				dateEnd = row[TzFiscalYearFilter.DateUntil].DateValue.AddDays(1);
				docDateBegin = row[TzFiscalYearFilter.DocDateFrom].DateValue;
				docDateEnd = row[TzFiscalYearFilter.DocDateUntil].DateValue.AddDays(1);
				// The #...# strings can be placed straight into DataTable.Select expressions.
				dateBeginStr = "#" + dateBegin.ToString("d", CultureInfo.InvariantCulture) + "#";
				dateEndStr = "#" + dateEnd.ToString("d", CultureInfo.InvariantCulture) + "#";
			}
		}

		/// <summary>
		/// Records an old-to-new ID mapping and counts it. A null hash adds nothing and still
		/// returns TZ_OK.
		/// </summary>
		private TzCommandError AddElement(TzErrorProtocol errProtocol, Hashtable hash, object oldID, object newID)
		{
			TzCommandError e = TzCommandError.TZ_OK;
			if (hash != null)
			{
				try
				{
					// Hashtable.Add throws on a duplicate or null key. That case is reported as
					// TZ_ADD_ELEMENT_VALUE, and the counter is not incremented.
					hash.Add(oldID, newID);
					errProtocol.counter++;
				}
				catch (Exception)
				{
					return TzCommandError.TZ_ADD_ELEMENT_VALUE;
				}
			}
			return e;
		}

		/// <summary>
		/// Sets the Invisible flag on all postings of a transaction. Only rows that currently hold
		/// the opposite value are written.
		/// </summary>
		private TzCommandError SetPostingsVisibility(Guid transactionFID, bool isInvisible)
		{
			TzCommandError e = TzCommandError.TZ_OK;
			dbm.Table = TzTable.Postings;
			// Only the Invisible column is updated, although the value is written into whatever
			// row dbm currently holds.
			dbm.UpdFlt = dbm.UpdFlt.Empty | TzPostingFilter.Invisible;
			dbm.DataRow[TzPostingFilter.Invisible].Value = isInvisible;
			dbm.Criteria.Add(TzPostingFilter.Invisible, TzSQLOperator.Equal, !isInvisible, true);
			dbm.Criteria.Add(TzPostingFilter.Fid_Transaction, TzSQLOperator.Equal, transactionFID, true);
			int rowsAffected = 0;
			e = dbm.dbUpdate(out rowsAffected);
			return e;
		}

		/// <summary>
		/// Checks a stored link row against the expected linked and origin transactions, and
		/// deletes the link unless both match and leave is true. removed reports whether the delete
		/// happened.
		/// </summary>
		private TzCommandError TransactionLinkProcessing(TzDataRow row_Old, Guid linkedTransactionFID, Guid originTransactionFID, bool leave, ref bool removed)
		{
			TzCommandError e = TzCommandError.TZ_OK;
			removed = false;
			bool removeLink = true;

			Guid fid_LinkedTransaction = ((TzDataRow)row_Old)[TzTransactionLinkFilter.Fid_TransactionNext].GuidValue;
			Guid fid_OriginTransaction = ((TzDataRow)row_Old)[TzTransactionLinkFilter.Fid_Transaction].GuidValue;


			// On a mismatch of the linked side, that transaction's postings are made visible again
			// and TZ_TRANSACTION_RELATED is logged. A failure here returns before the link is
			// deleted.
			if (fid_LinkedTransaction != linkedTransactionFID)
			{
				e = SetPostingsVisibility(fid_LinkedTransaction, false);
				if (e != TzCommandError.TZ_OK)
					return e;
				e = AddError(transactionErrors, new TzErrorItem(TzCommandError.TZ_TRANSACTION_RELATED, row_Old));
				if (e != TzCommandError.TZ_OK)
					return e;
			}
			else if (fid_OriginTransaction != originTransactionFID)
			{
				// The origin side is checked only when the linked side matches. It is logged as
				// TZ_TRANSACTION_TO_RELATE.
				e = SetPostingsVisibility(fid_OriginTransaction, false);
				if (e != TzCommandError.TZ_OK)
					return e;
				e = AddError(transactionErrors, new TzErrorItem(TzCommandError.TZ_TRANSACTION_TO_RELATE, row_Old));
				if (e != TzCommandError.TZ_OK)
					return e;
			}
			else
			{
				// Both sides match: the link is kept only when leave is true.
				if (leave)
				{
					removeLink = false;
				}
			}

			if (removeLink)
			{
				dbm.Table = TzTable.TransactionLink;
				dbm.Criteria.Add(TzTransactionLinkFilter.ID, TzSQLOperator.Equal, row_Old.Guid, true);
				e = dbm.dbDelete();
				if (e != TzCommandError.TZ_OK)
					return e;
				removed = true;
			}
			return e;
		}

		public TzTransactionManager()
		{
		}

		private Dictionary<TzJokerType, DataTable> dictJokers = new Dictionary<TzJokerType, DataTable>();

		/// <summary>
		/// Both start at int.MaxValue.
		/// </summary>
		private int replaceDocNum = int.MaxValue;
		private int replaceInvoiceNum = int.MaxValue;
		private Dictionary<int, Dictionary<DateTime, decimal>> currencyRates = new Dictionary<int, Dictionary<DateTime, decimal>>();
		private Dictionary<int, NumData> replaceDocNums = new Dictionary<int, NumData>();
		private Dictionary<int, NumData> replaceInvoiceNums = new Dictionary<int, NumData>();
		private Dictionary<Guid, NumData> dict_DuplicatedInvnoiceNum = new Dictionary<Guid, NumData>();
		private Dictionary<Guid, NumData> dict_DuplicatedDocNum = new Dictionary<Guid, NumData>();

		/// <summary>
		/// Holds an ID together with an old number, a new number and a number array.
		/// </summary>
		internal class NumData
		{
			public Guid ID;
			public int num;
			public int numNew;
			public TzNumberArray numArray;
		}

		internal partial class BalanceManager : IEnumerable
		{
			/// <summary>
			/// In-memory balances keyed by GetKey(fiscal year, account). Each value is a Data
			/// struct, so changes must be written back into the table.
			/// </summary>
			private Hashtable hash_Balance;
			/// <summary>
			/// Queued changes, applied in order by Commit.
			/// </summary>
			private List<Record> balanceRecords;
			/// <summary>
			/// Every key that ChangeBalance has touched, each listed once.
			/// </summary>
			private List<long> keys;

			internal BalanceManager()
			{
				hash_Balance = new Hashtable();
				balanceRecords = new List<Record>();
				keys = new List<long>();
			}

			/// <summary>
			/// Empties only the queue. Loaded balances and touched keys remain.
			/// </summary>
			internal void Clear()
			{
				balanceRecords.Clear();
			}

			/// <summary>
			/// Applies every queued record and then empties the queue. Errors from ChangeBalance
			/// are not collected.
			/// </summary>
			internal void Commit()
			{
				foreach (Record record in this.balanceRecords)
				{
					ChangeBalance(record);
				}
				Clear();
			}

			/// <summary>
			/// Loads stored balance rows. A repeated (year, account) pair returns
			/// TZ_BALANCE_LIST_NOT_UNIQUE at once, and rows loaded before it stay in the table.
			/// </summary>
			internal TzCommandError AddData(TzDataTable dt_Balance)
			{
				foreach (TzDataRow row_Balance in dt_Balance.Rows)
				{
					int fiscalYearFID = row_Balance[TzBalanceFilter.Fid_FiscalYear].IntValue;
					int accountFID = row_Balance[TzBalanceFilter.Fid_Account].IntValue;
					long key = GetKey(fiscalYearFID, accountFID);
					object obj = hash_Balance[key];

					if (hash_Balance.Contains(key))
						return TzCommandError.TZ_BALANCE_LIST_NOT_UNIQUE; ;

					// Running debit and credit amounts and counts start at zero, and the stored
					// values are kept in the Init fields. FC amounts, by contrast, start from the
					// stored values.
					Data data = default(Data);

					data.balanceID = row_Balance.ID;
					data.fiscalYearFID = fiscalYearFID;
					data.accountFID = accountFID;
					data.accCode = row_Balance[TzBalanceFrnFilter.AccountCode].StringValue;
					data.accName = row_Balance[TzBalanceFrnFilter.AccountName].StringValue;
					data.fyDateFrom = row_Balance[TzBalanceFrnFilter.DateFrom].DateValue;
					data.accTypeFID = row_Balance[TzBalanceFrnFilter.Fid_AccType].IntValue;
					data.InitAmountDebit = row_Balance[TzBalanceFilter.AmountDebit].DecimalValue;
					data.InitAmountCredit = row_Balance[TzBalanceFilter.AmountCredit].DecimalValue;
					data.InitNumDebit = row_Balance[TzBalanceFilter.NumDebit].IntValue;
					data.InitNumCredit = row_Balance[TzBalanceFilter.NumCredit].IntValue;
					data.amountDebitFC = row_Balance[TzBalanceFilter.AmountDebitFC].DecimalValue;
					data.amountCreditFC = row_Balance[TzBalanceFilter.AmountCreditFC].DecimalValue;

					hash_Balance.Add(key, data);
				}
				return TzCommandError.TZ_OK;
			}

			internal void AddRecord(ArrayList fiscalYears, int accountFID, decimal decAmount, decimal decAmountFC, bool DebitOrCredit, bool IncOrDec)
			{
				balanceRecords.Add(new Record(fiscalYears, accountFID, decAmount, decAmountFC, DebitOrCredit, IncOrDec));
			}

			/// <summary>
			/// Puts the fiscal year in the upper 32 bits and adds the account. For example, year 3
			/// with account 1200 gives 3 × 4294967296 + 1200 = 12884903088.
			/// </summary>
			private long GetKey(int fiscalYearFID, int accountFID)
			{
				return ((long)fiscalYearFID << 32) + accountFID;
			}

			private TzCommandError ChangeBalance(Record record)
			{
				TzCommandError e = TzCommandError.TZ_OK;

				// Applies the record to each listed year. A year with no loaded balance returns
				// TZ_BALANCE_LIST_NOT_CONTAINS_ELEMENT, and years already changed keep their
				// change.
				foreach (int fiscalYearFID in record.fiscalYears)
				{
					long key = GetKey(fiscalYearFID, record.accountFID);
					object obj = hash_Balance[key];

					if (obj == null)
						return TzCommandError.TZ_BALANCE_LIST_NOT_CONTAINS_ELEMENT;

					if (!(keys.Contains(key)))
						keys.Add(key);

					Data data = (Data)obj;

					// IncOrDec true adds the amounts and one to the count; false subtracts them.
					int direction = record.IncOrDec ? 1 : -1;
					if (record.DebitOrCredit)
					{
						data.amountDebit += record.decAmount * direction;
						data.amountDebitFC += record.decAmountFC * direction;
						data.numDebit += direction;
					}
					else
					{
						data.amountCredit += record.decAmount * direction;
						data.amountCreditFC += record.decAmountFC * direction;
						data.numCredit += direction;
					}

					// data is an unboxed copy of the struct, so without this write-back the change
					// would be lost.
					hash_Balance[key] = data;
				}
				return e;
			}
		}
	}
}
