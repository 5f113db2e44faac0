/*
 * Turns the invoices selected for one payment into a set of posting rows, and provides helpers for
 * related steps. The helpers build the empty posting and payment-detail tables, split an invoice
 * list into groups that share bank account, currency and payment date, and put a bank account's
 * ledger account into a payment row. ParseInvoiceToPosting places the payment posting first and
 * lets CreatePostingsByInvoice append each invoice's postings. It then adds an optional fee
 * posting, rounds and sums every other row, and uses that balance to decide whether a payment
 * posting is kept and on which side. Any database result other than lItsOk ends the method and is
 * returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex;

partial class OnPayment : SQLTransaction
{
    /// <summary>
    /// Fills dtPosting for one payment and returns the figures the caller needs. decTotalAmount and
    /// decTotalAmountFC are the signed domestic and foreign sums of the invoice postings, adjusted
    /// by any fee. decRate is the payment row's exchange rate, or a domestic/foreign ratio when the
    /// payment row is removed. intPaymentCurrencyFID is the contra account's currency, or -1 when
    /// no account row exists. strPaymentText is the generated payment text. The text columns of all
    /// rows are trimmed or cut on the way out.
    /// </summary>
    private static TzCommandError ParseInvoiceToPosting(TzNetClient TZ_CI, ref DataTable dtPosting, ref DataTable dtInvoice, DataTable dtDefault, DataTable dtDiscAccount, DataTable dtWriteOffAccount, DataTable dtFeeAccount, TzPersonRole personRole, TzJokerType jokerType, Type jokerEnumType, bool vatAutoDefault, out String strPaymentText,
        DateTime paymentDate, decimal decFee, decimal? decFeeKC, decimal feeRate, int intContrAccountFID, out decimal decTotalAmount, out decimal decTotalAmountFC, out decimal decRate, out int intPaymentCurrencyFID, out bool isMoneyAccount)
    {
        TzCommandError lngError = TzCommandError.lItsOk;
        strPaymentText = string.Empty;
        decTotalAmount = 0;
        decTotalAmountFC = 0;
        decRate = 0;
        intPaymentCurrencyFID = 0;
        isMoneyAccount = false;
        decimal decKcAmount = 0, decFcAmount = 0;

        // The payment posting is added first, so it sits at index 0. The rounding loop starts at 1
        // to leave it out, and later the row is either removed or filled with the balancing
        // amount.
        DataRow drPayment = dtPosting.NewRow();
        drPayment["accountFID"] = intContrAccountFID;
        dtPosting.Rows.Add(drPayment);

        TzDBManager DBMan = new TzDBManager(TZ_CI, false);
        DBMan.Table = TzTable.Account;
        // Loads the contra account's money-account flag plus its currency and currency unit. With
        // no matching row, dtAccount stays empty, and later steps fall back to rate 1 and currency
        // -1.
        DBMan.SelFlt = DBMan.SelFlt.Empty | TzAccountFilter.AccountID | TzAccountFilter.SubGis | TzAccountFilter.IsMoneyAcc;
        DBMan.FrnFlt = DBMan.FrnFlt.Empty | TzAccountFrnFilter.CurrencyFID | TzAccountFrnFilter.CurrencyUnit;
        DBMan.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.TzSQLEqual, intContrAccountFID, true);
        DataTable dtAccount = null;
        lngError = DBMan.dbSelect(out dtAccount);
        if (lngError != TzCommandError.lItsOk)
        {
            return lngError;
        }

        if (dtAccount.Rows.Count > 0)
        {
            // WR0216: Purchase and Sales Invoices with other currencies than in the payment
            //  Load the correct currency rate for a contra account
            DBMan.Table = TzTable.CurrencyRate;
            DBMan.SelFlt = DBMan.SelFlt.Empty | TzCurrencyRateFilter.CurrencyRate;
            DBMan.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.TzSQLEqual, (int) dtAccount.Rows[0]["currencyFID"], true);
            DBMan.Criteria.Add(TzCurrencyRateFilter.ValidFrom, TzSQLOperator.TzSQLSmallerEqual, paymentDate, true);
            // Sorting by ValidFrom descending and taking the first row picks the newest rate not
            // after the payment date. If no such rate exists, the account's own currencyRate is
            // kept.
            DBMan.Order.Add(TzCurrencyRateFilter.ValidFrom, SortOrder.Descending);
            TzDataTable tzResultSet = null;
            lngError = DBMan.dbSelect(out tzResultSet);
            if (lngError != TzCommandError.lItsOk)
            {
                return lngError;
            }

            if (tzResultSet.Rows.Count > 0)
            {
                dtAccount.Rows[0]["currencyRate"] = tzResultSet.Rows[0][TzCurrencyRateFilter.CurrencyRate].DecimalValue;
            }

        }
        // False when the contra account was not found, so the bool cast is only reached when a row
        // exists.
        isMoneyAccount = dtAccount.Rows.Count != 0 && (bool)dtAccount.Rows[0]["isMoneyAcc"];

        // Load required value from settings table
        DBMan.Table = TzTable.ClientSettings;
        DBMan.SelFlt = DBMan.SelFlt.Empty | TzClientFilter.RequireVat | TzClientFilter.Simplefied;
        DBMan.Criteria.Add(TzClientFilter.ClientID, TzSQLOperator.TzSQLEqual, TZ_CI.ClientID, true);
        DataTable dtClientSetting = null;
        lngError = DBMan.dbSelect(out dtClientSetting);
        if (lngError != TzCommandError.lItsOk)
        {
            return lngError;
        }

        DataTable dtDefText = null;
        lngError = OnDefaultText.GetTextByType(TZ_CI, jokerType, ref dtDefText, -1);
        if (lngError != TzCommandError.lItsOk)
        {
            return lngError;
        }

        // One text manager supplies the invoice posting texts, the fee text and the payment text,
        // all from the default texts loaded for jokerType.
        PaymentDefaultTextManager defultTextManager = new PaymentDefaultTextManager(jokerEnumType, dtDefText);


        // WR0216: Purchase and Sales Invoices with other currencies than in the payment
        // Recognize all used currencies
        List<int> lstCurrencies = new List<int>();
        // The default currency is the first list entry. The list later limits a payment to two
        // currencies and triggers rate averaging when it holds more than one.
        if (!lstCurrencies.Contains((int) dtDefault.Rows[0]["defCurrencyFID"]))
        {
            lstCurrencies.Add((int) dtDefault.Rows[0]["defCurrencyFID"]);
        }
        List<decimal> lstPaymentRates = new List<decimal>();

        foreach (DataRow dr in dtInvoice.Rows)
        {
            // For block-text payments, an invoice without its own text gets a generated posting
            // text before its postings are built, so the postings can carry it.
            if (jokerType == TzJokerType.PaymentBlockText && DataRowHelper.GetSafeValue(dr, "text", string.Empty) == string.Empty)
            {
                dr["text"] = defultTextManager.GetString(TzPaymentPostingTextTypes.PostingText, dr);
            }

            // WR0216: Purchase and Sales Invoices with other currencies than in the payment
            decimal decAmount = 0, decInvoiceFcAmount = 0;
            // Appends this invoice's postings to dtPosting and returns its signed domestic and
            // foreign amounts. The VAT flag passed on is set only when the client requires VAT and
            // vatAutoDefault is true.
            lngError = CreatePostingsByInvoice(TZ_CI, ref dtPosting, out decAmount,
                out decInvoiceFcAmount, (int) dtDefault.Rows[0]["defCurrencyFID"], dr, dtDiscAccount,
                dtWriteOffAccount, dtAccount, personRole, defultTextManager, (bool) dtClientSetting.Rows[0]["vatRequired"] && vatAutoDefault, (bool)dtClientSetting.Rows[0]["vatSimplefied"]);

            if (lngError != TzCommandError.lItsOk)
            {
                return lngError;
            }

            // Each invoice's paymentRate is kept so an average rate can be tried for the payment
            // row.
            lstPaymentRates.Add((decimal) dr["paymentRate"]);
            if (!lstCurrencies.Contains((int)dr["currencyFID"]))
            {
                lstCurrencies.Add((int)dr["currencyFID"]);
            }

            // Signed sums become the returned totals, while absolute sums feed decRate. Example:
            // amounts 100 and -50 with foreign 80 and -40 give totals 50 and 40, and decRate 150 /
            // 120 = 1.25.
            decTotalAmount += decAmount;
            decTotalAmountFC += decInvoiceFcAmount;

            decKcAmount += Math.Abs(decAmount);
            decFcAmount += Math.Abs(decInvoiceFcAmount);
        }

        if (decFcAmount == 0)
        {
            // With no foreign amount at all the rate is 1, which also avoids dividing by zero.
            decRate = 1;
        }
        else
        {
            decRate = Math.Abs(decKcAmount / decFcAmount);
        }

        if (decFee != 0)
        {
            if (dtFeeAccount.Rows.Count == 0)
            {
                return TzCommandError.lCannotFindFeeAccount;
            }

            DataRow drFees = dtPosting.NewRow();
            // A feeRate of 1 means the fee is already domestic, so both amounts are equal.
            if (feeRate == 1)
            {
                drFees["amount"] = decFee;
                drFees["fcAmount"] = decFee;
            }
            else if (feeRate == -1)
            {
                // A feeRate of -1 takes the rate from the fee account when no contra account is
                // given (-1), otherwise from the contra account. The resolved rate is what the fee
                // posting stores as exchangeRate.
                feeRate = intContrAccountFID == -1 ? (decimal)dtFeeAccount.Rows[0]["currencyRate"] : (decimal) dtAccount.Rows[0]["currencyRate"];
                drFees["fcAmount"] = decFee;
                // A domestic fee given by the caller wins over converting the foreign fee with
                // CalcAmount.
                if (decFeeKC.HasValue)
                {
                    decFee = decFeeKC.Value;
                }
                else
                {
                    decFee = TzFormat.CalcAmount(decFee, feeRate, intContrAccountFID == -1 ? (decimal)dtFeeAccount.Rows[0]["currencyUnit"] : (decimal) dtAccount.Rows[0]["currencyUnit"], TZ_CI.isKCSwissRounded);
                }
                drFees["amount"] = decFee;
            }
            else
            {
                // Any other feeRate is used as given to convert the foreign fee.
                drFees["fcAmount"] = decFee;
                if (decFeeKC.HasValue)
                {
                    decFee = decFeeKC.Value;
                }
                else
                {
                    decFee = TzFormat.CalcAmount(decFee, feeRate, intContrAccountFID == -1 ? (decimal)dtFeeAccount.Rows[0]["currencyUnit"] : (decimal) dtAccount.Rows[0]["currencyUnit"],
                        TZ_CI.isKCSwissRounded);
                }
                drFees["amount"] = decFee;
            }
            drFees["text"] = defultTextManager.GetString(TzPaymentPostingTextTypes.FeesText, dtInvoice);
            drFees["accountFID"] = (int)dtFeeAccount.Rows[0]["accountID"];
            // The fee is always a debit posting of type Fees.
            drFees["isDebit"] = true;
            drFees["exchangeRate"] = feeRate;
            drFees["postingTypeFID"] = (int)TzPostingType.Fees;
            dtPosting.Rows.Add(drFees);
            // A customer's fee lowers both totals, while any other role's fee raises them.
            // Example: customer totals 50, fee 2, gives 48.
            int sign = personRole == TzPersonRole.Customer ? -1 : 1; // WR0216: Purchase and Sales Invoices with other currencies than in the payment
            decTotalAmount += sign * decFee; // WR0216: Purchase and Sales Invoices with other currencies than in the payment
            decTotalAmountFC += sign * (decimal) drFees["fcAmount"];
        }

        strPaymentText = defultTextManager.GetString(TzPaymentPostingTextTypes.PaymentText, dtInvoice);

        decimal totalCheckAmount = 0;
        // Rounds all amounts of the non-payment rows to two decimals, away from zero, and sums
        // them as debit minus credit, counting VAT. The decimal casts rely on the schema defaults
        // keeping these columns filled.
        for (int i = 1; i < dtPosting.Rows.Count; i++)
        {
            dtPosting.Rows[i]["amount"] = decimal.Round((decimal) dtPosting.Rows[i]["amount"], 2, MidpointRounding.AwayFromZero);
            dtPosting.Rows[i]["vatAmount"] = decimal.Round((decimal) dtPosting.Rows[i]["vatAmount"], 2, MidpointRounding.AwayFromZero);
            dtPosting.Rows[i]["fcAmount"] = decimal.Round((decimal) dtPosting.Rows[i]["fcAmount"], 2, MidpointRounding.AwayFromZero);
            dtPosting.Rows[i]["vatFcAmount"] = decimal.Round((decimal) dtPosting.Rows[i]["vatFcAmount"], 2, MidpointRounding.AwayFromZero);
            // Example: a debit of 100 with VAT 8 and a credit of 50 give a balance of 58.
            if ((bool)dtPosting.Rows[i]["isDebit"])
            {
                totalCheckAmount += (decimal) dtPosting.Rows[i]["amount"] + (decimal) dtPosting.Rows[i]["vatAmount"];
            }
            else
            {
                totalCheckAmount -= (decimal)dtPosting.Rows[i]["amount"] + (decimal)dtPosting.Rows[i]["vatAmount"];
            }
        }

        if (Math.Abs(totalCheckAmount) < 0.01M)
        {
            // When the postings already balance within a cent, no payment posting is needed, so
            // the payment row is dropped.
            dtPosting.Rows.Remove(drPayment);
        }
        else
        {
            if (decTotalAmountFC != 0 && dtAccount.Rows.Count == 0)
            {
                // A foreign total needs a contra account to carry its currency.
                return TzCommandError.lInvalidCurrencySetting;
            }
            else if (Math.Abs(decimal.Round(totalCheckAmount, 2, MidpointRounding.AwayFromZero)) != Math.Abs(decimal.Round(decTotalAmount, 2, MidpointRounding.AwayFromZero)))
            {
                // Only magnitudes are compared, because the payment row's side is decided below.
                return TzCommandError.lDifferenceOccured;
            }

            drPayment["exchangeRate"] = dtAccount.Rows.Count == 0 ? 1 : dtAccount.Rows[0]["currencyRate"];
            // sign is 1 or -1; zero cannot reach here because balances under 0.01 were handled
            // above.
            decimal sign = Math.Abs(totalCheckAmount) / totalCheckAmount;
            decimal newAmount = sign * Math.Abs(decTotalAmount);
            decimal newFcAmount = sign * Math.Abs(decTotalAmountFC);
            // A net debit balance is offset by a credit payment, and the reverse. Both branches
            // store positive amounts. Example: balance -58 and total 58 give newAmount -58, stored
            // as a 58 debit.
            if (totalCheckAmount > 0)
            {
                drPayment["isDebit"] = false;
                drPayment["amount"] = newAmount;
                drPayment["fcAmount"] = newFcAmount;
            }
            else
            {
                drPayment["isDebit"] = true;
                totalCheckAmount = -totalCheckAmount;
                drPayment["amount"] = -newAmount;
                drPayment["fcAmount"] = -newFcAmount;
            }

            // I want to calculate the exchange rate for debitor/credit accounts.
            // I get the rates for the invoice and if the rates are all equal there I
            // use it else I calc it with the newAmount and newFcAmount
            // WR0216: Purchase and Sales Invoices with other currencies than in the payment
            //  => lstCurrencies.Count > 1
            if (dtAccount.Rows.Count > 0 && (int) dtDefault.Rows[0]["defCurrencyFID"] != (int) dtAccount.Rows[0]["currencyFID"] || lstCurrencies.Count > 1)
            {
                // Runs when the contra account's currency differs from the default currency, or
                // when more than one currency is involved. The && groups before the ||.
                decimal sumOfAllRates = 0;
                foreach (decimal decTheRate in lstPaymentRates)
                {
                    sumOfAllRates += decTheRate;
                }
                // The average is rounded to six decimals. Example: rates 1.1 and 1.2 give 1.15.
                sumOfAllRates = decimal.Round(sumOfAllRates / lstPaymentRates.Count, 6);
                decimal calcedFcAmount = TzFormat.CalcAmount(newFcAmount, sumOfAllRates, 1M, TZ_CI.isKCSwissRounded);
                // The average is kept only if it converts the foreign amount back to the domestic
                // amount at two decimals. Otherwise the domestic/foreign ratio computed earlier is
                // used.
                if (Math.Abs(decimal.Round(calcedFcAmount, 2, MidpointRounding.AwayFromZero)) == Math.Abs(decimal.Round(newAmount, 2, MidpointRounding.AwayFromZero)))
                {
                    drPayment["exchangeRate"] = sumOfAllRates;
                    decRate = sumOfAllRates;
                }
                else
                {
                    drPayment["exchangeRate"] = decRate;
                }
            }

            drPayment["text"] = strPaymentText;
            // From here decRate always equals the payment row's stored rate.
            decRate = (decimal)drPayment["exchangeRate"];

            // WR0216: Purchase and Sales Invoices with other currencies than in the payment
            //  When the currencies are the same but the FC-Amount = 0 the Paymentposting would disapper.
            if (decTotalAmountFC == 0)
            {
                int? paymentCurrency = null;
                // Checks whether every invoice has the same currency. A second currency sets -1
                // and stops the loop.
                foreach (DataRow drInvoicePosting in dtInvoice.Rows)
                {
                    if (paymentCurrency == null)
                    {
                        paymentCurrency = (int) drInvoicePosting["currencyFID"];
                    }
                    else if (paymentCurrency.Value != (int) drInvoicePosting["currencyFID"])
                    {
                        //Found an invoice with a different currency... skipping
                        paymentCurrency = -1;
                        break;
                    }
                }

                if (paymentCurrency.Value != -1)
                {
                    DataRow drKCPayment = dtPosting.NewRow();
                    // Copying the row and re-adding it moves the payment posting to the end of
                    // dtPosting.
                    drKCPayment.ItemArray = drPayment.ItemArray;
                    dtPosting.Rows.Remove(drPayment);
                    dtPosting.Rows.Add(drKCPayment);

                    //Get all accounts that supports Foreign Currency

                    DBMan.Reset();
                    DBMan.Table = TzTable.Currency;
                    DBMan.SelFlt = DBMan.SelFlt.Empty | TzCurrencyFilter.DifferencePayment_AccountFID | TzCurrencyFilter.DifferenceInvoice_AccountFID |
                                   TzCurrencyFilter.PaymentDebit_AccountFID | TzCurrencyFilter.PaymentCredit_AccountFID;
                    DBMan.Criteria.Add(TzCurrencyFilter.CurrencyFID, TzSQLOperator.TzSQLEqual, paymentCurrency.Value, true);
                    TzDataTable tzDataTable = null;
                    lngError = DBMan.dbSelect(out tzDataTable);
                    if (lngError != TzCommandError.lItsOk)
                    {
                        return lngError;
                    }

                    if (tzDataTable.Rows.Count == 0)
                    {
                        return TzCommandError.lCurrencyNotFound;
                    }

                    // A value of -1 means the currency has no payment account configured for that
                    // side.
                    if (tzDataTable.Rows[0][TzCurrencyFilter.PaymentCredit_AccountFID].IntValue == -1 ||
                        tzDataTable.Rows[0][TzCurrencyFilter.PaymentDebit_AccountFID].IntValue == -1)
                    {
                        return TzCommandError.lInvalidCurrencyPaymentAccount;
                    }
                    int debitFID = tzDataTable.Rows[0][TzCurrencyFilter.PaymentDebit_AccountFID].IntValue;
                    int creditFID = tzDataTable.Rows[0][TzCurrencyFilter.PaymentCredit_AccountFID].IntValue;
                    // For customers a debit payment uses the debit account. For other roles the
                    // two accounts are swapped.
                    if (personRole == TzPersonRole.Customer)
                    {
                        drKCPayment["accountFID"] = ((bool) drKCPayment["isDebit"] ? debitFID : creditFID);
                    }
                    else
                    {
                        drKCPayment["accountFID"] = ((bool) drKCPayment["isDebit"] ? creditFID : debitFID);
                    }

                    drKCPayment["fcAmount"] = drKCPayment["amount"];
                    // The payment is booked with fcAmount equal to amount, and the returned
                    // FC total takes the domestic total.
                    decTotalAmountFC = decTotalAmount;
                }
            }
        }

        // Reports -1 when there is no contra account, and then nothing is added to the list.
        intPaymentCurrencyFID = dtAccount.Rows.Count == 0 ? -1 : (int) dtAccount.Rows[0]["currencyFID"];
        if (intPaymentCurrencyFID != -1 && !lstCurrencies.Contains(intPaymentCurrencyFID))
        {
            lstCurrencies.Add(intPaymentCurrencyFID);
        }

        // Example: default currency, invoices in a second currency and an account in a third give
        // three entries, which is rejected.
        if (lstCurrencies.Count > 2)
        {
            return TzCommandError.lMaximumOfTwoCurrencies;
        }


        foreach (DataRow drPost in dtPosting.Rows)
        {
            // Texts longer than 255 characters after trimming are cut to 255 characters, and
            // shorter ones are just trimmed.
            if (drPost["text"].ToString().Trim().Length > 255)
            {
                drPost["text"] = drPost["text"].ToString().Substring(0, 255);
            }
            else
            {
                drPost["text"] = drPost["text"].ToString().Trim();
            }
        }

        return TzCommandError.lItsOk;
    }


    /// <summary>
    /// Builds an empty posting table whose column defaults let rows made with NewRow start in a
    /// usable state.
    /// </summary>
    private static DataTable CreatePostingSchema(Guid guidTransactionID)
    {
        DataTable dtPosting = new DataTable("Posting"){Columns =
        {
            {"postingID", typeof (Guid)},
            {"transactionFID", typeof (Guid)},
            {"invoiceFID", typeof (Guid)},
            {"costCenterFID", typeof (int)},
            {"accountFID", typeof (int)},
            {"text", typeof (string)},
            {"freeCode", typeof (string)},
            {"exchangeRate", typeof (decimal)},
            {"postingIndex", typeof (int)},
            {"amount", typeof (decimal)},
            {"fcAmount", typeof (decimal)},
            {"postingTypeFID", typeof (int)},
            {"isDebit", typeof (bool)},
            {"vatFID", typeof (int)},
            {"vatAmount", typeof (decimal)},
            {"vatFcAmount", typeof (decimal)},
            {"vatAccountFID", typeof (int)},
            {"vatAcquisitionAccountFID", typeof (int)},
            {"vatPercent", typeof (decimal)},
            {"vatQuote", typeof (decimal)},
            {"isInclusive", typeof (bool)}
        }};

        // transactionFID defaults to the given ID, which ties every new row to this transaction.
        // Unset key columns default to -1 or Guid.Empty, and amount and VAT columns default to
        // zero so later decimal casts work.
        dtPosting.Columns["postingID"].DefaultValue = Guid.Empty;
        dtPosting.Columns["transactionFID"].DefaultValue = guidTransactionID;
        dtPosting.Columns["invoiceFID"].DefaultValue = Guid.Empty;
        dtPosting.Columns["vatFID"].DefaultValue = -1;
        dtPosting.Columns["costCenterFID"].DefaultValue = -1;
        dtPosting.Columns["exchangeRate"].DefaultValue = 1;
        dtPosting.Columns["amount"].DefaultValue = 0;
        dtPosting.Columns["fcAmount"].DefaultValue = 0;
        dtPosting.Columns["postingTypeFID"].DefaultValue = TzPostingType.Regular;
        dtPosting.Columns["text"].DefaultValue = string.Empty;
        dtPosting.Columns["freeCode"].DefaultValue = string.Empty;
        dtPosting.Columns["postingIndex"].DefaultValue = -1;
        dtPosting.Columns["isDebit"].DefaultValue = false;
        dtPosting.Columns["vatAmount"].DefaultValue = 0;
        dtPosting.Columns["vatFcAmount"].DefaultValue = 0;
        dtPosting.Columns["vatPercent"].DefaultValue = 0;
        dtPosting.Columns["vatAccountFID"].DefaultValue = -1;
        dtPosting.Columns["vatAcquisitionAccountFID"].DefaultValue = -1;
        dtPosting.Columns["vatQuote"].DefaultValue = 0;
        dtPosting.Columns["isInclusive"].DefaultValue = true;
        return dtPosting;
    }


    /// <summary>
    /// Builds an empty payment-detail table. paymentRate defaults to 1 and all amounts default to
    /// zero.
    /// </summary>
    private static DataTable CreatePaymentDetailSchema()
    {
        DataTable dtPaymentDetail = new DataTable("PaymentDetail"){Columns =
        {
            {"paymentDetilID", typeof (Guid)},
            {"paymentFID", typeof (Guid)},
            {"invoiceFID", typeof (Guid)},
            {"text", typeof (string)},
            {"toPay", typeof (decimal)},
            {"toPayKC", typeof (decimal)},
            {"writeOff", typeof (decimal)},
            {"discount", typeof (decimal)},
            {"paymentRate", typeof (decimal)}
        }};

        dtPaymentDetail.Columns["paymentDetilID"].DefaultValue = Guid.Empty;
        dtPaymentDetail.Columns["paymentFID"].DefaultValue = Guid.Empty;
        dtPaymentDetail.Columns["invoiceFID"].DefaultValue = Guid.Empty;
        dtPaymentDetail.Columns["toPay"].DefaultValue = 0;
        dtPaymentDetail.Columns["toPayKC"].DefaultValue = 0;
        dtPaymentDetail.Columns["writeOff"].DefaultValue = 0;
        dtPaymentDetail.Columns["discount"].DefaultValue = 0;
        dtPaymentDetail.Columns["paymentRate"].DefaultValue = 1;
        dtPaymentDetail.Columns["text"].DefaultValue = string.Empty;
        return dtPaymentDetail;
    }

    /// <summary>
    /// Moves every invoice that shares the first row's bank account, currency and payment day into
    /// dtNewInvCollection, and sums their toPayKC into totalAmount. The remaining rows replace
    /// dtInvoices. dtInvoices must hold at least one row.
    /// </summary>
    private static void SeparateInvoiceList(int intBankAccountFID, ref DataTable dtNewInvCollection, ref DataTable dtInvoices, out int intCurrencyFID, out DateTime datePayment,
        out decimal totalAmount)
    {
        // A bank account of -1 means none was chosen for the payment, so the first invoice's bank
        // account is used for grouping.
        bool isPmtBankSpecified = intBankAccountFID != -1;

        DataTable rest = dtInvoices.Clone();
        totalAmount = 0;

        if (!isPmtBankSpecified)
        {
            intBankAccountFID = (int) dtInvoices.Rows[0]["bankAccountFID"];
        }
        intCurrencyFID = (int) dtInvoices.Rows[0]["currencyFID"];
        datePayment = ((DateTime) dtInvoices.Rows[0]["paymentDate"]).Date;

        foreach (DataRow dr in dtInvoices.Rows)
        {
            //Invoices needs the bankaccount otherwise it can't group them properly.. but the
            //posting process needs to still know the diff
            if (isPmtBankSpecified)
            {
                // A chosen bank account overwrites every row, so all rows match on bank and only
                // currency and date split them.
                dr["bankAccountFID"] = intBankAccountFID;
            }

            // Only the date part of paymentDate is compared. Example: two invoices paid at
            // different times on the same day land in one group.
            if (intBankAccountFID == (int) dr["bankAccountFID"] && intCurrencyFID == (int) dr["currencyFID"] &&
                datePayment == ((DateTime) dr["paymentDate"]).Date)
            {
                totalAmount += (decimal) dr["toPayKC"];
                dtNewInvCollection.ImportRow(dr);
            }
            else
            {
                rest.ImportRow(dr);
            }
        }

        foreach (DataRow dr in dtNewInvCollection.Rows)
        {
            // Every row in the group gets the group size as postingNumber. Example: three matching
            // invoices each get 3.
            dr["postingNumber"] = dtNewInvCollection.Rows.Count;
        }
        // rest is a schema copy filled with non-matching rows. The first row always matches
        // itself, so each call shrinks dtInvoices.
        dtInvoices = rest;
    }

    /// <summary>
    /// Sets the payment row's ledger account from the given bank account, checks that this account
    /// exists, and fills the party and role columns.
    /// </summary>
    private static TzCommandError RecognizeAccount(TzNetClient TZ_CI, ref DataTable dtPayment, ref DataTable dtDetail, bool boolIsConfirmed, int intBankAccount, TzPersonRole personRole)
    {
        TzCommandError lngError = TzCommandError.lItsOk;
        TzDBManager DBManTmp = new TzDBManager(TZ_CI, TzTable.BankAccount);
        DBManTmp.SelFlt = DBManTmp.SelFlt.Empty | TzBankAccountFilter.AccountFiD;
        DBManTmp.Criteria.Add(TzBankAccountFilter.BankAccountID, TzSQLOperator.TzSQLEqual, intBankAccount, true);
        DataTable dtBankAccount = null;
        lngError = DBManTmp.dbSelect(out dtBankAccount);
        if (lngError != TzCommandError.lItsOk)
        {
            return lngError;
        }
        if (dtBankAccount.Rows.Count == 0)
        {
            // Returned when the bank account ID matches no row.
            return TzCommandError.lCannotFindBankDefaults;
        }


        // Only the first payment row is written.
        dtPayment.Rows[0]["accountFID"] = dtBankAccount.Rows[0]["accountFID"];

        DBManTmp.Table = TzTable.Account;
        DBManTmp.SelFlt = DBManTmp.SelFlt.Empty | TzAccountFilter.SubGis;
        DBManTmp.FrnFlt = DBManTmp.FrnFlt.Empty | TzAccountFrnFilter.CurrencyFID;
        DBManTmp.Criteria.Add(TzAccountFilter.AccountID, TzSQLOperator.TzSQLEqual, (int) dtPayment.Rows[0]["accountFID"], true);
        DataTable dtAccounts = null;
        lngError = DBManTmp.dbSelect(out dtAccounts);
        if (lngError != TzCommandError.lItsOk)
        {
            return lngError;
        }

        if (dtAccounts.Rows.Count == 0)
        {
            // Returned when the bank account points to a ledger account with no account row.
            return TzCommandError.lInvalidCurrencySetting;
        }

        // -1 leaves the payment without a party, and personRoleFID takes the role enum value.
        dtPayment.Rows[0]["partyFID"] = -1;
        // WR0216: Purchase and Sales Invoices with other currencies than in the payment
        dtPayment.Rows[0]["personRoleFID"] = personRole;

        return lngError;
    }
}
