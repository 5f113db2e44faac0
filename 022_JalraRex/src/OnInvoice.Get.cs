/*
 * Assembles the data a client receives for one invoice and adds the resulting tables to TZ_CI's
 * output. A stored invoice is loaded by its GUID; a new one is shaped from the request row. When
 * input analysis is on, the invoice is classed as e-invoice, QR bill or payslip, and that class
 * decides how the creditor, payment method, postings, amounts and due date are worked out. One
 * query object, dbM, serves every lookup, and dr_Invoice is updated in place so later exports
 * carry the resolved values. A query or helper that returns an error ends the method with that
 * code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Obbenix.Fa.Reporting.Contracts;
using IxtaVik;
using ObbenixBCL.ISO11649;
using ObbenixISO20022;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using Obbenix.Fa.LegacyServer.Server.Logger;
using Obbenix.Fa.Legacy.Types.Shared.Documents;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;
using Obbenix.Fa.Legacy.Types.Shared.Traceability;

#nullable enable
namespace JalraRex
{
    internal partial class OnInvoice : SQLTransaction
    {
        /// <summary>
        /// withAdditionalData switches on the party, pay term and user account outputs.
        /// withPaymentPostings adds the payment postings of a stored invoice. With analyzeInput
        /// false no source is detected, so only withQr can start the QR/payslip path. docDate
        /// defaults to the request row's invoice date and feeds the VAT status query. The result is
        /// OK or the first error code met.
        /// </summary>
        internal static TzCommandError GetInvoice(TzNetClient TZ_CI, TzDataRow dr_Invoice, bool withAdditionalData, bool withPaymentPostings, bool analyzeInput = true, DateTime? docDate = null)
        {
            TzCommandError retVal = TzCommandError.OK;
            // dbM is reused for every query below; each query assigns Table and the select filters
            // before it runs, and some queries keep filter values left by the previous one.
            TzDBManager dbM = new TzDBManager(TZ_CI, false);
            // Authorizer fields count as requested when the request row has an authorizer profile
            // ID of zero or more. Party information is loaded only when this holds and
            // withAdditionalData is also true.
            bool withAuthFields = dr_Invoice[TzInvoiceFilter.authorizerProfileFID].IntValue >= 0;
            bool withPartyFields = withAdditionalData && withAuthFields;
            // withPayTerms starts equal to withAdditionalData. It is switched on later when
            // PaytermDetails input yields a newly created pay term, so the pay term list sent back
            // includes that term.
            bool withPayTerms = withAdditionalData;
            bool withAccExportRights = withAdditionalData;
            Guid docGuid = dr_Invoice.Guid;
            TzPersonRole personRoleType = (TzPersonRole)dr_Invoice[TzInvoiceFilter.personRoleFID].IntValue;
            TzPaymentType paymType = (TzPaymentType)dr_Invoice[TzInvoiceFrnFilter.paymentTypeFID].IntValue;
            decimal totalAmount = dr_Invoice[TzInvoiceFilter.totalAmount].DecimalValue;
            decimal invoiceOpenAmount = dr_Invoice[TzInvoiceFilter.openAmount].DecimalValue;
            // The rate stays null when the request cell is unassigned; the foreign currency step
            // then takes the buy rate from the currency rate table.
            decimal? exchRate = dr_Invoice[TzInvoiceFilter.exchangeRate].Assigned ? dr_Invoice[TzInvoiceFilter.exchangeRate].DecimalValue : null;
            string currencyCode = dr_Invoice[TzInvoiceFrnFilter.currencyIsoCode].StringTrimValue;
            string invoiceCostCenterCode = dr_Invoice[TzInvoiceFrnFilter.costCenterCode].StringTrimValue;
            string invoiceBookingAccountNum = dr_Invoice[TzInvoiceFrnFilter.bookingAccountNum].StringTrimValue;
            DateTime invoiceDate = dr_Invoice[TzInvoiceFilter.invoiceDate].DateValue;
            // totalAmount falls back to the open amount when the total is zero or an open amount
            // exists. Example: total 100 with open 40 gives 40; total 100 with open 0 keeps 100;
            // total 0 with open 0 stays 0, which lets a payslip code line supply the amount later.
            if (totalAmount == decimal.Zero || invoiceOpenAmount != decimal.Zero)
            {
                totalAmount = invoiceOpenAmount;
            }

            string creditorIban = dr_Invoice[TzInvoiceFrnFilter.creditorIban].StringTrimValue;
            string isrPayslipCode = dr_Invoice[TzInvoiceFilter.payslipCode].StringTrimValue;
            string eInvoiceUid = dr_Invoice[TzInvoiceFrnFilter.eInvoiceUID].StringTrimValue; // something like 03493325, for new eInvoice suppliers created on the fly
            int invoiceAccountFID = dr_Invoice[TzInvoiceFrnFilter.accountFID].IntValue; // creditor account if the party is unknown
            int partyFID = dr_Invoice[TzInvoiceFilter.partyFID].IntValue; // creditor ID if we could identify the party
            int payMethodFID = dr_Invoice[TzInvoiceFilter.payMethodFID].IntValue; // payMethod ID if we could identify the payMethod

            // withQr starts the QR/payslip path whatever source was detected. It also blocks the
            // automatic authorization of new creditor invoices and sets isCreatedFromDMS on the
            // output row.
            var withQr = dr_Invoice[TzInvoiceFrnFilter.withQrVIsr].BooleanValue;
            var additionalText = dr_Invoice[TzInvoiceFrnFilter.invoiceFurtherQuestion].StringTrimValue;
            bool isAuthorized = dr_Invoice[TzInvoiceFilter.isAuthorized].BooleanValue;
            string authorizerName = dr_Invoice[TzInvoiceFrnFilter.authorizerName].StringTrimValue;

            // askAccounts is set when an e-invoice service posting names an account that is not in
            // the client's chart. It then becomes a flag column on the invoice output.
            var askAccounts = false;

            OnInvoice.InvoiceSource invSource = InvoiceSource.unknown;
            // The checks run in priority order: a non-empty e-invoice UID wins over a QR bill
            // payment type, which wins over a payslip code. With analyzeInput false the source
            // stays unknown and every source-specific branch below is skipped.
            if (analyzeInput)
            {
                if (!string.IsNullOrEmpty(eInvoiceUid))
                {
                    invSource = InvoiceSource.eInvoice;
                }
                else if (paymType == TzPaymentType.QrBill)
                {
                    invSource = InvoiceSource.qrBill;
                }
                else if (!string.IsNullOrEmpty(isrPayslipCode))
                {
                    invSource = InvoiceSource.payslip;
                }
            }
            // dt_Invoice becomes the invoice table in the output, and dt_PayMethod collects
            // candidate payment methods. dt_Invoice_temp holds a copy of the stored invoice row
            // and is non-null only when a stored invoice was found.
            DataTable? dt_Invoice = null;
            DataTable? dt_PayMethod = null;
            DataTable? dt_Invoice_temp = null;
            // An empty GUID means the invoice is not stored yet, so its table comes from the
            // request row instead of a database read.
            if (docGuid == Guid.Empty)
            {
                if (personRoleType == TzPersonRole.Creditor && !withQr) // scanning from DMS would not set the authorized date
                {
                    // For a new creditor invoice the authorized state comes from the client
                    // setting in the cached client row. When it is set, the current user ID
                    // becomes customerFID and the login becomes the authorizer name. Otherwise the
                    // name is cleared, so the output shows no authorizer.
                    isAuthorized = TZ_CI.sqlHelper.ClientCache[TZ_CI.ClientGUID][TzClientFilter.authorizedGenerationOfCustomerInvoices].BooleanValue;
                    dr_Invoice[TzInvoiceFilter.isAuthorized].Value = isAuthorized;
                    if (isAuthorized)
                    {
                        dr_Invoice[TzInvoiceFilter.customerFID].Value = TZ_CI.UserID;
                        authorizerName = TZ_CI.Login;
                    }
                    else
                    {
                        authorizerName = string.Empty;
                    }
                }

                // Exports the request row with its primary field set plus the cost center code and
                // authorizer name. This gives a new invoice its table before any source-specific
                // handling.
                dt_Invoice = dr_Invoice.ExportToDataTable(TzFilter.EmptyFilter | dr_Invoice.TableInfo.FilterPrimary | (TzFilter.EmptyFilter | TzInvoiceFrnFilter.costCenterCode) | (TzFilter.EmptyFilter | TzInvoiceFrnFilter.authorizerName));
            }
            else
            {
                // Loads the stored invoice by its ID, limited to the current client and with the
                // fiscal year passed as a query parameter. An empty result leaves dt_Invoice
                // without rows, and dt_Invoice_temp stays null.
                dbM.Table = TzTable.CabInvoice;
                dbM.SelFlt = dbM.SelFlt.All;
                dbM.FrnFlt = TzFilter.EmptyFilter | invoiceFrnFilter;
                dbM.Criteria.Add((int)TzInvoiceFilter.invoiceID, TzSQLOperator.Equal, docGuid);
                dbM.Criteria.Add((int)TzInvoiceFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                dbM.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
                retVal = dbM.dbSelect(out dt_Invoice);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }
                if (dt_Invoice.Rows.Count > 0)
                {
                    // check, wether this invoice is a recurrent one
                    TzDataRow drInvoice = new TzDataRow(dt_Invoice.Rows[0]);
                    // For a stored invoice the invoice date and party come from the database row,
                    // not the request. The VAT period and the later party lookups therefore follow
                    // the stored values.
                    invoiceDate = drInvoice[TzInvoiceFilter.invoiceDate].DateValue;
                    partyFID = drInvoice[TzInvoiceFilter.partyFID].IntValue;
                    // The copy is taken before the recurrence column is added. The QR/payslip path
                    // later rebuilds dt_Invoice from it and compares its totals with the payslip
                    // amount.
                    dt_Invoice_temp = dt_Invoice.Copy();
                    // Recurrence is found in two steps. A recurrent posting that points at this
                    // invoice gives the recurrent transaction GUID, and that transaction's
                    // isGenerated flag is copied into a new isRecurrentGenerated column. Without a
                    // matching posting and transaction the column is not added.
                    dbM.Table = TzTable.CabRecuPosting;
                    dbM.SelFlt = TzFilter.EmptyFilter | TzRecurrentPostingFilter.transactionFID;
                    dbM.Criteria.Add((int)TzRecurrentPostingFilter.invoiceFID, TzSQLOperator.Equal, docGuid);
                    retVal = dbM.dbSelect(out TzDataTable? dtRecuPosting);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }
                    if (dtRecuPosting.Rows.Count > 0)
                    {
                        Guid recuPostGuid = dtRecuPosting.Rows[0][TzRecurrentPostingFilter.transactionFID].GuidValue;
                        dbM.Table = TzTable.CabRecuTransaction;
                        dbM.SelFlt = TzFilter.EmptyFilter;
                        dbM.FrnFlt = TzFilter.EmptyFilter | TzRecurrentTransactionFrnFilter.isGenerated;
                        dbM.Criteria.Add((int)TzRecurrentTransactionFilter.recurrentTransGUID, TzSQLOperator.Equal, recuPostGuid);
                        retVal = dbM.dbSelect(out TzDataTable? dtRecuTrans);
                        if (retVal != TzCommandError.OK)
                        {
                            return retVal;
                        }
                        if (dtRecuTrans.Rows.Count > 0)
                        {
                            // The column is added to the loaded table only, not to the copy, so
                            // rebuilding from the copy later drops it again.
                            dt_Invoice.Columns.Add(TzInvoiceFrnFilter.isRecurrentGenerated.ToString(), typeof(bool));
                            dt_Invoice.Rows[0]["isRecurrentGenerated"] = dtRecuTrans.Rows[0][TzRecurrentTransactionFrnFilter.isGenerated].BooleanValue;
                        }
                    }

                    if (withPaymentPostings)
                    {
                        // The payment postings of this one invoice go out as their own table, but
                        // only for a stored invoice that was found and only when requested.
                        retVal = OnInvoice.GetInvoicePaymentPostings(TZ_CI, [docGuid], out DataTable paymentPostings);
                        if (retVal != TzCommandError.OK)
                        {
                            return retVal;
                        }
                        TZ_CI.AddOutTable(paymentPostings);
                    }
                }
            }

            // get the current VAT period
            retVal = OnAT.GetVatPeriodByDate(TZ_CI, invoiceDate, out int intVatPeriodFID);
            if (retVal != TzCommandError.OK)
            {
                return retVal;
            }

            // The creditor is looked up by its e-invoice UID when the request has no party (-1),
            // and otherwise by the given party number. The VAT period found above for the invoice
            // date is reused here for the VAT code lookup.
            if (invSource == InvoiceSource.eInvoice)
            {
                dbM.Table = TzTable.GenParty;
                dbM.SelFlt = TzFilter.EmptyFilter | TzCreditorFilter.partyNum | TzCreditorFilter.accountFID | TzCreditorFilter.defAccountFID;
                dbM.FrnFlt = TzFilter.EmptyFilter | TzCreditorFrnFilter.eInvoiceUID;
                dbM.Criteria.Add((int)TzCreditorFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                if (dr_Invoice[TzInvoiceFilter.partyFID].IntValue == -1)
                {
                    dbM.Criteria.Add((int)TzCreditorFilter.eInvoiceUID, TzSQLOperator.Equal, eInvoiceUid);
                }
                else
                {
                    dbM.Criteria.Add((int)TzCreditorFilter.partyNum, TzSQLOperator.Equal, dr_Invoice[TzInvoiceFilter.partyFID].IntValue);
                }

                retVal = dbM.dbSelect(out TzDataTable? dtCreditor);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }
                // The creditor's party number replaces partyFID both locally and in dr_Invoice, so
                // the later pay method query and the exported row use the resolved creditor.
                if (dtCreditor.Rows.Count > 0)
                {
                    partyFID = dtCreditor.Rows[0][TzCreditorFilter.partyNum].IntValue;
                    // The value starts as the creditor's account field. It is replaced by a
                    // payment method ID whenever the creditor has a pay method of the invoice's
                    // payment type. It is then stored as the invoice's payMethodFID and must match
                    // a pay method ID of this client, or ErrorInPayMethodAccount is returned
                    // below.
                    int creditorDefAccountFID = dtCreditor.Rows[0][TzCreditorFilter.accountFID].IntValue;
                    dr_Invoice[TzInvoiceFilter.partyFID].Value = partyFID;

                    if (dr_Invoice[TzInvoiceFrnFilter.paymentTypeFID].IntValue != 0) // if set, try to find the payment method
                    {
                        dbM.Table = TzTable.CabPaymethod;
                        dbM.SelFlt = TzFilter.EmptyFilter | TzPayMethodFilter.payMethodID | TzPayMethodFilter.isrPartyNum | TzPayMethodFilter.ibanNo;
                        dbM.Criteria.Add((int)TzPayMethodFilter.partyFID, TzSQLOperator.Equal, partyFID);
                        dbM.Criteria.Add((int)TzPayMethodFilter.payTypeFID, TzSQLOperator.Equal, dr_Invoice[TzInvoiceFrnFilter.paymentTypeFID].IntValue);
                        retVal = dbM.dbSelect(out TzDataTable? dtPayMethod);
                        if (retVal != TzCommandError.OK)
                        {
                            return retVal;
                        }
                        if (dtPayMethod.Rows.Count > 0)
                        {
                            creditorDefAccountFID = dtPayMethod.Rows[0][TzPayMethodFilter.payMethodID].IntValue;
                            // When several pay methods share the payment type, the first row stays
                            // the fallback while a better one is searched. Payment types other
                            // than the ones in the switch keep the first row.
                            if (dtPayMethod.Rows.Count > 1) // find a better match
                            {
                                switch ((TzPaymentType)dr_Invoice[TzInvoiceFrnFilter.paymentTypeFID].IntValue)
                                {
                                    // The ISO 20022 match compares the stored party number with
                                    // the invoice's reference number, exactly or with either side
                                    // right-padded with zeros to 15 characters. Example: a stored
                                    // "12345" matches the reference "123450000000000"; the first
                                    // matching row wins.
                                    case TzPaymentType.Iso20022: // checking the ref number
                                        foreach (TzDataRow dr in dtPayMethod.Rows)
                                        {
                                            if (dr[TzPayMethodFilter.isrPartyNum].StringTrimValue == dr_Invoice[TzInvoiceFrnFilter.isrReferenceNum].StringTrimValue ||
                                                dr[TzPayMethodFilter.isrPartyNum].StringTrimValue.PadRight(15, '0') == dr_Invoice[TzInvoiceFrnFilter.isrReferenceNum].StringTrimValue ||
                                                dr[TzPayMethodFilter.isrPartyNum].StringTrimValue == dr_Invoice[TzInvoiceFrnFilter.isrReferenceNum].StringTrimValue.PadRight(15, '0'))
                                            {
                                                creditorDefAccountFID = dr[TzPayMethodFilter.payMethodID].IntValue;
                                                break;
                                            }
                                        }
                                        break;

                                    case TzPaymentType.Swiss:
                                    case TzPaymentType.QrBill:
                                        // Swiss and QR bill methods are matched on the exact
                                        // creditor IBAN. The first match wins, and no match keeps
                                        // the first row.
                                        foreach (TzDataRow dr in dtPayMethod.Rows) // first try to match the IBAN
                                        {
                                            if (dr[TzPayMethodFilter.ibanNo].StringTrimValue == dr_Invoice[TzInvoiceFrnFilter.creditorIban].StringTrimValue)
                                            {
                                                creditorDefAccountFID = dr[TzPayMethodFilter.payMethodID].IntValue;
                                                break;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    dr_Invoice[TzInvoiceFilter.payMethodFID].Value = creditorDefAccountFID;

                    // get the payment methods PartyProductFIDs
                    dbM.Table = TzTable.CabPaymethod;
                    // The chosen pay method supplies the head posting's account (its
                    // partyProductFID) and the currency code written as that posting's account
                    // code. Zero rows means the method is not a pay method of this client.
                    dbM.SelFlt = TzFilter.EmptyFilter | TzPayMethodFilter.partyProductFID;
                    dbM.FrnFlt = TzFilter.EmptyFilter | TzPayMethodFrnFilter.currencyCode;
                    dbM.Criteria.Add((int)TzPayMethodFilter.payMethodID, TzSQLOperator.Equal, creditorDefAccountFID);
                    dbM.Criteria.Add((int)TzPayMethodFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                    retVal = dbM.dbSelect(out TzDataTable? dtPayMethodFrn);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }
                    if (dtPayMethodFrn.Rows.Count == 0)
                    {
                        return TzCommandError.ErrorInPayMethodAccount;
                    }

                    // get information from party layer
                    dbM.Table = TzTable.GenPartyTotal;
                    // The creditor's number and names become joker values in the posting text
                    // below.
                    dbM.SelFlt = TzFilter.EmptyFilter | TzPartyFilter.partyNum | TzPartyFilter.name | TzPartyFilter.shortName | TzPartyFilter.defCurrencyFID;
                    dbM.Criteria.Add((int)TzPartyFilter.partyID, TzSQLOperator.Equal, partyFID); // it is the party number of the creditor
                    retVal = dbM.dbSelect(out TzDataTable? dtParty);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }

                    // get the invoice number
                    dbM.Table = TzTable.SubClient;
                    // The client defaults row supplies accounts for the special posting types. The
                    // counter field is used for rounding, the free number field for freight, and
                    // the purchase and sales fields for fees by sign. It also gives the creditor
                    // info code used on the rounding row. Rows[0] is read directly, so this row
                    // must exist.
                    dbM.SelFlt = TzFilter.EmptyFilter | TzIsDefaultFilter.invoiceCounter | TzIsDefaultFilter.freeInvoiceNum | TzIsDefaultFilter.purchInvData | TzIsDefaultFilter.purchaseInvoiceInfo | TzIsDefaultFilter.salesInvData;
                    dbM.FrnFlt = TzFilter.EmptyFilter | TzIsDefaultFrnFilter.creditorInvoiceInfo | TzIsDefaultFrnFilter.debtorInvoiceInfo | TzIsDefaultFrnFilter.purchaseInvoiceInfo | TzIsDefaultFrnFilter.salesInvoiceInfo;
                    dbM.Criteria.Add((int)TzIsDefaultFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);

                    retVal = dbM.dbSelect(out TzDataTable? dtInvNum);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }

                    int intInvoiceNum = dtInvNum.Rows[0][TzIsDefaultFilter.invoiceCounter].IntValue;
                    string? strCreditorInvoiceInfo = dtInvNum.Rows[0][TzIsDefaultFrnFilter.creditorInvoiceInfo].StringTrimValue;
                    int intDebtorInvoideNum = dtInvNum.Rows[0][TzIsDefaultFilter.freeInvoiceNum].IntValue;
                    _ = dtInvNum.Rows[0][TzIsDefaultFrnFilter.debtorInvoiceInfo].StringTrimValue;
                    int intPurchInvNum = dtInvNum.Rows[0][TzIsDefaultFilter.purchInvData].IntValue;
                    _ = dtInvNum.Rows[0][TzIsDefaultFrnFilter.purchaseInvoiceInfo].StringTrimValue;
                    int intSalesInvNum = dtInvNum.Rows[0][TzIsDefaultFilter.salesInvData].IntValue;
                    _ = dtInvNum.Rows[0][TzIsDefaultFrnFilter.salesInvoiceInfo].StringTrimValue;
                    int intDebCredManFormID = dtPayMethodFrn.Rows[0][TzPayMethodFilter.partyProductFID].IntValue;
                    string? strCurrencyCode = dtPayMethodFrn.Rows[0][TzPayMethodFrnFilter.currencyCode].StringTrimValue;

                    // change the sign of the postings according to the invoice head
                    decimal amount = dr_Invoice[TzInvoiceFilter.totalAmount].DecimalValue;
                    // amount is the signed invoice total from the request row, and its sign
                    // decides debit or credit for every posting below. The postings are processed
                    // only when the optional Posting input table passes the check, which returns
                    // zero on success.
                    if ((ushort)TzDataManager.CheckOptionalInputValues(TZ_CI, TzTable.CabPosting2, -1, TzFilter.EmptyFilter) == 0)
                    {
                        // Works on the request's Posting table. counter numbers the posting
                        // indexes, starting with 1 for the head row.
                        TzDataTable dtPosting2_EInvoice = new(TZ_CI.ds_in.Tables["Posting"]);
                        int counter = 1;
                        if (dtPosting2_EInvoice.Rows.Count > 0)
                        {
                            // A head row is inserted at position 0. It carries the absolute
                            // invoice total on the pay method's account, and its debit/credit flag
                            // is true for a negative total. The loop below starts at index 1 to
                            // skip it.
                            TzDataRow drVatVal = dtPosting2_EInvoice.NewRow();
                            dtPosting2_EInvoice.Rows.Insert(0, drVatVal);
                            drVatVal[TzPostingFilter.postingAmount].Value = Math.Abs(amount);
                            drVatVal[TzPostingFilter.valuta].Value = Math.Abs(amount);
                            drVatVal[TzPostingFilter.drCrIndex].Value = amount < decimal.Zero;
                            drVatVal[TzPostingFilter.accountFID].Value = intDebCredManFormID;
                            drVatVal[TzPostingFrnFilter.accountCode].Value = strCurrencyCode;
                            drVatVal[TzPostingFilter.index].Value = counter++;

                            // The client's accounts and the VAT codes of the current VAT period
                            // are loaded once. Each posting row is then resolved with
                            // DataTable.Select in memory instead of further queries.
                            dbM.Table = TzTable.GenAccount;
                            dbM.SelFlt = TzFilter.EmptyFilter | TzAccountFilter.index | TzAccountFilter.accountID;
                            dbM.FrnFlt = TzFilter.EmptyFilter | TzAccountFrnFilter.accountNum;
                            dbM.Criteria.Add((int)TzAccountFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                            retVal = dbM.dbSelect(out DataTable? dtAccounts);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }
                            dbM.Table = TzTable.GenVat;
                            dbM.SelFlt = dbM.SelFlt.All;
                            // The foreign filter is or-ed onto the value left by the account
                            // query. The VAT query therefore keeps the account number field
                            // besides rate, quote and the two VAT accounts.
                            dbM.FrnFlt |= TzVATFrnFilter.rate | TzVATFrnFilter.quote | TzVATFrnFilter.accountFID | TzVATFrnFilter.acquisitionAccountFID;
                            dbM.Criteria.Add((int)TzVATFrnFilter.vatPeriodFID, TzSQLOperator.Equal, intVatPeriodFID);
                            dbM.Criteria.Add((int)TzVATFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                            retVal = dbM.dbSelect(out DataTable? dtVat);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }
                            dbM.Table = TzTable.GenPartyProduct;
                            dbM.Criteria.Add((int)TzPartyProductFilter.partyFID, TzSQLOperator.Equal, dtCreditor.Rows[0][TzCreditorFilter.partyNum].Value);
                            // cnt counts the creditor's product-account entries. It is used only
                            // to set hasManual on rows that have no product-specific account.
                            retVal = dbM.dbCount(out int cnt);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }
                            decimal postingSum = 0;
                            TzDataRow? drVatRounded = null;
                            // Rows of unknown posting type or with a zero amount are removed, and
                            // i is decremented so the row that shifts into the freed index is not
                            // skipped. Example: with rows 1, 2 and 3 and row 2 zero, row 2 is
                            // removed, the old row 3 becomes index 2, and it is visited next.
                            for (int i = 1; i < dtPosting2_EInvoice.Rows.Count; i++)
                            {
                                drVatVal = dtPosting2_EInvoice.Rows[i];
                                EInvoicePostingType postingTypeFID = (EInvoicePostingType)drVatVal[TzPostingFrnFilter.postingTypeFID].IntValue;

                                if (postingTypeFID == EInvoicePostingType.Unknown)
                                {
                                    dtPosting2_EInvoice.Rows.RemoveAt(i);
                                    i--;
                                    continue;
                                }
                                if (drVatVal["amount"].DecimalValue == decimal.Zero)
                                {
                                    dtPosting2_EInvoice.Rows.RemoveAt(i);
                                    i--;
                                    continue;
                                }
                                // Remaining rows are numbered consecutively after the head row.
                                // postingSum adds the signed "amount" column before any sign
                                // change, so the later check against the invoice total uses the
                                // e-invoice amounts as given.
                                drVatVal[TzPostingFilter.index].Value = counter++;
                                postingSum += drVatVal["amount"].DecimalValue;
                                // Get the manual config for the creditor
                                dbM.Table = TzTable.GenPartyProduct;
                                // Looks up a creditor-specific account for the row's product code;
                                // only the default posting types use it.
                                dbM.SelFlt = TzFilter.EmptyFilter | TzPartyProductFilter.accountFID;
                                dbM.FrnFlt = TzFilter.EmptyFilter | TzPartyProductFrnFilter.accountCode;
                                dbM.Criteria.Add((int)TzPartyProductFilter.partyFID, TzSQLOperator.Equal, dtCreditor.Rows[0][TzCreditorFilter.partyNum].Value);
                                dbM.Criteria.Add((int)TzPartyProductFilter.productFID, TzSQLOperator.Equal, drVatVal[TzPostingFrnFilter.accountCode].Value);
                                retVal = dbM.dbSelect(out TzDataTable? dtVatPartyProducts);
                                if (retVal != TzCommandError.OK)
                                {
                                    return retVal;
                                }
                                // The creditor's default account is the fallback, and the special
                                // types override it. Rounding uses the client's counter account
                                // and keeps the row for the difference step. Fees use the purchase
                                // account when the posting amount is positive and the sales
                                // account otherwise. Freight uses the free number account.
                                int creditorDefAccountFIDEx = dtCreditor.Rows[0][TzCreditorFilter.defAccountFID].IntValue;
                                switch (postingTypeFID)
                                {
                                    case EInvoicePostingType.Rounding:
                                        drVatRounded = drVatVal;
                                        creditorDefAccountFIDEx = intInvoiceNum;
                                        break;
                                    case EInvoicePostingType.Fee:
                                        if (drVatVal[TzPostingFilter.postingAmount].DecimalValue > decimal.Zero)
                                        {
                                            creditorDefAccountFIDEx = intPurchInvNum;
                                        }
                                        else
                                        {
                                            creditorDefAccountFIDEx = intSalesInvNum;
                                        }
                                        break;
                                    case EInvoicePostingType.Freight:
                                        creditorDefAccountFIDEx = intDebtorInvoideNum;
                                        break;
                                    default:
                                        if (dtVatPartyProducts.Rows.Count > 0)
                                        {
                                            // creditor specific account revenue or expense account for the vatProducts
                                            creditorDefAccountFIDEx = dtVatPartyProducts.Rows[0][TzPartyProductFilter.accountFID].IntValue;
                                        }
                                        else // no specific account for vatProducts -> take the account given in xml, if there is no manual config
                                        {
                                            // hasManual is set only here. It is true when the
                                            // creditor has a default account (not -1) and at least
                                            // one product-account entry.
                                            drVatVal[TzPostingFrnFilter.hasManual].Value = creditorDefAccountFIDEx != -1 && cnt > 0;
                                        }
                                        break;
                                }

                                //posting.DR_CR
                                if (amount > decimal.Zero) // positive invoice amount will be booked on credit
                                {
                                    // The flag is true when the posting sign agrees with the
                                    // invoice sign. Example: with a total of 100, a posting of 80
                                    // gets true and one of -5 gets false; with a total of -100, a
                                    // posting of -80 gets true. Amount and valuta are then stored
                                    // as absolute values.
                                    drVatVal[TzPostingFilter.drCrIndex].Value = drVatVal[TzPostingFilter.postingAmount].DecimalValue > decimal.Zero;
                                }
                                else // negative invoice amount will be booked on debit
                                {
                                    drVatVal[TzPostingFilter.drCrIndex].Value = drVatVal[TzPostingFilter.postingAmount].DecimalValue < decimal.Zero;
                                }
                                drVatVal[TzPostingFilter.postingAmount].Value = Math.Abs(drVatVal[TzPostingFilter.postingAmount].DecimalValue);
                                drVatVal[TzPostingFilter.valuta].Value = Math.Abs(drVatVal[TzPostingFilter.valuta].DecimalValue);

                                // When the resolved account ID is in the loaded accounts, it sets
                                // the posting's account and code. The account's VAT code, unless
                                // it is -1, then fills the VAT fields from the period's VAT table.
                                DataRow[] accountRows = dtAccounts.Select("accountID = " + creditorDefAccountFIDEx.ToString());
                                if (accountRows.Length != 0)
                                {
                                    string accountCode = accountRows[0]["code"].ToString() ?? "";
                                    int accountVatFID = (int)accountRows[0]["vatFID"];
                                    drVatVal[TzPostingFilter.accountFID].Value = creditorDefAccountFIDEx;
                                    drVatVal[TzPostingFrnFilter.accountCode].Value = accountCode;
                                    if (accountVatFID != -1)
                                    {
                                        DataRow[] vatRows = dtVat.Select("vatID = " + accountVatFID.ToString());
                                        if (vatRows.Length != 0)
                                        {
                                            int vatAccountFID = (int)vatRows[0]["accountFID"];
                                            int vatAccquisitionAccountFID = (int)vatRows[0]["acquisitionAccountFID"];
                                            string vatCode = (string)vatRows[0]["code"];
                                            decimal vatRate = (decimal)vatRows[0]["rate"];
                                            decimal vatQuote = (decimal)vatRows[0]["quote"];
                                            // A posting rate of -1 means the input gave no rate,
                                            // so the VAT code's configured rate is kept. Any other
                                            // input rate replaces it.
                                            if (drVatVal[TzPostingFilter.rate].DecimalValue != decimal.MinusOne)
                                            {
                                                vatRate = drVatVal[TzPostingFilter.rate].DecimalValue;
                                            }
                                            decimal newVatValue = drVatVal[TzPostingFilter.postingAmount].DecimalValue;
                                            decimal newVatRounding = decimal.Zero;
                                            // CalcVATAmount recomputes the amount from the posting
                                            // amount, rate and quote, using the client's Swiss
                                            // rounding setting. Its rounding output goes into both
                                            // vatValue and roundingDiff, and the recalculated
                                            // amount into postingAmount and valuta.
                                            TzFormat.CalcVATAmount(newVatValue, vatRate, vatQuote, true, TZ_CI.isVATSwissRounded, out newVatValue, out newVatRounding);
                                            drVatVal[TzPostingFilter.vatFID].Value = accountVatFID;
                                            drVatVal[TzPostingFilter.vatAccountFID].Value = vatAccountFID;
                                            drVatVal[TzPostingFilter.vatAcquisitionAccountFID].Value = vatAccquisitionAccountFID;
                                            drVatVal[TzPostingFrnFilter.vatAccountCode].Value = vatCode;
                                            drVatVal[TzPostingFilter.rate].Value = vatRate;
                                            drVatVal[TzPostingFilter.quote].Value = vatQuote;
                                            drVatVal[TzPostingFilter.vatValue].Value = newVatRounding;
                                            drVatVal[TzPostingFilter.postingAmount].Value = newVatValue;
                                            drVatVal[TzPostingFilter.roundingDiff].Value = newVatRounding;
                                            drVatVal[TzPostingFilter.valuta].Value = newVatValue;
                                        }
                                    }
                                }
                                else if (postingTypeFID == EInvoicePostingType.Service)
                                {
                                    // A service posting whose account is unknown keeps its account
                                    // code and raises askAccounts. Other unresolved postings get
                                    // an empty account code instead.
                                    askAccounts = true;
                                }
                                else
                                {
                                    drVatVal[TzPostingFrnFilter.accountCode].Value = string.Empty;
                                }
                            }
                            // A rounding row is written only when the absolute invoice total and
                            // the absolute posting sum differ and the client has a rounding
                            // account (not -1). Example: a total of 100 and postings summing to
                            // 99.95 give a diffSum of 0.05.
                            if (Math.Abs(amount) != Math.Abs(postingSum) && intInvoiceNum != -1)
                            {
                                decimal diffSum = Math.Abs(amount) - Math.Abs(postingSum);
                                // Without a rounding row in the input, a new one is appended with
                                // a localized text. With one, its signed amount (positive when
                                // flagged credit) is subtracted. Example: a diffSum of 0.05 and an
                                // existing credit rounding of 0.02 leave 0.03 on that row.
                                if (drVatRounded == null)
                                {
                                    drVatRounded = dtPosting2_EInvoice.NewRow();
                                    dtPosting2_EInvoice.Rows.Add(drVatRounded);
                                    drVatRounded[TzPostingFilter.additionalTextIndex].Value = TzLocalization.CreateText(510169, "VAT rounding difference");
                                }
                                else
                                {
                                    decimal difference = drVatRounded[TzPostingFilter.postingAmount].DecimalValue;
                                    difference = drVatRounded[TzPostingFilter.drCrIndex].BooleanValue ? difference : -difference;
                                    diffSum = diffSum - difference;
                                }
                                // The rounding row gets an index one past the current row count,
                                // the absolute difference, and the client's rounding account and
                                // code.
                                drVatRounded[TzPostingFilter.index].Value = dtPosting2_EInvoice.Rows.Count + 1;
                                drVatRounded[TzPostingFilter.postingAmount].Value = Math.Abs(diffSum);
                                drVatRounded[TzPostingFilter.valuta].Value = Math.Abs(diffSum);
                                drVatRounded[TzPostingFrnFilter.accountCode].Value = strCreditorInvoiceInfo;
                                drVatRounded[TzPostingFilter.accountFID].Value = intInvoiceNum;
                                bool drCrLocal;
                                // The sign rule matches the other postings. For a positive total a
                                // positive difference is credit; for a negative total a negative
                                // difference is. Example: total 100 and diffSum 0.05 give credit.
                                if (amount > decimal.Zero)
                                {
                                    drCrLocal = diffSum > decimal.Zero;
                                }
                                else
                                {
                                    drCrLocal = diffSum < decimal.Zero;
                                }
                                drVatRounded[TzPostingFilter.drCrIndex].Value = drCrLocal;

                                if (dtPosting2_EInvoice.Rows.Contains(drVatVal) && drVatVal["amount"].DecimalValue == decimal.Zero)
                                {
                                    dtPosting2_EInvoice.Rows.Remove(drVatVal);
                                }
                            }
                            // dtDocInfo is a one-row table of joker values (party, invoice number,
                            // currency, total, role) that TzJokerManager substitutes into the
                            // default one-line text.
                            int intCreditorVatDefAccount = dtInvNum.Rows[0][TzIsDefaultFilter.purchaseInvoiceInfo].IntValue;
                            DataTable dtDocInfo = new() {
                                Columns = {
                                    { "partyNum", typeof(string) }, { "partyShortName", typeof(string) }, { "partyName", typeof(string) }, { "invoiceNum", typeof(string) }, { "freeInvoiceNum", typeof(string) }, { "currencyCode", typeof(string) }, { "totalAmount", typeof(string) }, { "personRoleFID", typeof(int) }, { "docNum", typeof(string) }
                                }
                            };
                            DataRow drDoc = dtDocInfo.NewRow();
                            drDoc["partyNum"] = dtParty.Rows[0][TzPartyFilter.partyNum].IntValue;
                            drDoc["partyShortName"] = dtParty.Rows[0][TzPartyFilter.shortName].StringTrimValue;
                            drDoc["partyName"] = dtParty.Rows[0][TzPartyFilter.name].StringTrimValue;
                            drDoc["invoiceNum"] = intCreditorVatDefAccount;
                            drDoc["freeInvoiceNum"] = dr_Invoice[TzInvoiceFilter.freeInvoiceNum].StringTrimValue;
                            // The currency joker is fixed to "CHF" and the document number to 0,
                            // whatever the invoice holds.
                            drDoc["currencyCode"] = "CHF";
                            drDoc["totalAmount"] = dr_Invoice[TzInvoiceFilter.totalAmount].DecimalValue;
                            drDoc["personRoleFID"] = (int)TzPersonRole.Creditor;
                            drDoc["docNum"] = 0;

                            DataTable? dtEInvoice_postText = null;
                            retVal = OnDefaultText.GetTextByType(TZ_CI, TzJokerType.OneLineText, ref dtEInvoice_postText);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }

                            string strVatText = string.Empty;
                            // Only the one-line text with index 1 is used; without it the template
                            // is empty.
                            DataRow[] foundVatText = dtEInvoice_postText.Select("textIndex = " + 1);
                            if (foundVatText.Length != 0)
                            {
                                strVatText = foundVatText[0]["text"].ToString() ?? "";
                            }

                            string postText = TzJokerManager.GetString(strVatText, typeof(TzInvoiceJokers), drDoc);
                            // The substituted text becomes both the invoice text and the head
                            // posting's additional text.
                            dr_Invoice[TzInvoiceFilter.text].Value = postText;
                            dtPosting2_EInvoice.Rows[0][TzPostingFilter.additionalTextIndex].Value = postText;
                        }
                        // The posting table is added to the output whenever the Posting input
                        // passed the check, even when it had no rows.
                        TZ_CI.AddOutTable(dtPosting2_EInvoice);
                    }
                }
                // Re-exports the updated request row and replaces the table built earlier, so the
                // resolved party, payment method and text reach the output. For a stored invoice
                // this also replaces the row loaded from the database.
                dt_Invoice = dr_Invoice.ExportToDataTable();
            }

            DataRow? manualPartyIdDataRow = null;
            // Pay methods are loaded when a party or pay method is already known. A known pay
            // method ID limits the query to that one method; otherwise all methods of the party
            // and role are returned, ordered by the default flag.
            if (partyFID > 0 || payMethodFID > 0) // if partyFID or payMethodFID found then get the paymethods
            {
                dbM.Table = TzTable.CabPaymethod;
                dbM.SelFlt = dbM.SelFlt.All;
                dbM.FrnFlt = TzFilter.EmptyFilter | TzPayMethodFrnFilter.currencyCode | TzPayMethodFrnFilter.currencyID | TzPayMethodFrnFilter.ibanNo | TzPayMethodFrnFilter.partyGenericGroupInfo | TzPayMethodFrnFilter.partyName | TzPayMethodFrnFilter.partyNum | TzPayMethodFrnFilter.partyShortName | TzPayMethodFrnFilter.isIso20022 | TzPayMethodFrnFilter.postalBankNr | TzPayMethodFrnFilter.bankGenericGroupInfo;
                dbM.Criteria.Add((int)TzPayMethodFilter.partyType, TzSQLOperator.Equal, (int)personRoleType);
                dbM.Criteria.Add((int)TzPayMethodFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                if (partyFID > 0 && payMethodFID <= 0)
                {
                    dbM.Criteria.Add((int)TzPayMethodFilter.partyFID, TzSQLOperator.Equal, partyFID);
                }

                if (payMethodFID > 0)
                {
                    dbM.Criteria.Add((int)TzPayMethodFilter.payMethodID, TzSQLOperator.Equal, payMethodFID);
                }
                dbM.Order.Add((int)TzPayMethodFilter.isDefault);
                dbM.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
                retVal = dbM.dbSelect(out dt_PayMethod);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }

                // check if the payMethodID is set manually, then match it
                if (payMethodFID > 0 && dt_PayMethod.Rows.Count > 0)
                {
                    // manualPartyIdDataRow holds the row whose ID equals the requested pay method.
                    // When it is set, the payslip and QR bill searches below are skipped and this
                    // row is used for postings.
                    manualPartyIdDataRow = dt_PayMethod.AsEnumerable().FirstOrDefault(p => p.GetSafeValue<int>(TzPayMethodFilter.payMethodID) == payMethodFID);
                }
            }

            // The QR/payslip path resolves the currency, the payslip reference and the candidate
            // pay methods. It then either updates the stored invoice row or builds a new invoice
            // table.
            if (withQr || invSource == InvoiceSource.payslip || invSource == InvoiceSource.qrBill)
            {
                // currencyFID stays -1 when no currency code is given or no rate row exists, and
                // -1 later skips the foreign currency conversion.
                int currencyFID = -1;
                // payslipCode starts as the raw code. Debtor invoices, QR bills and RF references
                // therefore keep the code unchanged in the output.
                string payslipCode = isrPayslipCode; // do not remove this line

                TzDataTable? dt_CurrencyRate = null;
                if (!string.IsNullOrEmpty(currencyCode))
                {
                    retVal = OnAT.GetCurrencyRate(TZ_CI, out dt_CurrencyRate, false, currencyCode);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }
                    if (dt_CurrencyRate.Rows.Count > 0)
                    {
                        currencyFID = dt_CurrencyRate.Rows[0]["currencyFID"].IntValue;
                    }
                }

                if (personRoleType == TzPersonRole.Creditor)
                {
                    if (invSource == InvoiceSource.payslip)
                    {
                        payslipCode = isrPayslipCode; // do not remove this line
                        // An RF creditor reference is checked by its check digits and kept as
                        // given. A failed check returns ESRInputWrongRfPayslipCheckDigit.
                        if (isrPayslipCode.StartsWith("RF", StringComparison.OrdinalIgnoreCase))
                        {
                            if (!CreditorReference.ValidateRfReference(isrPayslipCode))
                            {
                                return TzCommandError.ESRInputWrongRfPayslipCheckDigit;
                            }
                        }
                        else
                        {
                            // Any other code is parsed as an ESR code line, and a parse failure
                            // returns the command error carried by the exception.
                            payslipCode = string.Empty;
                            ESRNumber esr;
                            try
                            {
                                esr = new ESRNumber(isrPayslipCode);
                            }
                            catch (ESRException ex)
                            {
                                return ex.CommandError;
                            }
                            // The amount in the code line is used only when no total is known yet.
                            // payslipCode becomes the extracted reference number.
                            if (totalAmount == decimal.Zero)
                            {
                                totalAmount = esr.DecimalAmount;
                            }

                            payslipCode = esr.ReferenceNum;
                            if (manualPartyIdDataRow == null)
                            {
                                // Starts from an empty pay method table. When neither party number
                                // search finds rows, the candidate list is empty and the result of
                                // the known-party query is dropped.
                                dt_PayMethod = new TzDataTable(TzTable.CabPaymethod).Export();
                                bool found = false;

                                // from received codeline get the party beeing responsible for the payment and so we get all generic groups -> paymethods
                                if (esr.UniquePartyNum != string.Empty)
                                {
                                    // The unique party number from the code line is tried first.
                                    // It is narrowed by the optional currency and by the invoice
                                    // account when that is not -1, and ordered by party and party
                                    // number.
                                    dbM.Table = TzTable.CabPaymethod;
                                    dbM.SelFlt = dbM.SelFlt.All;
                                    dbM.FrnFlt = TzFilter.EmptyFilter | TzPayMethodFrnFilter.currencyCode | TzPayMethodFrnFilter.currencyID | TzPayMethodFrnFilter.ibanNo | TzPayMethodFrnFilter.partyGenericGroupInfo | TzPayMethodFrnFilter.partyName | TzPayMethodFrnFilter.partyNum | TzPayMethodFrnFilter.partyShortName | TzPayMethodFrnFilter.isIso20022 | TzPayMethodFrnFilter.postalBankNr | TzPayMethodFrnFilter.bankGenericGroupInfo;
                                    if (!string.IsNullOrEmpty(currencyCode))
                                    {
                                        dbM.Criteria.Add((int)TzPayMethodFrnFilter.currencyCode, TzSQLOperator.Equal, currencyCode);
                                    }

                                    dbM.Criteria.Add((int)TzPayMethodFilter.partyType, TzSQLOperator.Equal, (int)TzPersonRole.Creditor);
                                    dbM.Criteria.Add((int)TzPayMethodFilter.isrPartyNum, TzSQLOperator.Equal, esr.UniquePartyNum);
                                    if (invoiceAccountFID != -1)
                                    {
                                        dbM.Criteria.Add((int)TzPayMethodFrnFilter.accountFID, TzSQLOperator.Equal, invoiceAccountFID);
                                    }

                                    dbM.Criteria.Add((int)TzPayMethodFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                                    dbM.Order.Add((int)TzPayMethodFilter.partyFID);
                                    dbM.Order.Add((int)TzPayMethodFrnFilter.partyNum, SortOrder.Ascending);
                                    dbM.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
                                    retVal = dbM.dbSelect(out DataTable dt_PayMethodUniqueParty);

                                    if (retVal != TzCommandError.OK)
                                    {
                                        return retVal;
                                    }

                                    if (dt_PayMethodUniqueParty.Rows.Count > 0)
                                    {
                                        dt_PayMethod = dt_PayMethodUniqueParty;
                                        found = true;
                                    }
                                }
                                // if nothing is found and if their is a party number specified -> get all generic groups -> paymethods of that party
                                if (esr.PartyNum != string.Empty && found == false)
                                {
                                    // The general party number is searched only when the unique
                                    // number is empty or found nothing. It uses the same currency
                                    // and account limits.
                                    dbM.Table = TzTable.CabPaymethod;
                                    dbM.SelFlt = dbM.SelFlt.All;
                                    dbM.FrnFlt = TzFilter.EmptyFilter | TzPayMethodFrnFilter.currencyCode | TzPayMethodFrnFilter.currencyID | TzPayMethodFrnFilter.ibanNo | TzPayMethodFrnFilter.partyGenericGroupInfo | TzPayMethodFrnFilter.partyName | TzPayMethodFrnFilter.partyNum | TzPayMethodFrnFilter.partyShortName | TzPayMethodFrnFilter.isIso20022 | TzPayMethodFrnFilter.postalBankNr | TzPayMethodFrnFilter.bankGenericGroupInfo;
                                    dbM.Criteria.Add((int)TzPayMethodFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                                    dbM.Criteria.Add((int)TzPayMethodFilter.partyType, TzSQLOperator.Equal, (int)TzPersonRole.Creditor);
                                    dbM.Criteria.Add((int)TzPayMethodFilter.isrPartyNum, TzSQLOperator.Equal, esr.PartyNum);
                                    if (!string.IsNullOrEmpty(currencyCode))
                                    {
                                        dbM.Criteria.Add((int)TzPayMethodFrnFilter.currencyCode, TzSQLOperator.Equal, currencyCode);
                                    }

                                    if (invoiceAccountFID != -1)
                                    {
                                        dbM.Criteria.Add((int)TzPayMethodFrnFilter.accountFID, TzSQLOperator.Equal, invoiceAccountFID);
                                    }

                                    dbM.Order.Add((int)TzPayMethodFilter.partyFID);
                                    dbM.Order.Add((int)TzPayMethodFrnFilter.partyNum, SortOrder.Ascending);
                                    dbM.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
                                    retVal = dbM.dbSelect(out DataTable? dt_PayMethodAllParties);
                                    if (retVal != TzCommandError.OK)
                                    {
                                        return retVal;
                                    }

                                    if (dt_PayMethodAllParties.Rows.Count > 0)
                                    {
                                        dt_PayMethod = dt_PayMethodAllParties;
                                    }
                                }
                            }
                        }
                    }
                    else if (invSource == InvoiceSource.qrBill)
                    {
                        if (manualPartyIdDataRow == null)
                        {
                            // For QR bills without a manual pay method, the candidates come from
                            // the creditor IBAN, currency and invoice account.
                            retVal = OnInvoice.GetQrCodePaymethods(TZ_CI, creditorIban, currencyCode, invoiceAccountFID, out DataTable dt_PayMethodQrCode);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }
                            dt_PayMethod = dt_PayMethodQrCode;
                        }
                    }
                }

                // For a stored invoice the row is restored from the copy taken at load time, and
                // the resolved payslip code is written into it.
                if (dt_Invoice_temp != null)
                {
                    dt_Invoice.Rows.Clear();
                    dt_Invoice.ImportRow(dt_Invoice_temp.Rows[0]);
                    dt_Invoice.Rows[0]["payslipCode"] = payslipCode;
                    // A non-zero amount replaces the stored totals when it differs from the local
                    // total (if local and foreign totals are equal) or from the foreign total (if
                    // they differ).
                    if (totalAmount != decimal.Zero)
                    {
                        /* overwrite the totalAmount when it differs from the amount in esr code */
                        if (((totalAmount != (decimal)dt_Invoice_temp.Rows[0]["totalAmount"]) && ((decimal)dt_Invoice_temp.Rows[0]["totalAmount"] == (decimal)dt_Invoice_temp.Rows[0]["totalAmountFC"])) || ((totalAmount != (decimal)dt_Invoice_temp.Rows[0]["totalAmountFC"]) && ((decimal)dt_Invoice_temp.Rows[0]["totalAmount"] != (decimal)dt_Invoice_temp.Rows[0]["totalAmountFC"])))
                        {
                            // The balances keep what was already paid. Example: a stored total of
                            // 100 with balance 30 and a new amount of 120 give a balance of 120 -
                            // (100 - 30) = 50; the foreign balance is derived the same way.
                            dt_Invoice.Rows[0]["balance"] = totalAmount - ((decimal)dt_Invoice.Rows[0]["totalAmount"] - (decimal)dt_Invoice.Rows[0]["balance"]);
                            dt_Invoice.Rows[0]["balanceFC"] = totalAmount - ((decimal)dt_Invoice.Rows[0]["totalAmountFC"] - (decimal)dt_Invoice.Rows[0]["balanceFC"]); // realTotal - (virtualtotal - virtualBalance)
                            // Both total columns receive the same new amount.
                            dt_Invoice.Rows[0]["totalAmount"] = totalAmount;
                            dt_Invoice.Rows[0]["totalAmountFC"] = totalAmount;
                        }
                    }

                    // The first candidate that belongs to the stored invoice's party becomes the
                    // pay method. foundPartyFid stays true only when no candidate matches, and
                    // then the error is returned. With no candidates the stored pay method is
                    // kept.
                    if (dt_PayMethod != null && dt_PayMethod.Rows.Count > 0)
                    {
                        bool foundPartyFid = true;
                        foreach (DataRow dr in dt_PayMethod.Rows)
                        {
                            if ((int)dt_Invoice_temp.Rows[0]["partyFID"] == (int)dr["partyFID"])
                            {
                                dt_Invoice.Rows[0]["payMethodFID"] = (int)dr["payMethodID"];
                                foundPartyFid = false;
                                break;
                            }
                        }
                        if (foundPartyFid)
                        {
                            return TzCommandError.PaymethodCollidingWithRecurrentGeneratedInvoice;
                        }
                    }
                }
                else
                {
                    // A new invoice table is built from the request row's non-default cells. The
                    // column checks that follow ensure each column assigned below exists, so those
                    // assignments cannot hit a missing column.
                    dt_Invoice = new DataTable("Invoice");
                    dt_Invoice.Rows.Add(dt_Invoice.NewRow());

                    foreach (TzDataCell dc in dr_Invoice.Cells)
                    {
                        if (!dc.IsDefValue)
                        {
                            if (!dt_Invoice.Columns.Contains(dc.Name))
                            {
                                dt_Invoice.Columns.Add(dc.Name, dc.Type);
                            }

                            dt_Invoice.Rows[0][dc.Name] = dc.Value;
                        }
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.invoiceID.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.invoiceID.ToString(), typeof(Guid));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.totalAmount.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.totalAmount.ToString(), typeof(decimal));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.totalAmountFC.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.totalAmountFC.ToString(), typeof(decimal));
                    }

                    if (!dt_Invoice.Columns.Contains("originalPayslipCode"))
                    {
                        dt_Invoice.Columns.Add("originalPayslipCode", typeof(string));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.payslipCode.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.payslipCode.ToString(), typeof(string));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.personRoleFID.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.personRoleFID.ToString(), typeof(int));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.balance.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.balance.ToString(), typeof(decimal));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.balanceFC.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.balanceFC.ToString(), typeof(decimal));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.currencyFID.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.currencyFID.ToString(), typeof(int));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.partyFID.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.partyFID.ToString(), typeof(int));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.exchangeRate.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFilter.exchangeRate.ToString(), typeof(decimal));
                    }

                    if (!dt_Invoice.Columns.Contains("partyNum"))
                    {
                        dt_Invoice.Columns.Add("partyNum", typeof(int));
                    }

                    if (!dt_Invoice.Columns.Contains("partyShortName"))
                    {
                        dt_Invoice.Columns.Add("partyShortName", typeof(string));
                    }

                    if (!dt_Invoice.Columns.Contains("partyName"))
                    {
                        dt_Invoice.Columns.Add("partyName", typeof(string));
                    }

                    if (!dt_Invoice.Columns.Contains("invoiceNum"))
                    {
                        dt_Invoice.Columns.Add("invoiceNum", typeof(int));
                    }

                    if (!dt_Invoice.Columns.Contains("freeInvoiceNum"))
                    {
                        dt_Invoice.Columns.Add("freeInvoiceNum", typeof(string));
                    }

                    if (!dt_Invoice.Columns.Contains("currencyCode"))
                    {
                        dt_Invoice.Columns.Add("currencyCode", typeof(string));
                    }

                    if (!dt_Invoice.Columns.Contains(TzInvoiceFrnFilter.costCenterCode.ToString()))
                    {
                        dt_Invoice.Columns.Add(TzInvoiceFrnFilter.costCenterCode.ToString(), typeof(string));
                    }

                    if (!dt_Invoice.Columns.Contains("text"))
                    {
                        dt_Invoice.Columns.Add("text", typeof(string));
                    }
                    // The payslip or input total fills local and foreign totals and balances, with
                    // an exchange rate of 1 until a foreign currency is found.
                    dt_Invoice.Rows[0]["totalAmount"] = totalAmount;
                    dt_Invoice.Rows[0]["totalAmountFC"] = totalAmount;
                    dt_Invoice.Rows[0]["balance"] = totalAmount;
                    dt_Invoice.Rows[0]["balanceFC"] = totalAmount;
                    dt_Invoice.Rows[0]["originalPayslipCode"] = isrPayslipCode;
                    dt_Invoice.Rows[0]["payslipCode"] = payslipCode;
                    dt_Invoice.Rows[0]["personRoleFID"] = (int)personRoleType;
                    dt_Invoice.Rows[0]["invoiceID"] = docGuid;
                    dt_Invoice.Rows[0]["currencyFID"] = currencyFID;
                    dt_Invoice.Rows[0]["partyFID"] = partyFID;
                    dt_Invoice.Rows[0]["exchangeRate"] = 1;
                    dt_Invoice.Rows[0]["costCenterCode"] = invoiceCostCenterCode;
                    // When the currency differs from the client's default currency, the local
                    // total and balance are recalculated with the exchange rate. The foreign total
                    // and balance keep the original amount.
                    if (currencyFID != -1)
                    {
                        // check if foreign currency, if so overwrite rate and amount in local currency
                        DataTable? dt_Param = null;
                        dbM.Table = TzTable.SubClient;
                        dbM.SelFlt = TzFilter.EmptyFilter | TzIsDefaultFilter.defCurrencyFID;
                        dbM.Criteria.Add((int)TzIsDefaultFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                        retVal = dbM.dbSelect(out dt_Param);
                        if (retVal != TzCommandError.OK)
                        {
                            return retVal;
                        }

                        if (currencyFID != (int)dt_Param.Rows[0]["defCurrencyFID"])
                        {
                            // A rate from the request wins. Otherwise the buy rate of the first
                            // row in table order that is valid on or before the invoice date is
                            // used, so the row order of the rate table decides which rate applies.
                            TzDataRow? rowCaseMatched = dt_CurrencyRate.Rows.Where(c => c[TzCurrencyRateFilter.validFrom].DateValue <= invoiceDate).FirstOrDefault();
                            if (!exchRate.HasValue)
                            {
                                exchRate = rowCaseMatched[TzCurrencyRateFilter.buyRate].DecimalValue;
                            }

                            DataRow dr = dt_Invoice.Rows[0];
                            dr["balance"] = dr["totalAmount"] = TzFormat.CalcAmount(totalAmount, exchRate.Value, decimal.One, TZ_CI.isVATSwissRounded);
                            dr["exchangeRate"] = exchRate;
                        }
                    }

                    // Postings are generated only when exactly one candidate pay method exists or
                    // a manual one was matched. That method's ID and party go into the invoice
                    // row.
                    if ((dt_PayMethod != null && dt_PayMethod.Rows.Count == 1) || manualPartyIdDataRow != null)
                    {
                        DataRow? dtPayMethodSingleRow = manualPartyIdDataRow != null ? manualPartyIdDataRow : dt_PayMethod.Rows[0];
                        if (!dt_Invoice.Columns.Contains(TzInvoiceFilter.payMethodFID.ToString()))
                        {
                            dt_Invoice.Columns.Add(TzInvoiceFilter.payMethodFID.ToString(), typeof(int));
                        }

                        dt_Invoice.Rows[0]["payMethodFID"] = dtPayMethodSingleRow["payMethodID"];
                        dt_Invoice.Rows[0]["partyFID"] = dtPayMethodSingleRow["partyFID"];

                        /* get the invoice vat informations */
                        if ((ushort)SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "VatRates", -1, "rate", "System.Decimal", "amount", "System.Decimal") == 0)
                        {
                            // The VatRates input gives rate and amount pairs, and a zero amount is
                            // passed on as null.
                            var lstRates = new List<(decimal Rate, decimal? Amount)>();
                            foreach (DataRow dr in TZ_CI.ds_in.Tables["VatRates"].Rows)
                            {
                                lstRates.Add(((decimal)dr["rate"], (decimal)dr["amount"] != decimal.Zero ? (decimal)dr["amount"] : null));
                            }

                            // The booking account comes from the request's account number when it
                            // is found. Otherwise it is the default account of the pay method's
                            // party, read from the creditor or debtor table according to the role.
                            int bookingAccFid = -1;
                            if (!String.IsNullOrWhiteSpace(invoiceBookingAccountNum))
                            {
                                dbM.Table = TzTable.GenAccount;
                                dbM.SelFlt = TzFilter.EmptyFilter | TzAccountFilter.accountID;
                                dbM.Criteria.Add((int)TzAccountFrnFilter.accountNum, TzSQLOperator.Equal, invoiceBookingAccountNum);
                                retVal = dbM.dbSelect(out TzDataTable? dtAccount);
                                if (retVal != TzCommandError.OK)
                                {
                                    return retVal;
                                }

                                if (dtAccount.Rows.Count > 0)
                                {
                                    bookingAccFid = dtAccount.Rows[0].ID;
                                }
                            }

                            if (bookingAccFid == -1)
                            {
                                if (personRoleType == TzPersonRole.Creditor)
                                {
                                    dbM.Table = TzTable.GenParty;
                                    dbM.SelFlt = TzFilter.EmptyFilter | TzCreditorFilter.defAccountFID;
                                    dbM.Criteria.Add((int)TzCreditorFilter.partyNum, TzSQLOperator.Equal, (int)dtPayMethodSingleRow["partyFID"]);
                                    retVal = dbM.dbSelect(out TzDataTable? dtCreditor);
                                    if (retVal != TzCommandError.OK)
                                    {
                                        return retVal;
                                    }

                                    bookingAccFid = dtCreditor.Rows[0][TzCreditorFilter.defAccountFID].IntValue;
                                }
                                else
                                {
                                    dbM.Table = TzTable.GenDebtor;
                                    dbM.SelFlt = TzFilter.EmptyFilter | TzDebtorFilter.defAccountFID;
                                    dbM.Criteria.Add((int)TzDebtorFilter.partyNum, TzSQLOperator.Equal, (int)dtPayMethodSingleRow["partyFID"]);
                                    retVal = dbM.dbSelect(out TzDataTable? dtDebtor);
                                    if (retVal != TzCommandError.OK)
                                    {
                                        return retVal;
                                    }

                                    bookingAccFid = dtDebtor.Rows[0][TzDebtorFilter.defAccountFID].IntValue;
                                }
                            }

                            // The party's number and names and the client's purchase invoice info
                            // fill the invoice row's display columns before the postings are
                            // generated.
                            dbM.Table = TzTable.GenPartyTotal;
                            dbM.SelFlt = TzFilter.EmptyFilter | TzPartyFilter.partyNum | TzPartyFilter.shortName | TzPartyFilter.name;
                            dbM.Criteria.Add((int)TzPartyFilter.partyID, TzSQLOperator.Equal, (int)dtPayMethodSingleRow["partyFID"]);
                            retVal = dbM.dbSelect(out DataTable? dtParty);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }

                            TzDataTable? dt_Invoice_stub = null;
                            dbM.Table = TzTable.SubClient;
                            dbM.SelFlt = TzFilter.EmptyFilter | TzIsDefaultFilter.freeInvoiceNum | TzIsDefaultFilter.purchaseInvoiceInfo;
                            dbM.Criteria.Add((int)TzIsDefaultFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                            retVal = dbM.dbSelect(out dt_Invoice_stub);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }
                            if (dt_Invoice_stub != null && dt_Invoice_stub.Rows.Count > 0)
                            {
                                TzDataRow drClient = dt_Invoice_stub.Rows[0];
                                dt_Invoice.Rows[0][TzInvoiceFilter.invoiceNum.ToString()] = drClient[TzIsDefaultFilter.purchaseInvoiceInfo].IntValue;
                            }

                            dt_Invoice.Rows[0]["partyNum"] = dtParty.Rows[0][TzPartyFilter.partyNum.ToString()];
                            dt_Invoice.Rows[0]["partyShortName"] = dtParty.Rows[0][TzPartyFilter.shortName.ToString()];
                            dt_Invoice.Rows[0]["partyName"] = dtParty.Rows[0][TzPartyFilter.name.ToString()];
                            dt_Invoice.Rows[0]["currencyCode"] = currencyCode;

                            // get the default texts for the postings
                            DataTable? digitalBillText = null;
                            // The one-line default texts with index 1 and 2 become the two text
                            // lines passed to posting generation. Other indexes are ignored, and a
                            // missing one stays empty.
                            retVal = OnDefaultText.GetTextByType(TZ_CI, TzJokerType.OneLineText, ref digitalBillText);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }
                            var lineOneOfDigitalBill = string.Empty;
                            var lineTwoOfDigitalBill = string.Empty;
                            foreach (DataRow dr in digitalBillText.Rows)
                            {
                                var textIndex = System.Convert.ToInt32(dr["textIndex"]);
                                var text = System.Convert.ToString(dr["text"]).Trim();
                                if (textIndex == 1)
                                {
                                    lineOneOfDigitalBill = text;
                                }
                                else if (textIndex == 2)
                                {
                                    lineTwoOfDigitalBill = text;
                                }
                            }

                            // Postings are built from the VAT rates, the invoice row, the pay
                            // method's account and the booking account. The first posting's text
                            // becomes the invoice text, and the postings go out with their
                            // account, VAT and party display fields.
                            retVal = OnInvoice.GenerateInvoicePostings(TZ_CI, invoiceDate, partyFID, lstRates.ToArray(), dt_Invoice, (int)dtPayMethodSingleRow["accountFID"], bookingAccFid, invoiceCostCenterCode, (lineOneOfDigitalBill, lineTwoOfDigitalBill), false, personRoleType, out TzDataTable? dt_Posting1);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }

                            if (dt_Posting1.Rows.Count > 0) // set the text into doc matching the default posting text
                            {
                                dt_Invoice.Rows[0]["text"] = dt_Posting1.Rows[0]["text"].StringTrimValue;
                                TzFilter postFilter = TzFilter.EmptyFilter | TzPostingFrnFilter.accountCode | TzPostingFrnFilter.vatAccountCode | TzPostingFrnFilter.taxRateName | TzPostingFrnFilter.postingDebCredAccNum | TzPostingFrnFilter.vatAccountNum | TzPostingFrnFilter.billAccountName;
                                DataTable dtPosting1 = dt_Posting1.ExportPrimary(postFilter: postFilter);
                                TZ_CI.AddOutTable(dtPosting1);
                            }
                        }
                    }

                    // get the payterm matching the given payterm details
                    if ((ushort)SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "PaytermDetails", -1, "days", "System.Int32", "discount", "System.Decimal") == 0)
                    {
                        // The PaytermDetails input gives day and discount pairs. GetPayterm
                        // returns a pay term ID and whether that term is new.
                        var lstPayTermDetails = new List<(int Days, decimal Discount)>();
                        foreach (DataRow dr in TZ_CI.ds_in.Tables["PaytermDetails"].Rows)
                        {
                            lstPayTermDetails.Add(((int)dr["days"], (decimal)dr["discount"]));
                        }

                        if (lstPayTermDetails.Count != 0)
                        {
                            retVal = OnInvoice.GetPayterm(TZ_CI, lstPayTermDetails.ToArray(), out int payTermFID, out bool isNewPayTerm);
                            if (retVal != TzCommandError.OK)
                            {
                                return retVal;
                            }

                            if (payTermFID != -1 && dt_Invoice.Rows.Count > 0)
                            {
                                if (!dt_Invoice.Columns.Contains("payTermFID"))
                                {
                                    dt_Invoice.Columns.Add("payTermFID", typeof(int));
                                }

                                dt_Invoice.Rows[0]["payTermFID"] = payTermFID;
                                if (dt_Invoice.Columns.Contains("invoiceDate") && lstPayTermDetails.Any())
                                {
                                    if (!dt_Invoice.Columns.Contains("dueDate"))
                                    {
                                        dt_Invoice.Columns.Add("dueDate", typeof(DateTime));
                                    }

                                    // The due date is the invoice date plus the first detail's
                                    // days, and it is set only when the invoice table has an
                                    // invoiceDate column. Example: a first detail of 30 days gives
                                    // the invoice date plus 30.
                                    dt_Invoice.Rows[0]["dueDate"] = ((DateTime)dt_Invoice.Rows[0]["invoiceDate"]).AddDays(lstPayTermDetails[0].Days);
                                }

                                if (isNewPayTerm)
                                {
                                    withPayTerms = true;
                                }
                            }
                        }
                    }
                }
            }

            // The candidates are replaced by all pay methods of the candidates' parties.
            // isGenerated marks the former candidates and every method of the resolved party.
            // Example: candidates 5 and 7 of party 12, and the reload returns 5, 6 and 7; with
            // partyFID 12 all three are marked, otherwise only 5 and 7.
            if (dt_PayMethod != null && dt_PayMethod.Rows.Count > 0)
            {
                DataRow[] pmRows = [.. dt_PayMethod.AsEnumerable()];
                int[] iDs = [.. pmRows.Select(i => i.GetSafeValue<int>(TzPayMethodFilter.partyFID)).Distinct()];
                HashSet<int> genIds = [.. pmRows.Select(i => i.GetSafeValue<int>(TzPayMethodFilter.payMethodID))];
                dbM.Table = TzTable.CabPaymethod;
                dbM.SelFlt = dbM.SelFlt.All;
                dbM.FrnFlt = TzFilter.EmptyFilter | TzPayMethodFrnFilter.currencyCode | TzPayMethodFrnFilter.currencyID | TzPayMethodFrnFilter.ibanNo | TzPayMethodFrnFilter.partyGenericGroupInfo | TzPayMethodFrnFilter.partyName | TzPayMethodFrnFilter.partyNum | TzPayMethodFrnFilter.partyShortName | TzPayMethodFrnFilter.isIso20022 | TzPayMethodFrnFilter.postalBankNr | TzPayMethodFrnFilter.bankGenericGroupInfo;
                dbM.Criteria.Add((int)TzPayMethodFilter.partyType, TzSQLOperator.Equal, (int)personRoleType);
                dbM.Criteria.Add((int)TzPayMethodFrnFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                dbM.Criteria.Add((int)TzPayMethodFilter.partyFID, TzSQLOperator.OneOfThese, iDs);
                dbM.Order.Add((int)TzPayMethodFilter.partyFID);
                dbM.Order.Add((int)TzPayMethodFrnFilter.partyNum, SortOrder.Ascending);
                dbM.Order.Add((int)TzPayMethodFilter.isDefault);
                dbM.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
                retVal = dbM.dbSelect(out dt_PayMethod);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }
                // add a column isGenerated with true value, if payMethodID is in generated dt
                dt_PayMethod.Columns.Add("isGenerated", typeof(bool));
                foreach (DataRow dr in dt_PayMethod.Rows)
                {
                    int actID = (int)dr["payMethodID"];
                    dr["isGenerated"] = genIds.Contains(actID) || dr.GetSafeValue<int>(TzPayMethodFilter.partyFID) == partyFID;
                }
            }

            // Party information for the invoice's role is loaded only when both additional data
            // and authorizer fields apply.
            if (withPartyFields)
            {
                /* get party informations for all partys belonging to personRoleType */
                retVal = OnPartyCommon.GetPartiesForInvoice(TZ_CI, personRoleType);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }
            }

            if (withPayTerms)
            {
                // get the pay terms
                dbM.Table = TzTable.CabPayterm;
                // All pay terms of the client are returned, ordered by name.
                dbM.SelFlt = dbM.SelFlt.All;
                dbM.Criteria.Add((int)TzPayTermFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                dbM.Order.Add((int)TzPayTermFilter.name);
                retVal = dbM.dbSelect(out DataTable? dt_PayTerms);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }

                TZ_CI.AddOutTable(dt_PayTerms);
            }

            if (withAccExportRights)
            {
                /* get all user groups of the client */
                DataTable? dt_Usergroups = null;
                // A distinct query yields the user IDs linked to the client, and these limit the
                // user account query. When the request names a customerFID other than -1, an extra
                // equality on that ID is added under an AND group operator.
                dbM.Table = TzTable.SubUserClient;
                dbM.SelFlt = TzFilter.EmptyFilter | TzUserClientFilter.userFID;
                dbM.Criteria.Add((int)TzUserClientFilter.clientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
                retVal = dbM.dbSelectDistinct(out dt_Usergroups);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }

                /* get all profiles with export rights */
                dbM.Table = TzTable.SubUserAccount;
                dbM.SelFlt = TzFilter.EmptyFilter | TzUserAccountFilter.userFID | TzUserAccountFilter.accessLevel | TzUserAccountFilter.accountFID;
                dbM.Criteria.Add((int)TzUserAccountFilter.profileID, TzSQLOperator.Equal, false);
                dbM.Criteria.Add((int)TzUserAccountFilter.userFID, TzSQLOperator.OneOfThese, TableColumnToArray(dt_Usergroups, TzUserClientFilter.userFID));
                /* optionally filter accountFID (the one and only debtor for the screen) */
                if (dr_Invoice[TzInvoiceFilter.customerFID].IntValue != -1)
                {
                    dbM.Criteria.GroupOperator(TzSQLGroupOperator.AND);
                    dbM.Criteria.Add((int)TzUserAccountFilter.userFID, TzSQLOperator.Equal, dr_Invoice[TzInvoiceFilter.customerFID].IntValue);
                }
                retVal = dbM.dbSelect(out DataTable? dt_UserAccounts);
                if (retVal != TzCommandError.OK)
                {
                    return retVal;
                }

                TZ_CI.AddOutTable(dt_UserAccounts);
            }

            // get the default text
            TzJokerType jokerType = TzJokerType.OneLineText;
            // The default text type switches to the extended one-line text when the request
            // carries a transaction whose editor type is AkOutgoingPayment or AkIncomingPayment.
            retVal = TzDataManager.CheckOptionalInputValues(TZ_CI, TzTable.CabTransaction, 1, TzFilter.EmptyFilter | TzTransactionFrnFilter.transactionReasonFID);
            if (retVal == TzCommandError.OK)
            {
                TzTransactionEditorType reason = (TzTransactionEditorType)(int)TZ_CI.GetDataTableIn(TzTable.CabTransaction).Rows[0]["transactionEditorTypeFID"];
                if (reason == TzTransactionEditorType.AkOutgoingPayment || reason == TzTransactionEditorType.AkIncomingPayment)
                {
                    jokerType = TzJokerType.OneLineTextExt;
                }
            }

            DataTable? dt_DefTxt = null;
            retVal = OnDefaultText.GetTextByType(TZ_CI, jokerType, ref dt_DefTxt);
            if (retVal != TzCommandError.OK)
            {
                return retVal;
            }

            // get the vat status
            TzDataRow drVat = new TzDataRow(TzTable.CabTransaction);
            // VAT status is requested for a transaction row with the invoice's GUID and the
            // customer invoice conversion, using the VAT period of the invoice date. The document
            // date defaults to the request row's invoice date.
            if (docDate == null)
            {
                docDate = dr_Invoice[TzInvoiceFilter.invoiceDate].DateValue;
            }

            drVat.Guid = dr_Invoice.Guid;
            drVat[TzTransactionFilter.vatTransActive].Value = 0;
            drVat[TzTransactionFilter.vatTransConv].Value = TzTransactionType.CustomerInvoice;
            retVal = OnAT.GetTransaction(TZ_CI, drVat, intVatPeriodFID, docDate);
            if (retVal != TzCommandError.OK)
            {
                return retVal;
            }

            // Set the default payterm from the party, if no payterm is set on invoice.
            if (dt_Invoice.Rows.Count > 0 && !dt_Invoice.Columns.Contains("payTermFID"))
            {
                // A missing payTermFID column is added with -1 so the check below can read it.
                dt_Invoice.Columns.Add("payTermFID", typeof(int));
                dt_Invoice.Rows[0]["payTermFID"] = -1;
            }

            // A -1 pay term with a known party is replaced by the party's default pay term, read
            // from the creditor or the debtor table according to the role.
            if (dt_Invoice.Rows.Count > 0 && (int)dt_Invoice.Rows[0]["payTermFID"] == -1 && (int)dt_Invoice.Rows[0]["partyFID"] != -1)
            {
                int partyFid = (int)dt_Invoice.Rows[0]["partyFID"];
                TzDataTable? dt_Party = null;

                if (personRoleType == TzPersonRole.Creditor)
                {
                    dbM.Table = TzTable.GenParty;
                    dbM.SelFlt = TzFilter.EmptyFilter | TzCreditorFilter.payTermFID;
                    dbM.Criteria.Add((int)TzCreditorFilter.partyNum, TzSQLOperator.Equal, partyFid);
                    retVal = dbM.dbSelect(out dt_Party);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }
                }
                else
                {
                    dbM.Table = TzTable.GenDebtor;
                    dbM.SelFlt = TzFilter.EmptyFilter | TzDebtorFilter.payTermFID;
                    dbM.Criteria.Add((int)TzDebtorFilter.partyNum, TzSQLOperator.Equal, partyFid);
                    retVal = dbM.dbSelect(out dt_Party);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }
                }
                if (dt_Party.Rows.Count > 0)
                {
                    dt_Invoice.Rows[0]["payTermFID"] = dt_Party.Rows[0]["payTermFID"].IntValue;
                }
            }

            if (withQr || invSource == InvoiceSource.payslip || invSource == InvoiceSource.qrBill)
            {
                // calc the due date
                if ((int)dt_Invoice.Rows[0]["payTermFID"] != -1)
                {
                    // For QR and payslip invoices the due date is recalculated as the invoice date
                    // plus the pay term's days. This overwrites a due date set from
                    // PaytermDetails.
                    dbM.Table = TzTable.CabPayterm;
                    dbM.SelFlt = TzFilter.EmptyFilter | TzPayTermFilter.payDays;
                    dbM.Criteria.Add((int)TzPayTermFilter.payTermID, TzSQLOperator.Equal, (int)dt_Invoice.Rows[0]["payTermFID"]);
                    retVal = dbM.dbSelect(out TzDataTable? dt_PayTerm);
                    if (retVal != TzCommandError.OK)
                    {
                        return retVal;
                    }

                    if (dt_PayTerm.Rows.Count > 0 && dt_Invoice.Columns.Contains("invoiceDate"))
                    {
                        if (!dt_Invoice.Columns.Contains("dueDate"))
                        {
                            dt_Invoice.Columns.Add("dueDate", typeof(DateTime));
                        }

                        dt_Invoice.Rows[0]["dueDate"] = ((DateTime)dt_Invoice.Rows[0]["invoiceDate"]).AddDays(dt_PayTerm.Rows[0][TzPayTermFilter.payDays].IntValue);
                    }
                }
            }

            // Invoices from a detected source or withQr are flagged as generated and carry the
            // authorized state and authorizer name worked out at the start.
            if (invSource == InvoiceSource.payslip || invSource == InvoiceSource.qrBill || invSource == InvoiceSource.eInvoice || withQr)
            {
                if (!dt_Invoice.Columns.Contains("isGenerated"))
                {
                    dt_Invoice.Columns.Add("isGenerated", typeof(bool));
                }

                dt_Invoice.Rows[0]["isGenerated"] = true;
                if (!dt_Invoice.Columns.Contains("isAuthorized"))
                {
                    dt_Invoice.Columns.Add("isAuthorized", typeof(bool));
                }

                dt_Invoice.Rows[0]["isAuthorized"] = isAuthorized;
                if (!dt_Invoice.Columns.Contains("authorizerName"))
                {
                    dt_Invoice.Columns.Add("authorizerName", typeof(string));
                }

                dt_Invoice.Rows[0]["authorizerName"] = authorizerName;
            }

            // The flag tells the client that at least one service posting needs an account chosen.
            if (askAccounts)
            {
                if (!dt_Invoice.Columns.Contains("askAccounts"))
                {
                    dt_Invoice.Columns.Add("askAccounts", typeof(bool));
                }

                dt_Invoice.Rows[0]["askAccounts"] = true;
            }

            if (invSource == InvoiceSource.eInvoice)
            {
                if (!dt_Invoice.Columns.Contains("isEInvoice"))
                {
                    dt_Invoice.Columns.Add("isEInvoice", typeof(bool));
                }

                dt_Invoice.Rows[0]["isEInvoice"] = true;
            }

            if (withQr)
            {
                if (!dt_Invoice.Columns.Contains("isCreatedFromDMS"))
                {
                    dt_Invoice.Columns.Add("isCreatedFromDMS", typeof(bool));
                }
                dt_Invoice.Rows[0]["isCreatedFromDMS"] = true;
            }

            if (!string.IsNullOrWhiteSpace(additionalText))
            {
                if (!dt_Invoice.Columns.Contains("additionalText"))
                {
                    dt_Invoice.Columns.Add("additionalText", typeof(string));
                }
                dt_Invoice.Rows[0]["additionalText"] = additionalText;
            }
            // The invoice table, the pay method table when present and the default texts are added
            // after the optional tables added above.
            TZ_CI.AddOutTable(dt_Invoice);
            if (dt_PayMethod != null)
            {
                TZ_CI.AddOutTable(dt_PayMethod);
            }

            TZ_CI.AddOutTable(dt_DefTxt);

            retVal = TzCommandError.OK;
            return retVal;
        }
    }
}
#nullable disable
