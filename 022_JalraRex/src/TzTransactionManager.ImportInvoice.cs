/*
 * Imports one invoice row into the current client's data as part of a transaction import. It
 * checks the party's role and maps each foreign key from the imported data to a local ID through
 * parent.FindID: users, party, pay method, pay term, pay threshold and prepay account. It also
 * normalises the dates, amounts and exchange rate held in the row. It then decides whether the
 * invoice is new, matches a stored invoice, or was already written from the original source, and
 * inserts, updates or leaves it accordingly, adding warnings to invoiceErrors. Before each query
 * it sets the shared dbm object's table, filters and criteria, and it may finally rewrite the
 * stored invoice text from a joker mask.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Runtime.CompilerServices;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;
using IxtaVik;
using IxtaVik.Shared.Helpers;

namespace JalraRex
{
	public partial class TzTransactionManager : TzBaseManager
	{
		/// <summary>
		/// Returns NO_ERROR (0) on success, or the code of the first failing step. A non-empty
		/// transactionID_New is reused as the invoice Guid; otherwise a new Guid is generated. When
		/// row_Transaction is given, dt_CurrPostings.Rows[0] is read, so the table must then hold
		/// at least one row.
		/// </summary>
		private TzCommandError ImportInvoice(TzDataRow row_Invoice, TzDataRow row_Transaction, TzDataTable dt_CurrPostings, Guid transactionID_New, bool isNew)
		{
			TzCommandError _result = 0;
			// True when the invoice belongs to a newly created transaction; later it clears the
			// pay threshold, skips the DateBegin checks, and, together with !isNew, turns a
			// missing stored invoice into INVOICE_NOT_FOUND.
			bool _flag = transactionID_New != Guid.Empty;
			Guid guid = row_Invoice.Guid;
			// This id may later be replaced by the validation row ID or by the Guid of a matched
			// stored invoice, and it is the value finally recorded in hashInvoices.
			Guid id = _flag ? transactionID_New : Guid.NewGuid();
			TzPersonRole party_PersonRole = (TzPersonRole)row_Invoice[TzInvoiceFilter.PersonRoleFID].IntValue;
			DateTime _docDate = row_Invoice[TzInvoiceFilter.DocDate].DateValue;
			DateTime _expiryDate = row_Invoice[TzInvoiceFilter.ExpiryDate].DateTimeValue;
			int _invoiceNum = row_Invoice[TzInvoiceFilter.InvoiceNumber].IntValue;
			if (party_PersonRole != TzPersonRole.Debitor && party_PersonRole != TzPersonRole.Creditor)
			{
				return TzCommandError.INVOICE_IS_NOT_DEBIT_OR_CREDIT;
			}
			if (dict_DuplicatedInvnoiceNum.ContainsKey(row_Invoice.Guid))
			{
				row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = dict_DuplicatedInvnoiceNum[row_Invoice.Guid].numNew;
			}
			row_Invoice[TzInvoiceFrnFilter.OrigInvoiceNumber].Value = _invoiceNum;
			string _freeCode = row_Invoice[TzInvoiceFilter.FreeNumber].StringTrimValue;
			// True for an update of an existing invoice during a non-local import; together with
			// the Dbexchange import kind, it makes the update keep the stored amounts.
			bool isRemoteUpdate = !isNew && !parent.IsLocal;
			// An expiry date earlier than the document date is treated as unusable and is
			// recomputed from the pay term once the term has been resolved.
			bool rebuildExpiryDate = _expiryDate < _docDate;
			int _currPostAccntFID = -1;
			// Whether a free-text number is drawn from the pool depends on a separate setting for
			// sales invoices and for purchase invoices.
			bool incFreeNumber = (party_PersonRole == TzPersonRole.Debitor && incSalesInvFreeNumber) || (party_PersonRole == TzPersonRole.Creditor && incPurchaseInvFreeNumber);
			int payMethodFID = row_Invoice[TzInvoiceFilter.PayMethodFID].IntValue;
			int num = -1;
			// num stays -1 when the imported pay method has no local mapping, which leaves
			// paymethod_row null and forces the pay-method repair path below.
			parent.FindID(TzTable.PayMethod, payMethodFID, ref num);
			TzDataRow paymethod_row = null;
			if (num != -1)
			{
				paymethod_row = parent.FindRow(TzTable.PayMethod, TzPayMethodFilter.ID, num);
			}
			if (row_Transaction != null)
			{
				DateTime _valuta = row_Transaction[TzTransactionFilter.Valuta].DateValue;
				// The settlement date and the document date must fall in the same fiscal year. A
				// local import rejects a mismatch. Other imports keep the valuta in ValutaDate,
				// add a warning, and move the document date to the valuta.
				if (GetFiscalYearIDByDate(_valuta) != GetFiscalYearIDByDate(_docDate))
				{
					if (parent.IsLocal)
					{
						return TzCommandError.INVOICE_SETTLE_NOT_IN_SAME_YEAR;
					}
					row_Invoice[TzInvoiceFrnFilter.ValutaDate].Value = _valuta;
					// A nonzero result from AddError stops the import and is returned as the
					// error.
					_result = AddError(invoiceErrors, new TzWarningItem(TzCommandError.INVOICE_SETTLE_NOT_IN_SAME_YEAR_WARNING, row_Invoice));
					if (_result != 0)
					{
						return _result;
					}
					// Setting rebuildExpiryDate makes the expiry date get recomputed later as docDate plus the
					// term's days.
					_docDate = (_expiryDate = _valuta);
					rebuildExpiryDate = true;
				}
				// The pay method's bank account is compared with the account of the first posting.
				// On a mismatch, or when there is no pay method, the account is taken from the
				// postings; otherwise _currPostAccntFID stays -1, meaning no conflict was found.
				if (paymethod_row == null || paymethod_row[TzPayMethodFilter.AccntBankFID].IntValue != dt_CurrPostings.Rows[0][TzPostingFilter.AccountFID].IntValue)
				{
					_currPostAccntFID = GetInvoiceAccountFID(dt_CurrPostings, row_Invoice);
				}
			}
			row_Invoice[TzInvoiceFilter.DocDate].Value = _docDate;
			row_Invoice[TzInvoiceFilter.ExpiryDate].Value = _expiryDate;
			DateTime _crtDateTime = DateTime.Now;
			DateTime _modDateTime = DateTime.Now;
			// Ordinary imports stamp both dates with the current time. For a new client in a
			// non-local import, or during client verification, the imported create and modify
			// dates are kept.
			if ((!parent.IsNewClient || parent.IsLocal) && !parent.isClientVerify)
			{
				_modDateTime = (_crtDateTime = DateTime.Now);
			}
			else
			{
				_crtDateTime = row_Invoice[TzInvoiceFilter.CreateDate].DateTimeValue;
				_modDateTime = row_Invoice[TzInvoiceFilter.ModDate].DateTimeValue;
			}
			row_Invoice[TzInvoiceFilter.CreateDate].Value = _crtDateTime;
			row_Invoice[TzInvoiceFilter.ModDate].Value = _modDateTime;
			// A local import records the current user. Other imports map the imported user and
			// fall back to the current user when the imported value is -1 or has no mapping; the
			// modify user below follows the same rule.
			if (parent.IsLocal)
			{
				row_Invoice[TzInvoiceFilter.CreateUserFID].Value = parent.userID;
			}
			else
			{
				int importedCreateUserID = row_Invoice[TzInvoiceFilter.CreateUserFID].IntValue;
				int createUserID = -1;
				if (importedCreateUserID == -1)
				{
					createUserID = parent.userID;
				}
				else
				{
					parent.FindID(TzTable.User, importedCreateUserID, ref createUserID);
					if (createUserID == -1)
					{
						createUserID = parent.userID;
					}
				}
				row_Invoice[TzInvoiceFilter.CreateUserFID].Value = createUserID;
			}
			if (parent.IsLocal)
			{
				row_Invoice[TzInvoiceFilter.ModUserFID].Value = parent.userID;
			}
			else
			{
				int importedModUserID = row_Invoice[TzInvoiceFilter.ModUserFID].IntValue;
				int modUserID = -1;
				if (importedModUserID == -1)
				{
					modUserID = parent.userID;
				}
				else
				{
					parent.FindID(TzTable.User, importedModUserID, ref modUserID);
					if (modUserID == -1)
					{
						modUserID = parent.userID;
					}
				}
				row_Invoice[TzInvoiceFilter.ModUserFID].Value = modUserID;
			}
			TzNumberArray numbers = null;
			TzCharacterNumberArray text_Numbers = null;
			// The sales or purchase number pools are chosen by role; they are changed in place
			// when numbers are assigned further down.
			switch (party_PersonRole)
			{
			case TzPersonRole.Debitor:
				numbers = salesInvoiceNumbers;
				text_Numbers = salesInvoiceFreeNumbers;
				break;
			case TzPersonRole.Creditor:
				numbers = purchaseInvoiceNumbers;
				text_Numbers = purchaseInvoiceFreeNumbers;
				break;
			default:
				return TzCommandError.INVOICE_IS_NOT_DEBIT_OR_CREDIT;
			}
			int importedPartyID = row_Invoice[TzInvoiceFilter.PartyFID].IntValue;
			int partyID = -1;
			// The party must have a local mapping and, by role, a matching debtor or creditor row;
			// otherwise the import stops with the matching error.
			if (!parent.FindID(TzTable.Party, importedPartyID, ref partyID))
			{
				return TzCommandError.PARTY_NOT_FOUND;
			}
			TzDataRow party_row = parent.FindRow(TzTable.Party, TzPartyFilter.ID, partyID);
			switch (party_PersonRole)
			{
			case TzPersonRole.Debitor:
				if (parent.FindRow(TzTable.Debtor, TzDebtorFilter.PartyFID, partyID) == null)
				{
					return TzCommandError.PARTY_IS_NOT_DEBITOR;
				}
				break;
			case TzPersonRole.Creditor:
				if (parent.FindRow(TzTable.Creditor, TzCreditorFilter.PartyFID, partyID) == null)
				{
					return TzCommandError.PARTY_IS_NOT_CREDITOR;
				}
				break;
			default:
				return TzCommandError.PERSON_ROLE_NOT_SUPPORTED;
			}
			row_Invoice[TzInvoiceFilter.PartyFID].Value = partyID;
			// The party's ID number, short name and name are copied into the row's foreign-field
			// columns.
			row_Invoice[TzInvoiceFrnFilter.PartyIDNum].Value = party_row[TzPartyFilter.IDNum].Value;
			row_Invoice[TzInvoiceFrnFilter.PartyShortName].Value = party_row[TzPartyFilter.ShortName].Value;
			row_Invoice[TzInvoiceFrnFilter.PartyName].Value = party_row[TzPartyFilter.Name].Value;
			TzCommandError tzCommandError = TzCommandError.NO_ERROR;
			// The checks run in order and only the first failure is kept. For example, a pay
			// method that belongs to the right party but has another person role gives
			// INVOICE_IS_WRONG_PERSON_ROLE, and its bank account is then not compared.
			if (paymethod_row == null)
			{
				tzCommandError = TzCommandError.PAYMENTTYPE_ACCOUNT_BANK_NOT_FOUND;
			}
			else if (paymethod_row[TzPayMethodFilter.SecFID].IntValue != partyID)
			{
				tzCommandError = TzCommandError.INVOICE_IS_IN_ANOTHER_SECFID;
			}
			else if (paymethod_row[TzPayMethodFilter.PersonRoleFID].IntValue != (int)party_PersonRole)
			{
				tzCommandError = TzCommandError.INVOICE_IS_WRONG_PERSON_ROLE;
			}
			else if (_currPostAccntFID != -1 && paymethod_row[TzPayMethodFilter.AccntBankFID].IntValue != _currPostAccntFID)
			{
				tzCommandError = TzCommandError.WRONG_BANK_ACCOUNT;
			}
			// Repair path: the method searches for a pay method of this party with the same role
			// and bank account. If one exists, the first match is used and the error becomes a
			// *_FOUND warning; if none exists, a pay method is inserted and PAYMENTMETHOD_CREATED
			// is recorded.
			if (tzCommandError != 0)
			{
				// Without a transaction the account is still -1 here, so it is derived from the
				// postings; if that also yields -1, the import stops with WRONG_BANK_ACCOUNT.
				if (_currPostAccntFID == -1)
				{
					_currPostAccntFID = GetInvoiceAccountFID(dt_CurrPostings, row_Invoice);
					if (_currPostAccntFID == -1)
					{
						return TzCommandError.WRONG_BANK_ACCOUNT;
					}
				}
				dbm.Table = TzTable.PayMethod;
				dbm.SelFlt = dbm.SelFlt.Empty | TzPayMethodFilter.ID | TzPayMethodFilter.AccntBankFID | TzPayMethodFilter.PaymentTypeFID | TzPayMethodFilter.AccountNumber;
				dbm.Criteria.Add(TzPayMethodFilter.SecFID, TzSQLOperator.Equal, partyID);
				dbm.Criteria.Add(TzPayMethodFilter.PersonRoleFID, TzSQLOperator.Equal, (int)party_PersonRole);
				dbm.Criteria.Add(TzPayMethodFilter.AccntBankFID, TzSQLOperator.Equal, _currPostAccntFID);
				TzDataTable dtPayMethods = null;
				_result = dbm.dbSelect(out dtPayMethods);
				if (_result != 0)
				{
					return _result;
				}
				if (dtPayMethods.Rows.Count > 0)
				{
					paymethod_row = dtPayMethods.Rows[0];
					num = paymethod_row.ID;
					// Each failure code is converted into the warning that names the property the
					// replacement pay method was matched on.
					switch (tzCommandError)
					{
					case TzCommandError.PAYMENTTYPE_ACCOUNT_BANK_NOT_FOUND:
						tzCommandError = TzCommandError.PAYMENTTYPE_WITH_ACCOUNT_BANK_FOUND;
						break;
					case TzCommandError.INVOICE_IS_IN_ANOTHER_SECFID:
						tzCommandError = TzCommandError.PAYMENTTYPE_WITH_SECFID_FOUND;
						break;
					case TzCommandError.INVOICE_IS_WRONG_PERSON_ROLE:
						tzCommandError = TzCommandError.PAYMENTTYPE_WITH_PERSONROLE_FOUND;
						break;
					case TzCommandError.WRONG_BANK_ACCOUNT:
						tzCommandError = TzCommandError.PAYMENTTYPE_WITH_BANK_ACCOUNT_FOUND;
						break;
					default:
						return TzCommandError.UNKNOWN_ERROR;
					}
					AddError(invoiceErrors, new TzWarningItem(tzCommandError, row_Invoice));
				}
				else
				{
					// This starting value is replaced for both roles the method accepts, with the
					// client's default debit or credit payment type.
					int paymentType = 6;
					switch (party_PersonRole)
					{
					case TzPersonRole.Debitor:
						paymentType = parent.defDebitPaymentTypeFID;
						break;
					case TzPersonRole.Creditor:
						paymentType = parent.defCreditPaymentTypeFID;
						break;
					case TzPersonRole.UndefinedPersonRole:
						return TzCommandError.PERSON_ROLE_UNDEFINED;
					}
					TzPayMethodManager tzPayMethodManager = parent.GetManager(TzTable.PayMethod) as TzPayMethodManager;
					dbm.Table = TzTable.PayMethod;
					dbm.SelFlt = dbm.SelFlt.All;
					dbm.DataRow[TzPayMethodFilter.SecFID].Value = partyID;
					dbm.DataRow[TzPayMethodFilter.PaymentTypeFID].Value = paymentType;
					dbm.DataRow[TzPayMethodFilter.AccntBankFID].Value = _currPostAccntFID;
					dbm.DataRow[TzPayMethodFilter.PersonRoleFID].Value = (int)party_PersonRole;
					// The new pay method's name is built by the pay method manager from the
					// payment type and the bank account.
					dbm.DataRow[TzPayMethodFilter.Name].Value = tzPayMethodManager.CreateName(paymentType, _currPostAccntFID);
					TzDataTable dtInsertedPayMethod = null;
					_result = dbm.dbInsert(out dtInsertedPayMethod);
					if (_result != 0)
					{
						return _result;
					}
					paymethod_row = dtInsertedPayMethod.Rows[0];
					num = paymethod_row.ID;
					tzCommandError = TzCommandError.PAYMENTMETHOD_CREATED;
					AddError(invoiceErrors, new TzWarningItem(tzCommandError, row_Invoice));
				}
			}
			if (num == -1)
			{
				return TzCommandError.PAYMENTTYPE_NOT_READY;
			}
			// From here on the row refers to the local pay method ID, whether mapped, found or
			// newly inserted.
			row_Invoice[TzInvoiceFilter.PayMethodFID].Value = num;
			if (paymethod_row == null)
			{
				paymethod_row = parent.FindRow(TzTable.PayMethod, TzPayMethodFilter.ID, num);
			}
			// The payment type must still be supported on the (possibly moved) document date. A
			// local import rejects it; other imports only warn.
			if (!PaymentTypeHelper.IsPaymethodSupported((TzPaymentType)paymethod_row[TzPayMethodFilter.PaymentTypeFID].IntValue, _docDate))
			{
				if (parent.IsLocal)
				{
					return TzCommandError.PAYMEMTHODS_EXPIRED;
				}
				_result = AddError(invoiceErrors, new TzWarningItem(TzCommandError.PAYMEMTHODS_EXPIRED, row_Invoice));
				if (_result != 0)
				{
					return _result;
				}
			}
			// An imported pay term must have a local mapping. A missing term (-1) falls back to
			// the default term on the party's debtor or creditor row.
			int value = row_Invoice[TzInvoiceFilter.PayTermFID].IntValue;
			int payTermID = -1;
			if (value != -1)
			{
				if (!parent.FindID(TzTable.Terms, value, ref payTermID))
				{
					return TzCommandError.PAYTERMS_NOT_READY;
				}
				row_Invoice[TzInvoiceFilter.PayTermFID].Value = payTermID;
				value = payTermID;
			}
			else
			{
				switch (party_PersonRole)
				{
				case TzPersonRole.Debitor:
				{
					TzDataRow debtorRow = parent.FindRow(TzTable.Debtor, TzDebtorFilter.PartyFID, partyID);
					if (debtorRow == null)
					{
						return TzCommandError.PARTY_IS_NOT_DEBITOR;
					}
					payTermID = debtorRow[TzDebtorFilter.PayTermFID].IntValue;
					break;
				}
				case TzPersonRole.Creditor:
				{
					TzDataRow creditorRow = parent.FindRow(TzTable.Creditor, TzCreditorFilter.PartyFID, partyID);
					if (creditorRow == null)
					{
						return TzCommandError.PARTY_IS_NOT_CREDITOR;
					}
					payTermID = creditorRow[TzCreditorFilter.PayTermFID].IntValue;
					break;
				}
				default:
					return TzCommandError.PERSON_ROLE_NOT_SUPPORTED;
				}
				row_Invoice[TzInvoiceFilter.PayTermFID].Value = payTermID;
				value = payTermID;
			}
			if (_flag)
			{
				// For an invoice on a newly created transaction, the imported pay threshold is
				// discarded, so the lookup below is skipped.
				row_Invoice[TzInvoiceFilter.PayThresholdFID].Value = -1;
			}
			int importedPayThresholdID = row_Invoice[TzInvoiceFilter.PayThresholdFID].IntValue;
			int payThresholdID = -1;
			if (importedPayThresholdID != -1)
			{
				if (!parent.FindID(TzTable.PayThreshold, importedPayThresholdID, ref payThresholdID))
				{
					return TzCommandError.PAYTHRESHOLD_NOT_READY;
				}
				row_Invoice[TzInvoiceFilter.PayThresholdFID].Value = payThresholdID;
			}
			int importedResponsibleID = row_Invoice[TzInvoiceFilter.ResponsibleFID].IntValue;
			int responsibleID = -1;
			// Only creditor invoices keep a responsible user, and debtor invoices always get -1.
			// An imported user without a mapping falls back to TZ_CI.UserID.
			if (party_PersonRole == TzPersonRole.Creditor && importedResponsibleID != -1)
			{
				parent.FindID(TzTable.User, importedResponsibleID, ref responsibleID);
				if (responsibleID == -1)
				{
					responsibleID = TZ_CI.UserID;
				}
			}
			row_Invoice[TzInvoiceFilter.ResponsibleFID].Value = responsibleID;
			// The row is assigned to the current client regardless of the imported value.
			row_Invoice[TzInvoiceFilter.SecFID].Value = parent.clientID;
			int importedPrepayAccountID = row_Invoice[TzInvoiceFilter.PrepayAccountFID].IntValue;
			int prepayAccountID = -1;
			if (importedPrepayAccountID != -1)
			{
				if (parent.FindID(TzTable.Account, importedPrepayAccountID, ref prepayAccountID))
				{
					row_Invoice[TzInvoiceFilter.PrepayAccountFID].Value = prepayAccountID;
				}
				else
				{
					return TzCommandError.PREPAY_ACCOUNT_NOT_FOUND;
				}
			}
			// Uses payTermID from either branch above. For example, a term of 30 days gives an
			// expiry 30 days after the document date, which is the valuta date when the invoice
			// was moved to another year.
			if (rebuildExpiryDate)
			{
				TzDataRow payTermRow = parent.FindRow(TzTable.Terms, TzPayTermFilter.ID, payTermID);
				if (payTermRow == null)
				{
					return TzCommandError.PAYTERMS_NOT_READY;
				}
				DateTime expiryDate = _docDate.AddDays(payTermRow[TzPayTermFilter.Days].IntValue);
				row_Invoice[TzInvoiceFilter.ExpiryDate].Value = expiryDate;
			}
			decimal totalAmount = row_Invoice[TzInvoiceFilter.TotalAmnt].DecimalValue;
			decimal totalAmountBase = row_Invoice[TzInvoiceFilter.TotalAmntBase].DecimalValue;
			decimal exchangeRate = row_Invoice[TzInvoiceFilter.ExchangeRate].DecimalValue;
			// The reference number is stored in the form returned by ESRNumber.PadPayslip, and the
			// local checks below read this stored form.
			row_Invoice[TzInvoiceFilter.ReferenceNumber].Value = ESRNumber.PadPayslip(row_Invoice[TzInvoiceFilter.ReferenceNumber].StringValue);
			// Local only: a non-empty reference requires that the pay method ID exist exactly once
			// in the pay method table. For payment type 11, ValidateQrReference checks the account
			// number, the reference and the amount, and any error it returns stops the import.
			if (parent.IsLocal)
			{
				int iNT = row_Invoice[TzInvoiceFilter.PayMethodFID].IntValue;
				string strADD = row_Invoice[TzInvoiceFilter.ReferenceNumber].StringTrimValue;
				if (strADD.Length != 0)
				{
					dbm.Table = TzTable.PayMethod;
					dbm.SelFlt = dbm.SelFlt.Empty | TzPayMethodFilter.ID;
					dbm.Criteria.Add(TzPayMethodFilter.ID, TzSQLOperator.Equal, iNT);
					DataTable dtPayMethod = null;
					if ((_result = dbm.dbSelect(out dtPayMethod)) != 0)
					{
						return _result;
					}
					if (dtPayMethod.Rows.Count != 1)
					{
						return TzCommandError.INVALID_PAYMENTTYPE_FID;
					}
				}
				if (paymethod_row[TzPayMethodFilter.PaymentTypeFID].IntValue == 11)
				{
					TzCommandError qrError = QrHelper.ValidateQrReference(paymethod_row[TzPayMethodFilter.AccountNumber].StringTrimValue, strADD, totalAmount);
					if (qrError != 0)
					{
						return qrError;
					}
				}
			}
			// The currency is taken from the account of the pay method finally chosen, not from
			// the postings.
			_currPostAccntFID = paymethod_row[TzPayMethodFilter.AccntBankFID].IntValue;
			TzDataRow accountRow = parent.FindRow(TzTable.Account, TzAccountFilter.ID, _currPostAccntFID);
			if (accountRow == null)
			{
				return TzCommandError.ACCOUNT_CUR_NOT_FOUND;
			}
			int accountCurrencyID = accountRow[TzAccountFilter.CurrencyFID].IntValue;
			int defCurrencyFID = parent.defCurrencyFID;
			// In the default currency the rate is 1 and both amounts are made equal. For example,
			// amount 0 with base 250 gives 250 for both, and amount 100 with base 95 gives 100 for
			// both.
			if (accountCurrencyID == defCurrencyFID)
			{
				exchangeRate = 1m;
				if (totalAmount == 0m && totalAmountBase != 0m)
				{
					totalAmount = totalAmountBase;
				}
				else if (totalAmount != 0m)
				{
					totalAmountBase = totalAmount;
				}
			}
			else
			{
				// A rate of 0 is treated as 1. CalcRate derives a rate from the amount, the base
				// and the currency's retail rate, and an entered rate of 1 with two differing
				// non-zero amounts is replaced by that derived rate.
				if (exchangeRate == 0m)
				{
					exchangeRate = 1m;
				}
				decimal retailExchangeRate = parent.FindRow(TzTable.Currency, TzCurrencyFilter.ID, accountCurrencyID)[TzCurrencyFilter.RetailExchangeRate].DecimalValue;
				decimal rate = exchangeRate;
				TzFormat.CalcRate(totalAmount, totalAmountBase, retailExchangeRate, ref rate);
				if (exchangeRate == 1m && totalAmount != 0m && totalAmountBase != 0m && totalAmount != totalAmountBase)
				{
					exchangeRate = rate;
				}
				else if (rate != exchangeRate)
				{
					bool enteredRateLarger = exchangeRate > rate;
					// An entered rate that differs from the computed one by a whole factor is
					// scaled toward it. For example, entered 100 with computed 1.02 gives factor
					// round(98.04) = 98 and a rate of 100/98 ≈ 1.0204, while entered 0.0102 gives
					// factor 100 and a rate of 1.02. A factor of 1 leaves the entered rate as it
					// is.
					decimal rateFactor = enteredRateLarger ? Decimal.Round(exchangeRate / rate, 0) : Decimal.Round(rate / exchangeRate, 0);
					if (rateFactor != 1m)
					{
						exchangeRate = (enteredRateLarger ? (exchangeRate / rateFactor) : (exchangeRate * rateFactor));
					}
				}
				// When the final rate is 1, a non-zero base amount is set equal to the amount.
				if (exchangeRate == 1m && totalAmountBase != 0m)
				{
					totalAmountBase = totalAmount;
				}
			}
			row_Invoice[TzInvoiceFilter.TotalAmnt].Value = totalAmount;
			row_Invoice[TzInvoiceFilter.TotalAmntBase].Value = totalAmountBase;
			row_Invoice[TzInvoiceFilter.ExchangeRate].Value = exchangeRate;
			TzCoincidenceAction coincidenceAction = TzCoincidenceAction.NOT_FOUND;
			TzDataRow tzDataRow = null;
			// A source DataRow, held in Tag and validated from the original source, marks an
			// invoice that was already written; its validationRowID becomes the id. New invoices
			// and invoices with an empty Guid stay NOT_FOUND.
			DataRow sourceRow = (DataRow)row_Invoice.Tag;
			if (sourceRow != null && TzPreValidator.GetValidationSource(sourceRow) == TzValidatedFrom.OriginalSource)
			{
				coincidenceAction = TzCoincidenceAction.FOUND_EXACT;
				id = (Guid)sourceRow["validationRowID"];
			}
			else if (!isNew && guid != Guid.Empty)
			{
				// A local import matches by client and Guid and refuses to change an invoice
				// flagged RevTransac. Client verification matches by Guid alone and adopts the
				// stored Guid. Other imports use FindInvoice, unless the imported row itself is
				// flagged RevTransac.
				if (parent.IsLocal)
				{
					dbm.Table = TzTable.Invoice;
					dbm.SelFlt = dbm.SelFlt.All;
					dbm.Criteria.Add(TzInvoiceFilter.SecFID, TzSQLOperator.Equal, parent.clientID);
					dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, guid);
					TzDataTable dtLocalInvoice = null;
					if ((_result = dbm.dbSelect(out dtLocalInvoice)) != 0)
					{
						return _result;
					}
					if (dtLocalInvoice.Rows.Count > 0)
					{
						tzDataRow = dtLocalInvoice.Rows[0];
						if (tzDataRow[TzInvoiceFilter.RevTransac].BooleanValue)
						{
							return TzCommandError.INVOICE_IS_PERMANENT;
						}
						coincidenceAction = TzCoincidenceAction.FOUND_MATCH;
					}
				}
				else if (parent.isClientVerify)
				{
					dbm.Table = TzTable.Invoice;
					dbm.SelFlt = dbm.SelFlt.All;
					dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, guid);
					TzDataTable dtVerifiedInvoice = null;
					if ((_result = dbm.dbSelect(out dtVerifiedInvoice)) != 0)
					{
						return _result;
					}
					if (dtVerifiedInvoice.Rows.Count > 0)
					{
						tzDataRow = dtVerifiedInvoice.Rows[0];
						id = tzDataRow.Guid;
						coincidenceAction = TzCoincidenceAction.FOUND_MATCH;
					}
				}
				else
				{
					tzDataRow = null;
					if (!row_Invoice[TzInvoiceFilter.RevTransac].BooleanValue)
					{
						_result = FindInvoice(row_Invoice, ref tzDataRow);
						if (_result != 0)
						{
							return _result;
						}
						if (tzDataRow != null)
						{
							coincidenceAction = TzCoincidenceAction.FOUND_MATCH;
						}
					}
				}
			}
			// This access area is used only for the permission checks in local mode.
			TzAccessArea fnc = (party_PersonRole == TzPersonRole.Debitor) ? TzAccessArea.SALES_INVOICES : TzAccessArea.PURCHASE_INVOICES;
			bool vat_allowed = false;
			switch (coincidenceAction)
			{
			case TzCoincidenceAction.NOT_FOUND:
				vat_allowed = true;
				if (parent.IsLocal && !TZ_CI.Access(fnc, TzAccessMethod.Insert))
				{
					return TzCommandError.PERMISSION_DENIED;
				}
				// Unless the invoice is on a new transaction, a new invoice must be dated before
				// DateBegin. A non-new invoice on a new transaction must already exist.
				if (!_flag && _docDate.Date >= parent.DateBegin)
				{
					return TzCommandError.INVOICE_IS_TOO_NEW;
				}
				if (!isNew && _flag)
				{
					return TzCommandError.INVOICE_NOT_FOUND;
				}
				row_Invoice[TzInvoiceFilter.Guid].Value = id;
				switch (party_PersonRole)
				{
				case TzPersonRole.Debitor:
					// A number of 0 or less is allocated from a counter, which is incremented
					// after use: ReceivablesNum when it is positive, otherwise
					// currSalesInvoiceNum. For example, ReceivablesNum 500 gives invoice 500 and
					// leaves the counter at 501.
					if (_invoiceNum <= 0)
					{
						if (parent.ReceivablesNum > 0)
						{
							_invoiceNum = parent.ReceivablesNum++;
						}
						else
						{
							_invoiceNum = parent.currSalesInvoiceNum++;
						}
					}
					break;
				case TzPersonRole.Creditor:
					if (_invoiceNum <= 0)
					{
						if (parent.PayablesNum > 0)
						{
							_invoiceNum = parent.PayablesNum++;
						}
						else
						{
							_invoiceNum = parent.currPurchaseInvoiceNum++;
						}
					}
					break;
				}
				if (!row_Invoice[TzInvoiceFilter.RevTransac].BooleanValue)
				{
					// Whether the number was taken is tested before Add, because Add puts it into
					// the pool, and the value Add returns is what gets stored. Only non-local
					// imports warn about a taken number.
					bool flag = _invoiceNum != -1 && numbers.Contains(_invoiceNum);
					int addedInvoiceNumber = numbers.Add(_invoiceNum);
					row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = addedInvoiceNumber;
					if (!parent.IsLocal & flag)
					{
						AddError(invoiceErrors, new TzWarningItem(TzCommandError.INVOICE_NUMBER_TAKEN, row_Invoice));
					}
					if (incFreeNumber)
					{
						row_Invoice[TzInvoiceFilter.FreeNumber].Value = text_Numbers.Add(_freeCode);
					}
				}
				// The text is filled with the final id before the row, Guid included, is inserted
				// with its own ID.
				FillInvoiceText(id, row_Invoice);
				dbm.DataRow = row_Invoice;
				if ((_result = dbm.dbInsertWithID()) != 0)
				{
					return _result;
				}
				invoiceNewCount++;
				break;
			case TzCoincidenceAction.FOUND_MATCH:
				vat_allowed = true;
				if (parent.IsLocal && !TZ_CI.Access(fnc, TzAccessMethod.Update))
				{
					return TzCommandError.PERMISSION_DENIED;
				}
				// Unless the invoice is on a new transaction, a matched invoice dated before
				// DateBegin first has its transaction deleted by the imported Guid.
				if (!_flag & (_docDate < parent.DateBegin))
				{
					_result = DeleteTransaction(guid);
					if (_result != 0)
					{
						return _result;
					}
				}
				if (!row_Invoice[TzInvoiceFilter.RevTransac].BooleanValue)
				{
					// An imported number of -1 takes the stored number. A different number is
					// passed through the pool, and the stored number goes to OrigInvoiceNumber.
					// Non-local imports warn unless the number is listed in replaceInvoiceNums.
					int iNT2 = tzDataRow[TzInvoiceFilter.InvoiceNumber].IntValue;
					if (_invoiceNum == -1)
					{
						_invoiceNum = iNT2;
						row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = _invoiceNum;
					}
					else if (_invoiceNum != iNT2)
					{
						int replacedInvoiceNumber = numbers.Add(_invoiceNum);
						row_Invoice[TzInvoiceFrnFilter.OrigInvoiceNumber].Value = iNT2;
						row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = replacedInvoiceNumber;
						if (!parent.IsLocal && !replaceInvoiceNums.ContainsKey(_invoiceNum) && (_result = AddError(invoiceErrors, new TzWarningItem(TzCommandError.INVOICE_NUMBER_TAKEN, row_Invoice))) != 0)
						{
							return _result;
						}
					}
					// If the free code is already in the pool and another non-reversed invoice of
					// this role and client, under a different Guid, uses it, a replacement is
					// drawn from text_Numbers.
					if (incFreeNumber && text_Numbers.Contains(_freeCode))
					{
						dbm.Table = TzTable.Invoice;
						dbm.Criteria.Add(TzInvoiceFilter.PersonRoleFID, TzSQLOperator.Equal, (int)party_PersonRole);
						dbm.Criteria.Add(TzInvoiceFilter.RevTransac, TzSQLOperator.Equal, false);
						dbm.Criteria.Add(TzInvoiceFilter.FreeNumber, TzSQLOperator.Equal, _freeCode);
						dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.NotEqual, guid);
						dbm.Criteria.Add(TzInvoiceFilter.SecFID, TzSQLOperator.Equal, parent.clientID);
						int _count = 0;
						if ((_result = dbm.dbCount(out _count)) != 0)
						{
							return _result;
						}
						if (_count > 0)
						{
							row_Invoice[TzInvoiceFilter.FreeNumber].Value = text_Numbers.Add(_freeCode);
						}
					}
				}
				if (!parent.isClientVerify)
				{
					bool keepsStoredAmounts = false;
					// For a remote Dbexchange update, the stored amounts and rate replace the
					// imported ones in the row that is about to be written.
					if (parent.ImportKind == TzImportKind.Dbexchange && isRemoteUpdate)
					{
						keepsStoredAmounts = true;
						TzDataTable dtStoredInvoice = null;
						dbm.Table = TzTable.Invoice;
						dbm.SelFlt = (dbm.SelFlt.Empty | TzInvoiceFilter.TotalAmnt | TzInvoiceFilter.TotalAmntBase | TzInvoiceFilter.ExchangeRate);
						dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, tzDataRow.Guid);
						if ((_result = dbm.dbSelect(out dtStoredInvoice)) != 0)
						{
							return _result;
						}
						row_Invoice[TzInvoiceFilter.TotalAmnt].Value = dtStoredInvoice.Rows[0][TzInvoiceFilter.TotalAmnt].Value;
						row_Invoice[TzInvoiceFilter.TotalAmntBase].Value = dtStoredInvoice.Rows[0][TzInvoiceFilter.TotalAmntBase].Value;
						row_Invoice[TzInvoiceFilter.ExchangeRate].Value = dtStoredInvoice.Rows[0][TzInvoiceFilter.ExchangeRate].Value;
					}
					TzDataTable dtTransaction = null;
					// With no transaction passed in, a stored transaction under the invoice's Guid
					// is looked up, so that CreateDeletedCopyInvoice learns whether one exists.
					if (row_Transaction == null && keepsStoredAmounts)
					{
						dbm.Table = TzTable.Transac;
						dbm.SelFlt = (dbm.SelFlt.Empty | TzTransactionFilter.Guid);
						dbm.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.Equal, tzDataRow.Guid);
						if ((_result = dbm.dbSelect(out dtTransaction)) != 0)
						{
							return _result;
						}
					}
					id = tzDataRow.Guid;
					// A copy is made only for stored invoices not flagged RevTransac, and it is
					// made before the update overwrites the stored row.
					if (!tzDataRow[TzInvoiceFilter.RevTransac].BooleanValue && (_result = CreateDeletedCopyInvoice(tzDataRow.Guid, _crtDateTime, dtTransaction?.Rows.Count > 0)) != 0)
					{
						return _result;
					}
				}
				FillInvoiceText(id, row_Invoice);
				dbm.DataRow = row_Invoice;
				// Every column except Guid is updated, matched on the stored invoice's Guid.
				dbm.UpdFlt = dbm.UpdFlt.All ^ TzInvoiceFilter.Guid;
				dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, id);
				if ((_result = dbm.dbUpdate()) != 0)
				{
					return _result;
				}
				invoiceChangedCount++;
				break;
			case TzCoincidenceAction.FOUND_EXACT:
				// An exact match writes nothing. It only deletes the transaction when the date is
				// before DateBegin, and vat_allowed stays false, so the text rewrite below is
				// skipped.
				if (!_flag && _docDate.Date < parent.DateBegin)
				{
					_result = DeleteTransaction(id);
					if (_result != 0)
					{
						return _result;
					}
				}
				break;
			}
			// The imported Guid is recorded against the final id in hashInvoices. The result may
			// still be replaced by a later query result.
			_result = AddElement(invoiceErrors, hashInvoices, guid, id);
			lastInvoiceID = id;
			// The stored, non-reversed invoice is re-read to fill the joker row. An invoice with a
			// prepay account uses the Prepay mask and TzPrePaymentJokers; all others use the
			// Invoice mask and TzInvoiceJokers.
			if (parent.replaceBookingText && vat_allowed)
			{
				dbm.Table = TzTable.Invoice;
				dbm.SelFlt = (dbm.SelFlt.Empty | TzInvoiceFilter.InvoiceText | TzInvoiceFilter.TotalAmnt | TzInvoiceFilter.PersonRoleFID | TzInvoiceFilter.InvoiceNumber | TzInvoiceFilter.FreeNumber | TzInvoiceFilter.PrepayAccountFID);
				dbm.FrnFlt = (dbm.FrnFlt.Empty | TzInvoiceFrnFilter.PartyIDNum | TzInvoiceFrnFilter.PartyShortName | TzInvoiceFrnFilter.PartyName | TzInvoiceFrnFilter.CurrencyCode | TzInvoiceFrnFilter.DocNumber);
				dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, id);
				dbm.Criteria.Add(TzInvoiceFilter.RevTransac, TzSQLOperator.Equal, false);
				DataTable dtInvoice = null;
				if ((_result = dbm.dbSelect(out dtInvoice)) != 0)
				{
					return _result;
				}
				if (dtInvoice.Rows.Count > 0)
				{
					dtJoker.Rows.Clear();
					DataRow jokerRow = dtJoker.NewRow();
					TzDataRow row = new TzDataRow(dtInvoice.Rows[0]);
					int rowPrepayAccountID = row[TzInvoiceFilter.PrepayAccountFID].IntValue;
					TzJokerType key = rowPrepayAccountID == -1 ? TzJokerType.Invoice : TzJokerType.Prepay;
					Type jokerType = rowPrepayAccountID == -1 ? typeof(TzInvoiceJokers) : typeof(TzPrePaymentJokers);
					string invoiceText = row[TzInvoiceFilter.InvoiceText].StringTrimValue;
					jokerRow["partyNum"] = row[TzInvoiceFrnFilter.PartyIDNum].IntValue;
					jokerRow["partyShortName"] = row[TzInvoiceFrnFilter.PartyShortName].StringTrimValue;
					jokerRow["partyName"] = row[TzInvoiceFrnFilter.PartyName].StringTrimValue;
					jokerRow["invoiceNum"] = row[TzInvoiceFilter.InvoiceNumber].IntValue;
					jokerRow["freeInvoiceNum"] = row[TzInvoiceFilter.FreeNumber].StringTrimValue;
					jokerRow["currencyCode"] = row[TzInvoiceFrnFilter.CurrencyCode].StringTrimValue;
					jokerRow["totalAmount"] = row[TzInvoiceFilter.TotalAmnt].DecimalValue;
					jokerRow["personRoleFID"] = row[TzInvoiceFilter.PersonRoleFID].IntValue;
					jokerRow["docNum"] = row[TzInvoiceFrnFilter.DocNumber].IntValue;
					jokerRow["postingNumber"] = 0;
					DataTable maskAsTable = null;
					DataTable cachedMask;
					// Masks are cached in dictJokers by joker type, so GetTextByType runs once per
					// type for this manager.
					if (dictJokers.TryGetValue(key, out cachedMask))
					{
						maskAsTable = cachedMask;
					}
					else
					{
						if ((_result = OnDefaultText.GetTextByType(parent.TZ_CI, key, ref maskAsTable, parent.clientID)) != 0)
						{
							return _result;
						}
						dictJokers.Add(key, maskAsTable);
					}
					string text = string.Empty;
					// Only the mask row with textIndex 1 is used; when it is missing or empty, the
					// stored text is left unchanged.
					DataRow[] array = maskAsTable.Select($"textIndex = {1}");
					if (array.Length != 0)
					{
						text = array[0]["text"].ToString();
					}
					if (!string.IsNullOrEmpty(text))
					{
						string @string = TzJokerManager.GetString(text, jokerType, jokerRow);
						// Only InvoiceText is written, and only when the generated text differs
						// from the stored text; the method then returns the update's result at
						// once.
						if (@string != invoiceText)
						{
							dbm.Table = TzTable.Invoice;
							dbm.UpdFlt = (dbm.UpdFlt.Empty | TzInvoiceFilter.InvoiceText);
							dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, id);
							dbm.DataRow[TzInvoiceFilter.InvoiceText].Value = @string;
							_result = dbm.dbUpdate();
							return _result;
						}
					}
				}
			}
			return _result;
		}
	}
}
