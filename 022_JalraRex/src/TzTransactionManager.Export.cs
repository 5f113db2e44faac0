/*
 * Builds the export data set for one client: for each table named in parent.TableFilter it queries
 * rows through parent.FindData or dbm, narrows them by parent.ExportKind, and appends the
 * resulting DataTable to DS_OUT. The transaction, posting, invoice, payment and payment-run tables
 * pass through AnonymizeData first. Tables are added in a fixed order: transactions, postings,
 * invoices, payments, payment runs, transaction links, bank links, then balances for a folder
 * export. Any nonzero query status is returned at once, and tables already added stay in DS_OUT.
 * Outside folder export and client verify, link tables depend on whether the transaction query
 * found rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex;

public partial class TzTransactionManager : TzBaseManager
{
	internal override TzCommandError Export()
	{
		TzCommandError result = TzCommandError.NoError;
		TzCriteria tzCriteria = null;
		DataTable table = null;
		DataTable dtPostings = null;
		// Runs before the client check, so it happens even when the export then stops for clientID
		// -1.
		parent.GetFYDates();
		// Set only after the transaction query runs and finds rows, for a kind other than
		// ExportFolder and outside client verify. It gates the link queries below, so without
		// Transaction in TableFilter, links are exported only for ExportFolder or client verify.
		bool flag = false;
		HashSet<Guid> hashSet = new HashSet<Guid>();
		// A clientID of -1 ends the export with NoError and adds nothing to DS_OUT.
		if (parent.clientID == -1)
		{
			return result;
		}
		if (parent.TableFilter.Contains(TzTable.Transaction))
		{
			tzCriteria = new TzCriteria();
			// ExportFolderYear keeps one fiscal year, and MandalinkCumulative keeps unprocessed
			// rows dated on or before mandalinkDocDate. Any other kind adds no criteria. Postings,
			// payments and payment runs repeat this pattern.
			switch (parent.ExportKind)
			{
			case TzExportKind.ExportFolderYear:
				tzCriteria.Add(TzTransactionFilter.FiscalyearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
				break;
			case TzExportKind.MandalinkCumulative:
				tzCriteria.Add(TzTransactionFilter.DocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
				tzCriteria.Add(TzTransactionFilter.Processed, TzSQLOperator.EqualTo, value: false);
				break;
			}
			// TransactionID comes last so that rows sharing both dates still get a fixed order.
			TzOrder tzOrder = new TzOrder();
			tzOrder.Add(TzTransactionFilter.DocDate);
			tzOrder.Add(TzTransactionFilter.LogDate);
			tzOrder.Add(TzTransactionFilter.TransactionID);
			result = parent.FindData(ref table, TzTable.Transaction, TzTransactionFrnFilter.All, tzCriteria, tzOrder);
			if (result != 0)
			{
				return result;
			}
			foreach (DataRow row in table.Rows)
			{
				hashSet.Add((Guid)row[transactionID_name]);
			}
			DS_OUT.Tables.Add(AnonymizeData(table));
			// An empty transaction result leaves flag false, which later skips the filtered link
			// queries.
			if (parent.ExportKind != TzExportKind.ExportFolder && !parent.isClientVerify)
			{
				flag = table.Rows.Count > 0;
			}
			tzCriteria = new TzCriteria();
			switch (parent.ExportKind)
			{
			case TzExportKind.ExportFolderYear:
				tzCriteria.Add(TzPostingFrnFilter.PostingFiscalYearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
				break;
			case TzExportKind.MandalinkCumulative:
				tzCriteria.Add(TzPostingFrnFilter.PostingDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
				tzCriteria.Add(TzPostingFrnFilter.Processed, TzSQLOperator.EqualTo, value: false);
				break;
			}
			dtPostings = null;
			result = parent.FindData(ref dtPostings, TzTable.Posting, TzPostingFrnFilter.PostingID, tzCriteria);
			if (result != 0)
			{
				return result;
			}
			DS_OUT.Tables.Add(AnonymizeData(dtPostings));
		}
		if (parent.TableFilter.Contains(TzTable.Invoice))
		{
			tzCriteria = new TzCriteria();
			Dictionary<TzFieldParam, object> dictionary = new Dictionary<TzFieldParam, object>();
			table = null;
			switch (parent.ExportKind)
			{
			// Builds FiscalyearID = fiscalYearID OR (DocDate >= FYBegin AND DocDate <= FYEnd). In
			// the first fiscal year the lower bound is left out, so any invoice dated up to FYEnd
			// qualifies.
			case TzExportKind.ExportFolderYear:
				tzCriteria.BeginGroup();
				tzCriteria.Add(TzInvoiceFrnFilter.FiscalyearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
				tzCriteria.GroupOperator(TzSQLGroupOperator.Or);
				tzCriteria.BeginGroup();
				if (!parent.IsFirstFY)
				{
					tzCriteria.Add(TzInvoiceFrnFilter.DocDate, TzSQLOperator.GreaterEqualTo, parent.FYBegin);
					tzCriteria.GroupOperator(TzSQLGroupOperator.And);
				}
				tzCriteria.Add(TzInvoiceFrnFilter.DocDate, TzSQLOperator.LessEqualTo, parent.FYEnd);
				tzCriteria.EndGroup();
				tzCriteria.EndGroup();
				dictionary.Add(TzFieldParam.DateFrom, parent.FYEnd);
				result = parent.FindData(ref table, TzTable.Invoice, TzInvoiceFilter.All, tzCriteria, null, dictionary);
				if (result != 0)
				{
					return result;
				}
				// Outside the first fiscal year, invoices from before FYBegin are also fetched:
				// unpaid, dated and due before FYBegin, with a nonzero PeriodBalance or
				// PeriodBalanceFC.
				if (!parent.IsFirstFY)
				{
					tzCriteria.Reset();
					dictionary.Clear();
					tzCriteria.Add(TzInvoiceFilter.Paid, TzSQLOperator.EqualTo, value: false);
					tzCriteria.Add(TzInvoiceFilter.DocDate, TzSQLOperator.LessThan, parent.FYBegin);
					tzCriteria.Add(TzInvoiceFrnFilter.DueDate, TzSQLOperator.LessThan, parent.FYBegin);
					tzCriteria.GroupOperator(TzSQLGroupOperator.And);
					tzCriteria.BeginGroup();
					tzCriteria.Add(TzInvoiceFrnFilter.PeriodBalance, TzSQLOperator.NotEqualTo, 0);
					tzCriteria.GroupOperator(TzSQLGroupOperator.Or);
					tzCriteria.Add(TzInvoiceFrnFilter.PeriodBalanceFC, TzSQLOperator.NotEqualTo, 0);
					tzCriteria.EndGroup();
					dictionary.Add(TzFieldParam.DateFrom, parent.FYEnd);
					// Reconciliation is taken as of the day before FYBegin, one day before the
					// fiscal year starts.
					dictionary.Add(TzFieldParam.ReconciliationDate, parent.FYBegin.AddDays(-1.0));
					dictionary.Add(TzFieldParam.MinDateTime, TzDataColumn.SqlMinDateTime);
					DataTable dtCarriedInvoices = null;
					// The extra field argument names PeriodBalance and PeriodBalanceFC, which the
					// merge loop below reads as periodBalance and periodBalanceFC.
					result = parent.FindData(ref dtCarriedInvoices, TzTable.Invoice, TzInvoiceFilter.All, tzCriteria, null, dictionary, TzFilter.EmptyFilter | TzInvoiceFrnFilter.PeriodBalance | TzInvoiceFrnFilter.PeriodBalanceFC);
					if (result != 0)
					{
						return result;
					}
					// Each carried invoice is matched on invoiceNum and personRoleFID against
					// non-deleted rows already in table. The first match gets its totals replaced
					// by the period balances. Without a match, the carried row itself gets those
					// totals and is copied in with ImportRow. For example, a carried invoice with
					// periodBalance 40 that is already in table stays there once, with totalAmount
					// 40 instead of its original total.
					foreach (DataRow carriedInvoice in dtCarriedInvoices.Rows)
					{
						DataRow[] array = table.Select(string.Format("invoiceNum = {0} AND personRoleFID = {1} AND isDeleted = false", carriedInvoice["invoiceNum"], carriedInvoice["personRoleFID"]));
						DataRow dataRow = carriedInvoice;
						if (array.Length != 0)
						{
							dataRow = array[0];
							dataRow["totalAmount"] = carriedInvoice["periodBalance"];
							dataRow["totalAmountFC"] = carriedInvoice["periodBalanceFC"];
						}
						else
						{
							dataRow["totalAmount"] = carriedInvoice["periodBalance"];
							dataRow["totalAmountFC"] = carriedInvoice["periodBalanceFC"];
							table.ImportRow(dataRow);
						}
					}
				}
				break;
			// Unpaid invoices qualify when any one of three tests holds: transaction doc date up
			// to mandalinkDocDate, doc date before DateBegin, or doc date up to mandalinkDocDate.
			case TzExportKind.MandalinkCumulative:
				tzCriteria.Add(TzInvoiceFilter.Paid, TzSQLOperator.EqualTo, value: false);
				tzCriteria.BeginGroup();
				tzCriteria.Add(TzInvoiceFrnFilter.TransactionDocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
				tzCriteria.GroupOperator(TzSQLGroupOperator.Or);
				tzCriteria.Add(TzInvoiceFilter.DocDate, TzSQLOperator.LessThan, parent.DateBegin);
				tzCriteria.GroupOperator(TzSQLGroupOperator.Or);
				tzCriteria.Add(TzInvoiceFrnFilter.DocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
				tzCriteria.EndGroup();
				dictionary.Add(TzFieldParam.DateFrom, parent.mandalinkDocDate);
				result = parent.FindData(ref table, TzTable.Invoice, TzInvoiceFilter.All, tzCriteria, null, dictionary);
				if (result != 0)
				{
					return result;
				}
				break;
			// Other kinds query with empty criteria and an empty parameter dictionary.
			default:
				result = parent.FindData(ref table, TzTable.Invoice, TzInvoiceFilter.All, tzCriteria, null, dictionary);
				if (result != 0)
				{
					return result;
				}
				break;
			}
			// The invoice table, including rows merged from carried invoices, is anonymized before
			// it is added.
			DS_OUT.Tables.Add(AnonymizeData(table));
		}
		if (parent.TableFilter.Contains(TzTable.Payment))
		{
			tzCriteria = new TzCriteria();
			switch (parent.ExportKind)
			{
			case TzExportKind.ExportFolderYear:
				tzCriteria.Add(TzPaymentFrnFilter.FiscalyearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
				break;
			case TzExportKind.MandalinkCumulative:
				tzCriteria.Add(TzPaymentFrnFilter.DocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
				tzCriteria.Add(TzPaymentFrnFilter.Processed, TzSQLOperator.EqualTo, value: false);
				break;
			}
			table = null;
			result = parent.FindData(ref table, TzTable.Payment, TzPaymentFrnFilter.All, tzCriteria);
			if (result != 0)
			{
				return result;
			}
			DS_OUT.Tables.Add(AnonymizeData(table));
		}
		if (parent.TableFilter.Contains(TzTable.PaymentRun))
		{
			tzCriteria = new TzCriteria();
			switch (parent.ExportKind)
			{
			case TzExportKind.ExportFolderYear:
				tzCriteria.Add(TzPaymentRunFrnFilter.FiscalyearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
				break;
			case TzExportKind.MandalinkCumulative:
				tzCriteria.Add(TzPaymentRunFrnFilter.DocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
				tzCriteria.Add(TzPaymentRunFrnFilter.Processed, TzSQLOperator.EqualTo, value: false);
				break;
			}
			table = null;
			result = parent.FindData(ref table, TzTable.PaymentRun, TzPaymentRunFrnFilter.All, tzCriteria);
			if (result != 0)
			{
				return result;
			}
			DS_OUT.Tables.Add(AnonymizeData(table));
		}
		if (parent.TableFilter.Contains(TzTable.TransactionLink))
		{
			DataTable dtTransactionLinks = null;
			// Folder export and client verify query dbm directly for links with the client on
			// either side, ClientID or OtherClientID, with no fiscal-year or date limit.
			if (parent.ExportKind == TzExportKind.ExportFolder || parent.isClientVerify)
			{
				dbm.Table = TzTable.TransactionLink;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzTransactionLinkFrnFilter.ClientID, TzSQLOperator.EqualTo, parent.clientID);
				dbm.Criteria.GroupOperator(TzSQLGroupOperator.Or);
				dbm.Criteria.Add(TzTransactionLinkFrnFilter.OtherClientID, TzSQLOperator.EqualTo, parent.clientID);
				result = dbm.dbSelect(out dtTransactionLinks);
				if (result != 0)
				{
					return result;
				}
			}
			else if (flag)
			{
				// Reached only when transactions were found. ExportFolderYear matches the fiscal
				// year on either side of the link. MandalinkCumulative requires the client on
				// either side and either doc date on or before mandalinkDocDate.
				tzCriteria = new TzCriteria();
				switch (parent.ExportKind)
				{
				case TzExportKind.ExportFolderYear:
					tzCriteria.Add(TzTransactionLinkFrnFilter.FiscalyearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
					tzCriteria.GroupOperator(TzSQLGroupOperator.Or);
					tzCriteria.Add(TzTransactionLinkFrnFilter.OtherFiscalyearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
					break;
				case TzExportKind.MandalinkCumulative:
					tzCriteria.GroupOperator(TzSQLGroupOperator.And);
					tzCriteria.BeginGroup();
					tzCriteria.Add(TzTransactionLinkFrnFilter.ClientID, TzSQLOperator.EqualTo, parent.clientID);
					tzCriteria.GroupOperator(TzSQLGroupOperator.Or);
					tzCriteria.Add(TzTransactionLinkFrnFilter.OtherClientID, TzSQLOperator.EqualTo, parent.clientID);
					tzCriteria.EndGroup();
					tzCriteria.GroupOperator(TzSQLGroupOperator.And);
					tzCriteria.BeginGroup();
					tzCriteria.Add(TzTransactionLinkFrnFilter.DocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
					tzCriteria.GroupOperator(TzSQLGroupOperator.Or);
					tzCriteria.Add(TzTransactionLinkFrnFilter.OtherDocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
					tzCriteria.EndGroup();
					break;
				}
				result = parent.FindData(ref dtTransactionLinks, TzTable.TransactionLink, TzTransactionLinkFrnFilter.ClientID, tzCriteria);
				if (result != 0)
				{
					return result;
				}
			}
			// The table stays null when neither branch ran, and then no link table is added. Link
			// tables are added without AnonymizeData.
			if (dtTransactionLinks != null)
			{
				DS_OUT.Tables.Add(dtTransactionLinks);
			}
		}
		if (parent.TableFilter.Contains(TzTable.BankLink))
		{
			DataTable dtBankLinks = null;
			// Only ClientID is matched here, unlike transaction links, which also match
			// OtherClientID.
			if (parent.ExportKind == TzExportKind.ExportFolder || parent.isClientVerify)
			{
				dbm.Table = TzTable.BankLink;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzBankLinkFrnFilter.ClientID, TzSQLOperator.EqualTo, parent.clientID);
				result = dbm.dbSelect(out dtBankLinks);
				if (result != 0)
				{
					return result;
				}
			}
			else if (flag)
			{
				// With flag set, ExportFolderYear filters by fiscal year alone, while
				// MandalinkCumulative filters by client and by doc date on or before
				// mandalinkDocDate.
				tzCriteria = new TzCriteria();
				switch (parent.ExportKind)
				{
				case TzExportKind.ExportFolderYear:
					tzCriteria.Add(TzBankLinkFrnFilter.FiscalyearID, TzSQLOperator.EqualTo, parent.fiscalYearID);
					break;
				case TzExportKind.MandalinkCumulative:
					tzCriteria.Add(TzBankLinkFrnFilter.ClientID, TzSQLOperator.EqualTo, parent.clientID);
					tzCriteria.Add(TzBankLinkFrnFilter.DocDate, TzSQLOperator.LessEqualTo, parent.mandalinkDocDate);
					break;
				}
				result = parent.FindData(ref dtBankLinks, TzTable.BankLink, TzBankLinkFrnFilter.ClientID, tzCriteria);
				if (result != 0)
				{
					return result;
				}
			}
			// Null when neither branch queried, in which case no bank-link table is added.
			if (dtBankLinks != null)
			{
				DS_OUT.Tables.Add(dtBankLinks);
			}
		}
		// Balances and invoice balances are exported for ExportFolder whether or not TableFilter
		// names them. Both use empty criteria and are added without AnonymizeData.
		if (parent.ExportKind == TzExportKind.ExportFolder)
		{
			tzCriteria = new TzCriteria();
			DataTable dtBalances = null;
			result = parent.FindData(ref dtBalances, TzTable.Balance, TzBalanceFrnFilter.All, tzCriteria);
			if (result != 0)
			{
				return result;
			}
			DS_OUT.Tables.Add(dtBalances);
			tzCriteria = new TzCriteria();
			DataTable dtInvoiceBalances = null;
			result = parent.FindData(ref dtInvoiceBalances, TzTable.InvoiceBalance, TzInvoiceBalanceFrnFilter.All, tzCriteria);
			if (result != 0)
			{
				return result;
			}
			DS_OUT.Tables.Add(dtInvoiceBalances);
		}
		// Every nonzero status has already returned, so result here is the initial NoError or a
		// status equal to zero.
		return result;
	}
}
