/*
 * Turns one invoice row of a payment into posting rows, which it appends to dtPosting, and reports
 * the paid amount in key currency and in foreign currency through the two out parameters. It first
 * works out the settled amount in both currencies and the exchange rate to use. It then adds an
 * invoice posting, optional discount and write-off postings that can carry VAT, and an
 * exchange-difference posting for any key-currency residue. IsDebit chooses the side of the
 * invoice, discount and write-off postings from the amount's sign and the person role. A failed
 * lookup returns its error code at once, and any rows added before that point stay in dtPosting.
 */
using System;
using IxtaVik;

namespace JalraRex
{
	internal partial class OnPayment : SQLTransaction
	{
		private static TzCommandError CreatePostingsByInvoice(TzNetClient TZ_CI, ref System.Data.DataTable dtPosting, out decimal decPayedAmount, out decimal decPayedAmountFC, int intKeyCurrencyFID, System.Data.DataRow drInvoice, System.Data.DataTable dtDiscAccount, System.Data.DataTable dtWriteOffAccount, System.Data.DataTable dtContraAccount, TzPersonRole personRole, PaymentDefaultTextManager defaultTextManager, bool boolIsVATRequired, bool boolIsVATSimplified)
		{
			TzCommandError tzCommandError = TzCommandError.Successful;
			// The payment rate is kept to 6 decimals, while every money amount below is rounded to
			// 2 places with midpoints away from zero, so later equality tests compare cent values.
			decimal exchangeRate = (decimal)drInvoice["exchangeRate"];
			decimal paymentRate = decimal.Round((decimal)drInvoice["paymentRate"], 6);
			decimal discountFC = decimal.Round((decimal)drInvoice["discount"], 2, MidpointRounding.AwayFromZero);
			decimal writeOffFC = decimal.Round((decimal)drInvoice["writeOff"], 2, MidpointRounding.AwayFromZero);
			decimal toPayFC = decimal.Round((decimal)drInvoice["toPay"], 2, MidpointRounding.AwayFromZero);
			decimal toPay = decimal.Round((decimal)drInvoice["toPayKC"], 2, MidpointRounding.AwayFromZero);
			// Discount and write-off start as the foreign figures and settledAmount mixes toPayKC
			// with them. This is only right as it stands for a key-currency invoice; for a foreign
			// invoice the three are converted to key currency in the branch below.
			decimal discount = discountFC;
			decimal writeOff = writeOffFC;
			decimal settledAmount = toPay + writeOffFC + discountFC;
			decimal settledAmountFC = toPayFC + writeOffFC + discountFC;
			decimal currencyUnit = (decimal)drInvoice["payMethodCurrencyUnit"];

			decimal totalAmount = (decimal)drInvoice["totalAmount"];
			decimal totalAmountFC = (decimal)drInvoice["totalAmountFC"];
			decimal openBalanceFC = (decimal)drInvoice["customNotConfirmedBalanceFC"];
			decimal openBalance = (decimal)drInvoice["customNotConfirmedBalance"];
			// The foreign open balance still equals the full total, but the key-currency balance
			// has moved. In that case the rate is derived again from openBalance and openBalanceFC
			// with a unit of 1, so conversions use the balance actually left open rather than the
			// row's stored rate.
			if (totalAmountFC == openBalanceFC && totalAmount != openBalance)
            {
				decimal calculatedRate = new decimal();
				exchangeRate = TzFormat.CalcRate(openBalance, openBalanceFC, (decimal)1, ref calculatedRate);
			}
			// A foreign-currency invoice converts discount, write-off and the whole foreign
			// settled sum into key currency with exchangeRate. For a key-currency invoice, the
			// foreign discount and write-off are instead derived from the key amounts with
			// paymentRate.
			if ((int)drInvoice["currencyFID"] != intKeyCurrencyFID)
			{
				discount = decimal.Round(TzFormat.CalcAmount(discount, exchangeRate, currencyUnit, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
				writeOff = decimal.Round(TzFormat.CalcAmount(writeOff, exchangeRate, currencyUnit, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
				settledAmount = decimal.Round(TzFormat.CalcAmount(toPayFC + writeOffFC + discountFC, exchangeRate, currencyUnit, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
			}
			else
			{
				discountFC = decimal.Round(TzFormat.CalcFCAmount(discountFC, paymentRate, currencyUnit), 2, MidpointRounding.AwayFromZero);
				writeOffFC = decimal.Round(TzFormat.CalcFCAmount(writeOffFC, paymentRate, currencyUnit), 2, MidpointRounding.AwayFromZero);
			}
			decimal discountVat = default(decimal);
			decimal writeOffVat = default(decimal);
			decimal exchangeDifference = default(decimal);
			decPayedAmountFC = toPayFC;
			// The paid key amount depends on the case. With a non-unit payment rate, toPayKC is
			// taken when it already differs from toPay, and otherwise toPay is converted. With a
			// unit rate, toPayKC is used when there is no contra account or the contra account
			// shares the invoice's foreign currency. In every other case the foreign amount is
			// used as is.
			if (paymentRate != decimal.One)
			{
				if (toPay != toPayFC)
				{
					decPayedAmount = toPay;
				}
				else
				{
					decPayedAmount = decimal.Round(TzFormat.CalcAmount(toPayFC, paymentRate, currencyUnit, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
				}
			}
			else if (dtContraAccount.Rows.Count == 0)
			{
				decPayedAmount = toPay;
			}
			else if ((int)dtContraAccount.Rows[0]["currencyFID"] == (int)drInvoice["currencyFID"] && (int)drInvoice["currencyFID"] != intKeyCurrencyFID)
			{
				decPayedAmount = toPay;
			}
			else
			{
				decPayedAmount = decPayedAmountFC;
			}
			// The foreign balance is closed exactly, but the key-currency settlement would leave a
			// remainder. So the whole key open balance is settled, and with a unit payment rate it
			// is also taken as paid, so the invoice closes in both currencies.
			if (decimal.Round(openBalanceFC - settledAmountFC, 2, MidpointRounding.AwayFromZero) == decimal.Zero && decimal.Round(openBalance - settledAmount, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				settledAmount = openBalance;
				if (paymentRate == decimal.One)
				{
					decPayedAmount = openBalance;
				}
				decimal calculatedRate = new decimal();
				// The derived rate relates settledAmount to settledAmountFC, for example 1250.00 local against
				// 1000.00 foreign.
				exchangeRate = TzFormat.CalcRate(settledAmount, settledAmountFC, (decimal)1, ref calculatedRate);
			}
			// All four rows are created up front, but each is added to dtPosting only when its
			// amount rounds to a non-zero cent value. A zero settled, discount, write-off or
			// difference amount therefore produces no row.
			System.Data.DataRow invoicePosting = dtPosting.NewRow();
			System.Data.DataRow discountPosting = dtPosting.NewRow();
			System.Data.DataRow writeOffPosting = dtPosting.NewRow();
			System.Data.DataRow exchangePosting = dtPosting.NewRow();
			if (System.Math.Round(settledAmount, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				// Amounts are stored as absolute values; the sign survives only in isDebit, which
				// IsDebit derives from settledAmount and the role.
				invoicePosting["amount"] = System.Math.Abs(settledAmount);
				invoicePosting["invoiceFID"] = drInvoice["invoiceID"];
				invoicePosting["accountFID"] = drInvoice["accountFID"];
				invoicePosting["text"] = drInvoice["text"];
				invoicePosting["exchangeRate"] = exchangeRate;
				invoicePosting["isDebit"] = IsDebit(settledAmount, personRole);
				invoicePosting["fcAmount"] = System.Math.Abs(decimal.Round(settledAmountFC, 2, MidpointRounding.AwayFromZero));
				invoicePosting["postingTypeFID"] = (int)TzPostingType.Payment;

				dtPosting.Rows.Add(invoicePosting);
			}
			// One manager object serves every lookup in the method. Its table, filters, criteria
			// and order are set before each query and cleared with Reset between some of them.
			TzDBManager tzDBManager = new TzDBManager(TZ_CI, TzTable.Posting);
			if (System.Math.Round(discount, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				// A discount account set on the invoice replaces the passed default account when
				// the two differ, and it is loaded together with its currency and rate. This test
				// reads Rows[0] of the default table before the empty check below.
				if ((int)drInvoice["discountAccountFID"] != -1 && (int)drInvoice["discountAccountFID"] != (int)dtDiscAccount.Rows[0]["accountID"])
				{
					tzDBManager.Table = TzTable.Account;
					tzDBManager.SelFlt = (tzDBManager.SelFlt.Empty | TzAccountFilter.AccountID | TzAccountFilter.Description);
					tzDBManager.FrnFlt = (tzDBManager.FrnFlt.Empty | TzAccountFrnFilter.CurrencyFID | TzAccountFrnFilter.CurrencyRate);
					tzDBManager.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.Equal, drInvoice["discountAccountFID"], true);
					if ((tzCommandError = tzDBManager.dbSelect(out dtDiscAccount)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
				}
				if (dtDiscAccount.Rows.Count == 0)
				{
					return TzCommandError.NoDiscountAccount;
				}
				int intLedgerAccountFID = (int)dtDiscAccount.Rows[0]["accountID"];
				discountPosting["amount"] = System.Math.Abs(discount);
				discountPosting["invoiceFID"] = drInvoice["invoiceID"];
				discountPosting["accountFID"] = intLedgerAccountFID;
				// The invoice's rate is used only when the discount account is held in the
				// invoice's foreign currency. Otherwise the account's own currency rate applies.
				if ((int)drInvoice["currencyFID"] != intKeyCurrencyFID && (int)drInvoice["currencyFID"] == (int)dtDiscAccount.Rows[0]["currencyFID"])
				{
					discountPosting["exchangeRate"] = exchangeRate;
				}
				else
				{
					discountPosting["exchangeRate"] = dtDiscAccount.Rows[0]["currencyRate"];
				}
				discountPosting["text"] = defaultTextManager.GetString(TzPaymentPostingTextTypes.Discount, drInvoice);
				// The discount goes on the side opposite to the invoice posting for the same sign,
				// because it reduces what the person has to pay.
				discountPosting["isDebit"] = !IsDebit(discount, personRole);
				tzDBManager.Reset();
				System.Data.DataTable discountVatSource = null;
				// An invoice with a fiscal year takes its VAT data from one of its own earlier
				// postings that carry VAT. That is the highest ChargeFID for suppliers and the
				// lowest for other roles, limited to one row. An invoice without one reads the VAT
				// code for the current VAT period instead.
				if ((int)drInvoice["fiscalYearFID"] != -1)
				{
					tzDBManager.Table = TzTable.Posting;
					tzDBManager.SelFlt = (tzDBManager.SelFlt | TzPostingFilter.ChargeFID | TzPostingFilter.ChargeCurrencyFID | TzPostingFilter.ChargeNumber | TzPostingFilter.VATFID | TzPostingFilter.VATPercent | TzPostingFilter.VATQuote);
					tzDBManager.Criteria.Add(TzPostingFilter.InvoiceFID, TzSQLOperator.Equal, (Guid)drInvoice["invoiceID"], true);
					tzDBManager.Criteria.Add(TzPostingFilter.VATFID, TzSQLOperator.NotEqual, -1, true);
					if (personRole == TzPersonRole.Supplier)
					{
						tzDBManager.Order.Add(TzPostingFilter.ChargeFID, SortOrder.Descending);
					}
					else
					{
						tzDBManager.Order.Add(TzPostingFilter.ChargeFID, SortOrder.Ascending);
					}
					tzDBManager.TopValue = 1;
					if ((tzCommandError = tzDBManager.dbSelect(out discountVatSource)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
				}
				else if ((int)drInvoice["vatFID"] != -1)
				{
					tzDBManager.Table = TzTable.VAT;
					tzDBManager.SelFlt = (tzDBManager.SelFlt | TzVATFilter.Percentage | TzVATFilter.VATFID);
					tzDBManager.FrnFlt = (tzDBManager.FrnFlt.Empty | TzVATFrnFilter.AccountFID | TzVATFrnFilter.AcquisitionAccountFID | TzVATFrnFilter.Quote | TzVATFrnFilter.VATFID);
					tzDBManager.Criteria.Add(TzVATFilter.VATFID, TzSQLOperator.Equal, (int)drInvoice["vatFID"], true);
					tzDBManager.Criteria.Add(TzVATFrnFilter.VATPeriodFID, TzSQLOperator.Equal, TZ_CI.VatPeriodID, true);
					if ((tzCommandError = tzDBManager.dbSelect(out discountVatSource)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
					// The VAT-table columns are renamed to the posting names, so the copy step
					// below reads the same column names whichever source filled the table.
					discountVatSource.Columns["accountFID"].ColumnName = "vatAccountFID";
					discountVatSource.Columns["acquisitionAccountFID"].ColumnName = "vatAcquisitionAccountFID";
					discountVatSource.Columns["quote"].ColumnName = "vatQuote";
					discountVatSource.Columns["vatID"].ColumnName = "vatFID";
					discountVatSource.Columns["rate"].ColumnName = "vatPercent";
				}
				// VAT fields are filled only when VAT is required and a source row was found. The
				// simplified mode copies the VAT data but leaves the discount amount unsplit.
				if (discountVatSource != null && discountVatSource.Rows.Count > 0 && boolIsVATRequired)
				{
					discountPosting["vatFID"] = discountVatSource.Rows[0]["vatFID"];
					discountPosting["isInclusive"] = discountVatSource.Rows[0]["isInclusive"];
					discountPosting["vatPercent"] = discountVatSource.Rows[0]["vatPercent"];
					discountPosting["vatQuote"] = discountVatSource.Rows[0]["vatQuote"];
					discountPosting["vatAccountFID"] = discountVatSource.Rows[0]["vatAccountFID"];
					discountPosting["vatAcquisitionAccountFID"] = discountVatSource.Rows[0]["vatAcquisitionAccountFID"];
					if (!boolIsVATSimplified)
					{
						// The VAT is taken as included in discount. The call receives discount and discountVat
						// by reference and discountVat also gets the return value. The residue sum then
						// adds the net and the VAT back together.
						discountVat = TzFormat.CalcVATAmount(discount, (decimal)discountPosting["vatPercent"], (decimal)discountPosting["vatQuote"], true, TZ_CI.isVATSwissRounded, out discount, out discountVat);
						discountPosting["amount"] = decimal.Round(System.Math.Abs(discount), 2, MidpointRounding.AwayFromZero);
						discountPosting["vatAmount"] = decimal.Round(System.Math.Abs(discountVat), 2, MidpointRounding.AwayFromZero);
					}
				}
				discountPosting["postingTypeFID"] = (int)TzPostingType.Discount;
				// When the discount account holds the invoice's foreign currency and no VAT was
				// split off, the foreign discount is taken directly. Otherwise the foreign amounts
				// are the key amounts divided by the posting rate; for example 125.00 at a rate of
				// 1.25 gives 100.00.
				if ((int)dtDiscAccount.Rows[0]["currencyFID"] == (int)drInvoice["currencyFID"] && (int)drInvoice["currencyFID"] != intKeyCurrencyFID && (decimal)discountPosting["vatAmount"] == decimal.Zero)
				{
					discountPosting["fcAmount"] = System.Math.Abs(discountFC);
					discountPosting["vatFcAmount"] = 0;
				}
				else
				{
					discountPosting["fcAmount"] = decimal.Round((decimal)discountPosting["amount"] / (decimal)discountPosting["exchangeRate"], 2, MidpointRounding.AwayFromZero);
					discountPosting["vatFcAmount"] = decimal.Round((decimal)discountPosting["vatAmount"] / (decimal)discountPosting["exchangeRate"], 2, MidpointRounding.AwayFromZero);
				}
				dtPosting.Rows.Add(discountPosting);
			}
			if (System.Math.Round(writeOff, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				// The write-off follows the same steps as the discount. It may swap in the
				// invoice's own write-off account, needs a row there, picks a rate, takes VAT from
				// an earlier posting or the VAT table, and fills fcAmount.
				if ((int)drInvoice["writeOffAccountFID"] != -1 && (int)drInvoice["writeOffAccountFID"] != (int)dtWriteOffAccount.Rows[0]["accountID"])
				{
					tzDBManager.Table = TzTable.Account;
					tzDBManager.SelFlt = (tzDBManager.SelFlt.Empty | TzAccountFilter.AccountID | TzAccountFilter.Description);
					tzDBManager.FrnFlt = (tzDBManager.FrnFlt.Empty | TzAccountFrnFilter.CurrencyFID | TzAccountFrnFilter.CurrencyRate);
					tzDBManager.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.Equal, drInvoice["writeOffAccountFID"], true);
					if ((tzCommandError = tzDBManager.dbSelect(out dtWriteOffAccount)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
				}
				// An empty write-off account table stops the method with NoWriteOffAccount. The
				// invoice and discount rows added before this are left in dtPosting.
				if (dtWriteOffAccount.Rows.Count == 0)
				{
					return TzCommandError.NoWriteOffAccount;
				}
				int intLedgerAccountFID2 = (int)dtWriteOffAccount.Rows[0]["accountID"];
				writeOffPosting["invoiceFID"] = drInvoice["invoiceID"];
				writeOffPosting["exchangeRate"] = dtWriteOffAccount.Rows[0]["currencyRate"];
				if ((int)drInvoice["currencyFID"] != intKeyCurrencyFID && (int)drInvoice["currencyFID"] == (int)dtWriteOffAccount.Rows[0]["currencyFID"])
				{
					writeOffPosting["exchangeRate"] = exchangeRate;
				}
				else
				{
					writeOffPosting["exchangeRate"] = dtWriteOffAccount.Rows[0]["currencyRate"];
				}
				writeOffPosting["accountFID"] = intLedgerAccountFID2;
				writeOffPosting["text"] = defaultTextManager.GetString(TzPaymentPostingTextTypes.Writeoff, drInvoice);
				writeOffPosting["amount"] = System.Math.Abs(writeOff);
				// Like the discount, the write-off lands on the side opposite to the invoice
				// posting.
				writeOffPosting["isDebit"] = !IsDebit(writeOff, personRole);
				System.Data.DataTable writeOffVatSource = null;
				if ((int)drInvoice["fiscalYearFID"] != -1)
				{
					tzDBManager.Reset();
					tzDBManager.Table = TzTable.Posting;
					tzDBManager.SelFlt = (tzDBManager.SelFlt | TzPostingFilter.ChargeFID | TzPostingFilter.ChargeCurrencyFID | TzPostingFilter.ChargeNumber | TzPostingFilter.VATFID | TzPostingFilter.VATPercent | TzPostingFilter.VATQuote);
					tzDBManager.Criteria.Add(TzPostingFilter.InvoiceFID, TzSQLOperator.Equal, (Guid)drInvoice["invoiceID"], true);
					tzDBManager.Criteria.Add(TzPostingFilter.VATFID, TzSQLOperator.NotEqual, -1, true);
					if (personRole == TzPersonRole.Supplier)
					{
						tzDBManager.Order.Add(TzPostingFilter.ChargeFID, SortOrder.Descending);
					}
					else
					{
						tzDBManager.Order.Add(TzPostingFilter.ChargeFID, SortOrder.Ascending);
					}
					tzDBManager.TopValue = 1;
					if ((tzCommandError = tzDBManager.dbSelect(out writeOffVatSource)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
				}
				else if ((int)drInvoice["vatFID"] != -1)
				{
					tzDBManager.Table = TzTable.VAT;
					tzDBManager.SelFlt = (tzDBManager.SelFlt | TzVATFilter.Percentage | TzVATFilter.VATFID);
					tzDBManager.FrnFlt = (tzDBManager.FrnFlt.Empty | TzVATFrnFilter.AccountFID | TzVATFrnFilter.AcquisitionAccountFID | TzVATFrnFilter.Quote | TzVATFrnFilter.VATFID);
					tzDBManager.Criteria.Add(TzVATFilter.VATFID, TzSQLOperator.Equal, (int)drInvoice["vatFID"], true);
					tzDBManager.Criteria.Add(TzVATFrnFilter.VATPeriodFID, TzSQLOperator.Equal, TZ_CI.VatPeriodID, true);
					if ((tzCommandError = tzDBManager.dbSelect(out writeOffVatSource)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
					writeOffVatSource.Columns["accountFID"].ColumnName = "vatAccountFID";
					writeOffVatSource.Columns["acquisitionAccountFID"].ColumnName = "vatAcquisitionAccountFID";
					writeOffVatSource.Columns["quote"].ColumnName = "vatQuote";
					writeOffVatSource.Columns["vatID"].ColumnName = "vatFID";
					writeOffVatSource.Columns["rate"].ColumnName = "vatPercent";
				}
				if (writeOffVatSource != null && writeOffVatSource.Rows.Count > 0 && boolIsVATRequired)
				{
					writeOffPosting["vatFID"] = writeOffVatSource.Rows[0]["vatFID"];
					writeOffPosting["isInclusive"] = writeOffVatSource.Rows[0]["isInclusive"];
					writeOffPosting["vatPercent"] = writeOffVatSource.Rows[0]["vatPercent"];
					writeOffPosting["vatQuote"] = writeOffVatSource.Rows[0]["vatQuote"];
					writeOffPosting["vatAccountFID"] = writeOffVatSource.Rows[0]["vatAccountFID"];
					writeOffPosting["vatAcquisitionAccountFID"] = writeOffVatSource.Rows[0]["vatAcquisitionAccountFID"];
					if (!boolIsVATSimplified)
					{
						// The write-off VAT is taken as included in writeOff, in the same way as for
						// the discount.
						writeOffVat = TzFormat.CalcVATAmount(writeOff, (decimal)writeOffPosting["vatPercent"], (decimal)writeOffPosting["vatQuote"], true, TZ_CI.isVATSwissRounded, out writeOff, out writeOffVat);
						writeOffPosting["amount"] = decimal.Round(System.Math.Abs(writeOff), 2, MidpointRounding.AwayFromZero);
						writeOffPosting["vatAmount"] = decimal.Round(System.Math.Abs(writeOffVat), 2, MidpointRounding.AwayFromZero);
					}
				}
				writeOffPosting["postingTypeFID"] = (int)TzPostingType.WriteOff;
				if ((int)dtWriteOffAccount.Rows[0]["currencyFID"] == (int)drInvoice["currencyFID"] && (int)drInvoice["currencyFID"] != intKeyCurrencyFID && (decimal)writeOffPosting["vatAmount"] == decimal.Zero)
				{
					writeOffPosting["fcAmount"] = System.Math.Abs(writeOffFC);
					writeOffPosting["vatFcAmount"] = 0;
				}
				else
				{
					writeOffPosting["fcAmount"] = decimal.Round((decimal)writeOffPosting["amount"] / (decimal)writeOffPosting["exchangeRate"], 2, MidpointRounding.AwayFromZero);
					writeOffPosting["vatFcAmount"] = decimal.Round((decimal)writeOffPosting["vatAmount"] / (decimal)writeOffPosting["exchangeRate"], 2, MidpointRounding.AwayFromZero);
				}
				dtPosting.Rows.Add(writeOffPosting);
			}
			// Whatever part of the settled key amount is not covered by the payment, the net
			// discount and write-off and their VAT becomes the exchange difference. For example,
			// settled 1250.00 against paid 1240.00 with nothing else leaves 10.00.
			exchangeDifference = settledAmount - (decPayedAmount + discount + discountVat + writeOff + writeOffVat);
			if (decimal.Round(exchangeDifference, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				// For suppliers the sign is flipped, so the account choice and the isDebit rule
				// below serve both roles with one test.
				if (personRole == TzPersonRole.Supplier)
				{
					exchangeDifference *= decimal.MinusOne;
				}
				tzDBManager.Reset();
				tzDBManager.Table = TzTable.Currency;
				tzDBManager.SelFlt = (tzDBManager.SelFlt.Empty | TzCurrencyFilter.ForeignExchangeResultAccountFID | TzCurrencyFilter.CurrencyRate | TzCurrencyFilter.ForeignExchangePositioningPlus | TzCurrencyFilter.ForeignExchangePositioningMinus);
				tzDBManager.Criteria.Add(TzCurrencyFilter.CurrencyID, TzSQLOperator.Equal, (int)drInvoice["currencyFID"], true);
				TzDataTable dtCurrency = null;
				if ((tzCommandError = tzDBManager.dbSelect(out dtCurrency)) != TzCommandError.Successful)
				{
					return tzCommandError;
				}
				if (dtCurrency.Rows.Count == 0)
				{
					return TzCommandError.UnknownCurrency;
				}
				// Both foreign-exchange positioning accounts of the invoice currency must be set.
				// If either is -1, no difference posting is made and CurrencyConversionNotActive
				// is returned.
				if (dtCurrency.Rows[0][TzCurrencyFilter.ForeignExchangePositioningPlus].IntValue == -1 || dtCurrency.Rows[0][TzCurrencyFilter.ForeignExchangePositioningMinus].IntValue == -1)
				{
					return TzCommandError.CurrencyConversionNotActive;
				}
				int plusAccountFID = dtCurrency.Rows[0][TzCurrencyFilter.ForeignExchangePositioningPlus].IntValue;
				int minusAccountFID = dtCurrency.Rows[0][TzCurrencyFilter.ForeignExchangePositioningMinus].IntValue;
				exchangePosting["invoiceFID"] = drInvoice["invoiceID"];
				exchangePosting["exchangeRate"] = dtCurrency.Rows[0][TzCurrencyFilter.CurrencyRate].DecimalValue;
				// A negative difference goes to the plus account and a positive one to the minus
				// account. With the 10.00 example for a customer, the difference is positive, so
				// it becomes a 10.00 debit on the minus account.
				exchangePosting["accountFID"] = ((exchangeDifference < decimal.Zero) ? plusAccountFID : minusAccountFID);
				exchangePosting["text"] = defaultTextManager.GetString(TzPaymentPostingTextTypes.Exchange, drInvoice);
				exchangePosting["amount"] = System.Math.Abs(exchangeDifference);
				exchangePosting["isDebit"] = exchangeDifference > decimal.Zero;
				exchangePosting["postingTypeFID"] = (int)TzPostingType.Difference;
				// The foreign amount comes from the currency's own rate, read from the currency
				// table, and not from the invoice's exchange rate.
				exchangePosting["fcAmount"] = decimal.Round((decimal)exchangePosting["amount"] / (decimal)exchangePosting["exchangeRate"], 2, MidpointRounding.AwayFromZero);
				dtPosting.Rows.Add(exchangePosting);
			}
			return TzCommandError.Successful;
		}

		/// <summary>
		/// A positive amount for a customer and a negative amount for a supplier give a credit
		/// (false). Zero, the opposite signs, and any other role give a debit (true).
		/// </summary>
		private static bool IsDebit(decimal decAmount, TzPersonRole personRole)
		{
			switch (personRole)
			{
			case TzPersonRole.Customer:
				if (decAmount > decimal.Zero)
				{
					return false;
				}
				break;
			case TzPersonRole.Supplier:
				if (decAmount < decimal.Zero)
				{
					return false;
				}
				break;
			}
			return true;
		}
	}
}
