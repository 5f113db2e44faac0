/*
 * Imports payment transactions and provides the lookups the import relies on.
 * ImportPaymentTransaction takes a transaction row and its current postings. It loads the existing
 * payment, or, for non-local imports, builds a new payment and payment-run row from the invoice
 * postings and the invoices they reference. It then passes the result to ImportPayment.
 * ImportPayment remaps person and bank-account IDs through parent.FindID, checks access, writes
 * the payment under the new transaction ID and, for non-allocation types, writes the payment run
 * through ImportPaymentRun, recording old-to-new IDs in hashPayments and hashPaymentRuns. All
 * database work goes through the shared dbm object, so each step sets its table, column filters
 * and criteria before calling dbSelect, dbInsertWithID, dbUpdate or dbDelete. Helpers resolve
 * fiscal years, VAT periods and rates (cached in dt_VATRates), find existing transactions and
 * invoices, and delete or draft-mark transactions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using ObbenixCommon;
using IxtaVik;

namespace JalraRex;

public partial class TzTransactionManager : TzBaseManager 
{
    
    #region import

    #region payment

    /// <summary>
    /// Process invoice's item. Update invoice text.
    /// </summary>
    /// <param name="invoiceID_New"></param>
    /// <param name="row_Invoice"></param>
    /// <returns></returns>
    private TzCommandError FillInvoiceText(
        Guid invoiceID_New,
        TzDataRow row_Invoice
    )
    {
        // Puts the invoice's trimmed number in place of every "<invoiceNum>" in its trimmed text,
        // e.g. text "Invoice <invoiceNum>" with NUM "1045" becomes "Invoice 1045".
        string text = row_Invoice[TzInvoiceFilter.TEXT].StringTrimValue.Replace(
            "<invoiceNum>",
            row_Invoice[TzInvoiceFilter.NUM].StringTrimValue
        );
        
        // Because both sides are trimmed, only a real placeholder substitution counts as a change;
        // without one the method returns NOERROR and issues no query at all.
        if (text != row_Invoice[TzInvoiceFilter.TEXT].StringTrimValue)
        {
            // The new text is written only into the in-memory invoice row; this method sends no
            // database update for the invoice itself.
            row_Invoice[TzInvoiceFilter.TEXT].Value = text;
            
            // Selects just the ID and text of every posting linked to the new invoice ID, so each
            // posting can be rewritten the same way.
            dbm.Table = TzTable.POSTING;
            dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.ID | TzPostingFilter.TEXT;
            dbm.Criteria.Add(TzPostingFilter.INVOICE, TzSQLOperator.EQUAL, invoiceID_New);
            
            TzCommandError err = dbm.dbSelect(out TzDataTable dt_postings);
            if (err != TzCommandError.NOERROR)
            {
                return err;
            }
            
            // Postings are rewritten with the invoice's number, not their own data; a posting
            // whose text has no placeholder is skipped and gets no update.
            foreach (TzDataRow row_Post in dt_postings.Rows)
            {
                string postingText = row_Post[TzPostingFilter.TEXT].StringTrimValue.Replace(
                    "<invoiceNum>",
                    row_Invoice[TzInvoiceFilter.NUM].StringTrimValue
                );
                
                if (postingText != row_Post[TzPostingFilter.TEXT].StringTrimValue)
                {
                    // Each update is set up in full (table, the single TEXT column and an ID
                    // criterion), so only this posting's text changes.
                    dbm.Table = TzTable.POSTING;
                    dbm.DataRow[TzPostingFilter.TEXT].Value = postingText;
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzPostingFilter.TEXT;
                    dbm.Criteria.Add(TzPostingFilter.ID, TzSQLOperator.EQUAL, row_Post.Guid);    
                    // The first failing update stops the loop and returns its error; updates
                    // already sent for earlier postings are not undone here.
                    err = dbm.dbUpdate();
                    if (err != TzCommandError.NOERROR)
                    {
                        return err;
                    }
                }
            }
        }

        return TzCommandError.NOERROR;
    }

    /// <summary>
    /// Find account FID of invoice check in current postings.
    /// isCredit = false - Debit account
    /// </summary>
    private static int GetInvoiceAccountFID(TzDataTable dt_CurrPostings, TzDataRow row_Invoice)
    {
        // A missing postings table gives the same -1 as finding no matching posting.
        if (dt_CurrPostings == null)
        {
            return -1;
        }
        
        // Any ISCREDIT value other than -1 counts as credit, and the search below then starts at
        // the second posting, skipping row 0.
        bool isCredit = row_Invoice[TzInvoiceFilter.ISCREDIT].IntValue != -1;
        
        // isNeg depends on the invoice type: for TYPE_COF it means a negative open amount, for
        // every other type a zero or positive one. A non-COF invoice open at 250 gives isNeg true;
        // a COF invoice open at 250 gives false.
        decimal invoiceValue = row_Invoice[TzInvoiceFilter.OPENAMOUNTCUR].DecimalValue;    // e.f. (+) or (-)
        // In posting negative invoice has + value, positive - -, and isDebit = True
        bool isNeg = row_Invoice[TzInvoiceFilter.TYPE].IntValue == (int) TzTransactionType.TYPE_COF
                         ? invoiceValue < (decimal) 0
                         : invoiceValue >= (decimal) 0;
        
        for (int i = isCredit ? 1 : 0; i < dt_CurrPostings.Rows.Count; i++)
        {
            TzDataRow row_Posting = dt_CurrPostings.Rows[i];
            // Candidates are matched on absolute value only, so a posting of -250 and one of 250
            // both match an open amount of 250 or -250.
            if (Math.Abs(row_Posting[TzPostingFilter.FAMOUNTCUR].DecimalValue) == Math.Abs(invoiceValue))
            {
                // The sign is checked here. A posting qualifies when its debit flag equals isNeg
                // and its amount is zero or positive, or when the flag differs and the amount is
                // negative. With isNeg true, a posting of -250 with ISDEBIT false qualifies, while
                // 250 with ISDEBIT false does not.
                if (isNeg == row_Posting[TzPostingFilter.ISDEBIT].BooleanValue && row_Posting[TzPostingFilter.FAMOUNTCUR].DecimalValue >= (decimal) 0 ||
                    isNeg != row_Posting[TzPostingFilter.ISDEBIT].BooleanValue && row_Posting[TzPostingFilter.FAMOUNTCUR].DecimalValue < (decimal) 0)
                {
                    // The first qualifying posting in row order wins, even if later rows would
                    // also match.
                    return row_Posting[TzPostingFilter.ACCOUNT].IntValue;
                }
            }
        }
        
        return -1;
    }

    /// <summary>
    /// Returns NODELETEPAYMENTOBJECT without importing in three cases: the payment is not found and
    /// the import is local, no posting references an invoice, or the payment's role ends up as
    /// company. Otherwise the outcome of ImportPayment is returned and, on failure, also added to
    /// paymentErrors.
    /// </summary>
    private TzCommandError ImportPaymentTransaction(
        TzDataRow row_Transaction,
        Guid transactionID_New,
        bool isNew,
        TzDataTable dtCurrPosting
    )
    {
        TzCommandError res = TzCommandError.NOERROR;

        // The source transaction's GUID doubles as the payment key for the lookup.
        Guid paymentID = row_Transaction.Guid;
        System.Data.DataRow row_payment;
        TzDataRow row_Payment = null;
        TzDataRow row_PaymenRun = null;
        // GetPayment fills row_payment when a payment with this ID exists; otherwise a new one is
        // assembled from the postings.
        if (!GetPayment(paymentID, out row_payment))
        {
            //new payment
            if (!parent.IsLocal)
            {
                // New payment and run rows carry the verifying flags, which make ImportPayment and
                // ImportPaymentRun skip remapping person, bank-account and currency IDs.
                row_Payment = new TzDataRow(TzTable.PAYMENT);
                row_Payment[TzPaymentFrnFilter.ISCLIENTVERIFYING].Value = true;

                row_PaymenRun = new TzDataRow(TzTable.PAYMENTRUN);
                row_PaymenRun[TzPaymentRunFrnFilter.ISFORVERIFY].Value = true;

                //deducting bill flag
                bool isDeducting = false;

                // Collects the invoice IDs of all invoice postings so their persons and currencies
                // can be read in one query. An invoice posted twice is added twice.
                List<Guid> listInvoices = new List<Guid>();
                // The payment starts as a company-role allocation; the invoice loop below replaces
                // the role with an invoice's person role.
                row_Payment[TzPaymentFilter.PERSON_ROLE].Value = TzPersonRole.COMPANY;
                row_Payment[TzPaymentFilter.TRANSACTIONTYPE].Value = (int) TzPaymentTransactionType.ALLOCATION;
                // Invoice postings add to the payment amounts, while other postings can supply the
                // bank account and document number.
                foreach (TzDataRow row_Posting in dtCurrPosting)
                {
                    if (row_Posting[TzPostingFilter.INVOICE].GuidValue != Guid.Empty)
                    {
                        // Debit postings add batch plus discount amounts and credit postings
                        // subtract them, in both base and foreign columns. If the new row's amount
                        // reads as 0, a debit with batch 100 and discount 2 plus a credit with
                        // batch 30 gives AMOUNT 72.
                        if (row_Posting["isDebit"].BooleanValue)
                        {
                            row_Payment[TzPaymentFilter.AMOUNT].Value =
                                row_Payment[TzPaymentFilter.AMOUNT].DecimalValue
                                + row_Posting[TzPostingFilter.BATCHAMOUNT].DecimalValue
                                + row_Posting[TzPostingFilter.DISCAMOUNT].DecimalValue;
                            row_Payment[TzPaymentFilter.AMOUNTFRN].Value =
                                row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue
                                + row_Posting[TzPostingFilter.FBATCHAMOUNT].DecimalValue
                                + row_Posting[TzPostingFilter.FDISCAMOUNT].DecimalValue;
                        }
                        else
                        {
                            row_Payment[TzPaymentFilter.AMOUNT].Value =
                                row_Payment[TzPaymentFilter.AMOUNT].DecimalValue
                                - row_Posting[TzPostingFilter.BATCHAMOUNT].DecimalValue
                                - row_Posting[TzPostingFilter.DISCAMOUNT].DecimalValue;
                            row_Payment[TzPaymentFilter.AMOUNTFRN].Value =
                                row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue
                                - row_Posting[TzPostingFilter.FBATCHAMOUNT].DecimalValue
                                - row_Posting[TzPostingFilter.FDISCAMOUNT].DecimalValue;
                        }

                        // Recorded once per posting; duplicates are harmless in the IN criterion
                        // below.
                        listInvoices.Add(row_Posting[TzPostingFilter.INVOICE].GuidValue);
                    }
                    else if (row_Payment[TzPaymentFilter.BANKACCOUNT].IntValue == -1 || !isDeducting)
                    {
                        // A posting whose account parent.FindRow cannot find leaves the bank
                        // account and document number as they were.
                        TzDataRow row_Account = parent.FindRow(TzTable.ACCOUNT,
                            TzAccountFilter.ID, row_Posting[TzPostingFilter.ACCOUNT].IntValue);
                        if (row_Account != null)
                        {
                            row_Payment[TzPaymentFilter.DOCNUM].Value =
                                row_Posting[TzPostingFilter.TEXT].Value;
                            row_Payment[TzPaymentFilter.BANKACCOUNT].Value =
                                row_Posting[TzPostingFilter.ACCOUNT].Value;
                            if (row_Account[TzAccountFilter.ISDEDUCTINGBILL].BooleanValue)
                            {
                                isDeducting = true;
                            }
                        }
                    }
                }

                // Without any invoice posting a new payment cannot be built, and the else branch
                // returns NODELETEPAYMENTOBJECT.
                if (listInvoices.Count != 0)
                {
                    // Debits and credits that cancel out to zero in both currencies drop the bank
                    // account picked up in the loop.
                    if (row_Payment[TzPaymentFilter.AMOUNT].DecimalValue == (decimal) 0 &&
                        row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue == (decimal) 0)
                    {
                        row_Payment[TzPaymentFilter.BANKACCOUNT].Value =
                            -1; // for compatiable to client version
                    }

                    TzDataTable dtInvoice = null;
                    // Reads person, person role and the PFRNID column of the referenced invoices,
                    // restricted to the parent's client.
                    dbm.Table = TzTable.INVOICE;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.PERSON | TzInvoiceFilter.PERSON_ROLE;
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzInvoiceFrnFilter.PFRNID;
                    dbm.Criteria.Add(TzInvoiceFilter.CLIENT, TzSQLOperator.EQUAL, parent.clientID);
                    dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.IN, listInvoices);
                    res = dbm.dbSelect(out dtInvoice);
                    if (res != TzCommandError.NOERROR)
                    {
                        return res;
                    }

                    // While the payment has no person and a company role, the invoice's person and
                    // role are copied in. A later invoice with a different person resets the
                    // person to -1 and turns the payment into a common transaction; e.g. invoices
                    // for persons 12 and 15 give PERSON_FID -1. The role stays the first invoice's
                    // role.
                    foreach (TzDataRow row_Invoice in dtInvoice)
                    {
                        if (row_Payment[TzPaymentFilter.PERSON_FID].IntValue == -1 &&
                            row_Payment[TzPaymentFilter.PERSON_ROLE].IntValue == (int) TzPersonRole.COMPANY)
                        {
                            int personID = row_Invoice[TzInvoiceFilter.PERSON].IntValue;
                            row_Payment[TzPaymentFilter.PERSON_FID].Value = personID;
                            row_Payment[TzPaymentFilter.PERSON_ROLE].Value =
                                row_Invoice[TzInvoiceFilter.PERSON_ROLE].Value;
                        }
                        else if (row_Payment[TzPaymentFilter.PERSON_FID].IntValue !=
                                 row_Invoice[TzInvoiceFilter.PERSON].IntValue)
                        {
                            row_Payment[TzPaymentFilter.PERSON_FID].Value = -1;
                            row_Payment[TzPaymentFilter.TRANSACTIONTYPE].Value =
                                (int) TzPaymentTransactionType.COMMONTRANSACTION;
                        }

                        // The run's currency comes from the first invoice read while the currency
                        // is still -1; later invoices do not change it.
                        if (row_PaymenRun[TzPaymentRunFilter.CURRENCY_FID].IntValue == -1)
                        {
                            int currencyID = row_Invoice[TzInvoiceFrnFilter.PFRNID].IntValue;
                            row_PaymenRun[TzPaymentRunFilter.CURRENCY_FID].Value = currencyID;
                        }
                    }

                    // Amounts, rate, ID and payment run are set up only for non-company roles; a
                    // payment still in the company role is rejected at the check further down.
                    if (row_Payment[TzPaymentFilter.PERSON_ROLE].IntValue != (int) TzPersonRole.COMPANY)
                    {
                        if (row_Payment[TzPaymentFilter.BANKACCOUNT].IntValue != -1)
                        {
                            // Looks up the bank account and then its currency. CURRENCYCNTR first
                            // holds the currency's decimal places and is overwritten with a
                            // computed rate when a foreign amount exists.
                            TzDataRow row_Account = parent.FindRow(TzTable.ACCOUNT,
                                TzAccountFilter.ID, row_Payment[TzPaymentFilter.BANKACCOUNT].IntValue);
                            TzDataRow row_Currency = parent.FindRow(TzTable.CURRENCY,
                                TzCurrencyFilter.ID, row_Account[TzAccountFilter.CURRENCY_FID].IntValue);
                            row_Payment[TzPaymentFilter.CURRENCYCNTR].Value =
                                row_Currency[TzCurrencyFilter.DECIMALPLACES].Value;

                            if (row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue != 0)
                            {
                                decimal amount =
                                    row_Payment[TzPaymentFilter.CURRENCYCNTR].DecimalValue;
                                // The current CURRENCYCNTR value is passed in by ref as amount.
                                // CalcRate works from the base total, the foreign total and the
                                // currency's DIVCURRTOBASE, and whatever it leaves in amount
                                // becomes the new CURRENCYCNTR.
                                TzFormat.CalcRate(
                                    row_Payment[TzPaymentFilter.AMOUNT].DecimalValue,
                                    row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue,
                                    row_Currency[TzCurrencyFilter.DIVCURRTOBASE].DecimalValue,
                                    ref amount
                                );

                                row_Payment[TzPaymentFilter.CURRENCYCNTR].Value = amount;
                            }

                            // Vendor payments flip the sign of both totals, e.g. an accumulated
                            // 500 becomes -500.
                            if (row_Payment[TzPaymentFilter.PERSON_ROLE].IntValue ==
                                (int) TzPersonRole.VENDOR)
                            {
                                row_Payment[TzPaymentFilter.AMOUNT].Value =
                                    (decimal) (-1) * row_Payment[TzPaymentFilter.AMOUNT].DecimalValue;
                                row_Payment[TzPaymentFilter.AMOUNTFRN].Value =
                                    (decimal) (-1) * row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue;
                            }
                        }

                        // The payment takes the source transaction's GUID as its ID; ImportPayment
                        // reads this as the old ID before replacing it with the new transaction
                        // ID.
                        row_Payment[TzPaymentFilter.ID].Value = row_Transaction.Guid;

                        // A payment run is built only for non-allocation payments with non-zero
                        // base and foreign amounts; it gets the transaction GUID as its ID and the
                        // document date as its completion date.
                        if (row_Payment[TzPaymentFilter.TRANSACTIONTYPE].IntValue !=
                            (int) TzPaymentTransactionType.ALLOCATION
                            && row_Payment[TzPaymentFilter.AMOUNT].DecimalValue != (decimal) 0 &&
                            row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue != (decimal) 0)
                        {
                            row_PaymenRun[TzPaymentRunFilter.ISBATCH].Value = false;
                            row_PaymenRun[TzPaymentRunFilter.ISINSTALLMENT].Value = false;
                            row_PaymenRun[TzPaymentRunFilter.ISBATCH].Value = false;
                            row_PaymenRun[TzPaymentRunFilter.ID].Value = row_Transaction.Guid;
                            row_PaymenRun[TzPaymentRunFilter.DATECOMPLETED].Value =
                                row_Transaction[TzTransactionFilter.DOCDATE].Value;
                        }
                        else
                        {
                            // With no run row, ImportPayment looks up an existing run by the old
                            // payment ID for non-allocation types.
                            row_PaymenRun = null;
                        }
                    }

                    // Returned only after all the fields above have been set up, so a company-role
                    // payment is built and then discarded without a write.
                    if (row_Payment[TzPaymentFilter.PERSON_ROLE].IntValue == (int) TzPersonRole.COMPANY)
                    {
                        return TzCommandError.NODELETEPAYMENTOBJECT;
                    }
                }
                else
                {
                    return TzCommandError.NODELETEPAYMENTOBJECT;
                }
            }
            else
            {
                return TzCommandError.NODELETEPAYMENTOBJECT;
            }
        }
        else
        {
            // An existing payment is wrapped as-is. No run row is passed, so ImportPayment finds
            // the run with GetPaymentRun when the type needs one.
            row_Payment = new TzDataRow(row_payment);
        }
        
        // Every invoice referenced by the postings is added to paidOrUnpaidInvoices, for existing
        // and new payments alike, before the import runs, so the set is filled even if the import
        // then fails.
        foreach (TzDataRow drPosting in dtCurrPosting.Rows)
        {
            if (drPosting[TzPostingFilter.INVOICE].GuidValue != Guid.Empty)
            {
                paidOrUnpaidInvoices.Add(drPosting[TzPostingFilter.INVOICE].GuidValue);
            }
        }

        //insert payment
        res = ImportPayment(row_Payment, row_Transaction, transactionID_New, row_PaymenRun, isNew);
        if (res != TzCommandError.NOERROR)
        {
            // The error item keeps the transaction row for reporting, and the same code is still
            // returned to the caller.
            AddError(paymentErrors, new TzErrorItem(res, row_Transaction));
        }

        return res;
    }

    /// <summary>
    /// Validates the role, remaps person and bank-account IDs unless the row is client-verifying,
    /// checks access for local imports, and inserts or updates the payment under the new
    /// transaction ID. It then imports the payment run for non-allocation types and records the
    /// old-to-new ID pair in hashPayments.
    /// </summary>
    private TzCommandError ImportPayment(
        TzDataRow row_Payment,
        TzDataRow row_Transaction,
        Guid transactionID_New,
        TzDataRow row_PaymentRun,
        bool isNew
    )
    {
        TzCommandError res = TzCommandError.NOERROR;

        //id = transaction guid
        Guid paymentID = row_Payment.Guid;
        // The old GUID is kept in paymentID before the row takes the new ID, because the
        // payment-run lookup and the hashPayments mapping are keyed by the old one.
        Guid id = transactionID_New;
        row_Payment.Guid = id;

        //PAYMENT_FRN_FLTEXT
        bool isClientVerify = row_Payment[TzPaymentFrnFilter.ISCLIENTVERIFYING].BooleanValue;

        // Only vendor and customer payments are accepted; the company role or any other value
        // returns IDENTIFION before anything is written.
        TzPersonRole personRole = (TzPersonRole) row_Payment[TzPaymentFilter.PERSON_ROLE].IntValue;
        if (personRole != TzPersonRole.VENDOR && personRole != TzPersonRole.CUSTOMER)
        {
            return TzCommandError.IDENTIFION;
        }

        int personFID = row_Payment[TzPaymentFilter.PERSON_FID].IntValue;
        // A person ID of -1 and client-verifying rows are left alone; any other ID must map
        // through parent.FindID to a new person ID or the import fails with NOPERSON.
        if (personFID != -1 && !isClientVerify)
        {
            int personNewFID = -1;
            if (parent.FindID(TzTable.PERSON, personFID, ref personNewFID))
            {
                row_Payment[TzPaymentFilter.PERSON_FID].Value = personNewFID;
            }
            else
            {
                return TzCommandError.NOPERSON;
            }
        }

        int bankaccFID = row_Payment[TzPaymentFilter.BANKACCOUNT].IntValue;
        // Same rule for the bank account, failing with NOACCOUNT when no mapped account is found.
        if (bankaccFID != -1 && !isClientVerify)
        {
            int bankaccNewFID = -1;
            if (parent.FindID(TzTable.ACCOUNT, bankaccFID, ref bankaccNewFID))
            {
                row_Payment[TzPaymentFilter.BANKACCOUNT].Value = bankaccNewFID;
            }
            else
            {
                return TzCommandError.NOACCOUNT;
            }
        }

        TzPaymentTransactionType trType = (TzPaymentTransactionType) row_Payment[TzPaymentFilter.TRANSACTIONTYPE].IntValue;
        TzAccessArea area = TzAccessArea.NONE;
        // Allocation and common transactions need purchase or sales manual-payment rights
        // depending on the role. On-account payments need money-transaction rights and are allowed
        // only for vendors; every other type is refused with NOALLOCATION.
        switch (trType)
        {
            case TzPaymentTransactionType.ALLOCATION:
                area = personRole == TzPersonRole.VENDOR
                    ? TzAccessArea.PURCHASE_MANUAL_PAYMENTS
                    : TzAccessArea.SALES_MANUAL_PAYMENTS;
                break;
            case TzPaymentTransactionType.COMMONTRANSACTION:
                area = personRole == TzPersonRole.VENDOR
                    ? TzAccessArea.PURCHASE_MANUAL_PAYMENTS
                    : TzAccessArea.SALES_MANUAL_PAYMENTS;
                break;
            case TzPaymentTransactionType.ONACCOUNT:
                area = TzAccessArea.MONEY_TRANSACTION;
                if (personRole == TzPersonRole.CUSTOMER)
                {
                    return TzCommandError.NOALLOCATION;
                }

                break;
            default:
                //для остальных возвращаем ошибку
                return TzCommandError.NOALLOCATION;
        }

        // Rights are checked only when parent.IsLocal is true: NEW_VALUE for inserts, UPDATE for
        // existing payments.
        if (isNew)
        {
            if (parent.IsLocal && !TZ_CI.Access(area, TzAccessMethod.NEW_VALUE))
            {
                return TzCommandError.NOPRIVILEGE;
            }
        }
        else
        {
            if (parent.IsLocal && !TZ_CI.Access(area, TzAccessMethod.UPDATE))
            {
                return TzCommandError.NOPRIVILEGE;
            }
        }

        // Zero totals in both currencies clear the bank account, the same rule applied when a new
        // payment is built.
        if (row_Payment[TzPaymentFilter.AMOUNT].DecimalValue == (decimal) 0 &&
            row_Payment[TzPaymentFilter.AMOUNTFRN].DecimalValue == (decimal) 0)
        {
            row_Payment[TzPaymentFilter.BANKACCOUNT].Value = -1;
        }

        // The whole row goes to dbm. A new payment is inserted with its explicit ID (the new
        // transaction ID); an existing one has every column except ID updated on the row with that
        // ID.
        dbm.DataRow = row_Payment;
        if (isNew)
        {
            res = dbm.dbInsertWithID();
            if (res != TzCommandError.NOERROR)
            {
                return res;
            }
        }
        else
        {
            dbm.UpdFlt = dbm.UpdFlt.All ^ TzPaymentFilter.ID;
            dbm.Criteria.Add(TzPaymentFilter.ID, TzSQLOperator.EQUAL, id);
            res = dbm.dbUpdate();
            if (res != TzCommandError.NOERROR)
            {
                return res;
            }
        }

        // Allocation payments have no payment run and go straight to the ID mapping.
        if (trType != TzPaymentTransactionType.ALLOCATION)
        {
            DataRow dr_PaymentRun = null;
            // When no run was passed and none exists for the old ID, the payment is already
            // written. Non-local imports then log a NOPAYMENTRUN warning in transactionErrors and
            // return what AddError returns; local imports fail with NOPAYMENTRUN.
            if (row_PaymentRun == null && !GetPaymentRun(paymentID, out dr_PaymentRun))
            {
                if (!parent.IsLocal)
                {
                    return AddError(
                        transactionErrors,
                        new TzWarningItem(TzCommandError.NOPAYMENTRUN, row_Transaction)
                    );
                }

                return TzCommandError.NOPAYMENTRUN;
            }

            if (row_PaymentRun == null)
            {
                row_PaymentRun = new TzDataRow(dr_PaymentRun);
            }

            // A failed run import is logged in paymentRunErrors with the run row. The payment
            // import fails only if AddError itself returns an error; otherwise it continues to the
            // mapping.
            res = ImportPaymentRun(row_PaymentRun, transactionID_New, isNew);
            if (res != TzCommandError.NOERROR)
            {
                res = AddError(paymentRunErrors, new TzErrorItem(res, row_PaymentRun));
                if (res != TzCommandError.NOERROR)
                {
                    return res;
                }
            }
        }

        res = AddElement(paymentErrors, hashPayments, paymentID, id);

        return res;
    }

    /// <summary>
    /// Mirrors ImportPayment for the run: it takes the new transaction ID, remaps the currency
    /// through parent.FindID unless the run is for verify (failing with NOCURRENCY when none is
    /// found), inserts or updates, and records the old-to-new ID pair in hashPaymentRuns.
    /// </summary>
    private TzCommandError ImportPaymentRun(
        TzDataRow row_PaymentRun,
        Guid transactionID_New,
        bool isNew
    )
    {
        TzCommandError res;

        //id = transaction guid
        Guid paymentRunID = row_PaymentRun.Guid;
        Guid id = transactionID_New;
        row_PaymentRun.Guid = id;

        bool isForVerify = row_PaymentRun[TzPaymentRunFrnFilter.ISFORVERIFY].BooleanValue;

        int currencyFID = row_PaymentRun[TzPaymentRunFilter.CURRENCY_FID].IntValue;
        if (currencyFID != -1 && !isForVerify)
        {
            int currencyNewFID = -1;
            if (parent.FindID(TzTable.CURRENCY, currencyFID, ref currencyNewFID))
            {
                row_PaymentRun[TzPaymentRunFilter.CURRENCY_FID].Value = currencyNewFID;
            }
            else
            {
                return TzCommandError.NOCURRENCY;
            }
        }

        dbm.DataRow = row_PaymentRun;
        if (isNew)
        {
            res = dbm.dbInsertWithID();
            if (res != TzCommandError.NOERROR)
            {
                return res;
            }
        }
        else
        {
            dbm.UpdFlt = dbm.UpdFlt.All ^ TzPaymentRunFilter.ID;
            dbm.Criteria.Add(TzPaymentRunFilter.ID, TzSQLOperator.EQUAL, id);
            res = dbm.dbUpdate();
            if (res != TzCommandError.NOERROR)
            {
                return res;
            }
        }

        res = AddElement(paymentRunErrors, hashPaymentRuns, paymentRunID, id);

        return res;
    }

    #endregion

    /// <summary>
    /// Pre-increments the shared counter, so each call returns one more than the previous call.
    /// </summary>
    private int GetNextPosition()
    {
        return ++_transactionPosition;
    }  

    #endregion
    #region FY

        /// <summary>
    /// Get FY ID by document date.
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    private int GetFiscalYearIDByDate(DateTime date)
    {
        // Each fiscal year is half-open: dateBegin counts, dateEnd does not, so a date equal to
        // one year's end falls in the next year. The first match in list order is returned, and -1
        // means no year covers the date.
        foreach (var fy in listFiscalYears)
        {
            if (date >= fy.dateBegin && date < fy.dateEnd)
            {
                return fy.ID;
            }
        }

        return -1;
    }

    #endregion

        #region VAT

    /// <summary>
    /// Find VAT Period with document date.
    /// </summary>
    /// <param name="docDate"></param>
    private TzDataRow FindVATPeriod(DateTime docDate)
    {
        DataTable dt = null;
        // Asks for VAT periods beginning on or before the document date, newest first, so row 0 is
        // the latest period already begun. With periods beginning in January and July, a September
        // document gets the July period. Only the begin date decides.
        parent.FindData(
            ref dt,
            TzTable.VATPERIOD,
            TzVATPeriodFilter.ID,
            new TzCriteria(TzVATPeriodFilter.BEGINDATE, TzSQLOperator.LESS_EQUAL, docDate),
            new TzOrder(TzVATPeriodFilter.BEGINDATE, SortOrder.DESCENDING),
            null,
            null,
            false
        );
        // No period beginning on or before the date gives null.
        if (dt.Rows.Count != 0)
        {
            return new TzDataRow(dt.Rows[0]);
        }

        return null;
    }

    /// <summary>
    /// Find rate by VAT and Period
    /// </summary>
    private TzDataRow FindVATRate(int vatFID, int vatPeriodFID)
    {
        // The cached dt_VATRates table is tried first, and a cache hit counts only when exactly
        // one cached row matches both IDs.
        if (dt_VATRates != null && dt_VATRates.Rows.Count > 0)
        {
            // The filter is built from the configured column names and the two integer IDs, e.g.
            // vatFID 3 and vatPeriodFID 7 give "<vat column> = 3 AND <period column> = 7".
            DataRow[] vatRows = dt_VATRates.Select(vatFID_name + " = "
                                                               + vatFID.ToString() + " AND "
                                                               + vatPeriodFID_name + " = "
                                                               + vatPeriodFID.ToString(),
                "", DataViewRowState.CurrentRows);
            if (vatRows != null && vatRows.Length == 1)
            {
                return new TzDataRow(vatRows[0]);
            }
        }

        // get VAT rate
        TzCriteria criteria = new TzCriteria();
        // On a cache miss the rate is queried by both VAT and VAT-period IDs.
        criteria.Add(TzVATRateFilter.VAT_FID, TzSQLOperator.EQUAL, vatFID);
        criteria.Add(TzVATRateFilter.VATPERIOD_FID, TzSQLOperator.EQUAL, vatPeriodFID);
        DataTable dt = null;
        parent.FindData(
            ref dt,
            TzTable.VATRATE,
            TzVATRateFrnFilter.ID,
            criteria,
            null,
            null,
            null,
            false
        );
        // The first returned row is copied into the cache, so the next lookup for the same pair is
        // served from memory; no row gives null.
        if (dt.Rows.Count != 0)
        {
            DataRow row = dt.Rows[0];
            dt_VATRates.ImportRow(row);
            return new TzDataRow(row);
        }

        return null;
    }

    #endregion

    #region search
	
	/// <summary>
	/// Looks up a non-draft transaction with the same document number in the given fiscal year,
	/// also matching the type unless it is TYPE_EMPTY. transaction is set to null for no match and
	/// to the row for one match. Several matches return TOOMANYRECORDS and leave transaction
	/// unchanged.
	/// </summary>
	private TzCommandError FindTransaction(
        TzDataRow row_Transaction,
        int fiscalYearID,
        ref TzDataRow transaction
    )
    {
        TzCommandError res = TzCommandError.NOERROR;

        dbm.Table = TzTable.TRANSACTION;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.Criteria.Add(TzTransactionFilter.DOCNUM, TzSQLOperator.EQUAL,
            row_Transaction[TzTransactionFilter.DOCNUM].IntValue);
        dbm.Criteria.Add(TzTransactionFilter.FISCALYEARFID, TzSQLOperator.EQUAL, fiscalYearID);
        dbm.Criteria.Add(TzTransactionFilter.DIDRAFT, TzSQLOperator.EQUAL, false);

        TzTransactionType docType = (TzTransactionType) row_Transaction[TzTransactionFilter.TYPE].IntValue;
        if (docType != TzTransactionType.TYPE_EMPTY)
        {
            dbm.Criteria.Add(TzTransactionFilter.TYPE, TzSQLOperator.EQUAL, (int) docType);
        }

        res = dbm.dbSelect(out TzDataTable dt_FindTransaction);
        if (res != TzCommandError.NOERROR)
        {
            return res;
        }

        int rows = dt_FindTransaction.Rows.Count;
        if (rows == 0)
        {
            transaction = null;
        }
        else if (rows == 1)
        {
            transaction = dt_FindTransaction.Rows[0];
        }
        else
        {
            return TzCommandError.TOOMANYRECORDS;
        }

        return res;
    }

    /// <summary>
    /// Find invoice by Old ID without deleted
    /// </summary>
    /// <param name="invoice"></param>
    /// <param name="invoiceFinded"></param>
    /// <returns></returns>
    private TzCommandError FindInvoice(TzDataRow invoice, ref TzDataRow invoiceFinded)
    {
        TzCommandError res = TzCommandError.NOERROR;
        // Cleared first, so every early return, including the empty-justification case, reports
        // "not found".
        invoiceFinded = null;

        int invOldID = invoice[TzInvoiceFilter.NUM].IntValue;
        string invOldNum = invoice[TzInvoiceFilter.JUSTIFICATIONNUM].StringTrimValue;
        int invType = invoice[TzInvoiceFilter.TYPE].IntValue;
        DateTime invDate = invoice[TzInvoiceFilter.DOCDATE].DateTimeValue;
        int invRole = invoice[TzInvoiceFilter.PERSON_ROLE].IntValue;
        
        dbm.Table = TzTable.INVOICE;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.Criteria.Add(TzInvoiceFilter.CLIENT, TzSQLOperator.EQUAL, parent.clientID);
        dbm.Criteria.Add(TzInvoiceFilter.TYPE, TzSQLOperator.EQUAL, invType);
        dbm.Criteria.Add(TzInvoiceFilter.DIDRAFT, TzSQLOperator.EQUAL, false);
        
        // A positive NUM is matched directly. Otherwise the justification number is matched within
        // the invoice's calendar year, from 1 January to 31 December inclusive; an empty
        // justification number ends the search with NOERROR and no result.
        if (invOldID > 0)
        {
            dbm.Criteria.Add(TzInvoiceFilter.NUM, TzSQLOperator.EQUAL, invOldID);
        }
        else
        {
            if (String.IsNullOrEmpty(invOldNum)) return TzCommandError.NOERROR;

            dbm.Criteria.Add(TzInvoiceFilter.JUSTIFICATIONNUM, TzSQLOperator.EQUAL, invOldNum);
            dbm.Criteria.BeginGroup();
            dbm.Criteria.Add(TzInvoiceFilter.DOCDATE, TzSQLOperator.GREATER_EQUAL,
                new DateTime(invDate.Year, 1, 1));
            dbm.Criteria.Add(TzInvoiceFilter.DOCDATE, TzSQLOperator.LESS_EQUAL,
                new DateTime(invDate.Year, 12, 31));
            dbm.Criteria.EndGroup();
        }

        // Drafts are already excluded by the criterion above; descending ID puts the highest ID
        // first, and that row is the one returned.
        dbm.AddOrder(TzInvoiceFilter.DIDRAFT, SortOrder.ASCENDING);
        dbm.AddOrder(TzInvoiceFilter.ID, SortOrder.DESCENDING);

        res = dbm.dbSelect(out TzDataTable dtInvFind);
        if (res != TzCommandError.NOERROR)
        {
            return res;
        }

        if (dtInvFind.Rows.Count > 0)
        {
            invoiceFinded = dtInvFind.Rows[0];
        }

        return res;
    }
	
	#endregion


    /// <summary>
    /// Delete transaction and its postings.
    /// </summary>
    /// <param name="transactionID"></param>
    /// <returns></returns>
    private TzCommandError DeleteTransaction(Guid transactionID)
    {
        TzCommandError res = TzCommandError.NOERROR;

        // Loads the transaction first. If none exists, NOERROR is returned and the postings are
        // not touched.
        dbm.Table = TzTable.TRANSACTION;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.FrnFlt = dbm.FrnFlt.Empty;
        dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.EQUAL, transactionID);
        res = dbm.dbSelect(out TzDataTable dt_TransactionDel);
        if (res != TzCommandError.NOERROR)
        {
            return res;
        }

        if (dt_TransactionDel.Rows.Count > 0)
        {
            // In client-verify mode the transaction row is deleted; otherwise a not-yet-draft
            // transaction is marked as draft with the current user and time, and one already
            // marked is left as it is.
            if (parent.isClientVerify)
            {
                dbm.Table = TzTable.TRANSACTION;
                dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.EQUAL, transactionID);
                res = dbm.dbDelete();
                if (res != TzCommandError.NOERROR)
                {
                    return res;
                }
            }
            else
            {
                if (!dt_TransactionDel.Rows[0][TzTransactionFilter.DIDRAFT].BooleanValue)
                {
                    dbm.Table = TzTable.TRANSACTION;
                    dbm.DataRow[TzTransactionFilter.DIDRAFT].Value = true;
                    dbm.DataRow[TzTransactionFilter.UPDATEUSERFID].Value = TZ_CI.UserID;
                    dbm.DataRow[TzTransactionFilter.UPDATEDATE].Value = DateTime.Now;
                    dbm.DataRow[TzTransactionFilter.POSITION].Value = GetNextPosition();
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzTransactionFilter.DIDRAFT | TzTransactionFilter.UPDATEUSERFID |
                                 TzTransactionFilter.UPDATEDATE;
                    dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.EQUAL, transactionID);
                    res = dbm.dbUpdate();
                    if (res != TzCommandError.NOERROR)
                    {
                        return res;
                    }
                }
            }

            // Postings are removed in both modes, with the same client-verify flag passed on, and
            // their result becomes the method's result.
            return DeletePostings((dt_TransactionDel.Rows[0]), parent.isClientVerify);
        }

        return res;
    }
}
