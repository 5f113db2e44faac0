/*
 * Saves one client-supplied transaction with its postings, then returns the stored rows to the
 * client. bllSaveTransaction checks the input and can pre-validate the whole input set. It then
 * gathers the transaction, its postings and any type-specific companion tables (updated invoice
 * totals, payment and payment-run rows) into one DataSet for TzDataManager.Import. After import it
 * reads back the saved transaction, postings and number range into the client's output.
 * ExtractPaymetFromTransaction runs only for payment transactions and builds the payment rows on
 * the TzDBManager that bllSaveTransaction passes in, setting its Table and filters again before
 * each query.
 */
using System;
using System.Collections;
using System.Data;
using Obbenix.Scan;
using IxtaVik;

namespace JalraRex
{
	internal partial class OnAT : SQLTransaction
	{
		/// <summary>
		/// Returns the first non-success code from any step. Output tables are added to TZ_CI only
		/// after the import and all read-backs succeed. When withValidation is false, an optional
		/// _INIT_ input table can still switch it on.
		/// </summary>
		internal static TzCommandError bllSaveTransaction(
			TzNetClient TZ_CI, 
			bool withValidation = false)
		{
			var error = TzDataManager.CheckInputValues((INetClient)TZ_CI, (Enum)TzTable.Transaction, 1,
				TzFilter.EmptyFilter | TzTransactionFilter.transactionGUID | TzTransactionFilter.transactionTypeFID | TzTransactionFilter.valueDate);
			if (error != TzCommandError.Success)
			{
				return error;
			}
			var input = TZ_CI.ds_in;
			var toDoNotValidate = true;
			var importWithoutValidate = true;
			// Collects the table flags passed to Import. It starts with Transaction only and grows
			// as companion tables are added.
			var tableNames = TzFilter.EmptyFilter | TzTable.Transaction;
			if (!withValidation)
			{
				// When the optional check fails, for example because there is no _INIT_ table,
				// withValidation simply stays false.
				var err = TzDataManager.CheckOptionalInputValues(TZ_CI, "_INIT_", 1, new[] { "withValidation" });
				if (err == TzCommandError.Success)
				{
					withValidation = (bool) input.Tables["_INIT_"].Rows[0]["withValidation"];
				}
			}
			// A failed pre-validation returns before anything is written to the database.
			if (withValidation && TzPreValidator.IsValidatable(input))
			{
				var valTableNames = TzFilter.EmptyFilter | TzTable.Transaction | TzTable.Posting | TzTable.Person | TzTable.PaymentTerm | TzTable.Account | TzTable.Transaction_FRN;
				error = new TzPreValidator(TZ_CI, TZ_CI.ClientGUID, -1, -1, valTableNames).Validate(input);
				if (error != TzCommandError.Success)
				{
					return error;
				}

				importWithoutValidate = false;
				// Every validated table joins the import set, so Import receives related input
				// tables along with the transaction.
				tableNames |= valTableNames;
				toDoNotValidate = false;
			}

			// This manager is reused for later queries and may be replaced in the payment branch.
			var dbm = new TzDBManager(TZ_CI, false);
			var dt_transaction = new TzDataTable(input.Tables["Transaction"]);
			var dt_Posting = new TzDataTable(input.Tables["Posting"]);
			// Only the first Transaction row is saved. Any further rows are not read by this
			// method.
			var drNew = dt_transaction.Rows[0];
			var transactionType = (TzTransactionType) drNew[TzTransactionFilter.transactionTypeFID].IntValue;
			Enum fiscalYearSetting = null;
			// Read before the external-reference branch below rewrites transactionGUID, so
			// UserSettings can report the GUID as the client sent it.
			var originalTransactionId = drNew.Guid;
			TzDataTable dt_transactionReport = null;
			// When exactly one transaction row carries an external reference, it gets a fresh GUID
			// and every posting is repointed to it. A Transaction_Report row then links that new
			// GUID to the external reference and is imported with the rest.
			if (dt_transaction.Rows.Count == 1
				 && dt_transaction.Rows[0][TzTransactionFrnFilter.externalReference].GuidValue != Guid.Empty)
			{
				var refTransactionId = Guid.NewGuid();
				var externalGuid = dt_transaction.Rows[0][TzTransactionFrnFilter.externalReference].GuidValue;
				dt_transaction.Rows[0][TzTransactionFilter.transactionGUID].Value = refTransactionId;
				foreach (TzDataRow dr in dt_Posting.Rows)
				{
					dr[TzPostingFilter.transactionGUID].Value = refTransactionId;
				}
				dt_transactionReport = new TzDataTable(TzTable.Transaction_Report);
				var drTransactionReport = dt_transactionReport.NewRow();
				drTransactionReport[TzReportTransactionFilter.transactionGUID].Value = refTransactionId;
				drTransactionReport[TzReportTransactionFilter.transactionReference].Value = externalGuid;
				dt_transactionReport.Rows.Add(drTransactionReport);

			}
			// Collects every table handed to Import. The using declaration disposes it when the
			// method returns.
			using var ds_out = new DataSet();

			// Picks the fiscal-year setting for TransactionRowProcessing. Types with no case here,
			// and invoices whose role is neither Debitor nor Creditor, leave it null.
			switch (transactionType)
			{
				case TzTransactionType.NormalTransaction:
					fiscalYearSetting = TzUserFiscalYearFilter.fidIndBookingYear;
					break;

				case TzTransactionType.OpeningBalance:
					fiscalYearSetting = TzUserFiscalYearFilter.fidIndOpeningYear;
					break;

				case TzTransactionType.Invoicing:
					dbm.Table = TzTable.Invoice;
					dbm.SelFlt = dbm.SelFlt.All;
					// The invoice shares its key with the transaction, so it is looked up by the
					// transaction PKey. A missing invoice stops the save with NoDataTransaction.
					dbm.Criteria.Add(TzInvoiceFilter.fid, TzSQLOperator.opEqual,
                        drNew.PKey.GuidValue, true);
					DataTable dt_invoice = null;
					error = dbm.dbSelect(out dt_invoice);
					if (error != TzCommandError.Success) return error;
					if (dt_invoice.Rows.Count == 0) return TzCommandError.NoDataTransaction; // Special case
					var drInvoice = new TzDataRow(dt_invoice.Rows[0]);
					switch ((TzPersonRole) drInvoice[TzInvoiceFilter.personRoleFID].IntValue)
					{
						case TzPersonRole.Debitor:
							fiscalYearSetting = TzUserFiscalYearFilter.fidIndSalesYear;
							break;

						case TzPersonRole.Creditor:
							fiscalYearSetting = TzUserFiscalYearFilter.fidIndPurchaseYear;
							break;
					}

					if (dt_invoice.Rows.Count > 0)
					{
						var dt_Postings = input.Tables["Posting"];
						if (dt_Postings != null && dt_Postings.Rows.Count != 0)
						{
							// Totals come from the posting with the lowest postingIndex. For
							// example, amount 100 plus vatAmount 8 gives 108, which becomes -108
							// when that posting is a debit on a creditor invoice or a credit on a
							// debitor invoice.
							var dr_Postings = dt_Postings.Select("", "postingIndex ASC");
							var totalAmount = (decimal)dr_Postings[0]["amount"] + 
								(decimal)dr_Postings[0]["vatAmount"];
							var totalAmountFC = (decimal)dr_Postings[0]["fcAmount"] +
								(decimal)dr_Postings[0]["vatFcAmount"];
							var exchangeRate = (decimal)dr_Postings[0]["exchangeRate"];
							if (((bool) dr_Postings[0]["isDebit"] && (int)dt_invoice.Rows[0]["personRoleFID"] == (int)TzPersonRole.Creditor)
							 || (!(bool) dr_Postings[0]["isDebit"] && (int)dt_invoice.Rows[0]["personRoleFID"] == (int)TzPersonRole.Debitor))
                            {
								totalAmount = -totalAmount;
								totalAmountFC = -totalAmountFC;

							}
							dt_invoice.Rows[0]["totalAmount"] = totalAmount;
							dt_invoice.Rows[0]["totalAmountFC"] = totalAmountFC;
							dt_invoice.Rows[0]["exchangeRate"] = exchangeRate;

						}
					}
					// The invoice row with its recalculated totals is imported alongside the
					// transaction.
					ds_out.Tables.Add(dt_invoice);
					break;

				case TzTransactionType.PaymentTransaction:

					// An existing transaction with this GUID in the current fiscal year, created
					// with createSource 0, may have a different booking fiscal year from the
					// incoming row. In that case the caller needs FISCAL_YEAR manage access, and
					// the stored transaction is deleted before the new one is imported.
					if (drNew.Guid != Guid.Empty)
					{
						// The fresh manager replaces dbm for the rest of the method, including the
						// payment extraction and the read-backs.
						dbm = new TzDBManager(TZ_CI, false);
						dbm.Table = TzTable.Transaction;
						dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.bookingFiscalYearFID;
						dbm.Criteria.Add(TzTransactionFilter.fiscalYearFID, TzSQLOperator.opEqual, TZ_CI.FiscalYearID, true);
						dbm.Criteria.Add(TzTransactionFilter.transactionGUID, TzSQLOperator.opEqual, drNew.Guid, true);
						dbm.Criteria.Add(TzTransactionFilter.createSource, TzSQLOperator.opEqual, 0, true);

						TzDataTable dt_Transaction = null;
						error = dbm.dbSelect(out dt_Transaction);
						if (error != TzCommandError.Success) return error;

						if (dt_Transaction.Rows.Count > 0
						 && dt_Transaction.Rows[0][TzTransactionFilter.bookingFiscalYearFID].IntValue
						 != drNew[TzTransactionFilter.bookingFiscalYearFID].IntValue)
						{
							if (!TZ_CI.Access(
								TzAccessArea.FISCAL_YEAR,
								TzAccessMethod.Manage))
							{
								return TzCommandError.Xec30908;
							}

							error = DeleteTransactionByID(TZ_CI, TZ_CI.ClientID, drNew.Guid, false);
							if (error != TzCommandError.Success) return error;
						}
					}

					// Postings are passed in postingIndex order, so the money-account search
					// inside meets them in that sequence.
					error = ExtractPaymetFromTransaction(
						dbm,
						drNew,
						input.Tables["Posting"].Select("", "postingIndex ASC"),
						out var drPayment, out var drPaymentRun);

					if (error != TzCommandError.Success)
					{
						return error;
					}

					// With no payment row, the transaction is saved as StoreTransaction and any
					// payment previously stored for it is deleted.
					if (drPayment != null)
					{
						ds_out.Tables.Add(drPayment.ExportToDataTable());
					}
					else
					{
						drNew[TzTransactionFilter.transactionTypeFID].Value = TzTransactionType.StoreTransaction;
						dbm.Table = TzTable.Payment;
						dbm.Criteria.Add(TzPaymentFilter.transactionGUID, TzSQLOperator.opEqual,
							drNew.PKey.GuidValue, true);
						error = dbm.dbDelete();
						if (error != TzCommandError.Success) return error;
					}

					// In the same way, any stored payment run is deleted when none was produced.
					if (drPaymentRun != null)
					{
						ds_out.Tables.Add(drPaymentRun.ExportToDataTable());
					}
					else
					{
						dbm.Table = TzTable.PaymentRun;
						dbm.Criteria.Add(TzPaymentRunFilter.transactionGUID, TzSQLOperator.opEqual,
							drNew.PKey.GuidValue, true);
						error = dbm.dbDelete();
						if (error != TzCommandError.Success) return error;
					}
					break;
			}

			// Without pre-validation the row goes through TransactionRowProcessing with the chosen
			// fiscal-year setting. After pre-validation the row is only flagged doNotValidate.
			if (toDoNotValidate)
			{
				error = TransactionRowProcessing(TZ_CI, drNew, fiscalYearSetting);
				if (error != TzCommandError.Success) return error;
			}
			else
			{
				drNew[TzTransactionFrnFilter.doNotValidate].Value = true;
			}
			// Read before the tables are exported, for the number-range lookup after import.
			var entryType = drNew[TzTransactionFrnFilter.entryType].IntValue;
			ds_out.Tables.Add(dt_transaction.Export());
			ds_out.Tables.Add(dt_Posting.Export());
			// After pre-validation, each input table not already in ds_out is copied in. Any table
			// known to TzTableProvider also adds its flag to the import set.
			if (!toDoNotValidate)
			{
				foreach (DataTable tbl in input.Tables)
				{
					if (!ds_out.Tables.Contains(tbl.TableName))
					{
						ds_out.Tables.Add(tbl.Copy());
					}

					var tableName = tbl.TableName;
					var tableInfo = TzTableProvider.Instance[tableName];
					if (tableInfo != null)
					{
						tableNames |= tableInfo.Table;
					}
				}
			}

			if (dt_transactionReport != null)
			{
				ds_out.Tables.Add(dt_transactionReport.Export());
				tableNames |= TzTable.Transaction_Report;
			}

			// docHandlingKind is WithReferencedDocuments unless pre-validation ran, in which case
			// it is Light.
			var dataMgr = new TzDataManager(TZ_CI, toDoNotValidate);
			dataMgr.withValidation = false;
            dataMgr.docHandlingKind = importWithoutValidate ? TzDocHandlingKind.WithReferencedDocuments : TzDocHandlingKind.Light;
            error = dataMgr.Import(TzImportKind.ThroughUI, tableNames, ds_out, false);
			if (error != TzCommandError.Success)
			{
				return error;
			}

			// lastTransactionID from the transaction manager is the GUID the read-backs use. It
			// can differ from the incoming GUID, for example after the external-reference rewrite.
			var transactionManager = dataMgr.GetManager(TzTable.Transaction) as TzTransactionManager;
			var lastTransactionID = transactionManager.lastTransactionID;

			dbm.Table = TzTable.Transaction;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzTransactionFrnFilter.transactionRef;
			dbm.Criteria.Add(TzTransactionFilter.transactionGUID, TzSQLOperator.opEqual,
				lastTransactionID, true);
			// dt_transaction now holds the stored row plus the transactionRef foreign field
			// instead of the input row.
			error = dbm.dbSelect(out dt_transaction);
			if (error != TzCommandError.Success) return error;

			// Postings are read back with their invoice-related foreign fields, sorted by
			// postingIndex.
			dbm.Table = TzTable.Posting;
			dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.accountFID | TzPostingFilter.activeFlag
				 | TzPostingFilter.amount | TzPostingFilter.contraInvoiceFID | TzPostingFilter.vatContraInvoiceFID
				 | TzPostingFilter.invoiceFID | TzPostingFilter.vatInvoiceFID | TzPostingFilter.extensionRow
				 | TzPostingFilter.isDebit | TzPostingFilter.transactionGUID | TzPostingFilter.text
				 | TzPostingFilter.vatAmount | TzPostingFilter.vatCodeFID | TzPostingFilter.postingIndex
				 | TzPostingFilter.originalPostingIndex | TzPostingFilter.createdBy_usrTempSet
				 | TzPostingFilter.extensionPosting | TzPostingFilter.extensionRowPosting
				 | TzPostingFilter.splitIndex | TzPostingFilter.fcAmount | TzPostingFilter.vatFcAmount;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.invoiceType | TzPostingFrnFilter.invoicePartyFID
				 | TzPostingFrnFilter.invoiceAccountFID | TzPostingFrnFilter.invoiceDirectDebit
				 | TzPostingFrnFilter.invoiceTransactionType | TzPostingFrnFilter.invoiceOriginalAccountFID
				 | TzPostingFrnFilter.invoiceCaseFID | TzPostingFrnFilter.invoiceAuthCodeFID;
			dbm.Criteria.Add(TzPostingFilter.transactionGUID, TzSQLOperator.opEqual, lastTransactionID, true);
			dbm.Order.Add(TzPostingFilter.postingIndex);
			error = dbm.dbSelect(out dt_Posting);
			if (error != TzCommandError.Success) return error;

			// Fetches the number-range row matching the saved entry type for this client.
			dbm.Table = TzTable.NumRange;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzNumRangeFilter.fid, TzSQLOperator.opEqual, entryType, true);
			dbm.Criteria.Add(TzNumRangeFrnFilter.dbid, TzSQLOperator.opEqual, TZ_CI.ClientID, true);
			DataTable dt_NumRange;
			error = dbm.dbSelect(out dt_NumRange);
			if (error != TzCommandError.Success) return error;

			// Writes fiscal-year defaults straight into TZ_CI.ds_out before the other output
			// tables are added.
			error = GetFiscalYearDefaults(TZ_CI, TZ_CI.ds_out);
			if (error != TzCommandError.Success) return error;

			// The single row is added before the columns exist. Columns added afterwards extend
			// that row, so the assignments below fill it.
			var dt_UsrSettings = new DataTable("UserSettings");
			dt_UsrSettings.Rows.Add(dt_UsrSettings.NewRow());
			dt_UsrSettings.Columns.Add("previousTransactionFID", typeof (Guid));
			dt_UsrSettings.Columns.Add("lastTransactionFID", typeof (Guid));
			dt_UsrSettings.Columns.Add("isLastInsert", typeof (bool));

			dt_UsrSettings.Rows[0]["lastTransactionFID"] = transactionManager.lastTransactionID;
			dt_UsrSettings.Rows[0]["previousTransactionFID"] = originalTransactionId;
			dt_UsrSettings.Rows[0]["isLastInsert"] = transactionManager.isLastInsert;
			// A currency rate table is returned only when the import produced one.
			if (transactionManager.lastCurrencyRate != null)
			{
				TZ_CI.AddOutTable(transactionManager.lastCurrencyRate);
			}

			TZ_CI.AddOutTable(dt_transaction);
			TZ_CI.AddOutTable(dt_Posting);
			TZ_CI.AddOutTable(dt_UsrSettings);
			TZ_CI.AddOutTable(dt_NumRange);
			// error is Success at this point.
			return error;
		}

		/// <summary>
		/// Both outputs stay null unless some postings reference invoices and those invoices give a
		/// person role. Queries run on the passed dbm, which is left set to the last table queried.
		/// </summary>
		internal static TzCommandError ExtractPaymetFromTransaction(
			TzDBManager dbm,
			TzDataRow dr_Transaction,
			DataRow[] drPaymentPostings,
			out TzDataRow drPayment,
			out TzDataRow drPaymentRun)
		{
			drPayment = null;
			drPaymentRun = null;
			var amount = new decimal();
			var fcAmount = new decimal();
			var currRate = decimal.One;
			var moneyAccID = -1;
			var text = String.Empty;
			var hashAccs = new Hashtable();
			var invoiceIDs = new ArrayList();
			var payedPersonRole = TzPersonRole.Undefined;
			var transactionType = TzPaymentTransactionType.Normal;
			var payedPersonID = -1;
			var bankAccountID = -1;
			// Invoice-linked postings add to the signed total: a debit adds and a credit subtracts
			// amount plus VAT. For example, a debit of 100+8 and a credit of 30+0 give 78. Other
			// postings look up their account until the current candidate is a money account, and
			// each account found becomes the candidate and supplies the text.
			foreach (var dr in drPaymentPostings)
			{
				if ((Guid)dr["invoiceFID"] != Guid.Empty)
				{
					if ((bool)dr["isDebit"])
					{
						amount += (decimal)dr["amount"] + (decimal)dr["vatAmount"];
						fcAmount += (decimal)dr["fcAmount"] + (decimal)dr["vatFcAmount"];
					}
					else
					{
						amount -= (decimal)dr["amount"] + (decimal)dr["vatAmount"];
						fcAmount -= (decimal)dr["fcAmount"] + (decimal)dr["vatFcAmount"];
					}
					invoiceIDs.Add((Guid)dr["invoiceFID"]);
				}
				else if (
					(moneyAccID == -1)
					|| ((moneyAccID != -1) && !(bool)((DataRow)hashAccs[moneyAccID])["isMoneyAcc"]))
				{
					// Accounts already cached in hashAccs are not queried again.
					if (!hashAccs.Contains((int)dr["accountFID"]))
					{
						DataTable dt_Accs = null;

						dbm.Table = TzTable.Account;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.FrnFlt = dbm.FrnFlt.Empty
							| TzAccountFrnFilter.isMoneyAcc
							| TzAccountFrnFilter.isMoneyAccID;
						dbm.Criteria.Add(TzAccountFilter.fid, TzSQLOperator.opEqual, (int)dr["accountFID"], true);
						var error = dbm.dbSelect(out dt_Accs);
						if (error != TzCommandError.Success) return error;
						if (dt_Accs.Rows.Count > 0)
						{
							hashAccs.Add((int)dr["accountFID"], dt_Accs.Rows[0]);
							moneyAccID = (int)dr["accountFID"];
							text = (string)dr["text"];
						}
					}
				}
			}

			if (invoiceIDs.Count != 0)
			{
				// A net of zero in both currencies leaves the payment with no money account (-1).
				if (amount == decimal.Zero && fcAmount == decimal.Zero)
				{
					moneyAccID = -1;
				}

				DataTable dt_Invoices = null;
				dbm.Table = TzTable.Invoice;
				dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.partyFID | TzInvoiceFilter.personRoleFID;
				dbm.FrnFlt = dbm.FrnFlt.Empty | TzInvoiceFrnFilter.bankAccountFID;
				// All referenced invoices are fetched in one opIn query.
				dbm.Criteria.Add(TzInvoiceFilter.fid, TzSQLOperator.opIn, invoiceIDs, true);
				var error = dbm.dbSelect(out dt_Invoices);
				if (error != TzCommandError.Success) return error;

				// The first invoice sets the party and role. A later invoice with a different
				// party clears the party to -1 and marks the payment Multiple. The first non-null
				// bank account is kept.
				foreach (DataRow dr in dt_Invoices.Rows)
				{
					if ((payedPersonID == -1) && (payedPersonRole == TzPersonRole.Undefined))
					{
						payedPersonID = (int)dr["partyFID"];
						payedPersonRole = (TzPersonRole)(int)dr["personRoleFID"];
					}

					else if (payedPersonID != (int)dr["partyFID"])
					{
						payedPersonID = -1;
						transactionType = TzPaymentTransactionType.Multiple;
					}

					if ((bankAccountID == -1)
						 && !dr.IsNull("bankAccountFID"))
					{
						bankAccountID = (int)dr["bankAccountFID"];
					}
				}

				if (payedPersonRole != TzPersonRole.Undefined)
				{
					if (moneyAccID != -1)
					{
						// The rate starts from the money account's currencyRate. When a foreign
						// amount exists, CalcRate derives it from the two amounts and the
						// account's currency unit. Amounts are negated for debitor payments.
						currRate = (decimal)((DataRow)hashAccs[moneyAccID])["currencyRate"];
						if (fcAmount != decimal.Zero)
						{
							TzFormat.CalcRate(
								amount,
								fcAmount,
								(decimal)((DataRow)hashAccs[moneyAccID])["currencyUnit"],
								ref currRate);
						}

						if (payedPersonRole == TzPersonRole.Debitor)
						{
							amount *= -1;
							fcAmount *= -1;
						}

					}

					DataTable dt_Payment = null;

					// An already stored payment supplies the text when the postings gave only
					// blanks, and the type while it is still Normal.
					if (dr_Transaction.PKey.GuidValue != Guid.Empty)
					{
						dbm.Table = TzTable.Payment;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.Criteria.Add(TzPaymentFilter.transactionGUID, TzSQLOperator.opEqual,
							dr_Transaction.PKey.GuidValue, true);
						error = dbm.dbSelect(out dt_Payment);
						if (error != TzCommandError.Success) return error;
					}

					if ((dt_Payment != null)
						 && (dt_Payment.Rows.Count > 0))
					{
						if (text.Trim() == string.Empty)
						{
							text = (string)dt_Payment.Rows[0]["text"];
						}
						if (transactionType == TzPaymentTransactionType.Normal)
						{
							transactionType = (TzPaymentTransactionType)((int)dt_Payment.Rows[0]["paymentTransactionTypeFID"]);
						}

					}

					// create new transaction
					drPayment = new TzDataRow(TzTable.Payment);
					drPayment[TzPaymentFilter.transactionGUID].Value = dr_Transaction.Guid;
					drPayment[TzPaymentFilter.accountFID].Value = moneyAccID;
					drPayment[TzPaymentFilter.amount].Value = amount;
					drPayment[TzPaymentFilter.fcAmount].Value = fcAmount;
					drPayment[TzPaymentFilter.partyFID].Value = payedPersonID;
					drPayment[TzPaymentFilter.currencyRate].Value = currRate;
					drPayment[TzPaymentFilter.paymentTransactionTypeFID].Value = (int)transactionType;
					drPayment[TzPaymentFilter.personRoleFID].Value = payedPersonRole;
					drPayment[TzPaymentFilter.text].Value = text;

					// Non-Normal payments reuse a stored payment run or build one from the first
					// bank account and the transaction value date. The run is dropped when its
					// default bank account is -1.
					if (transactionType != TzPaymentTransactionType.Normal)
					{
						DataTable dt_PaymentRun = null;

						if (dr_Transaction.PKey.GuidValue != Guid.Empty)
						{
							dbm.Table = TzTable.PaymentRun;
							dbm.SelFlt = dbm.SelFlt.All;
							dbm.Criteria.Add(TzPaymentRunFilter.transactionGUID, TzSQLOperator.opEqual,
								dr_Transaction.PKey.GuidValue, true);
							error = dbm.dbSelect(out dt_PaymentRun);
							if (error != TzCommandError.Success) return error;
						}

						drPaymentRun = new TzDataRow(TzTable.PaymentRun);
						if (dt_PaymentRun != null && dt_PaymentRun.Rows.Count > 0)
						{
							drPaymentRun.Import(dt_PaymentRun.Rows[0]);
						}
						else
						{
							drPaymentRun[TzPaymentRunFilter.transactionGUID].Value = dr_Transaction.Guid;
							drPaymentRun[TzPaymentRunFilter.defaultBankAccountFID].Value = bankAccountID;

							drPaymentRun[TzPaymentRunFilter.isBOS].Value = false;
							drPaymentRun[TzPaymentRunFilter.isCAS].Value = false;
							drPaymentRun[TzPaymentRunFilter.isBOS].Value = false;
							drPaymentRun[TzPaymentRunFilter.valueDate].Value = dr_Transaction[TzTransactionFilter.valueDate].Value;
						}

						if (drPaymentRun[TzPaymentRunFilter.defaultBankAccountFID].IntValue == -1)
						{
							drPaymentRun = null;
						}
					}
					else
					{
						// A Normal payment that already has a stored payment run keeps that run
						// and is switched to Multiple.
						DataTable dt_PaymentRun = null;
						dbm.Table = TzTable.PaymentRun;
						dbm.SelFlt = dbm.SelFlt.All;
						dbm.Criteria.Add(TzPaymentRunFilter.transactionGUID, TzSQLOperator.opEqual,
							dr_Transaction.PKey.GuidValue, true);
						error = dbm.dbSelect(out dt_PaymentRun);
						if (error != TzCommandError.Success) return error;
						if (dt_PaymentRun.Rows.Count > 0)
						{
							drPaymentRun = new TzDataRow(TzTable.PaymentRun);
							drPaymentRun.Import(dt_PaymentRun.Rows[0]);
							drPayment[TzPaymentFilter.paymentTransactionTypeFID].Value = TzPaymentTransactionType.Multiple;
						}
					}
				}
			}
			// Success is also returned when no payment was built, with both outputs still null.
			return TzCommandError.Success;
		}
	}
}
