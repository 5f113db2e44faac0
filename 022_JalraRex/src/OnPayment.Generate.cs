/*
 * Builds a new payment from the invoices in the Invoice input table and writes it to the client's
 * output data set, together with the lookup tables the payment needs. GeneratePayment checks the
 * input and access rights and clamps the value date into the current period. It then loads the
 * invoices with their amounts and payment-term fields and uses the number of distinct creditors to
 * choose between a single payment and a payment balance. A one-row payment table is passed to
 * SelectPayment, which adds currency, account, party, payment run, payment order and default text
 * tables according to the payment transaction type. Any non-zero TzCommandError stops the chain at
 * once, and output tables added before that point stay in ds_out.
 */
namespace JalraRex
{
	using System;
	using System.Data;
	using System.Transactions;
	using IxtaVik;
	using System.Collections.Generic;

	internal partial class OnPayment : SQLTransaction
	{
		/// <summary>
		/// Appends the side tables for the payment described by row 0 of dtPayment to TZ_CI.ds_out.
		/// guidPaymentID selects the postings, the payment run and the payment order rows, and
		/// withAdditionalData adds the party list for the person role. Returns the first non-zero
		/// error of any step, otherwise NOERROR.
		/// </summary>
		private static TzCommandError SelectPayment(TzNetClient TZ_CI, DataTable dtPayment, Guid guidPaymentID, bool withAdditionalData)
		{
			var retValue = TzCommandError.NOERROR;

			// dtPayment must have at least one row with paymentTransactionTypeFID and
			// personRoleFID. Only row 0 is read, and the unboxing casts fail on DBNull.
			var paymentTransactionType = (TzPaymentTransactionType)dtPayment.Rows[0]["paymentTransactionTypeFID"];
			var personRole = (TzPersonRole)dtPayment.Rows[0]["personRoleFID"];

			// One manager instance serves every query below, and each query sets its table and
			// criteria before dbSelect.
			var oDB = new TzDBManager(TZ_CI, false);
			DataTable dtTemp = null;

			// Selects which default text is read at the end. It stays PAY_INDV for transaction
			// types the switch does not handle.
			var joker = TzJokerType.PAY_INDV;

			// Currency
			if (!TZ_CI.ds_out.Tables.Contains("Currency"))
			{
				// The currency list is loaded only when no Currency table is in ds_out yet, so a
				// repeated call does not add a second one.
				DataTable dtCurrency;
				retValue = OnAT.GetCurrency(TZ_CI, out dtCurrency);
				if (retValue != 0)
					return retValue;

				TZ_CI.AddOutTable(dtCurrency, null, true);
			}

			switch (paymentTransactionType)
			{
				case TzPaymentTransactionType.Single:
					joker = TzJokerType.PAY_INDV;

					DataTable dtMoneyAccount = null;

					// Payment Bank/Cash/Postal account
					DataTable dtPosting = null;
					oDB.Table = TzTable.TBL_POSTING;
					oDB.SelFlt = oDB.SelFlt.All;
					oDB.Criteria.Add(TzPostingFilter.PaymentID, TzSQLOperator.Equal, guidPaymentID);
					retValue = oDB.dbSelect(out dtPosting);
					if (retValue != 0)
						return retValue;

					retValue = OnAT.GetAccountTable(TZ_CI, TzTransactionType.NONE, null, false, false, dtPosting, ref dtMoneyAccount);
					if (retValue != 0)
						return retValue;
					//Issue 23802. Se rinomina per apparire in output nell'appropriato campo h.conto cassa (paycash.cs)
					if (dtMoneyAccount != null)
						dtMoneyAccount.TableName = "MoneyAccount";
						
					// The table is renamed to MoneyAccount before it is added, so it appears under
					// that name in the output. When GetAccountTable leaves it null, nothing is
					// added.
					if (dtMoneyAccount != null)
						TZ_CI.ds_out.Tables.Add(dtMoneyAccount);

					// AdditionalData
					if (withAdditionalData)
					{
						DataTable dtDebtor = null;
						oDB.Reset();
						oDB.Table = TzTable.TBL_PARTY;

						//NOTE AM: Convert.ToInt32(TzPartyFilter.ID) leads to a mismatch with old Database,
						//then now it's passed the original value.
						switch (personRole)
						{
							// Both roles select the same party columns for the client, keep only
							// parties whose accrual-group flag is false and order by match code.
							// Only the account and pay method foreign columns differ between the
							// roles.
							case TzPersonRole.DEBTOR:
								oDB.SelFlt = oDB.SelFlt.Empty
									| TzPartyFilter.ID
									| TzPartyFilter.Name2
									| TzPartyFilter.Name1
									| TzPartyFilter.Matchcode
									| TzPartyFilter.Info
									| TzPartyFilter.Telephone
									| TzPartyFilter.Fax
									| TzPartyFilter.EMailAddress;

								oDB.FrnFlt = oDB.FrnFlt.Empty
									| TzPartyFrnFilter.DebtorAccountFID
									| TzPartyFrnFilter.DebtorPayMethodFID;

								oDB.Criteria.Add(TzPartyFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
								oDB.Criteria.Add(TzPartyFrnFilter.DebtorAccrualGroupEx, TzSQLOperator.Equal, false);
								oDB.Order.Add(TzPartyFilter.Matchcode);

								retValue = oDB.dbSelect(out dtDebtor);
								if (retValue != 0)
									return retValue;

								// Renaming the role-specific columns to accountFID and
								// payMethodFID gives the debtor and creditor lists one schema, so
								// consumers of the output read the same columns for either role.
								dtDebtor.Columns["debtorAccountFID"].ColumnName = "accountFID";
								dtDebtor.Columns["debtorPaymethodFID"].ColumnName = "payMethodFID";
								break;
							case TzPersonRole.CREDITOR:
								oDB.SelFlt = oDB.SelFlt.Empty
									| TzPartyFilter.ID
									| TzPartyFilter.Name2
									| TzPartyFilter.Name1
									| TzPartyFilter.Matchcode
									| TzPartyFilter.Info
									| TzPartyFilter.Telephone
									| TzPartyFilter.Fax
									| TzPartyFilter.EMailAddress;

								oDB.FrnFlt = oDB.FrnFlt.Empty
									| TzPartyFrnFilter.CreditorAccountFID
									| TzPartyFrnFilter.CreditorPayMethodFID;

								oDB.Criteria.Add(TzPartyFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
								oDB.Criteria.Add(TzPartyFrnFilter.CreditorAccrualGroupEx, TzSQLOperator.Equal, false);
								oDB.Order.Add(TzPartyFilter.Matchcode);

								retValue = oDB.dbSelect(out dtDebtor);
								if (retValue != 0)
									return retValue;

								dtDebtor.Columns["creditorAccountFID"].ColumnName = "accountFID";
								dtDebtor.Columns["creditorPaymethodFID"].ColumnName = "payMethodFID";
								break;
							// Any other person role ends the method with CI_OUTERROR before the
							// party table is added, while the money account table is already in
							// ds_out.
							default:
								return TzCommandError.CI_OUTERROR;
						}

						TZ_CI.ds_out.Tables.Add(dtDebtor);
					}
					break;
				case TzPaymentTransactionType.PaymentBalance:
					// The payment run row with id guidPaymentID supplies the bank account used to
					// narrow the bank account list.
					joker = TzJokerType.PAY_BALANCE_INDV;

					DataTable dtPaymentRunBalance = null;
					oDB.Table = TzTable.TBL_PAYMENTRUN;
					oDB.SelFlt = oDB.SelFlt.All;
					oDB.FrnFlt = oDB.FrnFlt.All;
					oDB.Criteria.Add(TzPaymentRunFilter.ID, TzSQLOperator.Equal, guidPaymentID);
					retValue = oDB.dbSelect(out dtPaymentRunBalance);
					if (retValue != 0)
						return retValue;

					List<Int32> accountTypeFilter = null;

					if ((dtPaymentRunBalance != null) && (dtPaymentRunBalance.Rows.Count > 0))
					{
						// Only the first run row gets the fee value 0, and any other rows keep
						// DBNull in the new column.
						dtPaymentRunBalance.Columns.Add("fee", typeof(decimal));
						dtPaymentRunBalance.Rows[0]["fee"] = 0;
						TZ_CI.ds_out.Tables.Add(dtPaymentRunBalance);

						// When no run row exists, accountTypeFilter stays null and
						// bllGetBankAccountTable receives null as its filter.
						accountTypeFilter = new List<int>();
						accountTypeFilter.Add((int)dtPaymentRunBalance.Rows[0]["bankAccountFID"]);
					}

					DataTable dtBankAccountBalance = null;
					retValue = TZ_CI.bllGetBankAccountTable(true, accountTypeFilter, ref dtBankAccountBalance);
					if (retValue != 0)
						return retValue;

					TZ_CI.AddOutTable(dtBankAccountBalance);

					DataTable dtPayTermDetailBalance = null;
					// Pay term details are loaded for the whole client, not just for this payment.
					oDB.Table = TzTable.TBL_PAYTERMDETAIL;
					oDB.SelFlt = oDB.SelFlt.All;
					oDB.Criteria.Add(TzPayTermDetailFrnFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
					retValue = oDB.dbSelect(out dtPayTermDetailBalance);
					if (retValue != 0)
						return retValue;

					TZ_CI.AddOutTable(dtPayTermDetailBalance);

					Guid paymentOrderIDBalance = Guid.Empty;

					// The order id comes from row 0 of the optional PaymentOrder input table when
					// its Guid paymentOrderID column passes the check, which returns 0 on success.
					if (CheckOnOptionalInputValues(TZ_CI.ds_in, "PaymentOrder", -1, new object[] { "paymentOrderID", "System.Guid" }) == 0)
					{
						paymentOrderIDBalance = (Guid)TZ_CI.ds_in.Tables["PaymentOrder"].Rows[0]["paymentOrderID"];
					}
					else
					{
						oDB.Table = TzTable.TBL_PAYMENTORDERTRAN;
						// Otherwise the newest payment order transaction of this payment is used:
						// a top value of 1 with Created descending yields at most one row, whose
						// Uid is taken.
						oDB.TopValue = 1;

						oDB.FrnFlt = oDB.FrnFlt.Empty
							| TzPaymentOrderTransactionFrnFilter.Uid;

						oDB.Criteria.Add(TzPaymentOrderTransactionFrnFilter.PaymentID, TzSQLOperator.Equal, guidPaymentID);
						oDB.Order.Add(TzPaymentOrderTransactionFrnFilter.Created, SortOrder.Desc);

						TzDataTable dtPayOrderTran;
						retValue = oDB.dbSelect(out dtPayOrderTran);
						if (retValue != 0)
							return retValue;

						// Clears the one-row limit before oDB is used for the next queries.
						oDB.TopValue = 0;

						if (dtPayOrderTran.Rows.Count > 0)
							paymentOrderIDBalance = dtPayOrderTran.Rows[0][TzPaymentOrderTransactionFrnFilter.Uid].GuidValue;
					}

					// Guid.Empty means no order was found, and then no order transaction or order
					// invoice table is output. Both queries filter by the order Uid and the
					// payment id, and both tables are added only after both succeed.
					if (paymentOrderIDBalance != Guid.Empty)
					{
						oDB.Table = TzTable.TBL_PAYMENTORDERTRAN;
						oDB.SelFlt = oDB.SelFlt.All;
						oDB.Criteria.Add(TzPaymentOrderTransactionFrnFilter.Uid, TzSQLOperator.Equal, paymentOrderIDBalance);
						oDB.Criteria.Add(TzPaymentOrderTransactionFrnFilter.PaymentID, TzSQLOperator.Equal, guidPaymentID);

						TzDataTable dtPaymentOrderTransaction;
						retValue = oDB.dbSelect(out dtPaymentOrderTransaction);
						if (retValue != 0)
							return retValue;

						oDB.Table = TzTable.TBL_PAYMENTORDERINV;
						oDB.SelFlt = oDB.SelFlt.All;
						oDB.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.Uid, TzSQLOperator.Equal, paymentOrderIDBalance);
						oDB.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.PaymentID, TzSQLOperator.Equal, guidPaymentID);
						TzDataTable dtPaymentOrderInvoice;
						retValue = oDB.dbSelect(out dtPaymentOrderInvoice);
						if (retValue != 0)
							return retValue;

						TZ_CI.AddOutTable(dtPaymentOrderTransaction);
						TZ_CI.AddOutTable(dtPaymentOrderInvoice);
					}
					break;
				case TzPaymentTransactionType.ESR:
					joker = TzJokerType.PAY_ESR_INDV;
					personRole = TzPersonRole.DEBTOR;

					DataTable dtPaymentRun = null;
					oDB.Table = TzTable.TBL_PAYMENTRUN;
					oDB.SelFlt = oDB.SelFlt.All;
					oDB.FrnFlt = oDB.FrnFlt.All;
					oDB.Criteria.Add(TzPaymentRunFilter.ID, TzSQLOperator.Equal, guidPaymentID);
					retValue = oDB.dbSelect(out dtPaymentRun);
					if (retValue != 0)
						return retValue;

					List<Int32> accountTypeFilter3 = null;

					// Same run lookup as for the balance, but without the fee column. The run
					// table is output only when it has rows.
					if ((dtPaymentRun != null) && (dtPaymentRun.Rows.Count > 0))
					{
						TZ_CI.ds_out.Tables.Add(dtPaymentRun);

						accountTypeFilter3 = new List<int>();
						accountTypeFilter3.Add((int)dtPaymentRun.Rows[0]["bankAccountFID"]);
					}

					DataTable dtBankAccount = null;
					retValue = TZ_CI.bllGetBankAccountTable(true, accountTypeFilter3, ref dtBankAccount);
					if (retValue != 0)
						return retValue;

					TZ_CI.AddOutTable(dtBankAccount);

					// An error here ends the method before the default text is read.
					retValue = GetESRDetail(TZ_CI);
					if (retValue != 0)
						return retValue;
					break;
				default:
					break;
			}

			// Reads the default texts for the chosen joker. If dtTemp comes back null, no text
			// table is output.
			retValue = OnDefaultText.GetTextByType(TZ_CI, joker, ref dtTemp);
			if (retValue != 0)
				return retValue;

			if (dtTemp != null)
			{
				string textReference = string.Empty;

				// When several rows have textIndex 2, the last one wins. When none does, the text
				// stays empty.
				foreach (DataRow dr in dtTemp.Rows)
				{
					if ((int)dr["textIndex"] == 2)
						textReference = dr["text"].ToString();
				}

				// The table keeps its schema but shrinks to one row holding the index-2 text, and
				// its other columns stay DBNull. Example: rows with indexes 1, 2 and 3 and texts
				// A, B and C become a single row with text B.
				dtTemp.Rows.Clear();
				dtTemp.Rows.Add(dtTemp.NewRow());

				dtTemp.Rows[0]["text"] = textReference;

				TZ_CI.AddOutTable(dtTemp);
			}

			// retValue is already 0 at this point.
			return TzCommandError.NOERROR;
		}

		/// <summary>
		/// Generates a payment from the invoices in the Invoice input table. On success, ds_out
		/// holds the SelectPayment tables, the invoice rows, the payment row flagged isGenerated
		/// and the transaction header, and the result of AnalizeDefNumRange is returned.
		/// </summary>
		internal static TzCommandError GeneratePayment(TzNetClient TZ_CI)
		{
			// The Invoice input table with a Guid invoiceID column is required, and without it the
			// check's error code is returned.
			var retValue = CheckOnInputValues(TZ_CI.ds_in, "Invoice", -1, new object[] { "invoiceID", "System.Guid" });
			if (retValue != 0)
				return retValue;

			// -1 stands for no requested type and is resolved when the payment row is filled.
			var transactionTypeToGenerate = (TzPaymentTransactionType)(-1);
			// This value is passed to SelectPayment as withAdditionalData, so the party list is
			// loaded unless a Transaction input row turns it off.
			var considerTransaction = true;

			var dtInvoices = TZ_CI.ds_in.Tables["Invoice"];

			var dtTransaction = TZ_CI.GetDataTableIn(TzTable.TBL_TRANSACTION);
			// Only the first Transaction input row is read. PaymentTransactionType is taken only
			// when that field is assigned; otherwise -1 remains.
			if (dtTransaction != null && dtTransaction.Rows.Count > 0)
			{
				var dr = new TzDataRow(dtTransaction.Rows[0]);
				considerTransaction = dr[TzTransactionFrnFilter.ConsiderTransaction].BooleanValue;
				if (dr[TzTransactionFrnFilter.PaymentTransactionType].Assigned)
					transactionTypeToGenerate = (TzPaymentTransactionType)dr[TzTransactionFrnFilter.PaymentTransactionType].IntValue;
			}

			// Either right is enough: manual payments or payment runs, each with ExecNew.
			var fvRight = TZ_CI.Access(TzAccessArea.SALES_MANUAL_PAYMENTS, TzAccessMethod.ExecNew);
			var ftRight = TZ_CI.Access(TzAccessArea.SALES_PAYMENT_RUNS, TzAccessMethod.ExecNew);

			if (!fvRight && !ftRight)
				return TzCommandError.CI_ACCESSRIGHTERROR;

			// The value date starts as today and is clamped into the period that GetDates returns
			// through the ref arguments. If today is after the period end, the end is used; if it
			// is before the start, the start is used.
			var validPayment = DateTime.Today;
			var periodStart = DateTime.Now;
			var periodEnd = DateTime.Now;

			retValue = GetDates(TZ_CI, ref periodStart, ref periodEnd);
			if (retValue != 0)
				return retValue;

			if (validPayment < periodStart)
				validPayment = periodStart;

			if (validPayment > periodEnd)
				validPayment = periodEnd;

			DataTable dtDataTable = null;
			// Loads the requested invoices with both creditor-side and debtor-side foreign fields,
			// ordered by currency. The clamped value date and the client's fiscal year are passed
			// as query parameters.
			var oDB = new TzDBManager(TZ_CI, TzTable.TBL_INVOICE);
			oDB.SelFlt = oDB.SelFlt.All;

			// NOTE EB Il prossimo campo e il suo valore verranno utilizzati per un controllo nella query (SetFrnFltValid) 
			oDB.FrnFlt = oDB.FrnFlt.Empty
				| TzInvoiceFrnFilter.Free
				| TzInvoiceFrnFilter.CreditorDebtorID
				| TzInvoiceFrnFilter.CreditorNameForProtocol
				| TzInvoiceFrnFilter.CreditorPayMethodFallback
				| TzInvoiceFrnFilter.CreditorPayMethodCompensation
				| TzInvoiceFrnFilter.CreditorPayMethodTermOfPayment
				| TzInvoiceFrnFilter.CreditorPayTermDetailFallback
				| TzInvoiceFrnFilter.CreditorPayTermDetailMaxValidDays
				| TzInvoiceFrnFilter.CreditorPayTermDetailMaxDelayDays
				| TzInvoiceFrnFilter.CreditorPayTermDetailWriteOff1Days
				| TzInvoiceFrnFilter.CreditorPayTermDetailWriteOff1Percent
				| TzInvoiceFrnFilter.CreditorPayTermDetailWriteOff2Days
				| TzInvoiceFrnFilter.CreditorPayTermDetailWriteOff2Percent
				| TzInvoiceFrnFilter.CreditorPayTermDetailCrDrDaysError
				| TzInvoiceFrnFilter.CreditorPayTermDetailCrDrDays
				| TzInvoiceFrnFilter.CreditorESRSubscriberPartMethodFID
				| TzInvoiceFrnFilter.DebtorPayMethodFIDFallback
				| TzInvoiceFrnFilter.DebtorPayMethodFIDCompensation
				| TzInvoiceFrnFilter.DebtorPayMethodFIDReturn
				| TzInvoiceFrnFilter.DebtorPayMethodFIDFactoring
				| TzInvoiceFrnFilter.DebtorPayMethodTermOfPayment
				| TzInvoiceFrnFilter.ConvertedInvoiceAmount
				| TzInvoiceFrnFilter.DebtorNameForProtocol
				| TzInvoiceFrnFilter.CreditorVATTreatmentStatus
				| TzInvoiceFrnFilter.DebtorVATTreatmentStatus
				| TzInvoiceFrnFilter.DebtorPayTermDetailFallback
				| TzInvoiceFrnFilter.DebtorPayTermDetailMaxValidDays
				| TzInvoiceFrnFilter.DebtorPayTermDetailMaxDelayDays
				| TzInvoiceFrnFilter.DebtorPayTermDetailWriteOff1Days
				| TzInvoiceFrnFilter.DebtorPayTermDetailWriteOff1Percent
				| TzInvoiceFrnFilter.DebtorPayTermDetailWriteOff2Days
				| TzInvoiceFrnFilter.DebtorPayTermDetailWriteOff2Percent
				| TzInvoiceFrnFilter.DebtorPayTermDetailCrDrDaysError
				| TzInvoiceFrnFilter.DebtorPayTermDetailCrDrDays
				| TzInvoiceFrnFilter.DebtorESRSubscriberPartMethodFID
				| TzInvoiceFrnFilter.RemainingAmount
				| TzInvoiceFrnFilter.RemainingAmountEx
				| TzInvoiceFrnFilter.RemainingAmountDeductible
				| TzInvoiceFrnFilter.WriteOffAmount
				| TzInvoiceFrnFilter.WriteOffAmountEx
				| TzInvoiceFrnFilter.WriteOffAmountDeductible
				| TzInvoiceFrnFilter.DiscountAmount
				| TzInvoiceFrnFilter.DiscountAmountEx
				| TzInvoiceFrnFilter.DiscountAmountDeductible
				| TzInvoiceFrnFilter.PaidAmount
				| TzInvoiceFrnFilter.PaidAmountEx
				| TzInvoiceFrnFilter.OpenAmount
				| TzInvoiceFrnFilter.DueDate
				| TzInvoiceFrnFilter.DiscountDate1
				| TzInvoiceFrnFilter.DiscountDate2
				| TzInvoiceFrnFilter.CreditorPaymentBlocked
				| TzInvoiceFrnFilter.DebtorPaymentBlocked
				| TzInvoiceFrnFilter.CreditorCurrencyFID
				| TzInvoiceFrnFilter.DebtorCurrencyFID
				| TzInvoiceFrnFilter.CreditorBankAccountFID
				| TzInvoiceFrnFilter.DebtorBankAccountFID
				| TzInvoiceFrnFilter.ESRReference
				| TzInvoiceFrnFilter.ESRSubscriber
				| TzInvoiceFrnFilter.QRIban
				| TzInvoiceFrnFilter.QRReference
				| TzInvoiceFrnFilter.CreditorPayMethodFID
				| TzInvoiceFrnFilter.CreditorPayMethodType
				| TzInvoiceFrnFilter.CreditorPayMethodBank
				| TzInvoiceFrnFilter.CreditorPayMethodAccount
				| TzInvoiceFrnFilter.CreditorPayMethodIBAN
				| TzInvoiceFrnFilter.PaymentReason;

			// The IN list is built from the input invoiceID column, and ids not found produce no
			// row.
			oDB.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.In, TableColumnToArray(dtInvoices, TzInvoiceFilter.ID));
			oDB.SetParam(TzFieldParam.PeriodEnd, validPayment);
			oDB.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
			oDB.Order.Add(TzInvoiceFilter.CurrencyFID);
			retValue = oDB.dbSelect(out dtDataTable);
			if (retValue != 0)
				return retValue;

			// Finding no invoice at all counts as incomplete input.
			if (dtDataTable.Rows.Count == 0)
				return TzCommandError.CI_INNOTCOMPLETE;

			//Issue 20645. è possibile che si voglia effettuare un pagamento parziale della fattura o
			//che per qualche motivo (es. sconto finanziario) si voglia detrarre da un importo "percentuale"
			//inserita nella tabella d'ingresso.
			if (dtInvoices.Columns.Contains("toPay"))
			{
				// For partial payments, the input values toPay, totalWriteOff and totalDiscount
				// are copied onto the matching loaded rows. The input must then also have
				// totalWriteOff and totalDiscount columns, because the indexers throw otherwise.
				// Rows without an input match keep DBNull.
				dtDataTable.Columns.Add("toPay", typeof(Decimal));
				dtDataTable.Columns.Add("totalWriteOff", typeof(Decimal));
				dtDataTable.Columns.Add("totalDiscount", typeof(Decimal));

				foreach (DataRow drInvoice in dtInvoices.Rows)
				{
					// Matching uses a DataTable filter expression on invoiceID, and only the first
					// match gets the values.
					DataRow[] drSelected = dtDataTable.Select(String.Format("invoiceID = '{0}'", drInvoice["invoiceID"]));
					if (drSelected.Length > 0)
					{
						drSelected[0]["toPay"] = drInvoice["toPay"];
						drSelected[0]["totalWriteOff"] = drInvoice["totalWriteOff"];
						drSelected[0]["totalDiscount"] = drInvoice["totalDiscount"];
					}
				}
			}

			var sPaymentTable = new TzDataTable(TzTable.TBL_PAYMENT);
			var lngCreditorFID = new List<int>();
			var lngDebtorFID = new List<int>();

			var personRole = TzPersonRole.NONE;

			int creditorFID = -1;
			int payMethodFID = -1;

			TzDataTable dtPayMethod = null;
			// One pass collects the distinct creditor and debtor FIDs and requires every invoice
			// to have the same person role. Example: roles DEBTOR, DEBTOR, CREDITOR stop at the
			// third row with CI_INNOTCOMPLETE.
			foreach (DataRow drow in dtDataTable.Rows)
			{
				var trow = new TzDataRow(drow);

				if (!lngCreditorFID.Contains(trow[TzInvoiceFilter.CreditorFID].IntValue))
					lngCreditorFID.Add(trow[TzInvoiceFilter.CreditorFID].IntValue);

				if (!lngDebtorFID.Contains(trow[TzInvoiceFilter.DebtorFID].IntValue))
					lngDebtorFID.Add(trow[TzInvoiceFilter.DebtorFID].IntValue);

				if (personRole == TzPersonRole.NONE)
					personRole = (TzPersonRole)trow[TzInvoiceFilter.PersonRoleFID].IntValue;

				if ((int)personRole != trow[TzInvoiceFilter.PersonRoleFID].IntValue)
					return TzCommandError.CI_INNOTCOMPLETE;
			}

			// Exactly one creditor leads to a single payment. Several creditors leave creditorFID
			// at -1, which later selects PaymentBalance and skips the pay method.
			if (lngCreditorFID.Count == 1)
			{
				creditorFID = lngCreditorFID[0];

				if (lngDebtorFID.Count > 1)
				{
					// With several debtors, payMethodFID is read from the debtor or creditor
					// record, chosen by person role, whose NRNormalID equals creditorFID. Rows[0]
					// requires that record to exist.
					if (personRole == TzPersonRole.DEBTOR)
					{
						TzDataTable dtbV1 = null;
						oDB.Table = TzTable.TBL_DEBTOR;
						oDB.SelFlt = oDB.SelFlt.Empty
							| TzDebtorFilter.PayMethodFID;

						oDB.Criteria.Add(TzDebtorFilter.NRNormalID, TzSQLOperator.Equal, creditorFID);
						retValue = oDB.dbSelect(out dtbV1);
						if (retValue != 0)
							return retValue;
						payMethodFID = dtbV1.Rows[0][TzDebtorFilter.PayMethodFID].IntValue;
					}
					else
					{
						TzDataTable dtbV1 = null;
						oDB.Table = TzTable.TBL_CREDITOR;
						oDB.SelFlt = oDB.SelFlt.Empty
							| TzCreditorFilter.PayMethodFID;

						oDB.Criteria.Add(TzCreditorFilter.NRNormalID, TzSQLOperator.Equal, creditorFID);
						retValue = oDB.dbSelect(out dtbV1);
						if (retValue != 0)
							return retValue;
						payMethodFID = dtbV1.Rows[0][TzCreditorFilter.PayMethodFID].IntValue;
					}
				}
				else
				{
					payMethodFID = lngDebtorFID[0];
				}

				// Loads the pay method row by payMethodFID, including its Uid, which fills the
				// payment's pay method.
				oDB.Table = TzTable.TBL_PAYMETHOD;
				oDB.SelFlt = oDB.SelFlt.All;
				oDB.FrnFlt = oDB.FrnFlt.Empty
					| TzPayMethodFrnFilter.Uid;

				oDB.Criteria.Add(TzPayMethodFilter.ID, TzSQLOperator.Equal, payMethodFID);
				retValue = oDB.dbSelect(out dtPayMethod);
				if (retValue != 0)
					return retValue;
			}

			// The row is added first and filled afterwards through the same reference.
			var sPaymentTableRow = sPaymentTable.NewRow();
			sPaymentTable.Rows.Add(sPaymentTableRow);

			sPaymentTableRow[TzPaymentFilter.PAYTERMDETAIL].Value = creditorFID;
			sPaymentTableRow[TzPaymentFilter.PERSONROLEID].Value = (int)personRole;
			// Without a requested type, creditorFID -1 gives PaymentBalance and any other value
			// gives Single. Example: three invoices of one creditor give Single, and invoices of
			// two creditors give PaymentBalance. A type requested in the Transaction input takes
			// precedence.
			sPaymentTableRow[TzPaymentFilter.TRANSACTIONTYPEID].Value = (int)transactionTypeToGenerate == -1 ? (creditorFID == -1 ? TzPaymentTransactionType.PaymentBalance : TzPaymentTransactionType.Single) : transactionTypeToGenerate;

			// dtPayMethod is filled only in the single-creditor branch, which is the same
			// condition tested here.
			if (creditorFID != -1)
			{
				sPaymentTableRow[TzPaymentFilter.PAYMETHOD].Value = dtPayMethod.Rows[0][TzPayMethodFrnFilter.Uid].IntValue;
			}

			// For a debtor-role balance over several creditors, every invoice whose
			// CreditorVATTreatmentStatus is 6 is collected. If any are found, the protocol table
			// is output and BB_PAYMENTINVALID is returned before any payment table is written.
			if ((creditorFID == -1) && (personRole == TzPersonRole.DEBTOR))
			{
				var ePaymentError = new TzErrorProtocol(TzTable.TBL_INVOICE);
				foreach (DataRow dr in dtDataTable.Rows)
				{
					var trow = new TzDataRow(dr);
					if (trow[TzInvoiceFrnFilter.CreditorVATTreatmentStatus].IntValue == 6)
						ePaymentError.Add(new TzErrorItem(TzCommandError.BB_PAYMENTINVALID, trow));
				}

				if (ePaymentError.Count > 0)
				{
					TZ_CI.AddOutTable(ePaymentError.ToDataTable());
					return TzCommandError.BB_PAYMENTINVALID;
				}
			}

			// SelectPayment reads only the type and role from this row and runs its lookups with
			// Guid.Empty as the payment id. considerTransaction decides whether the party list is
			// added.
			var dtPayment = sPaymentTable.Export();
			retValue = SelectPayment(TZ_CI, dtPayment, Guid.Empty, considerTransaction);
			if (retValue != 0)
				return retValue;
			// The isGenerated column is added after SelectPayment, so only the table sent to the
			// output carries it.
			dtPayment.Columns.Add("isGenerated", typeof(bool));
			dtPayment.Rows[0]["isGenerated"] = true;

			//Transaction
			var dtTransactionHeader = new TzDataTable(TzTable.TBL_TRANSACTION);
			var newTransactionHeader = dtTransactionHeader.NewRow();

			// The header is dated with the clamped value date, given the PAYMENT category and
			// locked to its source form only for a single-creditor payment.
			newTransactionHeader[TzTransactionFilter.PeriodDate].Value = validPayment;
			newTransactionHeader[TzTransactionFilter.Category].Value = (int)TzTransactionType.PAYMENT;
			newTransactionHeader[TzTransactionFilter.SourceFormLocked].Value = creditorFID != -1;

			dtTransactionHeader.Rows.Add(newTransactionHeader);

			// For partial payments, the header date is replaced by paymentDate from the first
			// input row, so the input then needs a paymentDate column. The row is already added,
			// and the assignment still updates it.
			if (dtInvoices.Columns.Contains("toPay") && dtInvoices.Rows.Count > 0)
				newTransactionHeader[TzTransactionFilter.PeriodDate].Value = dtInvoices.Rows[0]["paymentDate"];

			// An empty table with the posting schema is passed to GetTransactionTables for the
			// PAYMENT type.
			var eDataTablePB = new TzDataTable(TzTable.TBL_POSTING);
			var dt = eDataTablePB.Export();

			retValue = OnAT.GetTransactionTables(TZ_CI, dt, TzTransactionType.PAYMENT, -1);
			if (retValue != 0)
				return retValue;
			// The invoices, the payment and the header are output only after every check and
			// lookup has succeeded, after the tables that SelectPayment added.
			TZ_CI.AddOutTable(dtDataTable);
			TZ_CI.AddOutTable(dtPayment);
			TZ_CI.AddOutTable(dtTransactionHeader);

			return OnAT.AnalizeDefNumRange(TZ_CI);
		}
	}
}
