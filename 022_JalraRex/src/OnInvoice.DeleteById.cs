/*
 * Static helpers for the invoice side of an import: comparing existing payment terms with (period,
 * rate) conditions, building new payment terms from such conditions, keeping a payterm short text
 * unique per client, filling posting accounts, reading payment postings and QR-code pay methods,
 * and deleting an invoice. Each database step fills a TzDBManager with a table, field filters and
 * criteria and then runs a select, delete or update. The first error returned by any step is
 * returned at once. DeleteInvoiceByID first deletes the invoice's transaction, then its recurrent
 * entries, linked document, invoice row and reminder details, and finally restores the numbering
 * default.
 */
#region using

using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using MFaaP.MFWSClient;
using InfoShareService;
using TelbeNix;
using ObbenixGL;
using IxtaVik;
using ObbenixFunc;
using Formulas;
using JalraRex;

#endregion using

namespace JalraRex
{
	internal partial class OnInvoice : SQLTransaction
	{
		/// <summary>
		/// Returns true only when the payterm's detail rows with a positive PayPeriod match the
		/// conditions pair by pair, with both sides sorted by period. Empty conditions always give
		/// false. Net stages (rate 0) are not stored as detail rows (see GeneratePayterm), so a
		/// missing net entry is rebuilt from the payterm's own PayPeriod. Example: conditions
		/// (10,2),(30,0) against details (10,2) and a payterm period of 30 become (10,2),(30,0) and
		/// match.
		/// </summary>
		private static bool AreSamePaytermDetails(
			(int, decimal)[] conditions,
			TzDataRow[] paytermDetails,
			TzDataRow drPayterm)
		{
			if (conditions.Length == 0)
			{
				return false;
			}

			var sortedConditions = conditions.OrderBy(c => c.Item1).ToList();

			// Detail rows with a PayPeriod of zero or less are ignored.
			var sortedPaytermDetails = paytermDetails.Where(dr => dr[TzPayTermDetailFilter.PayPeriod].IntValue > 0)
				.Select(dr => (dr[TzPayTermDetailFilter.PayPeriod].IntValue, dr[TzPayTermDetailFilter.PayPeriodRate].DecimalValue)).OrderBy(c => c.Item1).ToList();

			if (sortedConditions.Count != sortedPaytermDetails.Count)
			{
				// The payterm period is appended as a net stage only when the details do not
				// already end in one, so a stored rate-0 row is not counted twice; Last() is safe
				// because empty conditions returned earlier.
				if (sortedConditions.Last().Item2 == 0)
				{
					if (sortedPaytermDetails.Count == 0 || sortedPaytermDetails.Last().Item2 != 0)
					{
						sortedPaytermDetails.Add((drPayterm[TzPayTermFilter.PayPeriod].IntValue, 0));
					}
				}

				// If the counts still differ after padding, the two sets have a different number
				// of stages.
				if (sortedConditions.Count != sortedPaytermDetails.Count)
				{
					return false;
				}
			}

			for (int i = 0; i < sortedConditions.Count; i++)
			{
				var condition = sortedConditions[i];
				var paytermDetail = sortedPaytermDetails[i];
				// Compares period and rate as values, so decimal rates such as 2 and 2.00 are
				// equal.
				if (condition.Item1 != paytermDetail.Item1 || condition.Item2 != paytermDetail.Item2)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Builds an unsaved payterm row and its detail table from the conditions, sorted by
		/// period. Every condition adds to the long text. Only net conditions, or the only
		/// condition when there is just one, add to the short text. The payterm PayPeriod ends up
		/// as the largest period. Example: (10,2),(30,0) gives one detail row (10,2), PayPeriod 30,
		/// and long text "10 &lt;days&gt; 2%, 30 &lt;days&gt; &lt;net&gt;".
		/// </summary>
		private static void GeneratePayterm(IEnumerable<(int, decimal)> conditions, out TzDataRow drPayterm, out TzDataTable dtPaytermDetails)
		{
			dtPaytermDetails = new TzDataTable(TzTable.PayTermDetail);
			drPayterm = new TzPayTermDataRow();
			int payperiod = 0;
			string shortText = string.Empty;
			string longText = string.Empty;
			var sortedConditions = conditions.OrderBy(c => c.Item1).ToList();
			foreach (var tuple in sortedConditions)
			{
				TzDataRow row = dtPaytermDetails.NewRow();
				row[TzPayTermDetailFilter.PayPeriod].Value = tuple.Item1;
				row[TzPayTermDetailFilter.PayPeriodRate].Value = tuple.Item2;
				payperiod = tuple.Item1;
				if (tuple.Item2 == 0 || sortedConditions.Count == 1)
				{
					shortText += tuple.Item1 + TzLocalization.Localize("ID_PAYTERM_DAYS_ABBR");
				}
				longText += (longText == string.Empty ? string.Empty : ", ") + tuple.Item1 + " " + TzLocalization.Localize("ID_PAYTERM_DAYS") + " "
					+ (tuple.Item2 == 0 ? TzLocalization.Localize("ID_PAYTERM_NET") : tuple.Item2.ToString() + "%");

				// A net stage gets no detail row; its period lives only in the payterm's
				// PayPeriod, which AreSamePaytermDetails depends on.
				if (tuple.Item2 != 0)
				{
					dtPaytermDetails.Rows.Add(row);
				}
			}
			// The short text is cut to six characters; CheckPaytermCode may append a suffix later,
			// so the stored code can be longer.
			if (shortText.Length > 6)
			{
				shortText = shortText.Substring(0, 6);
			}
			drPayterm[TzPayTermFilter.PayPeriod].Value = payperiod;
			drPayterm[TzPayTermFilter.ShortText].Value = shortText;
			drPayterm[TzPayTermFilter.LongText].Value = longText;
		}

		/// <summary>
		/// Makes the payterm short text unique among all of the client's payterms, ignoring case.
		/// On a clash it tries ".1", ".2" and so on, and takes the first free one. For example,
		/// with "30D" and "30D.1" present, the result is "30D.2". If the lookup fails, its error is
		/// returned and the row is left unchanged.
		/// </summary>
		private static TzCommandError CheckPaytermCode(TzNetClient TZ_CI, TzDataRow drPayterm)
		{
			TzDBManager dbm = new TzDBManager(TZ_CI);
			dbm.Table = TzTable.PayTerm;
			dbm.SelFlt = dbm.SelFlt.Empty | TzPayTermFilter.ShortText;
			dbm.AddCriteria(TzPayTermFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
			TzCommandError error = dbm.dbSelect(out TzDataTable dt);
			if (error != TzCommandError.NoError)
			{
				return error;
			}
			string currentCode = drPayterm[TzPayTermFilter.ShortText].StringValue;
			var existingCodes = new HashSet<string>(dt.Rows.Select(dr => dr[TzPayTermFilter.ShortText].StringValue), StringComparer.OrdinalIgnoreCase);
			if (!existingCodes.Contains(currentCode))
			{
				return TzCommandError.NoError;
			}
			string candidateCode = currentCode + ".1";
			int suffix = 2;
			while (existingCodes.Contains(candidateCode))
			{
				candidateCode = currentCode + "." + suffix.ToString();
				suffix++;
			}
			drPayterm[TzPayTermFilter.ShortText].Value = candidateCode;
			return TzCommandError.NoError;
		}

		/// <summary>
		/// Finds the account by ID in the preloaded table and passes it to SetAccount, or passes
		/// null when no row matches; returns whether it was found.
		/// </summary>
		private static bool FillAccount(TzPostingDataRow posting, TzDataTable accounts, int accountId, bool setVAT = false)
		{
			var dataRow = accounts.Rows.FirstOrDefault(a => a.ID == accountId);
			var data = dataRow == null ? null : new TzAccountDataRow(dataRow);
			posting.SetAccount(data, setVAT);
			return data != null;
		}

		/// <summary>
		/// Selects all columns of the non-deleted postings of the given invoices in the client's
		/// fiscal year. A single ID is matched with Equal and several IDs with In. The table is
		/// renamed "PaymentPosting" only on success.
		/// </summary>
		private static TzCommandError GetInvoicePaymentPostings(TzNetClient TZ_CI, Guid[] invoiceIds, out DataTable dt_PaymentPosting)
		{
			TzCommandError error = TzCommandError.NoError;
			TzDBManager dbm = new TzDBManager(TZ_CI);
			dbm.Table = TzTable.Posting;
			dbm.SelFlt = dbm.SelFlt.All;
			if (invoiceIds.Length == 1)
			{
				dbm.Criteria.Add(TzPostingFilter.InvoiceFlowID,
				 TzSQLOperator.Equal, invoiceIds[0], true);
			}
			else
			{
				dbm.Criteria.Add(TzPostingFilter.InvoiceFlowID,
				 TzSQLOperator.In, invoiceIds, true);
			}
			dbm.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.IsNotNull, TzPostingFilter.InvoiceFlowID, true); // blocs references
			dbm.Criteria.Add(TzPostingFrnFilter.IsDeleted, TzSQLOperator.Equal, false, true);
			dbm.SetParam(TzFieldParam.FiscalyearID, TZ_CI.FiscalYearID);
			 
			error = dbm.dbSelect(out dt_PaymentPosting);
			if (error != TzCommandError.NoError)
			{
				return error;
			}
			dt_PaymentPosting.TableName = "PaymentPosting";
			return error;
		}

		/// <summary>
		/// Reads the client's pay methods with AccountID 3 and SepaCode 11, ordered by
		/// PayMethodNum. A partyNum of -1 means any party, and an empty currency code means any
		/// currency. The rows are then narrowed to those whose account number equals the IBAN.
		/// </summary>
		private static TzCommandError GetQrCodePaymethods(TzNetClient TZ_CI, string iban, string currencyCode, int partyNum, out DataTable dtPayMethod)
		{
			TzCommandError error = TzCommandError.NoError;
			TzDBManager dbm = new TzDBManager(TZ_CI);
			dbm.Table = TzTable.PayMethod;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = TzFilter.EmptyFilter | TzPayMethodFrnFilter.PartyFID
				| TzPayMethodFrnFilter.AccountNum
				| TzPayMethodFrnFilter.BankCity
				| TzPayMethodFrnFilter.CurrencyID
				| TzPayMethodFrnFilter.AccountHolder
				| TzPayMethodFrnFilter.IsDefault
				| TzPayMethodFrnFilter.BankName
				| TzPayMethodFrnFilter.BankClearing
				| TzPayMethodFrnFilter.BankSwift
				| TzPayMethodFrnFilter.PartyName1;
			dbm.Criteria.Add(TzPayMethodFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
			dbm.Criteria.Add(TzPayMethodFilter.AccountID, TzSQLOperator.Equal, 3, true);
			dbm.Criteria.Add(TzPayMethodFilter.SepaCode, TzSQLOperator.Equal, 11, true);
			if (partyNum != -1)
			{
				dbm.Criteria.Add(TzPayMethodFrnFilter.PartyNum, TzSQLOperator.Equal, partyNum, true);
			}
			if (!string.IsNullOrEmpty(currencyCode))
			{
				dbm.Criteria.Add(TzPayMethodFrnFilter.CurrencyID, TzSQLOperator.Equal, currencyCode, true);
			}
			dbm.Order.Add(TzPayMethodFilter.PayMethodNum);

			dbm.SetParam(TzFieldParam.FiscalyearID, TZ_CI.FiscalYearID);
			error = dbm.dbSelect(out dtPayMethod);
			if (error != TzCommandError.NoError)
			{
				return error;
			}
			if (dtPayMethod.Rows.Count > 0)
			{
				// LINQ sorts are stable, so the second sort puts rows in isDefault order, highest
				// first, and keeps the partyFID order among equal isDefault values.
				var filteredRows = dtPayMethod.AsEnumerable()
				   .Where(p => p["accountNum"].ToString().EqualNoCase(iban, true))
				   .OrderBy(p => (int)p["partyFID"])
				   .OrderByDescending(p => (int)p["isDefault"]).ToArray();
				
				// Clone copies only the schema, so the returned table holds just the matching rows
				// and is empty when the IBAN matches none. When the select itself found no rows,
				// that table is returned as it is.
				dtPayMethod = dtPayMethod.Clone();
				foreach (var row in filteredRows)
				{
					dtPayMethod.ImportRow(row);
				}
			}

			return TzCommandError.NoError;
		}

		/// <summary>
		/// Deletes the invoice dataset, ready to be recreated by Import Proccess
		/// Restores the invoice translation defaults
		/// </summary>
		/// <param name="TZ_CI">DBInfo object</param>
		/// <param name="clientID">the invoice clientID</param>
		/// <param name="guidInvoiceID">the invoice guid</param>
		/// <param name="deletePhisically">if true deletes the invoice row from the DB.</param>
		/// <returns>no error if the invoice transaction is not closed, or the invoice guid doesn't exist</returns>
		internal static TzCommandError DeleteInvoiceByID(TzNetClient TZ_CI, int clientID, Guid guidInvoiceID,
			bool deletePhisically = false, bool withWarning = false)
		{
			// The transaction is deleted first, and any error there stops the method before the
			// invoice is read.
			TzCommandError error = OnAT.DeleteTransactionByID(TZ_CI, clientID, guidInvoiceID, deletePhisically);
			if (error != TzCommandError.NoError)
			{
				return error;
			}
			TzDBManager dbm = new TzDBManager(TZ_CI);
			TzDataTable dt_Result = null;

			// Check ISDELETED on GL_Invoice
			dbm.Table = TzTable.Invoice;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty;
			dbm.Criteria.Add(TzInvoiceFilter.FlowID, TzSQLOperator.Equal, guidInvoiceID, true);
			dbm.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.Equal, clientID, true);

			error = dbm.dbSelect(out dt_Result);
			// When no invoice matches the ID and client, error is still NoError, so a missing
			// invoice counts as success.
			if (error != TzCommandError.NoError || dt_Result.Rows.Count == 0)
			{
				return error;
			}

			// TD #151221 STK01-0055341
			System.Data.DataTable dt_settings = TZ_CI.ds_in.Tables["Settings"];
			// delLinkedDoc stays null when there is no Settings table or it has no delLinkedDoc
			// column; otherwise the first settings row is used.
			bool? delLinkedDoc = (dt_settings != null && dt_settings.Columns.Contains("delLinkedDoc")) ? (bool?)dt_settings.Rows[0]["delLinkedDoc"] : null;

			TzDataRow dr_Result = dt_Result.Rows[0];
			bool isDeleted = dr_Result[TzInvoiceFilter.IsDeleted].BooleanValue;

			// TD-311230  STK01-0139855
			bool isBooked = dr_Result[TzInvoiceFilter.IsBooked].BooleanValue;

			int invNo = dr_Result[TzInvoiceFilter.SeqNo].IntValue;
			// The party role decides later whether the vendor or the general text counter is
			// restored.
			TzPersonRole role = (TzPersonRole)dr_Result[TzInvoiceFilter.PartyRoleSL].IntValue;

			// Check RecurrentTransaction
			dbm.Table = TzTable.RecurrentPosting;
			dbm.SelFlt = dbm.SelFlt.Empty | TzRecurrentPostingFilter.RecurrentFID;
			dbm.Criteria.Add(TzRecurrentPostingFilter.InvoiceFlowID, TzSQLOperator.Equal, guidInvoiceID, true);
			// Gets the distinct recurrent IDs whose postings refer to this invoice.
			error = dbm.dbSelectDistinct(out DataTable dt_RecId);
			if (error != TzCommandError.NoError)
			{
				return error;
			}
			if (dt_RecId.Rows.Count > 0)
			{
				// This early return comes after the transaction deletion above has already run;
				// the invoice row and the recurrent data are left as they are.
				if (withWarning) // has recId
				{
					return TzCommandError.InvoiceDeleteWarning_RecIdExist;
				}

				// Deletes whole recurrent sets: every posting, transaction and link with these
				// IDs, not only the rows tied to this invoice.
				dbm.Table = TzTable.RecurrentPosting;
				dbm.Criteria.Add(TzRecurrentPostingFilter.RecurrentFID, TzSQLOperator.In, TableColumnToArray(dt_RecId,
				  TzRecurrentPostingFilter.RecurrentFID), true);
				error = dbm.dbDelete();
				if (error != TzCommandError.NoError)
				{
					return error;
				}

				dbm.Table = TzTable.RecurrentTransaction;
				dbm.Criteria.Add(TzRecurrentTransactionFilter.FlowID, TzSQLOperator.In, TableColumnToArray(dt_RecId,
				  TzRecurrentPostingFilter.RecurrentFID), true);
				error = dbm.dbDelete();
				if (error != TzCommandError.NoError)
				{
					return error;
				}

				dbm.Table = TzTable.RecurrentTransactionLink;
				dbm.Criteria.Add(TzRecurrentTransactionLinkFilter.RecurrentFID, TzSQLOperator.In, TableColumnToArray(dt_RecId,
				  TzRecurrentPostingFilter.RecurrentFID), true);
				error = dbm.dbDelete();
				if (error != TzCommandError.NoError)
				{
					return error;
				}
			}

			// Remove Linked Document
			if (isBooked && !isDeleted)
			{
				// Linked documents are checked only for a booked invoice that is not already
				// soft-deleted; the invoice ID is passed as both IDs.
				error = OnTransactionFileManager.IsLinkedDocumentExists(TZ_CI, guidInvoiceID, guidInvoiceID, out bool isDocumentExists);
				if (error != TzCommandError.NoError) return error;

				// Without the setting, an existing document blocks the deletion. When the setting
				// is true the document is deleted; when it is false, LinkTransactionDocument is
				// called with true instead.
				if (!delLinkedDoc.HasValue)
				{
					if (isDocumentExists) return TzCommandError.LinkedDocumentExists;
				}
				else if (isDocumentExists)
				{
					if (delLinkedDoc.Value)
						error = OnTransactionFileManager.DeleteLinkedDocument(TZ_CI, guidInvoiceID, guidInvoiceID);
					else
						error = OnTransactionFileManager.LinkTransactionDocument(TZ_CI, guidInvoiceID, guidInvoiceID, true);

					if (error != TzCommandError.NoError) return error;
				}

			}

			// Physical deletion removes the row. Otherwise the row is only marked deleted, with
			// the current user and local time.
			if (deletePhisically)
			{
				dbm.Table = TzTable.Invoice;
				dbm.Criteria.Add(TzInvoiceFilter.FlowID, TzSQLOperator.Equal, guidInvoiceID, true);
				error = dbm.dbDelete();
				if (error != TzCommandError.NoError)
				{
					return error;
				}
			}
			else
			{
				dbm.Table = TzTable.Invoice;
				dbm.DataRow[TzInvoiceFilter.IsDeleted].Value = true;
				dbm.DataRow[TzInvoiceFilter.FiDeleteUsrFID].Value = TZ_CI.UserID;
				dbm.DataRow[TzInvoiceFilter.FiDeleteDate].Value = DateTime.Now;
				dbm.UpdFlt = dbm.UpdFlt.Empty
					 | TzInvoiceFilter.IsDeleted
					 | TzInvoiceFilter.FiDeleteUsrFID
					 | TzInvoiceFilter.FiDeleteDate;
				dbm.Criteria.Add(TzInvoiceFilter.FlowID, TzSQLOperator.Equal, guidInvoiceID, true);
				error = dbm.dbUpdate();
				if (error != TzCommandError.NoError)
				{
					return error;
				}
			}

			dbm.Table = TzTable.ReminderDetail;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzReminderDetailFilter.TransactionFID,
			  TzSQLOperator.Equal, guidInvoiceID, true);
			error = dbm.dbSelect(out DataTable dtReminderDetail);
			if (error != TzCommandError.NoError)
			{
				return error;
			}

			// Keyed by reminder ID, so each reminder is handled once even when several of its
			// detail rows refer to this invoice.
			Hashtable dealtReminders = new Hashtable();
			foreach (DataRow reminderDetail in dtReminderDetail.Rows)
			{
				if (dealtReminders.ContainsKey((Guid)reminderDetail["reminderFID"]))
				{
					continue;
				}
				dealtReminders.Add((Guid)reminderDetail["reminderFID"], reminderDetail);
				// Remove Invoice from Reminder

				dbm.Reset();
				dbm.Table = TzTable.ReminderDetail;
				dbm.Criteria.Add(TzReminderDetailFilter.TransactionFID,
				  TzSQLOperator.Equal, guidInvoiceID, true);
				dbm.Criteria.Add(TzReminderDetailFilter.ReminderFID,
				  TzSQLOperator.Equal, (Guid)reminderDetail["reminderFID"], true);
				error = dbm.dbDelete();
				if (error != TzCommandError.NoError)
				{
					return error;
				}

				DataTable result = null;
				dbm.Reset();
				dbm.Table = TzTable.ReminderDetail;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.Criteria.Add(TzReminderDetailFilter.ReminderFID,
				  TzSQLOperator.Equal, (Guid)reminderDetail["reminderFID"], true);
				error = dbm.dbSelect(out result);
				if (error != TzCommandError.NoError)
				{
					return error;
				}
				// A reminder whose last detail was just removed is deleted as well.
				if (result.Rows.Count == 0) // No more details
				{
					// Remove Empty Reminder
					dbm.Reset();
					dbm.Table = TzTable.Reminder;
					dbm.Criteria.Add(TzReminderFilter.FlowID,
					  TzSQLOperator.Equal, (Guid)reminderDetail["reminderFID"], true);
					error = dbm.dbDelete();
					if (error != TzCommandError.NoError)
					{
						return error;
					}
				}
			}

			// This runs only if the invoice was not already soft-deleted. If the client's text
			// counter (VendorTextNum for vendors, TextNum otherwise) equals invNo + 1, it is set
			// back to invNo. For example, deleting invoice 57 while the counter is 58 sets the
			// counter to 57.
			if (!isDeleted)
			{
				// Restore default values for Translation
				int targetSeqNo = invNo + 1;

				dbm.Table = TzTable.IsDefault;
				dbm.SelFlt = dbm.SelFlt.Empty | TzIsDefaultFilter.FlowID;
				dbm.Criteria.Add(TzIsDefaultFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);

				if (role == TzPersonRole.Vendor) // Check leverandørregel
				{
					dbm.SelFlt = dbm.SelFlt | TzIsDefaultFilter.VendorTextNum;
					dbm.Criteria.Add(TzIsDefaultFilter.VendorTextNum, TzSQLOperator.Equal, targetSeqNo, true);
				}
				else
				{
					dbm.SelFlt = dbm.SelFlt | TzIsDefaultFilter.TextNum;
					dbm.Criteria.Add(TzIsDefaultFilter.TextNum, TzSQLOperator.Equal, targetSeqNo, true);
				}


				error = dbm.dbSelect(out TzDataTable dt_isDefault);

				if (error != TzCommandError.NoError)
				{
					return error;
				}

				// Update default values for Translation
				if (dt_isDefault.Rows.Count > 0)
				{
					// The ID of the first matching default row is used as the FlowID criterion for
					// the update.
					int uproot = dt_isDefault.Rows[0].ID;
					dbm.Table = TzTable.IsDefault;
					if (role == TzPersonRole.Vendor)
					{
						dbm.UpdFlt = dbm.UpdFlt.Empty | TzIsDefaultFilter.VendorTextNum;
						dbm.DataRow[TzIsDefaultFilter.VendorTextNum].Value = invNo;
					}
					else
					{
						dbm.UpdFlt = dbm.UpdFlt.Empty | TzIsDefaultFilter.TextNum;
						dbm.DataRow[TzIsDefaultFilter.TextNum].Value = invNo;
					}
					dbm.Criteria.Add(TzIsDefaultFilter.FlowID, TzSQLOperator.Equal, uproot, true);

					error = dbm.dbUpdate();
				}
			}
			// Returns the update's result, or NoError from the earlier steps when nothing needed
			// updating.
			return error;
		}
	}
}
