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
		private TzCommandError ImportInvoice(TzDataRow row_Invoice, TzDataRow row_Transaction, TzDataTable dt_CurrPostings, Guid transactionID_New, bool isNew)
		{
			TzCommandError _result = 0;
			bool _flag = transactionID_New != Guid.Empty;
			Guid guid = row_Invoice.Guid;
			Guid id = _flag ? transactionID_New : Guid.NewGuid();
			TzPersonRole party_PersonRole = (TzPersonRole)row_Invoice[TzInvoiceFilter.PersonRoleFID].IntValue;
			DateTime _docDate = row_Invoice[TzInvoiceFilter.DocDate].DateValue;
			DateTime _expiryDate = row_Invoice[TzInvoiceFilter.ExpiryDate].DateTimeValue;
			int _invoiceNum = row_Invoice[TzInvoiceFilter.InvoiceNumber].IntValue;
			if (party_PersonRole != TzPersonRole.Debitor && party_PersonRole != TzPersonRole.Creditor)
			{
				return TzCommandError.INVOICE_IS_NOT_DEBIT_OR_CREDIT;
			}
			// An invoice whose number collided earlier gets its replacement number. The number
			// read at entry is still stored as the original number.
			if (dict_DuplicatedInvnoiceNum.ContainsKey(row_Invoice.Guid))
			{
				row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = dict_DuplicatedInvnoiceNum[row_Invoice.Guid].numNew;
			}
			row_Invoice[TzInvoiceFrnFilter.OrigInvoiceNumber].Value = _invoiceNum;
			string _freeCode = row_Invoice[TzInvoiceFilter.FreeNumber].StringTrimValue;
			bool flag6 = !isNew && !parent.IsLocal;
			// An expiry date before the document date is treated as invalid and is rebuilt from
			// the payment terms further down.
			bool flag4 = _expiryDate < _docDate;
			int _currPostAccntFID = -1;
			bool flag2 = (party_PersonRole == TzPersonRole.Debitor && incSalesInvFreeNumber) || (party_PersonRole == TzPersonRole.Creditor && incPurchaseInvFreeNumber);
			int payMethodFID = row_Invoice[TzInvoiceFilter.PayMethodFID].IntValue;
			int num = -1;
			parent.FindID(TzTable.PayMethod, payMethodFID, ref num);
			TzDataRow paymethod_row = null;
			if (num != -1)
			{
				paymethod_row = parent.FindRow(TzTable.PayMethod, TzPayMethodFilter.ID, num);
			}
			if (row_Transaction != null)
			{
				DateTime _valuta = row_Transaction[TzTransactionFilter.Valuta].DateValue;
				// Settlement and invoice must fall in the same fiscal year. Local imports reject
				// this outright. Other imports move both dates to the valuta date and flag the
				// expiry date for recalculation from the payment terms.
				if (GetFiscalYearIDByDate(_valuta) != GetFiscalYearIDByDate(_docDate))
				{
					if (parent.IsLocal)
					{
						return TzCommandError.INVOICE_SETTLE_NOT_IN_SAME_YEAR;
					}
					row_Invoice[TzInvoiceFrnFilter.ValutaDate].Value = _valuta;
					_result = AddError(invoiceErrors, new TzWarningItem(TzCommandError.INVOICE_SETTLE_NOT_IN_SAME_YEAR_WARNING, row_Invoice));
					if (_result != 0)
					{
						return _result;
					}
					// Setting flag4 makes the expiry date get recomputed later as docDate plus the
					// term's days.
					_docDate = (_expiryDate = _valuta);
					flag4 = true;
				}
				// If the payment method's bank account is not the account of the first current
				// posting, the posting's account is resolved now. The payment method checks below
				// compare against it. This assumes dt_CurrPostings has at least one row whenever
				// row_Transaction is set.
				if (paymethod_row == null || paymethod_row[TzPayMethodFilter.AccntBankFID].IntValue != dt_CurrPostings.Rows[0][TzPostingFilter.AccountFID].IntValue)
				{
					_currPostAccntFID = GetInvoiceAccountFID(dt_CurrPostings, row_Invoice);
				}
			}
			row_Invoice[TzInvoiceFilter.DocDate].Value = _docDate;
			row_Invoice[TzInvoiceFilter.ExpiryDate].Value = _expiryDate;
			DateTime _crtDateTime = DateTime.Now;
			DateTime _modDateTime = DateTime.Now;
			// Local imports and non-new clients get fresh timestamps. New-client and client-verify
			// imports keep the source timestamps.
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
			if (parent.IsLocal)
			{
				row_Invoice[TzInvoiceFilter.CreateUserFID].Value = parent.userID;
			}
			else
			{
				// The creating user is mapped to a local user ID. An unset or unknown user falls
				// back to the current user.
				int num4 = row_Invoice[TzInvoiceFilter.CreateUserFID].IntValue;
				int num5 = -1;
				if (num4 == -1)
				{
					num5 = parent.userID;
				}
				else
				{
					parent.FindID(TzTable.User, num4, ref num5);
					if (num5 == -1)
					{
						num5 = parent.userID;
					}
				}
				row_Invoice[TzInvoiceFilter.CreateUserFID].Value = num5;
			}
			if (parent.IsLocal)
			{
				row_Invoice[TzInvoiceFilter.ModUserFID].Value = parent.userID;
			}
			else
			{
				// The modifying user is mapped the same way as the creating user, with the same
				// fallback to the current user.
				int num6 = row_Invoice[TzInvoiceFilter.ModUserFID].IntValue;
				int num7 = -1;
				if (num6 == -1)
				{
					num7 = parent.userID;
				}
				else
				{
					parent.FindID(TzTable.User, num6, ref num7);
					if (num7 == -1)
					{
						num7 = parent.userID;
					}
				}
				row_Invoice[TzInvoiceFilter.ModUserFID].Value = num7;
			}
			TzNumberArray numbers = null;
			TzCharacterNumberArray text_Numbers = null;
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
			// The party must exist and must hold a debtor or creditor record that matches the
			// invoice role.
			int num8 = row_Invoice[TzInvoiceFilter.PartyFID].IntValue;
			int num9 = -1;
			if (!parent.FindID(TzTable.Party, num8, ref num9))
			{
				return TzCommandError.PARTY_NOT_FOUND;
			}
			TzDataRow party_row = parent.FindRow(TzTable.Party, TzPartyFilter.ID, num9);
			switch (party_PersonRole)
			{
			case TzPersonRole.Debitor:
				if (parent.FindRow(TzTable.Debtor, TzDebtorFilter.PartyFID, num9) == null)
				{
					return TzCommandError.PARTY_IS_NOT_DEBITOR;
				}
				break;
			case TzPersonRole.Creditor:
				if (parent.FindRow(TzTable.Creditor, TzCreditorFilter.PartyFID, num9) == null)
				{
					return TzCommandError.PARTY_IS_NOT_CREDITOR;
				}
				break;
			default:
				return TzCommandError.PERSON_ROLE_NOT_SUPPORTED;
			}
			row_Invoice[TzInvoiceFilter.PartyFID].Value = num9;
			row_Invoice[TzInvoiceFrnFilter.PartyIDNum].Value = party_row[TzPartyFilter.IDNum].Value;
			row_Invoice[TzInvoiceFrnFilter.PartyShortName].Value = party_row[TzPartyFilter.ShortName].Value;
			row_Invoice[TzInvoiceFrnFilter.PartyName].Value = party_row[TzPartyFilter.Name].Value;
			TzCommandError tzCommandError = TzCommandError.NO_ERROR;
			if (paymethod_row == null)
			{
				tzCommandError = TzCommandError.PAYMENTTYPE_ACCOUNT_BANK_NOT_FOUND;
			}
			else if (paymethod_row[TzPayMethodFilter.SecFID].IntValue != num9)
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
			// Any payment method mismatch falls back to finding one for this party, role and bank
			// account. If none exists, one is created from the default payment type. Either way, a
			// warning explaining the substitution is recorded.
			if (tzCommandError != 0)
			{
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
				dbm.Criteria.Add(TzPayMethodFilter.SecFID, TzSQLOperator.Equal, num9);
				dbm.Criteria.Add(TzPayMethodFilter.PersonRoleFID, TzSQLOperator.Equal, (int)party_PersonRole);
				dbm.Criteria.Add(TzPayMethodFilter.AccntBankFID, TzSQLOperator.Equal, _currPostAccntFID);
				TzDataTable data2 = null;
				_result = dbm.dbSelect(out data2);
				if (_result != 0)
				{
					return _result;
				}
				if (data2.Rows.Count > 0)
				{
					paymethod_row = data2.Rows[0];
					num = paymethod_row.ID;
					// Each mismatch maps to its matching "found" warning. Any other code here is
					// unexpected and aborts the import.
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
					dbm.DataRow[TzPayMethodFilter.SecFID].Value = num9;
					dbm.DataRow[TzPayMethodFilter.PaymentTypeFID].Value = paymentType;
					dbm.DataRow[TzPayMethodFilter.AccntBankFID].Value = _currPostAccntFID;
					dbm.DataRow[TzPayMethodFilter.PersonRoleFID].Value = (int)party_PersonRole;
					dbm.DataRow[TzPayMethodFilter.Name].Value = tzPayMethodManager.CreateName(paymentType, _currPostAccntFID);
					TzDataTable data4 = null;
					_result = dbm.dbInsert(out data4);
					if (_result != 0)
					{
						return _result;
					}
					paymethod_row = data4.Rows[0];
					num = paymethod_row.ID;
					tzCommandError = TzCommandError.PAYMENTMETHOD_CREATED;
					AddError(invoiceErrors, new TzWarningItem(tzCommandError, row_Invoice));
				}
			}
			if (num == -1)
			{
				return TzCommandError.PAYMENTTYPE_NOT_READY;
			}
			row_Invoice[TzInvoiceFilter.PayMethodFID].Value = num;
			if (paymethod_row == null)
			{
				paymethod_row = parent.FindRow(TzTable.PayMethod, TzPayMethodFilter.ID, num);
			}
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
			// A payment term given on the invoice must resolve to a local term. Without one, the
			// term defaults from the party's debtor or creditor record.
			int value = row_Invoice[TzInvoiceFilter.PayTermFID].IntValue;
			int num10 = -1;
			if (value != -1)
			{
				if (!parent.FindID(TzTable.Terms, value, ref num10))
				{
					return TzCommandError.PAYTERMS_NOT_READY;
				}
				row_Invoice[TzInvoiceFilter.PayTermFID].Value = num10;
				value = num10;
			}
			else
			{
				switch (party_PersonRole)
				{
				case TzPersonRole.Debitor:
				{
					TzDataRow tzDataRow3 = parent.FindRow(TzTable.Debtor, TzDebtorFilter.PartyFID, num9);
					if (tzDataRow3 == null)
					{
						return TzCommandError.PARTY_IS_NOT_DEBITOR;
					}
					num10 = tzDataRow3[TzDebtorFilter.PayTermFID].IntValue;
					break;
				}
				case TzPersonRole.Creditor:
				{
					TzDataRow tzDataRow2 = parent.FindRow(TzTable.Creditor, TzCreditorFilter.PartyFID, num9);
					if (tzDataRow2 == null)
					{
						return TzCommandError.PARTY_IS_NOT_CREDITOR;
					}
					num10 = tzDataRow2[TzCreditorFilter.PayTermFID].IntValue;
					break;
				}
				default:
					return TzCommandError.PERSON_ROLE_NOT_SUPPORTED;
				}
				row_Invoice[TzInvoiceFilter.PayTermFID].Value = num10;
				value = num10;
			}
			// When a target transaction ID is supplied, any imported payment threshold is dropped.
			if (_flag)
			{
				row_Invoice[TzInvoiceFilter.PayThresholdFID].Value = -1;
			}
			int value2 = row_Invoice[TzInvoiceFilter.PayThresholdFID].IntValue;
			int num11 = -1;
			if (value2 != -1)
			{
				if (!parent.FindID(TzTable.PayThreshold, value2, ref num11))
				{
					return TzCommandError.PAYTHRESHOLD_NOT_READY;
				}
				row_Invoice[TzInvoiceFilter.PayThresholdFID].Value = num11;
			}
			int num12 = row_Invoice[TzInvoiceFilter.ResponsibleFID].IntValue;
			int num13 = -1;
			// Only creditor invoices carry a responsible user. An unknown user falls back to the
			// current login, and debitor invoices always get -1.
			if (party_PersonRole == TzPersonRole.Creditor && num12 != -1)
			{
				parent.FindID(TzTable.User, num12, ref num13);
				if (num13 == -1)
				{
					num13 = TZ_CI.UserID;
				}
			}
			row_Invoice[TzInvoiceFilter.ResponsibleFID].Value = num13;
			row_Invoice[TzInvoiceFilter.SecFID].Value = parent.clientID;
			int num15 = row_Invoice[TzInvoiceFilter.PrepayAccountFID].IntValue;
			int num16 = -1;
			if (num15 != -1)
			{
				if (parent.FindID(TzTable.Account, num15, ref num16))
				{
					row_Invoice[TzInvoiceFilter.PrepayAccountFID].Value = num16;
				}
				else
				{
					return TzCommandError.PREPAY_ACCOUNT_NOT_FOUND;
				}
			}
			if (flag4)
			{
				TzDataRow tzDataRow4 = parent.FindRow(TzTable.Terms, TzPayTermFilter.ID, num10);
				if (tzDataRow4 == null)
				{
					return TzCommandError.PAYTERMS_NOT_READY;
				}
				// Expiry date = document date + term days. For example, 1 March with 30 days gives
				// 31 March.
				DateTime value3 = _docDate.AddDays(tzDataRow4[TzPayTermFilter.Days].IntValue);
				row_Invoice[TzInvoiceFilter.ExpiryDate].Value = value3;
			}
			decimal value4 = row_Invoice[TzInvoiceFilter.TotalAmnt].DecimalValue;
			decimal value5 = row_Invoice[TzInvoiceFilter.TotalAmntBase].DecimalValue;
			decimal decimalValue = row_Invoice[TzInvoiceFilter.ExchangeRate].DecimalValue;
			// The reference number is padded before the local check, so the QR validation sees the
			// padded form.
			row_Invoice[TzInvoiceFilter.ReferenceNumber].Value = ESRNumber.PadPayslip(row_Invoice[TzInvoiceFilter.ReferenceNumber].StringValue);
			if (parent.IsLocal)
			{
				int iNT = row_Invoice[TzInvoiceFilter.PayMethodFID].IntValue;
				string strADD = row_Invoice[TzInvoiceFilter.ReferenceNumber].StringTrimValue;
				if (strADD.Length != 0)
				{
					dbm.Table = TzTable.PayMethod;
					dbm.SelFlt = dbm.SelFlt.Empty | TzPayMethodFilter.ID;
					dbm.Criteria.Add(TzPayMethodFilter.ID, TzSQLOperator.Equal, iNT);
					DataTable data6 = null;
					if ((_result = dbm.dbSelect(out data6)) != 0)
					{
						return _result;
					}
					if (data6.Rows.Count != 1)
					{
						return TzCommandError.INVALID_PAYMENTTYPE_FID;
					}
				}
				// Payment type 11 requires its reference number to be validated against the
				// payment method's account number and the total amount.
				if (paymethod_row[TzPayMethodFilter.PaymentTypeFID].IntValue == 11)
				{
					TzCommandError tzCommandError2 = QrHelper.ValidateQrReference(paymethod_row[TzPayMethodFilter.AccountNumber].StringTrimValue, strADD, value4);
					if (tzCommandError2 != 0)
					{
						return tzCommandError2;
					}
				}
			}
			// From here on, the currency is taken from the resolved payment method's bank account,
			// not from the posting.
			_currPostAccntFID = paymethod_row[TzPayMethodFilter.AccntBankFID].IntValue;
			TzDataRow tzDataRow5 = parent.FindRow(TzTable.Account, TzAccountFilter.ID, _currPostAccntFID);
			if (tzDataRow5 == null)
			{
				return TzCommandError.ACCOUNT_CUR_NOT_FOUND;
			}
			int num17 = tzDataRow5[TzAccountFilter.CurrencyFID].IntValue;
			int defCurrencyFID = parent.defCurrencyFID;
			// An account in the client's default currency always gets rate 1, and both amounts are
			// made equal. If only one amount is non-zero, it fills the other. Two zero amounts
			// stay zero.
			if (num17 == defCurrencyFID)
			{
				decimalValue = 1m;
				if (value4 == 0m && value5 != 0m)
				{
					value4 = value5;
				}
				else if (value4 != 0m)
				{
					value5 = value4;
				}
			}
			else
			{
				// A zero rate is replaced by 1 before CalcRate runs, so the rate is never zero
				// when it is used as a divisor.
				if (decimalValue == 0m)
				{
					decimalValue = 1m;
				}
				decimal retailExchangeRate = parent.FindRow(TzTable.Currency, TzCurrencyFilter.ID, num17)[TzCurrencyFilter.RetailExchangeRate].DecimalValue;
				decimal rate = decimalValue;
				TzFormat.CalcRate(value4, value5, retailExchangeRate, ref rate);
				// A rate of 1 with two different non-zero amounts means no real rate was supplied.
				// The rate is then taken from CalcRate, which works from the two amounts and the
				// currency's retail rate.
				if (decimalValue == 1m && value4 != 0m && value5 != 0m && value4 != value5)
				{
					decimalValue = rate;
				}
				else if (rate != decimalValue)
				{
					bool num18 = decimalValue > rate;
					// Rescales an entered rate that differs from the computed one by a whole
					// factor, such as a rate quoted per 100 units. For example, an entered 150
					// against a computed 1.5 gives a factor of 100, so 150 / 100 = 1.5. An entered
					// 1.52 against 1.5 rounds to a factor of 1 and is kept unchanged.
					decimal num19 = num18 ? Decimal.Round(decimalValue / rate, 0) : Decimal.Round(rate / decimalValue, 0);
					if (num19 != 1m)
					{
						decimalValue = (num18 ? (decimalValue / num19) : (decimalValue * num19));
					}
				}
				// A rate of 1 on a foreign-currency account means the base amount must equal the
				// foreign amount. The base amount is overwritten only when it was already set.
				if (decimalValue == 1m && value5 != 0m)
				{
					value5 = value4;
				}
			}
			row_Invoice[TzInvoiceFilter.TotalAmnt].Value = value4;
			row_Invoice[TzInvoiceFilter.TotalAmntBase].Value = value5;
			row_Invoice[TzInvoiceFilter.ExchangeRate].Value = decimalValue;
			TzCoincidenceAction coincidenceAction = TzCoincidenceAction.NOT_FOUND;
			TzDataRow tzDataRow = null;
			// A row validated against its original source is treated as an exact match. It keeps
			// the validation row's ID and is neither inserted nor updated.
			DataRow dataRow3 = (DataRow)row_Invoice.Tag;
			if (dataRow3 != null && TzPreValidator.GetValidationSource(dataRow3) == TzValidatedFrom.OriginalSource)
			{
				coincidenceAction = TzCoincidenceAction.FOUND_EXACT;
				id = (Guid)dataRow3["validationRowID"];
			}
			else if (!isNew && guid != Guid.Empty)
			{
				if (parent.IsLocal)
				{
					dbm.Table = TzTable.Invoice;
					dbm.SelFlt = dbm.SelFlt.All;
					dbm.Criteria.Add(TzInvoiceFilter.SecFID, TzSQLOperator.Equal, parent.clientID);
					dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, guid);
					TzDataTable data8 = null;
					if ((_result = dbm.dbSelect(out data8)) != 0)
					{
						return _result;
					}
					if (data8.Rows.Count > 0)
					{
						tzDataRow = data8.Rows[0];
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
					TzDataTable data9 = null;
					if ((_result = dbm.dbSelect(out data9)) != 0)
					{
						return _result;
					}
					if (data9.Rows.Count > 0)
					{
						tzDataRow = data9.Rows[0];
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
				// New invoices are accepted only when dated before the client's start date, unless
				// they are being attached to an existing transaction ID.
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
					// A missing number (zero or less) is drawn from the receivables or payables
					// counter when one is set. Otherwise it comes from the running invoice
					// counter. Each counter is post-incremented.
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
					// numbers.Add may return a different number when the requested one is taken.
					// The stored number is whatever Add returns, and a collision only warns on
					// non-local imports.
					bool flag = _invoiceNum != -1 && numbers.Contains(_invoiceNum);
					int value7 = numbers.Add(_invoiceNum);
					row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = value7;
					if (!parent.IsLocal & flag)
					{
						AddError(invoiceErrors, new TzWarningItem(TzCommandError.INVOICE_NUMBER_TAKEN, row_Invoice));
					}
					if (flag2)
					{
						row_Invoice[TzInvoiceFilter.FreeNumber].Value = text_Numbers.Add(_freeCode);
					}
				}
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
				// An existing invoice dated before the start date has its transaction removed
				// before the update.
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
					int iNT2 = tzDataRow[TzInvoiceFilter.InvoiceNumber].IntValue;
					// A missing number inherits the stored invoice's number. A different number is
					// re-registered, and the stored one is kept as the original.
					if (_invoiceNum == -1)
					{
						_invoiceNum = iNT2;
						row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = _invoiceNum;
					}
					else if (_invoiceNum != iNT2)
					{
						int value6 = numbers.Add(_invoiceNum);
						row_Invoice[TzInvoiceFrnFilter.OrigInvoiceNumber].Value = iNT2;
						row_Invoice[TzInvoiceFilter.InvoiceNumber].Value = value6;
						if (!parent.IsLocal && !replaceInvoiceNums.ContainsKey(_invoiceNum) && (_result = AddError(invoiceErrors, new TzWarningItem(TzCommandError.INVOICE_NUMBER_TAKEN, row_Invoice))) != 0)
						{
							return _result;
						}
					}
					// A free number already in use by another active invoice of the same role in
					// this client is replaced through text_Numbers.Add.
					if (flag2 && text_Numbers.Contains(_freeCode))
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
					bool flag3 = false;
					// In a database exchange update of an existing invoice, the stored amounts and
					// rate override the imported ones.
					if (parent.ImportKind == TzImportKind.Dbexchange && flag6)
					{
						flag3 = true;
						TzDataTable data3 = null;
						dbm.Table = TzTable.Invoice;
						dbm.SelFlt = (dbm.SelFlt.Empty | TzInvoiceFilter.TotalAmnt | TzInvoiceFilter.TotalAmntBase | TzInvoiceFilter.ExchangeRate);
						dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, tzDataRow.Guid);
						if ((_result = dbm.dbSelect(out data3)) != 0)
						{
							return _result;
						}
						row_Invoice[TzInvoiceFilter.TotalAmnt].Value = data3.Rows[0][TzInvoiceFilter.TotalAmnt].Value;
						row_Invoice[TzInvoiceFilter.TotalAmntBase].Value = data3.Rows[0][TzInvoiceFilter.TotalAmntBase].Value;
						row_Invoice[TzInvoiceFilter.ExchangeRate].Value = data3.Rows[0][TzInvoiceFilter.ExchangeRate].Value;
					}
					TzDataTable data4 = null;
					if (row_Transaction == null && flag3)
					{
						dbm.Table = TzTable.Transac;
						dbm.SelFlt = (dbm.SelFlt.Empty | TzTransactionFilter.Guid);
						dbm.Criteria.Add(TzTransactionFilter.Guid, TzSQLOperator.Equal, tzDataRow.Guid);
						if ((_result = dbm.dbSelect(out data4)) != 0)
						{
							return _result;
						}
					}
					id = tzDataRow.Guid;
					// Before the update, a deleted copy of the current version is kept. The last
					// argument tells whether a transaction still exists under that ID.
					if (!tzDataRow[TzInvoiceFilter.RevTransac].BooleanValue && (_result = CreateDeletedCopyInvoice(tzDataRow.Guid, _crtDateTime, data4?.Rows.Count > 0)) != 0)
					{
						return _result;
					}
				}
				FillInvoiceText(id, row_Invoice);
				dbm.DataRow = row_Invoice;
				// Every column except Guid is updated, so the matched row keeps its identity.
				dbm.UpdFlt = dbm.UpdFlt.All ^ TzInvoiceFilter.Guid;
				dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, id);
				if ((_result = dbm.dbUpdate()) != 0)
				{
					return _result;
				}
				invoiceChangedCount++;
				break;
			case TzCoincidenceAction.FOUND_EXACT:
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
			_result = AddElement(invoiceErrors, hashInvoices, guid, id);
			lastInvoiceID = id;
			// Booking text is regenerated only for inserted or updated invoices, never for exact
			// matches. A prepayment account selects the prepayment template instead of the invoice
			// template.
			if (parent.replaceBookingText && vat_allowed)
			{
				dbm.Table = TzTable.Invoice;
				dbm.SelFlt = (dbm.SelFlt.Empty | TzInvoiceFilter.InvoiceText | TzInvoiceFilter.TotalAmnt | TzInvoiceFilter.PersonRoleFID | TzInvoiceFilter.InvoiceNumber | TzInvoiceFilter.FreeNumber | TzInvoiceFilter.PrepayAccountFID);
				dbm.FrnFlt = (dbm.FrnFlt.Empty | TzInvoiceFrnFilter.PartyIDNum | TzInvoiceFrnFilter.PartyShortName | TzInvoiceFrnFilter.PartyName | TzInvoiceFrnFilter.CurrencyCode | TzInvoiceFrnFilter.DocNumber);
				dbm.Criteria.Add(TzInvoiceFilter.Guid, TzSQLOperator.Equal, id);
				dbm.Criteria.Add(TzInvoiceFilter.RevTransac, TzSQLOperator.Equal, false);
				DataTable data5 = null;
				if ((_result = dbm.dbSelect(out data5)) != 0)
				{
					return _result;
				}
				if (data5.Rows.Count > 0)
				{
					dtJoker.Rows.Clear();
					DataRow dataRow8 = dtJoker.NewRow();
					TzDataRow row = new TzDataRow(data5.Rows[0]);
					int value16 = row[TzInvoiceFilter.PrepayAccountFID].IntValue;
					TzJokerType key = value16 == -1 ? TzJokerType.Invoice : TzJokerType.Prepay;
					Type jokerType = value16 == -1 ? typeof(TzInvoiceJokers) : typeof(TzPrePaymentJokers);
					string invoiceText = row[TzInvoiceFilter.InvoiceText].StringTrimValue;
					dataRow8["partyNum"] = row[TzInvoiceFrnFilter.PartyIDNum].IntValue;
					dataRow8["partyShortName"] = row[TzInvoiceFrnFilter.PartyShortName].StringTrimValue;
					dataRow8["partyName"] = row[TzInvoiceFrnFilter.PartyName].StringTrimValue;
					dataRow8["invoiceNum"] = row[TzInvoiceFilter.InvoiceNumber].IntValue;
					dataRow8["freeInvoiceNum"] = row[TzInvoiceFilter.FreeNumber].StringTrimValue;
					dataRow8["currencyCode"] = row[TzInvoiceFrnFilter.CurrencyCode].StringTrimValue;
					dataRow8["totalAmount"] = row[TzInvoiceFilter.TotalAmnt].DecimalValue;
					dataRow8["personRoleFID"] = row[TzInvoiceFilter.PersonRoleFID].IntValue;
					dataRow8["docNum"] = row[TzInvoiceFrnFilter.DocNumber].IntValue;
					dataRow8["postingNumber"] = 0;
					DataTable maskAsTable = null;
					DataTable value17;
					// Templates are cached per joker type, so each type is loaded once per import.
					if (dictJokers.TryGetValue(key, out value17))
					{
						maskAsTable = value17;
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
					DataRow[] array = maskAsTable.Select($"textIndex = {1}");
					if (array.Length != 0)
					{
						text = array[0]["text"].ToString();
					}
					if (!string.IsNullOrEmpty(text))
					{
						string @string = TzJokerManager.GetString(text, jokerType, dataRow8);
						// The method returns right after writing the changed text. The result of
						// that update becomes the method's result.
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
