using System;
using IxtaVik;

namespace JalraRex
{
	internal partial class OnPayment : SQLTransaction
	{
		private static TzCommandError CreatePostingsByInvoice(TzNetClient TZ_CI, ref System.Data.DataTable dtPosting, out decimal decPayedAmount, out decimal decPayedAmountFC, int intKeyCurrencyFID, System.Data.DataRow drInvoice, System.Data.DataTable dtDiscAccount, System.Data.DataTable dtWriteOffAccount, System.Data.DataTable dtContraAccount, TzPersonRole personRole, PaymentDefaultTextManager defaultTextManager, bool boolIsVATRequired, bool boolIsVATSimplified)
		{
			TzCommandError tzCommandError = TzCommandError.Successful;
			decimal num = (decimal)drInvoice["exchangeRate"];
			// The payment rate is kept to 6 decimals. The comparison with 1 below therefore
			// depends on this rounding.
			decimal num2 = decimal.Round((decimal)drInvoice["paymentRate"], 6);
			decimal num3 = decimal.Round((decimal)drInvoice["discount"], 2, MidpointRounding.AwayFromZero);
			decimal num4 = decimal.Round((decimal)drInvoice["writeOff"], 2, MidpointRounding.AwayFromZero);
			decimal num5 = decimal.Round((decimal)drInvoice["toPay"], 2, MidpointRounding.AwayFromZero);
			decimal num6 = decimal.Round((decimal)drInvoice["toPayKC"], 2, MidpointRounding.AwayFromZero);
			decimal num7 = num3;
			decimal num8 = num4;
			decimal num9 = num6 + num4 + num3;
			decimal num10 = num5 + num4 + num3;
			decimal obj = (decimal)drInvoice["payMethodCurrencyUnit"];

			decimal objn = (decimal)drInvoice["totalAmount"];
			decimal objfc = (decimal)drInvoice["totalAmountFC"];
			decimal objqc = (decimal)drInvoice["customNotConfirmedBalanceFC"];
			decimal objnc = (decimal)drInvoice["customNotConfirmedBalance"];
			// When the whole foreign-currency total is still open but the local open balance
			// differs from the local total, the rate is recomputed from the open balances. This
			// makes the invoice posting match what is still open in local currency.
			if (objfc == objqc && objn != objnc)
            {
				decimal x = new decimal();
				num = TzFormat.CalcRate(objnc, objqc, (decimal)1, ref x);
			}
			// For a foreign-currency invoice, discount, write-off and the invoice total are
			// converted to local currency at the invoice rate. Otherwise the invoice is in local
			// currency, and discount and write-off are converted to foreign currency at the
			// payment rate.
			if ((int)drInvoice["currencyFID"] != intKeyCurrencyFID)
			{
				num7 = decimal.Round(TzFormat.CalcAmount(num7, num, obj, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
				num8 = decimal.Round(TzFormat.CalcAmount(num8, num, obj, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
				num9 = decimal.Round(TzFormat.CalcAmount(num5 + num4 + num3, num, obj, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
			}
			else
			{
				num3 = decimal.Round(TzFormat.CalcFCAmount(num3, num2, obj), 2, MidpointRounding.AwayFromZero);
				num4 = decimal.Round(TzFormat.CalcFCAmount(num4, num2, obj), 2, MidpointRounding.AwayFromZero);
			}
			decimal num11 = default(decimal);
			decimal num12 = default(decimal);
			decimal num13 = default(decimal);
			decPayedAmountFC = num5;
			// If a payment rate applies, a local amount given separately is used as it is.
			// Otherwise the local amount is converted from the foreign amount at that rate.
			if (num2 != decimal.One)
			{
				if (num6 != num5)
				{
					decPayedAmount = num6;
				}
				else
				{
					decPayedAmount = decimal.Round(TzFormat.CalcAmount(num5, num2, obj, TZ_CI.isKCSwissRounded), 2, MidpointRounding.AwayFromZero);
				}
			}
			else if (dtContraAccount.Rows.Count == 0)
			{
				decPayedAmount = num6;
			}
			else if ((int)dtContraAccount.Rows[0]["currencyFID"] == (int)drInvoice["currencyFID"] && (int)drInvoice["currencyFID"] != intKeyCurrencyFID)
			{
				decPayedAmount = num6;
			}
			else
			{
				decPayedAmount = decPayedAmountFC;
			}
			// This runs when the foreign amount settled (payment + write-off + discount) closes
			// the open foreign balance to the cent but the local figure does not. The local amount
			// is then forced to the open local balance and the rate is derived from it, so the
			// invoice account ends at zero. Any leftover then shows up as the exchange difference
			// below.
			if (decimal.Round(objqc - num10, 2, MidpointRounding.AwayFromZero) == decimal.Zero && decimal.Round(objnc - num9, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				num9 = objnc;
				if (num2 == decimal.One)
				{
					decPayedAmount = objnc;
				}
				decimal x1 = new decimal();
				// The derived rate relates num9 to num10, for example 1250.00 local against
				// 1000.00 foreign.
				num = TzFormat.CalcRate(num9, num10, (decimal)1, ref x1);
			}
			System.Data.DataRow dataRow = dtPosting.NewRow();
			System.Data.DataRow dataRow2 = dtPosting.NewRow();
			System.Data.DataRow dataRow3 = dtPosting.NewRow();
			System.Data.DataRow dataRow4 = dtPosting.NewRow();
			// Postings whose amount rounds to zero are not added. The rows stay unattached but
			// still act as holders.
			if (System.Math.Round(num9, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				dataRow["amount"] = System.Math.Abs(num9);
				dataRow["invoiceFID"] = drInvoice["invoiceID"];
				dataRow["accountFID"] = drInvoice["accountFID"];
				dataRow["text"] = drInvoice["text"];
				dataRow["exchangeRate"] = num;
				// The invoice account is booked on the side IsDebit gives for its sign. Discount
				// and write-off use the opposite side because they are contra postings.
				dataRow["isDebit"] = IsDebit(num9, personRole);
				dataRow["fcAmount"] = System.Math.Abs(decimal.Round(num10, 2, MidpointRounding.AwayFromZero));
				dataRow["postingTypeFID"] = 3;

				dtPosting.Rows.Add(dataRow);
			}
			TzDBManager tzDBManager = new TzDBManager(TZ_CI, TzTable.Posting);
			if (System.Math.Round(num7, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				// A discount account set on the invoice replaces the default one passed in, and it
				// is loaded from the Account table. When the invoice has -1, the default table is
				// used.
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
				dataRow2["amount"] = System.Math.Abs(num7);
				dataRow2["invoiceFID"] = drInvoice["invoiceID"];
				dataRow2["accountFID"] = intLedgerAccountFID;
				if ((int)drInvoice["currencyFID"] != intKeyCurrencyFID && (int)drInvoice["currencyFID"] == (int)dtDiscAccount.Rows[0]["currencyFID"])
				{
					dataRow2["exchangeRate"] = num;
				}
				else
				{
					dataRow2["exchangeRate"] = dtDiscAccount.Rows[0]["currencyRate"];
				}
				dataRow2["text"] = defaultTextManager.GetString(TzPaymentPostingTextTypes.Discount, drInvoice);
				dataRow2["isDebit"] = !IsDebit(num7, personRole);
				tzDBManager.Reset();
				System.Data.DataTable dataTable = null;
				if ((int)drInvoice["fiscalYearFID"] != -1)
				{
					tzDBManager.Table = TzTable.Posting;
					tzDBManager.SelFlt = (tzDBManager.SelFlt | TzPostingFilter.ChargeFID | TzPostingFilter.ChargeCurrencyFID | TzPostingFilter.ChargeNumber | TzPostingFilter.VATFID | TzPostingFilter.VATPercent | TzPostingFilter.VATQuote);
					tzDBManager.Criteria.Add(TzPostingFilter.InvoiceFID, TzSQLOperator.Equal, (Guid)drInvoice["invoiceID"], true);
					tzDBManager.Criteria.Add(TzPostingFilter.VATFID, TzSQLOperator.NotEqual, -1, true);
					// Only the first matching charge posting that carries VAT is read (TopValue
					// 1). Suppliers take the highest ChargeFID and customers the lowest. Its VAT
					// code and rates are then applied to the discount.
					if (personRole == TzPersonRole.Supplier)
					{
						tzDBManager.Order.Add(TzPostingFilter.ChargeFID, SortOrder.Descending);
					}
					else
					{
						tzDBManager.Order.Add(TzPostingFilter.ChargeFID, SortOrder.Ascending);
					}
					tzDBManager.TopValue = 1;
					if ((tzCommandError = tzDBManager.dbSelect(out dataTable)) != TzCommandError.Successful)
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
					if ((tzCommandError = tzDBManager.dbSelect(out dataTable)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
					// The columns are renamed to the names used by the posting query, so the copy
					// below reads the same names from either source.
					dataTable.Columns["accountFID"].ColumnName = "vatAccountFID";
					dataTable.Columns["acquisitionAccountFID"].ColumnName = "vatAcquisitionAccountFID";
					dataTable.Columns["quote"].ColumnName = "vatQuote";
					dataTable.Columns["vatID"].ColumnName = "vatFID";
					dataTable.Columns["rate"].ColumnName = "vatPercent";
				}
				// VAT is attached only when the caller requires it. In simplified mode the code
				// and rates are stored, but the amount is not split.
				if (dataTable != null && dataTable.Rows.Count > 0 && boolIsVATRequired)
				{
					dataRow2["vatFID"] = dataTable.Rows[0]["vatFID"];
					dataRow2["isInclusive"] = dataTable.Rows[0]["isInclusive"];
					dataRow2["vatPercent"] = dataTable.Rows[0]["vatPercent"];
					dataRow2["vatQuote"] = dataTable.Rows[0]["vatQuote"];
					dataRow2["vatAccountFID"] = dataTable.Rows[0]["vatAccountFID"];
					dataRow2["vatAcquisitionAccountFID"] = dataTable.Rows[0]["vatAcquisitionAccountFID"];
					if (!boolIsVATSimplified)
					{
						// The VAT is taken as included in num7. The call receives num7 and num11
						// by reference and num11 also gets the return value. The residue sum then
						// adds the net and the VAT back together.
						num11 = TzFormat.CalcVATAmount(num7, (decimal)dataRow2["vatPercent"], (decimal)dataRow2["vatQuote"], true, TZ_CI.isVATSwissRounded, out num7, out num11);
						dataRow2["amount"] = decimal.Round(System.Math.Abs(num7), 2, MidpointRounding.AwayFromZero);
						dataRow2["vatAmount"] = decimal.Round(System.Math.Abs(num11), 2, MidpointRounding.AwayFromZero);
					}
				}
				dataRow2["postingTypeFID"] = 5;
				// If the account shares the invoice's foreign currency and has no VAT, the
				// original foreign discount is used. Otherwise the foreign amount is derived, for
				// example 50.00 / 1.25 = 40.00.
				if ((int)dtDiscAccount.Rows[0]["currencyFID"] == (int)drInvoice["currencyFID"] && (int)drInvoice["currencyFID"] != intKeyCurrencyFID && (decimal)dataRow2["vatAmount"] == decimal.Zero)
				{
					dataRow2["fcAmount"] = System.Math.Abs(num3);
					dataRow2["vatFcAmount"] = 0;
				}
				else
				{
					dataRow2["fcAmount"] = decimal.Round((decimal)dataRow2["amount"] / (decimal)dataRow2["exchangeRate"], 2, MidpointRounding.AwayFromZero);
					dataRow2["vatFcAmount"] = decimal.Round((decimal)dataRow2["vatAmount"] / (decimal)dataRow2["exchangeRate"], 2, MidpointRounding.AwayFromZero);
				}
				dtPosting.Rows.Add(dataRow2);
			}
			if (System.Math.Round(num8, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				// Same account override rule as for the discount, applied to the write-off
				// account.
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
				if (dtWriteOffAccount.Rows.Count == 0)
				{
					return TzCommandError.NoWriteOffAccount;
				}
				int intLedgerAccountFID2 = (int)dtWriteOffAccount.Rows[0]["accountID"];
				dataRow3["invoiceFID"] = drInvoice["invoiceID"];
				dataRow3["exchangeRate"] = dtWriteOffAccount.Rows[0]["currencyRate"];
				if ((int)drInvoice["currencyFID"] != intKeyCurrencyFID && (int)drInvoice["currencyFID"] == (int)dtWriteOffAccount.Rows[0]["currencyFID"])
				{
					dataRow3["exchangeRate"] = num;
				}
				else
				{
					dataRow3["exchangeRate"] = dtWriteOffAccount.Rows[0]["currencyRate"];
				}
				dataRow3["accountFID"] = intLedgerAccountFID2;
				dataRow3["text"] = defaultTextManager.GetString(TzPaymentPostingTextTypes.Writeoff, drInvoice);
				dataRow3["amount"] = System.Math.Abs(num8);
				dataRow3["isDebit"] = !IsDebit(num8, personRole);
				System.Data.DataTable dataTable2 = null;
				// The VAT lookup works the same way as for the discount, with the same ordering by
				// role.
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
					if ((tzCommandError = tzDBManager.dbSelect(out dataTable2)) != TzCommandError.Successful)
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
					if ((tzCommandError = tzDBManager.dbSelect(out dataTable2)) != TzCommandError.Successful)
					{
						return tzCommandError;
					}
					dataTable2.Columns["accountFID"].ColumnName = "vatAccountFID";
					dataTable2.Columns["acquisitionAccountFID"].ColumnName = "vatAcquisitionAccountFID";
					dataTable2.Columns["quote"].ColumnName = "vatQuote";
					dataTable2.Columns["vatID"].ColumnName = "vatFID";
					dataTable2.Columns["rate"].ColumnName = "vatPercent";
				}
				if (dataTable2 != null && dataTable2.Rows.Count > 0 && boolIsVATRequired)
				{
					dataRow3["vatFID"] = dataTable2.Rows[0]["vatFID"];
					dataRow3["isInclusive"] = dataTable2.Rows[0]["isInclusive"];
					dataRow3["vatPercent"] = dataTable2.Rows[0]["vatPercent"];
					dataRow3["vatQuote"] = dataTable2.Rows[0]["vatQuote"];
					dataRow3["vatAccountFID"] = dataTable2.Rows[0]["vatAccountFID"];
					dataRow3["vatAcquisitionAccountFID"] = dataTable2.Rows[0]["vatAcquisitionAccountFID"];
					if (!boolIsVATSimplified)
					{
						// The write-off VAT is taken as included in num8, in the same way as for
						// the discount.
						num12 = TzFormat.CalcVATAmount(num8, (decimal)dataRow3["vatPercent"], (decimal)dataRow3["vatQuote"], true, TZ_CI.isVATSwissRounded, out num8, out num12);
						dataRow3["amount"] = decimal.Round(System.Math.Abs(num8), 2, MidpointRounding.AwayFromZero);
						dataRow3["vatAmount"] = decimal.Round(System.Math.Abs(num12), 2, MidpointRounding.AwayFromZero);
					}
				}
				dataRow3["postingTypeFID"] = 4;
				// The original foreign write-off is used only for a same-currency account without
				// VAT. Otherwise the foreign amount is derived from the local amount divided by
				// the rate.
				if ((int)dtWriteOffAccount.Rows[0]["currencyFID"] == (int)drInvoice["currencyFID"] && (int)drInvoice["currencyFID"] != intKeyCurrencyFID && (decimal)dataRow3["vatAmount"] == decimal.Zero)
				{
					dataRow3["fcAmount"] = System.Math.Abs(num4);
					dataRow3["vatFcAmount"] = 0;
				}
				else
				{
					dataRow3["fcAmount"] = decimal.Round((decimal)dataRow3["amount"] / (decimal)dataRow3["exchangeRate"], 2, MidpointRounding.AwayFromZero);
					dataRow3["vatFcAmount"] = decimal.Round((decimal)dataRow3["vatAmount"] / (decimal)dataRow3["exchangeRate"], 2, MidpointRounding.AwayFromZero);
				}
				dtPosting.Rows.Add(dataRow3);
			}
			// This is the residue between what the invoice posting clears in local currency and
			// what the other postings cover: paid amount, discount net plus VAT, and write-off net
			// plus VAT. For example, 1000.00 - (975.00 + 20.00 + 0 + 0 + 0) = 5.00, which goes to
			// an exchange-rate difference posting. If the residue rounds to zero, no such posting
			// is made.
			num13 = num9 - (decPayedAmount + num7 + num11 + num8 + num12);
			if (decimal.Round(num13, 2, MidpointRounding.AwayFromZero) != decimal.Zero)
			{
				if (personRole == TzPersonRole.Supplier)
				{
					// The sign is flipped for suppliers, so that the same sign means the same
					// result (gain or loss) for both roles.
					num13 *= decimal.MinusOne;
				}
				tzDBManager.Reset();
				tzDBManager.Table = TzTable.Currency;
				tzDBManager.SelFlt = (tzDBManager.SelFlt.Empty | TzCurrencyFilter.ForeignExchangeResultAccountFID | TzCurrencyFilter.CurrencyRate | TzCurrencyFilter.ForeignExchangePositioningPlus | TzCurrencyFilter.ForeignExchangePositioningMinus);
				tzDBManager.Criteria.Add(TzCurrencyFilter.CurrencyID, TzSQLOperator.Equal, (int)drInvoice["currencyFID"], true);
				TzDataTable tzDataTable = null;
				if ((tzCommandError = tzDBManager.dbSelect(out tzDataTable)) != TzCommandError.Successful)
				{
					return tzCommandError;
				}
				if (tzDataTable.Rows.Count == 0)
				{
					return TzCommandError.UnknownCurrency;
				}
				// The value -1 marks an exchange-difference account that has not been configured.
				// Both accounts must be set, because the sign decides which one is used.
				if (tzDataTable.Rows[0][TzCurrencyFilter.ForeignExchangePositioningPlus].IntValue == -1 || tzDataTable.Rows[0][TzCurrencyFilter.ForeignExchangePositioningMinus].IntValue == -1)
				{
					return TzCommandError.CurrencyConversionNotActive;
				}
				int intValue = tzDataTable.Rows[0][TzCurrencyFilter.ForeignExchangePositioningPlus].IntValue;
				int intValue2 = tzDataTable.Rows[0][TzCurrencyFilter.ForeignExchangePositioningMinus].IntValue;
				dataRow4["invoiceFID"] = drInvoice["invoiceID"];
				dataRow4["exchangeRate"] = tzDataTable.Rows[0][TzCurrencyFilter.CurrencyRate].DecimalValue;
				// A negative residue goes to the plus-positioning account and a positive residue
				// to the minus-positioning account. The amount is posted unsigned, and isDebit
				// carries the direction.
				dataRow4["accountFID"] = ((num13 < decimal.Zero) ? intValue : intValue2);
				dataRow4["text"] = defaultTextManager.GetString(TzPaymentPostingTextTypes.Exchange, drInvoice);
				dataRow4["amount"] = System.Math.Abs(num13);
				dataRow4["isDebit"] = num13 > decimal.Zero;
				dataRow4["postingTypeFID"] = 7;
				// The foreign amount of the exchange posting is derived from the current currency
				// rate.
				dataRow4["fcAmount"] = decimal.Round((decimal)dataRow4["amount"] / (decimal)dataRow4["exchangeRate"], 2, MidpointRounding.AwayFromZero);
				dtPosting.Rows.Add(dataRow4);
			}
			return TzCommandError.Successful;
		}

		/// <summary>
		/// For customers, a positive amount gives credit. For suppliers, a negative amount gives
		/// credit. Every other case gives debit, including zero and any other role.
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
