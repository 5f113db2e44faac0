/*
 * Saves and deletes payment transactions and sets flags on payment runs. SavePayment reads the
 * input Transaction, Payment and PaymentDetail tables and picks the joker type and default-account
 * filter from the transaction type. It resolves the discount, write-off and fee accounts and turns
 * the payment details into postings. It then imports the payment, postings, transaction and any
 * payment-run row in one InsertOrUpdate call, and reads the saved rows back into ds_out. Delete
 * walks the selected payments, checks access and confirmation, deletes each transaction and
 * payment, and hands the rows to TzRemover. SetIsPrinted and SetIsFileCreated both pass the input
 * payment IDs to SetFlag with a single flag column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ObbenixCommon.PaymentOrder;
using IxtaVik;

namespace JalraRex
{
	internal partial class OnPayment : SQLTransaction
	{
		/// <summary>
		/// Table: In => Transaction, Payment, PaymentDetail
		/// Table: Out => Transaction, Posting, Payment, UserSettings
		/// </summary>
		internal static TzCommandError SavePayment(DataSet ds_in, DataSet ds_out, TzNetClient TZ_CI)
		{
			Guid PaymentID;
			int PaymentRunID;
			DateTime valueDate;

			// PreparePayment fills PaymentRunID, the value date, the publish flag and the total in
			// client currency. A PaymentRunID of -1 means the payment is not part of a run, as the
			// checks further down assume.
			TzCommandError error = PreparePayment(ds_in, ds_out, TZ_CI, out PaymentRunID, out valueDate, out bool publishPaymentsToNextSoft, out var totalAmountInClientCurrency);
			if (error != TzCommandError.NoError)
                return error;

            DataTable dtInstrTransaction = ds_in.Tables[TzTable.Transaction.ToString()];
			DataTable dtInstrPayment = ds_in.Tables[TzTable.Payment.ToString()];
			// Only the first row of the input Payment and Transaction tables is read. The direct
			// casts need non-null values of exactly these types, so a DBNull throws
			// InvalidCastException.
			int AccountFID = (int)dtInstrPayment.Rows[0]["accountFID"];
			TzPersonRole role = (TzPersonRole)((int)dtInstrPayment.Rows[0]["personRoleFID"]);
			int PartyFID = (int)dtInstrPayment.Rows[0]["partyFID"];
			bool vatAutoDefault = (bool)dtInstrTransaction.Rows[0]["vatAutoDefault"];
			TzPaymentTransactionType transactionType = (TzPaymentTransactionType)dtInstrPayment.Rows[0]["paymentTransactionTypeFID"];
			// dtInstrPaymentDetails is passed by ref to ParseInvoiceToPosting. It is read again
			// after the table has been removed from ds_in.
			DataTable dtInstrPaymentDetails = ds_in.Tables["PaymentDetail"];

			// The fee stays 0 when the input has no fee column. roundingAmount and disposal are
			// passed to ParseInvoiceToPosting exactly as they are set here.
			decimal fee = 0;
			decimal? roundingAmount = null;
			decimal disposal = -1;

			if (dtInstrPayment.Columns.Contains("fee"))
				fee = (decimal)dtInstrPayment.Rows[0]["fee"];

			error = SQLTransaction.CheckOnInputValues(ds_in, TzTable.Transaction.ToString(), 1,
				new object[] { "transactionID", "System.Guid" }
				);
			if (error != TzCommandError.NoError)
				return error;

			// This one DBManager serves every query in the method. Each query reassigns Table,
			// SelFlt and FrnFlt and adds its own Criteria.
			TzDBManager DBManager = new TzDBManager(TZ_CI, false);
			DataTable dtInstrother = ds_in.Tables[TzTable.Transaction.ToString()];
			TzDataRow drInstrTransaction = new TzDataRow(dtInstrother.Rows[0]);
			// The input transaction Guid keys the posting schema, the payment row and the
			// payment-run row. The same value is reported later as previousTransactionFID.
			PaymentID = drInstrTransaction.Guid;

			Guid prevTransactionId = drInstrTransaction.Guid;

			// filter selects the user fiscal-year default account passed to
			// TransactionRowProcessing. It stays null for any role other than Debtor or Creditor,
			// and for any transaction type not handled below.
			Enum filter = null;
			TzJokerType jokerType = TzJokerType.Payment;
			Type jokersClass = null;
			// The transaction type sets the joker type and joker class used by
			// ParseInvoiceToPosting. For a type not listed, jokerType stays Payment and
			// jokersClass stays null.
			switch (transactionType)
			{
				case TzPaymentTransactionType.CustomCombo:
					jokerType = TzJokerType.PaymentRun;
					jokersClass = typeof(TzPaymentRunJokers);

					switch (role)
					{
						case TzPersonRole.Debtor:
							filter = TzUserFiscalYearFilter.DefDebAccountOnPaymentFID;
							break;
						case TzPersonRole.Creditor:
							filter = TzUserFiscalYearFilter.DefCreAccountOnPaymentFID;
							break;
					}

					// This block runs only for an existing transaction (non-empty Guid) whose
					// ATFID is not -1. It reads the stored ATFID in the current fiscal year. If
					// that differs from the incoming one, the caller needs read access to sales or
					// purchase payment runs, chosen by role, and the stored transaction is deleted
					// before the re-import. If no stored row is found, nothing is deleted.
					if (drInstrTransaction.Guid != Guid.Empty && drInstrTransaction[TzTransactionFilter.ATFID].IntValue != -1)
					{
						DBManager.Table = TzTable.Transaction;
						DBManager.SelFlt = DBManager.SelFlt.Empty | TzTransactionFilter.ATFID;
						DBManager.Criteria.Add(TzTransactionFilter.FiscalYear, TzSQLOperator.EQUAL, TZ_CI.FiscalYearID);
						DBManager.Criteria.Add(TzTransactionFilter.PKey, TzSQLOperator.EQUAL, drInstrTransaction.Guid);
						TzDataTable currentTransactionDT = null;
						error = DBManager.dbSelect(out currentTransactionDT);
						if (error != TzCommandError.NoError)
							return error;

						if (currentTransactionDT.Rows.Count > 0)
						{
							if (currentTransactionDT.Rows[0][TzTransactionFilter.ATFID].IntValue != drInstrTransaction[TzTransactionFilter.ATFID].IntValue)
							{
								if (role == TzPersonRole.Debtor)
								{
									if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_RUNS, TzAccessMethod.Read))
										return TzCommandError.NotEnoughAccessRights;
								}
								else
								{
									if (!TZ_CI.Access(TzAccessArea.PURCHASE_PAYMENT_RUNS, TzAccessMethod.Read))
										return TzCommandError.NotEnoughAccessRights;
								}

								// prip. maze transakci
								error = OnAT.DeleteTransactionByID(TZ_CI, TZ_CI.ClientID, drInstrTransaction.Guid);
								if (error != TzCommandError.NoError)
									return error;
							}
						}
					}

					break;

				case TzPaymentTransactionType.Single:
					jokerType = TzJokerType.Payment;
					jokersClass = typeof(TzPaymentJokers);
					switch (role)
					{
						case TzPersonRole.Debtor:
							filter = TzUserFiscalYearFilter.DefDebAccountOnReceiptFID;
							break;
						case TzPersonRole.Creditor:
							filter = TzUserFiscalYearFilter.DefCreAccountOnReceiptFID;
							break;
					}

					break;

				case TzPaymentTransactionType.ESR:
					jokerType = TzJokerType.Esr;
					jokersClass = typeof(TzESRJokers);
					filter = TzUserFiscalYearFilter.DefESRAccountFID;
					break;
			}


			// This empty posting table is bound to PaymentID and filled by ParseInvoiceToPosting.
			DataTable dtPosting = CreatePostingSchema(PaymentID);

			int discountAccountFID = -1;
			int writeOffAccountFID = -1;
			int feeAccountFID = -1;

			DataTable dtUserFY = null;
			// This loads the client's default discount, write-off and fee accounts from IsDefault.
			// Row 0 of the result is used below without a row-count check.
			DBManager.Table = TzTable.IsDefault;
			DBManager.SelFlt = DBManager.SelFlt.Empty
				| TzIsDefaultFilter.DefDebtorDiscountAccountFID
				| TzIsDefaultFilter.DefCreditorDiscountAccountFID
				| TzIsDefaultFilter.DefDebtorWriteOffAccountFID
				| TzIsDefaultFilter.DefCreditorWriteOffAccountFID
				| TzIsDefaultFilter.DefFeeAccountFID
				| TzIsDefaultFilter.FiscalYearFID;

			DBManager.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
			error = DBManager.dbSelect(out dtUserFY);
			if (error != TzCommandError.NoError)
				return error;
			
			// An account column in the input Payment row takes priority. Without it, a Debtor gets
			// the debtor default and every other role gets the creditor default.
			if (dtInstrPayment.Columns.Contains("discountAccountFID"))
				discountAccountFID = (int)dtInstrPayment.Rows[0]["discountAccountFID"];
			else if (role == TzPersonRole.Debtor)
				discountAccountFID = (int)dtUserFY.Rows[0]["defDebtorDiscountAccountFID"];
			else
				discountAccountFID = (int)dtUserFY.Rows[0]["defCreditorDiscountAccountFID"];

			if (dtInstrPayment.Columns.Contains("writeOffAccountFID"))
				writeOffAccountFID = (int)dtInstrPayment.Rows[0]["writeOffAccountFID"];
			else if (role == TzPersonRole.Debtor)
				writeOffAccountFID = (int)dtUserFY.Rows[0]["defDebtorWriteOffAccountFID"];
			else
				writeOffAccountFID = (int)dtUserFY.Rows[0]["defCreditorWriteOffAccountFID"];

			// The fee account has one default that does not depend on role.
			if (dtInstrPayment.Columns.Contains("feeAccountFID"))
				feeAccountFID = (int)dtInstrPayment.Rows[0]["feeAccountFID"];
			else
				feeAccountFID = (int)dtUserFY.Rows[0]["defFeeAccountFID"];

			// Discount, fee and write-off accounts are looked up one by one by fiscal-year key.
			// Note the argument order in the next call: discount (dtAccount1), write-off
			// (dtAccount3), fee (dtAccount2).
			DBManager.Table = TzTable.Account;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzAccountFilter.PKeyInFiscalYear | TzAccountFilter.ATFID;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzAccountFrnFilter.IsCustomer | TzAccountFrnFilter.IsSupplier;
			DBManager.Criteria.Add(TzAccountFilter.PKeyInFiscalYear, TzSQLOperator.EQUAL, discountAccountFID);
			DataTable dtAccount1 = null;
			error = DBManager.dbSelect(out dtAccount1);
			if (error != TzCommandError.NoError)
				return error;


			DBManager.Table = TzTable.Account;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzAccountFilter.PKeyInFiscalYear | TzAccountFilter.ATFID;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzAccountFrnFilter.IsCustomer | TzAccountFrnFilter.IsSupplier;
			DBManager.Criteria.Add(TzAccountFilter.PKeyInFiscalYear, TzSQLOperator.EQUAL, feeAccountFID);
			DataTable dtAccount2 = null;
			error = DBManager.dbSelect(out dtAccount2);
			if (error != TzCommandError.NoError)
				return error;

			DBManager.Table = TzTable.Account;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzAccountFilter.PKeyInFiscalYear | TzAccountFilter.ATFID;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzAccountFrnFilter.IsCustomer | TzAccountFrnFilter.IsSupplier;
			DBManager.Criteria.Add(TzAccountFilter.PKeyInFiscalYear, TzSQLOperator.EQUAL, writeOffAccountFID);
			DataTable dtAccount3 = null;
			error = DBManager.dbSelect(out dtAccount3);
			if (error != TzCommandError.NoError)
				return error;

			// ParseInvoiceToPosting fills dtPosting from the payment details. It also returns the
			// description, the amounts (plain, all, and all in client currency) and whether the
			// result can be confirmed.
			error = ParseInvoiceToPosting(TZ_CI, ref dtPosting, ref dtInstrPaymentDetails, dtUserFY, dtAccount1, dtAccount3, dtAccount2,
										  role, jokerType, jokersClass, vatAutoDefault, out string description,
										  drInstrTransaction[TzTransactionFilter.DocDate].DateValue, fee, roundingAmount, disposal,
										  AccountFID, out decimal orderAmount, out decimal orderAmountAll, out decimal orderAmountAllCC, out int dno, out bool confirmation);

			if (error != TzCommandError.NoError)
				return error;

			// A payment run needs a confirmable result. Otherwise the method returns before
			// anything is imported.
			if (PaymentRunID != -1 && !confirmation)
				return TzCommandError.PaymentRunCannotBeConfirmed;

			// The payment row is keyed by PaymentID, and its text defaults to the description from
			// ParseInvoiceToPosting.
			TzDataRow drPayment = new TzDataRow(TzTable.Payment);

			drPayment[TzPaymentFilter.ATFID].Value = PaymentID;
			drPayment[TzPaymentFilter.AccountFID].Value = AccountFID;
			drPayment[TzPaymentFilter.PersonRoleFID].Value = (int)role;
			drPayment[TzPaymentFilter.PartyFID].Value = PartyFID;
			drPayment[TzPaymentFilter.PaymentTransactionTypeFID].Value = (int)transactionType;
			drPayment[TzPaymentFilter.Amount].Value = orderAmount;
			drPayment[TzPaymentFilter.AmountAll].Value = orderAmountAll;
			// Math.Round on a decimal rounds half to even, so 1.0000005 becomes 1.000000 and
			// 1.0000015 becomes 1.000002.
			drPayment[TzPaymentFilter.AmountAllCC].Value = Math.Round(orderAmountAllCC, 6); //Round to avoid rejecting by CB generator
			drPayment[TzPaymentFilter.Text].Value = description;

			// A non-blank input text, trimmed, replaces the parsed description. Text that is only
			// whitespace keeps the description.
			if (dtInstrPayment.Columns.Contains("text") && dtInstrPayment.Rows[0]["text"].ToString().Trim() != string.Empty)
				drPayment[TzPaymentFilter.Text].Value = dtInstrPayment.Rows[0]["text"].ToString().Trim();

			// The import set holds the payment row, the postings and a copy of the input
			// transaction. BankLink is copied from TZ_CI.ds_in, not from the ds_in parameter, and
			// a payment-run row is added for runs.
			DataSet ds_import = new DataSet();
			ds_import.Tables.Add(drPayment.ExportToDataTable());
			ds_import.Tables.Add(dtPosting);
			ds_import.Tables.Add(dtInstrTransaction.Copy());

			//Attachments
			if (TZ_CI.ds_in.Tables.Contains("BankLink"))
				ds_import.Tables.Add(TZ_CI.ds_in.Tables["BankLink"].Copy());

			if (PaymentRunID != -1)
			{
				TzDataRow drPaymentRun = new TzDataRow(TzTable.PaymentRun);
				drPaymentRun[TzPaymentRunFilter.ATFID].Value = PaymentID;
				drPaymentRun[TzPaymentRunFilter.PaymentRunID].Value = PaymentRunID;
				drPaymentRun[TzPaymentRunFilter.ValueDate].Value = valueDate;
				drPaymentRun[TzPaymentRunFilter.PublishPaymentsToNextSoft].Value = publishPaymentsToNextSoft;
				// The copy in ds_import was taken before this point, so the value date has to be
				// written into both the copy and the input row. The input row is later passed to
				// TransactionRowProcessing.
				if (transactionType == TzPaymentTransactionType.ESR)
				{
					// In the case of ESR the original value date of the transaction is replaced by the value date from payment run.
					ds_import.Tables[TzTable.Transaction.ToString()].Rows[0]["docDate"] = valueDate;
					drInstrTransaction[TzTransactionFilter.DocDate].Value = valueDate;
				}

				#region Limit for instant payment
				// For instant publishing, the bank account whose key equals PaymentRunID must
				// support instant payments. The run total must also not exceed the instant limit:
				// with a limit of 10000, a total of 10000 passes and 10000.01 is rejected.
				if (publishPaymentsToNextSoft)
				{
					DBManager.Table = TzTable.BankAccount;
					DBManager.SelFlt = DBManager.SelFlt.Empty | TzBankAccountFilter.PaymentSettingsSerialized;
					DBManager.Criteria.Add(TzBankAccountFilter.PKey, TzSQLOperator.EQUAL, PaymentRunID);
					TzDataTable dtBank = null;
					error = DBManager.dbSelect(out dtBank);
					if (error != TzCommandError.NoError)
						return error;

					if (dtBank.Rows.Count == 0)
						return TzCommandError.BankAccountNotFound;

					TzDataRow row = new TzDataRow(dtBank.Rows[0]);
					var publicSettings = PublicSettingsSerializer.Deserialize(row[TzBankAccountFilter.PaymentSettingsSerialized].StringTrimValue);
					if (!publicSettings.InstantPaymentSettings.Supported)
						return TzCommandError.PaymentRunCannotBeConfirmedDueToNotSupportedInstantSetting;

					var instantAmountLimit = publicSettings.InstantPaymentSettings.AmountLimit;
					if (totalAmountInClientCurrency > instantAmountLimit)
					{
						// The localized message, with the limit formatted as currency, is added to
						// the client's error messages, and the generic ErrorOccurred is returned.
						ObbenixLocalizer cLoc = new ObbenixLocalizer();
						string sLocText = string.Format(cLoc.LocalizeBy(TZ_CI.LocLanguageID,
							"ID_PAYMENT_RUN_TOTAL_AMOUNT_IS_HIGHER_THAT_ALLOWED", TzLocalization.Localize("ID_PAYMENT_RUN_TOTAL_AMOUNT_IS_HIGHER_THAT_ALLOWED")).text, TzFormat.Convert0CurrencyToString(instantAmountLimit));

						TZ_CI.AddErrorMessage(sLocText);                               
						return TzCommandError.ErrorOccurred;
					}
				}
				#endregion

				ds_import.Tables.Add(drPaymentRun.ExportToDataTable());
			}

			// This runs after the ESR value-date change, so processing sees the final document
			// date.
			error = OnAT.TransactionRowProcessing(TZ_CI, drInstrTransaction, filter);
			if (error != TzCommandError.NoError)
				return error;

			// addMissingCCPosting is set before Import. InsertOrUpdate lets a transaction that is
			// submitted again update its stored rows instead of failing.
			TzDataManager manager = new TzDataManager(TZ_CI, true);
			manager.addMissingCCPosting = true;
			error = manager.Import(TzImportKind.InsertOrUpdate, TzFilter.EmptyFilter | TzTable.Transaction, ds_import);
			if (error != TzCommandError.NoError)
				return error;

			// Removing the table from ds_in does not clear the local dtInstrPaymentDetails
			// reference, whose rows are still read below.
			ds_in.Tables.Remove("PaymentDetail");

			//Refresh user settings
			error = OnAT.GetFiscalYearDefaults(TZ_CI, TZ_CI.ds_out);
			if (error != TzCommandError.NoError)
				return error;

			// Distinct non-empty invoice IDs: detail rows with A, A, Empty and B give [A, B]. A
			// DBNull invoiceID makes the Guid cast throw.
			var invoiceIds = dtInstrPaymentDetails.AsEnumerable().Select(dr => (Guid)dr["invoiceID"]).Where(id => id != Guid.Empty).Distinct().ToList();

			// confirm is true here, so the invoices are confirmed after their documents are
			// refreshed.
			error = UpdateInvoicesInfo(TZ_CI, invoiceIds, true);
			if (error != TzCommandError.NoError)
				return error;

			// Delete entries of current payment order from payment queue, except the invoices contained in it
			DBManager.Table = TzTable.PaymentOrderInvoice;
			// The rows are matched by the incoming transaction Guid, and only invoices not in
			// invoiceIds are deleted.
			DBManager.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.PaymentOrderFID, TzSQLOperator.EQUAL, drInstrTransaction.Guid);
			DBManager.Criteria.Add(TzPaymentOrderInvoiceFilter.InvoiceFID, TzSQLOperator.NOT_IN, invoiceIds);
			error = DBManager.dbDelete();
			if (error != TzCommandError.NoError)
				return error;

			// lastTransactionID from the manager that did the import identifies the saved
			// transaction. It is used for every read-back below instead of the input Guid.
			TzTransactionManager trManager = manager.GetManager(TzTable.Transaction) as TzTransactionManager;
			Guid lastTransactionID = trManager.lastTransactionID;

			// The saved transaction is read back with all columns into the variable that once held
			// the input table.
			DBManager.Table = TzTable.Transaction;
			DBManager.SelFlt = DBManager.SelFlt.All;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty;
			DBManager.Criteria.Add(TzTransactionFilter.PKey, TzSQLOperator.EQUAL, trManager.lastTransactionID);
			dtInstrother = null;
			error = DBManager.dbSelect(out dtInstrother);
			if (error != TzCommandError.NoError)
				return error;

			// Postings of the saved transaction are returned ordered by Ordinality, with account,
			// party and type fields from joined tables.
			DBManager.Table = TzTable.Posting;
			DBManager.SelFlt = DBManager.SelFlt.Empty
				| TzPostingFilter.PKey
				| TzPostingFilter.PaymentMethod
				| TzPostingFilter.Invoice
				| TzPostingFilter.IsCredit
				| TzPostingFilter.TaxCode
				| TzPostingFilter.Text
				| TzPostingFilter.AccountSubLedger
				| TzPostingFilter.OtherAccountSubLedger
				| TzPostingFilter.AmountWithoutVAT
				| TzPostingFilter.Amount
				| TzPostingFilter.AccountFID
				| TzPostingFilter.OtherAccountFID
				| TzPostingFilter.PartyFID
				| TzPostingFilter.Transaction
				| TzPostingFilter.DANo
				| TzPostingFilter.OtherDANo
				| TzPostingFilter.VarSymbol
				| TzPostingFilter.BankAccount
				| TzPostingFilter.IsCash
				| TzPostingFilter.FinancePlan
				| TzPostingFilter.Ordinality;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty
				| TzPostingFrnFilter.TransactionType
				| TzPostingFrnFilter.AccountType
				| TzPostingFrnFilter.PersonGroup
				| TzPostingFrnFilter.Party
				| TzPostingFrnFilter.AccountIsCashAccount
				| TzPostingFrnFilter.OtherAccountType
				| TzPostingFrnFilter.OtherPersonGroup
				| TzPostingFrnFilter.OtherPartyText;

			DBManager.Criteria.Add(TzPostingFilter.Transaction, TzSQLOperator.EQUAL, trManager.lastTransactionID);
			DBManager.Order.Add(TzPostingFilter.Ordinality);
			DataTable dtPositioning = null;
			error = DBManager.dbSelect(out dtPositioning);

			if (error != TzCommandError.NoError)
				return error;


			// The saved payment row is read back with all its own and joined fields.
			DBManager.Table = TzTable.Payment;
			DBManager.SelFlt = DBManager.SelFlt.All;
			DBManager.FrnFlt = DBManager.FrnFlt.All;
			DBManager.Criteria.Add(TzPaymentFilter.ATFID, TzSQLOperator.EQUAL, trManager.lastTransactionID);
			DataTable dtPayment = null;			
			error = DBManager.dbSelect(out dtPayment);
			if (error != TzCommandError.NoError)
				return error;


			// Each result table is either added to the output or appended row by row to a table of
			// the same name already there, so earlier output rows are kept.
			if (!ds_out.Tables.Contains("Transaction"))
				TZ_CI.AddOutTable(dtInstrother);
			else
				foreach (DataRow dr in dtInstrother.Rows)
					ds_out.Tables["Transaction"].ImportRow(dr);


			if (!ds_out.Tables.Contains("Posting"))
				TZ_CI.AddOutTable(dtPositioning);
			else
				foreach (DataRow dr in dtPositioning.Rows)
					ds_out.Tables["Posting"].ImportRow(dr);


			if (!ds_out.Tables.Contains("Payment"))
				TZ_CI.AddOutTable(dtPayment);
			else
				foreach (DataRow drow in dtPayment.Rows)
					ds_out.Tables["Payment"].ImportRow(drow);


			// UserSettings is created with two Guid columns when missing. Each call appends one
			// row pairing the saved transaction with the incoming one.
			DataTable dtOnTransactionSettings;
			if (ds_out.Tables.Contains("UserSettings"))
				dtOnTransactionSettings = ds_out.Tables["UserSettings"];
			else
			{
				dtOnTransactionSettings = new DataTable("UserSettings");
				dtOnTransactionSettings.Columns.Add("lastTransactionFID", typeof(Guid));
				dtOnTransactionSettings.Columns.Add("previousTransactionFID", typeof(Guid));
				ds_out.Tables.Add(dtOnTransactionSettings);
			}

			// The currency rate table from the transaction manager is added only when it exists
			// and is not already in TZ_CI.ds_out.
			if (trManager.lastCurrencyRate != null && !TZ_CI.ds_out.Tables.Contains(trManager.lastCurrencyRate.TableName))
				TZ_CI.AddOutTable(trManager.lastCurrencyRate);

			DataRow drOnTransactionSettingsRow = dtOnTransactionSettings.NewRow();
			drOnTransactionSettingsRow["lastTransactionFID"] = lastTransactionID;
			drOnTransactionSettingsRow["previousTransactionFID"] = prevTransactionId;
			dtOnTransactionSettings.Rows.Add(drOnTransactionSettingsRow);

			return TzCommandError.NoError;
		}

		/// <summary>
		/// Selects the given invoices with document date and document link, and lets the file
		/// manager refresh their documents. It confirms them only when confirm is true and returns
		/// the last error. SavePayment passes true; Delete passes false.
		/// </summary>
		private static TzCommandError UpdateInvoicesInfo(TzNetClient TZ_CI, IEnumerable<Guid> invoiceIds, bool confirm)
		{
			TzDBManager DBManager = new TzDBManager(TZ_CI, false);
			DBManager.Table = TzTable.Invoice;
			DBManager.SelFlt = DBManager.SelFlt.Empty | TzInvoiceFilter.PKeyAS | TzInvoiceFilter.ATFID | TzInvoiceFilter.DocDate;
			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzInvoiceFrnFilter.DocAndLink;
			DBManager.Criteria.Add(TzInvoiceFilter.PKeyAS, TzSQLOperator.IN, invoiceIds);
			TzDataTable dtInvoices;
			TzCommandError error = DBManager.dbSelect(out dtInvoices);
			if (error != TzCommandError.NoError)
				return error;

			error = OnTransactionFileManager.UpdateInvoiceDocumentIfNeeded(TZ_CI, dtInvoices);
			if (error != TzCommandError.NoError)
				return error;

			if (confirm)
				error = ConfirmInvoices(TZ_CI, dtInvoices);

			return error;
		}

		/// <summary>
		/// Table: In => Payment
		/// Table: Out => Payment
		/// </summary>
		internal static TzCommandError Delete(TzNetClient TZ_CI)
		{
			// The Payment input must carry a paymentID Guid column.
			TzCommandError error = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, TzTable.Payment.ToString(), -1,
				new object[] { "paymentID", "System.Guid" }
				);
			if (error != TzCommandError.NoError)
				return error;

			DataTable dtPayment = null;
			TzDBManager DBManager = new TzDBManager(TZ_CI, TzTable.Payment);

			DBManager.SelFlt = DBManager.SelFlt.Empty | TzPaymentFilter.ATFID | TzPaymentFilter.PersonRoleFID | TzPaymentFilter.PaymentTransactionTypeFID;

			DBManager.FrnFlt = DBManager.FrnFlt.Empty | TzPaymentFrnFilter.IsConfirmed;

			// Only payments whose ID is in the input and that belong to the current client are
			// selected. If none match, the method returns PaymentInfoNotFound.
			DBManager.Criteria.Add(TzPaymentFilter.ATFID, TzSQLOperator.IN, SQLTransaction.TableColumnToArray(TZ_CI.ds_in.Tables[TzTable.Payment.ToString()], "paymentID"));
			DBManager.Criteria.Add(TzPaymentFrnFilter.ClientFID, TzSQLOperator.EQUAL, TZ_CI.ClientID);

			error = DBManager.dbSelect(out dtPayment);
			if (error != TzCommandError.NoError)
				return error;

			DataTable dtMarkedForDelete = dtPayment.Clone();
			DataTable dtNoMarkedForDelete = dtPayment.Clone();

			if (dtPayment.Rows.Count == 0)
				return TzCommandError.PaymentInfoNotFound;

			// Each payment is processed in full before the next one. A failing payment returns at
			// once, and earlier payments in the loop have already been through their delete calls.
			foreach (DataRow dr in dtPayment.Rows)
			{
				TzDataRow dataRow = new TzDataRow(dr);
				Guid PaymentID = dataRow.PKey.GuidValue;
				bool pIsConfirmed = dataRow[TzPaymentFrnFilter.IsConfirmed].BooleanValue;
				TzPaymentTransactionType myType = (TzPaymentTransactionType)dataRow[TzPaymentFilter.PaymentTransactionTypeFID].IntValue;
				TzPersonRole myPersonRole = (TzPersonRole)dataRow[TzPaymentFilter.PersonRoleFID].IntValue;

				TzAccessArea myArea = 0;
				// The access area follows type and role. ESR payments for a Creditor, and any
				// unlisted type, are denied outright.
				switch (myType)
				{
					case TzPaymentTransactionType.Single:
						myArea = (myPersonRole == TzPersonRole.Debtor) ? TzAccessArea.SALES_PAYMENT_ORDERS : TzAccessArea.PURCHASE_PAYMENT_ORDERS;
						break;
					case TzPaymentTransactionType.CustomCombo:
						myArea = (myPersonRole == TzPersonRole.Debtor) ? TzAccessArea.SALES_PAYMENT_RUNS : TzAccessArea.PURCHASE_PAYMENT_RUNS;
						break;
					case TzPaymentTransactionType.ESR:
						myArea = TzAccessArea.ESR_PAYMENTS;
						if (myPersonRole == TzPersonRole.Creditor)
							return TzCommandError.AccessDenied;
						break;
					default:
						return TzCommandError.AccessDenied;
				}

				// Rows are split by isDeleted before the access and confirmation checks, and the
				// split decides how TzRemover handles them after the loop.
				if ((bool)dr["isDeleted"])
					dtMarkedForDelete.ImportRow(dr);
				else
					dtNoMarkedForDelete.ImportRow(dr);

				if (!TZ_CI.Access(myArea, TzAccessMethod.Delete))
					return TzCommandError.NotEnoughAccessRights;

				// A confirmed payment stops the whole call with PaymentOrderCannotBeDeleted.
				if (pIsConfirmed)
					return TzCommandError.PaymentOrderCannotBeDeleted;

				// The invoice references are read from the postings before the transaction is
				// deleted, so the affected invoices are still known afterwards.
				DBManager.Table = TzTable.Posting;
				DBManager.SelFlt = DBManager.SelFlt.Empty | TzPostingFilter.Invoice;
				DBManager.Criteria.Add(TzPostingFilter.Transaction, TzSQLOperator.EQUAL, PaymentID);

				TzDataTable dtPosting;
				error = DBManager.dbSelect(out dtPosting);
				if (error != TzCommandError.NoError)
					return error;

				error = OnAT.DeleteTransactionByID(TZ_CI, TZ_CI.ClientID, PaymentID);
				if (error != TzCommandError.NoError)
					return error;

				// Delete payment and invoice which wera part of this payment will be back in payment queue
				error = DeletePaymentByID(TZ_CI, PaymentID);
				if (error != TzCommandError.NoError)
					return error;

				// Distinct non-empty invoice IDs from the postings. Their documents are refreshed
				// without confirming them again.
				var pTransactions = dtPosting.Rows.Cast<TzDataRow>().Select(drPosting => drPosting[TzPostingFilter.Invoice].GuidValue)
												   .Where(id => id != Guid.Empty).Distinct().ToList();

				error = UpdateInvoicesInfo(TZ_CI, pTransactions, false);
				if (error != TzCommandError.NoError)
					return error;
			}

			// Rows marked as deleted go through TzRemover with its default handling.
			if (dtMarkedForDelete.Rows.Count > 0)
			{
				TzRemover RD = new TzRemover(dtMarkedForDelete);
				error = RD.Remove(TZ_CI, TZ_CI.ds_out);
				if (error != TzCommandError.NoError)
					return error;
			}

			// For the other rows, Posting and Transaction are passed as exceptions, together with
			// a false third argument.
			if (dtNoMarkedForDelete.Rows.Count > 0)
			{
                List<Enum> exceptions = new List<Enum>();
                exceptions.Add(TzTable.Posting);
                exceptions.Add(TzTable.Transaction);
                TzRemover RD = new TzRemover(dtNoMarkedForDelete, exceptions);
				error = RD.Remove(TZ_CI, TZ_CI.ds_out, false); 
				if (error != TzCommandError.NoError)
					return error;
			}


			// The input Payment table is echoed into the output. DataSet.Tables.Add throws if
			// ds_out already holds a table named Payment.
			TZ_CI.ds_out.Tables.Add(TZ_CI.ds_in.Tables[TzTable.Payment.ToString()].Copy());
			return TzCommandError.NoError;
		}

		/// <summary>
		/// Every paymentID in the input PaymentRun table gets IsPrinted set to true through
		/// SetFlag, using a new DBManager.
		/// </summary>
		internal static TzCommandError SetIsPrinted(TzNetClient TZ_CI)
		{
			TzCommandError error = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, TzTable.PaymentRun.ToString(), -1,
				new object[] { "paymentID", "System.Guid" }
				);

			if (error != TzCommandError.NoError)
				return error;

			DataTable dtIn = TZ_CI.ds_in.Tables[TzTable.PaymentRun.ToString()];

			error = SetFlag(TZ_CI, new TzDBManager(TZ_CI, false), SQLTransaction.TableColumnToArray(dtIn, "paymentID"), TzPaymentRunFilter.IsPrinted, true);
			if (error != TzCommandError.NoError)
				return error;

			return TzCommandError.NoError;
		}

		/// <summary>
		/// Same as SetIsPrinted, but sets IsFileCreated to true for every paymentID in the
		/// PaymentRun input.
		/// </summary>
		internal static TzCommandError SetIsFileCreated(TzNetClient TZ_CI)
		{
			TzCommandError error = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, TzTable.PaymentRun.ToString(), -1,
				new object[] { "paymentID", "System.Guid" }
				);

			if (error != TzCommandError.NoError)
				return error;

			DataTable dtIn = TZ_CI.ds_in.Tables[TzTable.PaymentRun.ToString()];

			error = SetFlag(TZ_CI, new TzDBManager(TZ_CI, false), SQLTransaction.TableColumnToArray(dtIn, "paymentID"), TzPaymentRunFilter.IsFileCreated, true);
			if (error != TzCommandError.NoError)
				return error;

			return TzCommandError.NoError;
		}
	}
}
