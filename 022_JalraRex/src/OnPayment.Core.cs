/*
 * Builds the text of one stored payment order in the file format its payment type calls for,
 * either direct debit, LSV+, ISO 20022 pain.001 or pain.008, and returns it through orderString.
 * It first loads the order with its details, transactions and invoices, the CHF currency row, the
 * client and the default-bank links, and reads the message texts for the format. For each detail
 * it loads the payment, payment run, bank account and bank, resolves each transaction to exactly
 * one open posting and its invoice, and has CreateOrderRecord append a record to the shared
 * orderPostalRecords list. At the end of each detail those records are moved into a
 * format-specific block, and flags such as the instant mode and the specification version must
 * agree across all details. Record errors are collected rather than returned at once, so the file
 * is serialized only when no detail produced an error.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Security.Cryptography;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit;
using Obbenix.Fa.Shared.Type.Utilities;
using Obbenix.Fa.Legacy.Types.Shared;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;
using Diagnostics = System.Diagnostics;
using OBBENIX_ISO20022;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders;
using OBBENIX_BankCommunication;
using ObbenixCommon.PaymentOrder;
using IxtaVik;
using IxtaVik.PaymentOrder;

namespace JalraRex
{
	internal partial class OnPayment : SQLTransaction
	{
        /// <summary>
        /// Returns cmdNoError with the finished text in orderString, or the first database,
        /// permission or consistency error it meets; when only record-level errors occurred, it
        /// puts an error table on the client and returns cmdGeneratingPaymentOrderStringFailed. The
        /// bank-account rows of every detail are also put on the client as an output table on
        /// success.
        /// </summary>
        internal static TzCommandError GeneratePaymentOrderString(TzNetClient TZ_CI, Guid paymentOrderID, out string orderString)
        {
            // Every query below stores its result in cmdError and returns it unchanged as soon as
            // it differs from cmdNoError.
            TzCommandError cmdError = TzCommandError.cmdNoError;
            // Set before any early return, so callers always get a non-null string, and the
            // per-type branches at the end append to it with +=.
            orderString = string.Empty;

            // One manager is reused for every query in the method; each query sets Table, SelFlt,
            // FrnFlt and Criteria again before calling dbSelect.
            var dbManager = new TzDBManager(TZ_CI, false, null);

            // payment orders
            TzDataTable dt_TzPaymentOrders = null;
            dbManager.Table = TzTable.tPaymentOrders;
            // Selects every column of the order row matching paymentOrderID.
            dbManager.SelFlt = new TzFilter(typeof(TzPaymentOrderFilter)).All;
            dbManager.Criteria.Add(TzPaymentOrderFilter.flt_PaymentOrderFID, TzSQLOperator.Equal, paymentOrderID);
            cmdError = dbManager.dbSelect(out dt_TzPaymentOrders);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // payment order details
            TzDataTable dt_TzPaymentOrderDetails = null;
            dbManager.Table = TzTable.tPaymentOrderDetails;
            dbManager.SelFlt = new TzFilter(typeof(TzPaymentOrderDetailFilter)).All;
            dbManager.Criteria.Add(TzPaymentOrderDetailFilter.flt_PaymentOrderFID, TzSQLOperator.Equal, paymentOrderID);
            // Ordering by ID fixes the order in which details are processed, and so the order of
            // payment blocks and the detail whose values start the direct debit order.
            dbManager.Order.Add(TzPaymentOrderDetailFilter.flt_ID);
            cmdError = dbManager.dbSelect(out dt_TzPaymentOrderDetails);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // payment order transaction
            TzDataTable dt_TzPaymentOrderTransactions = null;
            dbManager.Table = TzTable.tPaymentOrderTransactions;
            dbManager.SelFlt = new TzFilter(typeof(TzPaymentOrderTransactionFilter)).All;
            dbManager.Criteria.Add(TzPaymentOrderTransactionFrnFilter.frn_PaymentOrderFID, TzSQLOperator.Equal, paymentOrderID);
            // Transactions are sorted by their ID; within each detail they are later picked out by
            // comparing Guids, so this order decides the order of records within a detail.
            dbManager.Order.Add(TzPaymentOrderTransactionFilter.flt_PaymentOrderTransactionID);
            cmdError = dbManager.dbSelect(out dt_TzPaymentOrderTransactions);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // payment order invoices
            TzDataTable dt_TzPaymentOrderInvoices = null;
            dbManager.Table = TzTable.tPaymentOrderInvoices;
            dbManager.SelFlt = new TzFilter(typeof(TzPaymentOrderInvoiceFilter)).All;
            // All invoice links of the whole order are loaded once and filtered in memory per
            // transaction further down.
            dbManager.Criteria.Add(TzPaymentOrderInvoiceFrnFilter.frn_PaymentOrderFID, TzSQLOperator.Equal, paymentOrderID);
            cmdError = dbManager.dbSelect(out dt_TzPaymentOrderInvoices);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // The first row is taken as the payment order; its type code and settings drive every
            // later branch.
            TzDataRow dr_TzPaymentOrder = dt_TzPaymentOrders.Rows[0];

            // The stored integer code is cast to the payment order type enum; the same value is
            // cast again when it is passed to CreateOrderRecord.
            TzPaymentOrderType orderType = (TzPaymentOrderType)dr_TzPaymentOrder[TzPaymentOrderFilter.flt_PaymentTypeCode].IntValue;
            // The settings string is turned into a settings object; later code casts it to the
            // interface or class of the format in use, such as IPain001Settings or
            // ReceivablesOrderSettings_LSV.
            IPaymentOrderSettings paymentOrderSettings = PaymentOrderSettingsManager.SettingsFromString(dr_TzPaymentOrder[TzPaymentOrderFilter.flt_Settings].StringTrimValue);

            // Collects the bank-account row of each detail as it is processed; its first row later
            // supplies the pain.008 sender ID, and the whole table is output at the end.
            TzDataTable clients = new TzDataTable(TzTable.tBankAccounts);
            dbManager.Table = TzTable.tCurrencies;
            dbManager.SelFlt = new TzFilter(typeof(TzCurrencyFilter)).All;
            dbManager.Criteria.Add(TzCurrencyFilter.flt_ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            // Only the CHF currency row of the current client is read; it is handed to
            // CreateOrderRecord with every record.
            dbManager.Criteria.Add(TzCurrencyFilter.flt_CurrencyCode, TzSQLOperator.Equal, "CHF");
            DataTable dt_TzCurrencies = null;
            cmdError = dbManager.dbSelect(out dt_TzCurrencies);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // text
            TzJokerType jokerType = TzJokerType.jtESRJokers;
            Type jokerFormat = null;
            switch (orderType)
            {
                case TzPaymentOrderType.otPain001:
                    jokerType = TzJokerType.jtPAIN001Jokers;
                    jokerFormat = typeof(TzPAIN001Jokers);

                    // Each of the four handled types requires write access to sales payment orders
                    // before anything is built.
                    if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.tmWrite))
                        return TzCommandError.cmdNotAllowed;

                    break;
                // LSV+ and direct debit share the LSV joker type and format.
                case TzPaymentOrderType.otLSVPlus:
                    jokerType = TzJokerType.jtLSVJokers;
                    jokerFormat = typeof(TzLSVJokers);

                    if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.tmWrite))
                        return TzCommandError.cmdNotAllowed;

                    break;
                case TzPaymentOrderType.otDirectDebit:
                    jokerType = TzJokerType.jtLSVJokers;
                    jokerFormat = typeof(TzLSVJokers);

                    if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.tmWrite))
                        return TzCommandError.cmdNotAllowed;

                    break;

                case TzPaymentOrderType.otPain008:
                    jokerType = TzJokerType.jtPAIN008Jokers;
                    jokerFormat = typeof(TzPAIN008Jokers);

                    if (!TZ_CI.Access(TzAccessArea.SALES_PAYMENT_ORDERS, TzAccessMethod.tmWrite))
                        return TzCommandError.cmdNotAllowed;

                    break;
            }


            DataTable dt_TzDefaultText = null;
            // Loads the default message texts stored for the selected joker type; their rows are
            // spread into the four message lines below.
            cmdError = OnDefaultText.GetTextByType(TZ_CI, jokerType, ref dt_TzDefaultText);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // A single-row table with four text columns holds the message templates; columns left
            // unset stay as empty strings.
            DataTable messageTable = new DataTable();
            messageTable.Columns.Add("messageLine1", typeof(string));
            messageTable.Columns.Add("messageLine2", typeof(string));
            messageTable.Columns.Add("messageLine3", typeof(string));
            messageTable.Columns.Add("messageLine4", typeof(string));

            messageTable.Rows.Add(messageTable.NewRow());
            messageTable.Rows[0]["messageLine1"] = string.Empty;
            messageTable.Rows[0]["messageLine2"] = string.Empty;
            messageTable.Rows[0]["messageLine3"] = string.Empty;
            messageTable.Rows[0]["messageLine4"] = string.Empty;
            foreach (DataRow dr in dt_TzDefaultText.Rows)
            {
                // The row's textIndex picks the column, so textIndex 3 fills messageLine3; the
                // index has to be 1 to 4 to name an existing column.
                messageTable.Rows[0]["messageLine" + dr["textIndex"].ToString()] = dr["text"];
            }

            // client
            TzDataTable dt_TzClients = null;
            dbManager.Table = TzTable.tClients;
            dbManager.SelFlt = new TzFilter(typeof(TzClientFilter)).All;
            // Besides the client columns, the ISO country code is joined in for the postal
            // addresses built below.
            dbManager.FrnFlt = TzFilter.EmptyFilter
                | TzClientFrnFilter.frn_ISOCountryCode;

            dbManager.Criteria.Add(TzClientFilter.flt_ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
            cmdError = dbManager.dbSelect(out dt_TzClients);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // default bank
            DataTable dt_TzIsDefault = null;
            dbManager.Table = TzTable.tIsDefault;
            // Reads the client's default links, that is the bank, bank account and default table
            // index, for CreateOrderRecord.
            dbManager.SelFlt = TzFilter.EmptyFilter 
                | TzIsDefaultFilter.flt_BankFID 
                | TzIsDefaultFilter.flt_BankAccountFID
                | TzIsDefaultFilter.flt_DefaultTableIndex;
            dbManager.FrnFlt = TzFilter.EmptyFilter
                | TzIsDefaultFrnFilter.frn_DefaultFID;
            dbManager.Criteria.Add(TzIsDefaultFilter.flt_ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
            cmdError = dbManager.dbSelect(out dt_TzIsDefault);
            if (cmdError != TzCommandError.cmdNoError)
                return cmdError;

            // Collects record and address errors across all details with the row that caused each
            // one; it is checked only after the loop.
            TzErrorProtocol errorProtocol = new TzErrorProtocol(TzTable.tInvoices);

            // Records produced by CreateOrderRecord are added here; the direct debit, pain.001 and
            // pain.008 branches empty it at the end of each detail, while LSV+ keeps all records
            // until the end.
            ArrayList orderPostalRecords = new ArrayList();
            ArrayList orders = new ArrayList();
            List<ICreditorPayment> Pain001Payments = new List<ICreditorPayment>();
            List<DebtorPayment> Pain008Payments = new List<DebtorPayment>();

            // isInstantOrder takes the UseItp setting of the last pain.001 bank account processed
            // and is written into each payment block.
            bool isInstantOrder = false;
            // The nullable flags are set by the first detail or record and compared with all later
            // ones, so a mix of instant and non-instant runs, or of debit-card and SEPA pain.008
            // records, is rejected.
            bool? usingSepaInstant = null;
            bool? usingMaestroInstant = null;
            // Not reset per detail, so a detail whose bank lookup finds no row keeps the value of
            // the previous detail.
            bool isPFCode = false;
            // Both start true and are ANDed with every pain.001 bank account, so one account
            // without support turns them off for the whole order.
            bool instantGlobalSupported = true;
            bool instantGlobalBatchBookingSupported = true;

            // Set from the first detail's bank account and required to be equal for every later
            // detail; the pain.001 value also picks the document manager at the end.
            SpecificationVersion? pain001SpecificationVersion = null;
            Pain008SpecificationVersion? pain008SpecificationVersion = null;

            foreach (TzDataRow dr_PaymentOrderDetail in dt_TzPaymentOrderDetails.Rows)
            {
                // Reset per detail, so the instant amount limit is checked against the sum of one
                // detail, not of the whole order.
                decimal totalAmount = 0;
                decimal instantAmountLimit = 0;

                // payment
                DataTable dt_TzPayments = null;
                dbManager.Table = TzTable.tPayments;
                dbManager.SelFlt = new TzFilter(typeof(TzPaymentFilter)).All;
                // The joined client bank-detail columns and instruction priority arrive with the
                // payment row that CreateOrderRecord receives.
                dbManager.FrnFlt = TzFilter.EmptyFilter
                    | TzPaymentFrnFilter.frn_ClientBankDetailsIban
                    | TzPaymentFrnFilter.frn_ClientBankDetailsId
                    | TzPaymentFrnFilter.frn_ClientFromWhom
                    | TzPaymentFrnFilter.frn_ClientBankDetailsIsoCountryCode
                    | TzPaymentFrnFilter.frn_InstructionPriority
                    ;

                // Each detail is expected to resolve to a payment; its first row's paymentID later
                // restricts the posting query.
                dbManager.Criteria.Add(TzPaymentFilter.flt_PaymentOrderDetailFID, TzSQLOperator.Equal, dr_PaymentOrderDetail[TzPaymentOrderDetailFilter.flt_PaymentOrderDetailFID].GuidValue);

                cmdError = dbManager.dbSelect(out dt_TzPayments);
                if (cmdError != TzCommandError.cmdNoError)
                    return cmdError;

                DataTable dt_TzPaymentRuns = null;
                dbManager.Table = TzTable.tPaymentRuns;
                dbManager.SelFlt = new TzFilter(typeof(TzPaymentRunFilter)).All;
                dbManager.FrnFlt = new TzFilter(typeof(TzPaymentRunFrnFilter)).All;
                // The first payment-run row gives the bank account, the instant flag, the value
                // date and the document date used for this detail.
                dbManager.Criteria.Add(TzPaymentRunFilter.flt_PaymentOrderDetailFID, TzSQLOperator.Equal, dr_PaymentOrderDetail[TzPaymentOrderDetailFilter.flt_PaymentOrderDetailFID].GuidValue);
                cmdError = dbManager.dbSelect(out dt_TzPaymentRuns);
                if (cmdError != TzCommandError.cmdNoError)
                    return cmdError;

                // bank account
                dbManager.Table = TzTable.tBankAccounts;
                dbManager.SelFlt = new TzFilter(typeof(TzBankAccountFilter)).All;
                dbManager.FrnFlt = TzFilter.EmptyFilter
                    | TzBankAccountFrnFilter.frn_Settings;
                // The bank account ID is read straight from the payment-run row and cast to int.
                dbManager.Criteria.Add(TzBankAccountFilter.flt_BankAccountFID, TzSQLOperator.Equal, (int)dt_TzPaymentRuns.Rows[0]["bankAccountFID"]);
                TzDataTable dt_TzBankAccounts = null;
                cmdError = dbManager.dbSelect(out dt_TzBankAccounts);
                if (cmdError != TzCommandError.cmdNoError)
                    return cmdError;

                // A detail whose bank account cannot be found stops the whole order with
                // cmdNoData.
                if (dt_TzBankAccounts.Rows.Count == 0)
                    return TzCommandError.cmdNoData;

                // Although named dr_Client, this wraps the bank-account row; it is added to
                // clients below and its settings column is parsed next.
                TzDataRow dr_Client = new TzDataRow(dt_TzBankAccounts.Rows[0], false);
                // Bank-account settings carry the pain.001, pain.008 and instant-payment options
                // compared across details below.
                PublicSettings bankAccountSettings = ObbenixCommon.PaymentOrder.PublicSettingsSerializer.Deserialize(dr_Client[TzBankAccountFilter.flt_Settings].StringTrimValue);
                if (orderType == TzPaymentOrderType.otPain001)
                {
                    // The first pain.001 detail fixes the specification version; a later detail
                    // whose bank account is set to another version ends the method with an error.
                    if (pain001SpecificationVersion == null)
                    {
                        pain001SpecificationVersion = bankAccountSettings.Pain001Settings.SpecificationVersion;
                    }
                    else if (pain001SpecificationVersion != bankAccountSettings.Pain001Settings.SpecificationVersion)
                    {
                        return TzCommandError.cmdDBZahlungsverarbeitungMitVerschiedenenISO20022PAIN001FormatVersionenNochNichtUnterstuetzt;
                    }

                    // The limit is overwritten per detail, so the check after the transaction loop
                    // uses the current detail's account limit.
                    instantAmountLimit = bankAccountSettings.InstantPaymentSettings.AmountLimit;
                    instantGlobalSupported &= bankAccountSettings.InstantPaymentSettings.Supported;
                    instantGlobalBatchBookingSupported &= bankAccountSettings.InstantPaymentSettings.BatchBookingSupported;
                    isInstantOrder = bankAccountSettings.InstantPaymentSettings.UseItp;

                    // The run's isInstant flag must be the same for all details; the first detail
                    // decides, and a later mismatch returns an error.
                    if (usingSepaInstant == null)
                    {
                        usingSepaInstant = (bool)dt_TzPaymentRuns.Rows[0]["isInstant"];
                    }
                    else if (usingSepaInstant != (bool)dt_TzPaymentRuns.Rows[0]["isInstant"])
                    {
                        return TzCommandError.cmdYouCanOnlyEnterInstantPaymentsInAnInstantPaymentbatch;
                    }
                }

                // Added before the transactions are processed, so the row is output even for a
                // detail whose transactions all yield no posting.
                clients.Rows.Add(dr_Client);

                // bank
                TzDataTable dt_TzLinkToBankDefaultBank = null;
                // EZAG orders skip the bank lookup and leave dt_TzLinkToBankDefaultBank null for
                // CreateOrderRecord.
                if (orderType != TzPaymentOrderType.otEZAG)
                {
                    dbManager.Table = TzTable.tBanks;
                    dbManager.SelFlt = TzFilter.EmptyFilter
                        | TzBankFilter.flt_BC
                        | TzBankFilter.flt_Swift;
                    // The bank is found through the bank account's bank ID; only its BC and SWIFT
                    // columns are read.
                    dbManager.Criteria.Add(TzBankFilter.flt_BankID, TzSQLOperator.Equal, dt_TzBankAccounts.Rows[0][TzBankAccountFilter.flt_BankFID].IntValue);
                    cmdError = dbManager.dbSelect(out dt_TzLinkToBankDefaultBank);
                    if (cmdError != TzCommandError.cmdNoError)
                        return cmdError;

                    if (dt_TzLinkToBankDefaultBank.Rows.Count > 0)
                    {
                        // The PF-code test on the bank's BC later selects the pain.008 service
                        // level; it is also passed to CreateOrderRecord.
                        isPFCode = IsPFCode(dt_TzLinkToBankDefaultBank.Rows[0][TzBankFilter.flt_BC].StringTrimValue);
                    }
                }
                
                // Distinct payment types of this detail's records, used afterwards to check and
                // set the pain.001 payment method.
                List<TzPaymentType> paymentTypes = new List<TzPaymentType>();
                
                foreach (TzDataRow dr_TzPaymentOrderTransaction in dt_TzPaymentOrderTransactions.Rows)
                {
                    // Only transactions belonging to the current detail are processed; the
                    // comparison uses the detail row's own Guid.
                    if (dr_TzPaymentOrderTransaction[TzPaymentOrderTransactionFilter.flt_PaymentOrderDetailFID].GuidValue == dr_PaymentOrderDetail.Guid)
                    {
                        List<Guid> invoiceIDs = new List<Guid>();
                        foreach (TzDataRow dr_TzPaymentOrderInvoice in dt_TzPaymentOrderInvoices.Rows)
                        {
                            // Gathers the invoice IDs linked to this transaction to restrict the
                            // posting query.
                            if (dr_TzPaymentOrderInvoice[TzPaymentOrderInvoiceFilter.flt_PaymentOrderTransactionFID].GuidValue == dr_TzPaymentOrderTransaction.Guid)
                            {
                                invoiceIDs.Add(dr_TzPaymentOrderInvoice[TzPaymentOrderInvoiceFilter.flt_InvoiceFID].GuidValue);
                            }
                        }

                        // open posting
                        DataTable dt_TzOpenPostings = null;
                        dbManager.Table = TzTable.tPostings;
                        dbManager.SelFlt = TzFilter.EmptyFilter
                            | TzPostingFilter.flt_PostingID
                            | TzPostingFilter.flt_InvoiceFID
                            | TzPostingFilter.flt_PostingAccountFID
                            | TzPostingFilter.flt_PmtCondVATPaymentConditionID
                            | TzPostingFilter.flt_PmtCondDueDateOffsetInDaysByClient
                            | TzPostingFilter.flt_PmtCondDueDateOffsetInDaysBySupplier
                            | TzPostingFilter.flt_PmtCondDiscountPercent
                            | TzPostingFilter.flt_PmtCondDiscountBaseAmount
                            | TzPostingFilter.flt_PaymentFID
                            ;
                        // Joined invoice period, invoice currency rate and code, account
                        // description and discount data come back with each posting for
                        // PreparePostings and CreateOrderRecord.
                        dbManager.FrnFlt = TzFilter.EmptyFilter
                            | TzPostingFrnFilter.frn_InvoicePeriodFromDate
                            | TzPostingFrnFilter.frn_InvoicePeriodToDate
                            | TzPostingFrnFilter.frn_CurrencyExchangeRateOfInvoice
                            | TzPostingFrnFilter.frn_CurrencyExchangeCurrencyCodeOfInvoice
                            | TzPostingFrnFilter.frn_PostingAccountDescription
                            | TzPostingFrnFilter.frn_PmtCondDiscountPercent
                            | TzPostingFrnFilter.frn_PmtCondDiscountWeeksOffsetInDaysByClient;

                        dbManager.Criteria.Add(TzPostingFilter.flt_PaymentFID, TzSQLOperator.Equal, (Guid)dt_TzPayments.Rows[0]["paymentID"]);
                        // Contain matches any invoice in invoiceIDs, so one query returns the
                        // postings of all invoices of the transaction.
                        dbManager.Criteria.Add(TzPostingFilter.flt_InvoiceFID, TzSQLOperator.Contain, invoiceIDs);

                        cmdError = dbManager.dbSelect(out dt_TzOpenPostings);
                        if (cmdError != TzCommandError.cmdNoError)
                            return cmdError;

                        Dictionary<Guid, Guid> dictUnassignedPostingInvoice = null;
                        // The combine options exist only on pain.001 settings; for any other
                        // settings type both flags fall back to false.
                        bool combineCurrency = (paymentOrderSettings as IPain001Settings)?.CombineFremdwahrung ?? false;
                        bool combineIban = (paymentOrderSettings as IPain001Settings)?.CombineIBAN ?? false;

                        // PreparePostings works on the posting table in place, using the person
                        // role attached as an attribute to the order type and the two combine
                        // flags; the rows left afterwards are counted next.
                        cmdError = PreparePostings(
                            TZ_CI,
                            dt_TzOpenPostings,
                            TzAttributProvider.GetAttribute<TzPersonRoleAttribute>(orderType).PersonRole,
                            combineCurrency,
                            combineIban,
                            ref dictUnassignedPostingInvoice);

                        if (cmdError != TzCommandError.cmdNoError)
                            return cmdError;

                        // A transaction without a remaining posting is skipped and adds no record.
                        if (dt_TzOpenPostings.Rows.Count == 0)
                            continue;


                        // More than one remaining posting per transaction is not supported:
                        // execution breaks into an attached debugger and the method returns
                        // cmdUnexpectedError.
                        if (dt_TzOpenPostings.Rows.Count > 1)
                        {
                            Diagnostics.Debugger.Break();
                            return TzCommandError.cmdUnexpectedError;
                        }


                        // invoice
                        dbManager.Table = TzTable.tInvoices;
                        dbManager.SelFlt = TzFilter.EmptyFilter
                            | TzInvoiceFilter.flt_InvoiceFID
                            | TzInvoiceFilter.flt_InvoiceDate
                            | TzInvoiceFilter.flt_fcAmount
                            | TzInvoiceFilter.flt_CurrencyCode
                            | TzInvoiceFilter.flt_InvoiceReferenz
                            | TzInvoiceFilter.flt_InvoiceNote
                            | TzInvoiceFilter.flt_Reference
                            | TzInvoiceFilter.flt_PersonFID
                            | TzInvoiceFilter.flt_InvoiceReference
                            | TzInvoiceFilter.flt_fcVAT
                            | TzInvoiceFilter.flt_VATCode
                            | TzInvoiceFilter.flt_PaymentParameter
                            ;
                        dbManager.FrnFlt = TzFilter.EmptyFilter
                            | TzInvoiceFrnFilter.frn_BvrEsrBezugsrefernz
                            | TzInvoiceFrnFilter.frn_ClientID
                            | TzInvoiceFrnFilter.frn_PersonAddress
                            | TzInvoiceFrnFilter.frn_PersonBankDetails
                            | TzInvoiceFrnFilter.frn_FiNameValue
                            | TzInvoiceFrnFilter.frn_WorkflowStatusValue
                            | TzInvoiceFrnFilter.frn_PaymentAdditionalTextAutomaticFlag
                            ;
                        // The invoice is found through the single posting's invoiceFID, not
                        // through the invoice list of the transaction.
                        dbManager.Criteria.Add(TzInvoiceFilter.flt_InvoiceFID, TzSQLOperator.Equal, dt_TzOpenPostings.Rows[0]["invoiceFID"]);
                        DataTable dt_TzInvoice = null;
                        cmdError = dbManager.dbSelect(out dt_TzInvoice);
                        if (cmdError != TzCommandError.cmdNoError)
                            return cmdError;

                        if (dt_TzInvoice == null || dt_TzInvoice.Rows.Count == 0)
                            return TzCommandError.cmdNoData;

                        // Each trimmed template line is expanded with the joker format against
                        // this invoice's data, so every record gets its own four message lines.
                        MessageLine messageLine = new MessageLine(
                            TzJokerManager.GetString(messageTable.Rows[0]["messageLine1"].ToString().Trim(), jokerFormat, dt_TzInvoice),
                            TzJokerManager.GetString(messageTable.Rows[0]["messageLine2"].ToString().Trim(), jokerFormat, dt_TzInvoice),
                            TzJokerManager.GetString(messageTable.Rows[0]["messageLine3"].ToString().Trim(), jokerFormat, dt_TzInvoice),
                            TzJokerManager.GetString(messageTable.Rows[0]["messageLine4"].ToString().Trim(), jokerFormat, dt_TzInvoice)
                            );

                        // The list is replaced by CreateOrderRecord's result or, on ESRException,
                        // by that exception's error; an empty list means the record succeeded.
                        List<TzCommandError> hitList = new List<TzCommandError>() { TzCommandError.cmdNoError };
                        try
                        {
                            var rawAmount = (decimal)dt_TzOpenPostings.Rows[0]["fcAmount"];
                            // decimal.Round with no mode rounds half to even, so 12.345 becomes
                            // 12.34 and 12.355 becomes 12.36.
                            var amount = decimal.Round(rawAmount, 2);

                            // The rounded amount counts toward the detail total before
                            // CreateOrderRecord runs, so it is included even when the record
                            // reports errors.
                            totalAmount += amount;

                            var currencyCode = (string)dt_TzOpenPostings.Rows[0]["currencyCode"];
                            TzPaymentType paymentType;
                            var xid = dr_TzPaymentOrderTransaction[TzPaymentOrderTransactionFilter.flt_PaymentOrderTransactionID].IntValue;

                            // Receives the posting amount and currency, the expanded message lines
                            // and all tables loaded so far; orderPostalRecords is passed in and
                            // later read as this detail's records, and the payment type comes back
                            // through paymentType.
                            hitList = CreateOrderRecord(
                                TZ_CI,
                                amount,
                                currencyCode,
                                paymentOrderSettings,
                                dt_TzInvoice.Rows[0],
                                messageLine,
                                (TzPaymentOrderType)dr_TzPaymentOrder[TzPaymentOrderFilter.flt_PaymentTypeCode].IntValue,
                                ref xid,
                                dr_TzPaymentOrder,
                                dr_PaymentOrderDetail,
                                dr_TzPaymentOrderTransaction,
                                orderPostalRecords,
                                dt_TzPaymentRuns,
                                dt_TzIsDefault,
                                dt_TzClients,
                                dt_TzLinkToBankDefaultBank,
                                dt_TzBankAccounts,
                                dt_TzCurrencies,
                                out paymentType,
                                isPFCode,
                                usingSepaInstant.GetValueOrDefault()
                                );

                            // The first record of the order decides whether debit-card payments
                            // within Switzerland are in use; for pain.008 every later record must
                            // agree, while other types only keep the first value.
                            if (!usingMaestroInstant.HasValue)
                            {
                                usingMaestroInstant = paymentType == TzPaymentType.EesVisaDebitCardPaymentWithinSwitzerland;
                            }
                            else if (orderType == TzPaymentOrderType.otPain008 && usingMaestroInstant.Value != (paymentType == TzPaymentType.EesVisaDebitCardPaymentWithinSwitzerland))
                            {
                                return TzCommandError.cmdCDCArchiveZahlungsanweisung002FilesHaveToBeUsedSeparatelyWithoutSEPAFIles;
                            }

                            if (!paymentTypes.Contains(paymentType))
                                paymentTypes.Add(paymentType);

                            // A result holding just one entry whose numeric value is 0 counts as
                            // success and is cleared so that nothing gets logged.
                            if (hitList.Count == 1
                                && (ushort)hitList[0] == 0)
                                hitList.Clear();
                        }
                        catch (ESRException e)
                        {
                            hitList = new List<TzCommandError>() { e.CommandError };
                        }

                        // Each error is logged with the invoice row and processing goes on, so all
                        // record errors of the order can be reported together.
                        if (hitList.Count > 0)
                        {
                            foreach (TzCommandError error in hitList)
                                errorProtocol.Add(new TzErrorItem(error, new TzDataRow(dt_TzInvoice.Rows[0])));
                        }
                    }
                }

                // order
                if (orderType == TzPaymentOrderType.otDirectDebit)
                {
                    TzDirectDebitPaymentOrder order = null;
                    if (orders.Count == 0)
                    {
                        order = new TzDirectDebitPaymentOrder(
                            ((DateTime)dt_TzPaymentRuns.Rows[0]["valueDate"]).Date,
                            dr_PaymentOrderDetail[TzPaymentOrderDetailFilter.flt_ID].IntValue,
                            (paymentOrderSettings as ReceivablesOrderSettings_DebitDirect).SenderID);

                        orders.Add(order);
                    }
                    else
                    {
                        order = orders[0] as TzDirectDebitPaymentOrder;
                    }

                    foreach (TzDirectDebitPostalRecord record in orderPostalRecords)
                    {
                        // Every record is checked against the order's due date; a detail whose run
                        // has another value date fails only when it produced records.
                        if (((DateTime)dt_TzPaymentRuns.Rows[0]["valueDate"]).Date != order.DueDate)
                            return TzCommandError.cmdPaymentOrderCannotContainDifferentDueDates;

                        order.AddRecord(record);
                    }
                    // Emptying the list after each detail keeps records from being added to the
                    // order twice.
                    orderPostalRecords.Clear();
                }
                else if (orderType == TzPaymentOrderType.otPain001)
                {
                    // pain.001 builds one payment information block per detail, and each block
                    // carries this detail's records as credit transfer transactions.
                    var settingsPain001 = (paymentOrderSettings as IPain001Settings);
                    Debug.Assert(settingsPain001 != null);

                    // This rejects a detail that mixes payment type
                    // SepaPaymentWithinSwitzerland with any other payment type.
                    if (paymentTypes.Contains(TzPaymentType.SepaPaymentWithinSwitzerland) && paymentTypes.Count > 1)
                        return TzCommandError.cmdCain007ContainsPaymentsWhichAreInconsistentWithTheSettingsInTheBankAccount;

                    ICreditorPayment credTrfTxInf = new CreditorPayment();
                    credTrfTxInf.PmtInfId = TzPaymentOrderHelper.GetOrderDetailID(dr_TzPaymentOrder, dr_PaymentOrderDetail);
                    // A detail made of SepaPaymentWithinSwitzerland records gets PaymentByCheque;
                    // all others get PaymentByCreditTransfer.
                    credTrfTxInf.PmtMtd = paymentTypes.Contains(TzPaymentType.SepaPaymentWithinSwitzerland) ? PaymentMethodCode.PaymentByCheque : PaymentMethodCode.PaymentByCreditTransfer;
                    credTrfTxInf.BtchBookg = settingsPain001.IsBatchBooking;
                    // The execution date is the payment run's document date without its time part.
                    credTrfTxInf.ReqdExctnDt = ((DateTime)dt_TzPaymentRuns.Rows[0]["docDate"]).Date;

                    if (settingsPain001.IsExpressPayment)
                        credTrfTxInf.InstrPrty = PriorityCode.HighestPossiblePriority;

                    // usingSepaInstant was set by the first pain.001 detail, so it has a value
                    // here.
                    credTrfTxInf.IsInstant = usingSepaInstant.Value;
                    credTrfTxInf.UseItp = isInstantOrder;
                    if (usingSepaInstant.Value)
                    {
                        // For instant runs, every bank account must support instant payments, this
                        // detail's total must not exceed its account limit, and batch booking must
                        // be supported when it is on.
                        if (!instantGlobalSupported)
                            return TzCommandError.cmdBankAccountSettingsContainsActivatedInstantPaymentsBatch;

                        // With a limit of 10000 and postings of 6000 and 5000, the total of 11000
                        // is above the limit, so a localized message showing the formatted limit
                        // is added to the client and cmdErrorInClientLogic is returned.
                        if (totalAmount > instantAmountLimit)
                        {
                            ObbenixLocalizer localizer = new ObbenixLocalizer();
                            var errText = string.Format(
                                localizer.LocalizeBy(TZ_CI.LocLanguageID, "ID_PAYMENT_RUN_TOTAL_AMOUNT_IS_HIGHER_THAT_ALLOWED", TzLocalization.Localize("ID_PAYMENT_RUN_TOTAL_AMOUNT_IS_HIGHER_THAT_ALLOWED")).text,
                                TzFormat.Convert0CurrencyToString(instantAmountLimit));
                            TZ_CI.AddErrorMessage(errText);
                            return TzCommandError.cmdErrorInClientLogic;
                        }

                        if (settingsPain001.IsBatchBooking && !instantGlobalBatchBookingSupported)
                            return TzCommandError.cmdYouCanNotCreateAnInstantPaymentbatchWithBatchBooking;
                    }



                    // The debtor is the client itself: its full name and its address with the
                    // joined country code.
                    credTrfTxInf.Dbtr.Nm = dt_TzClients.Rows[0][TzClientFilter.flt_ClientFull].StringTrimValue;
                    var hitList2 = FillPostalAddress(credTrfTxInf.Dbtr.PstlAdr,
                        dt_TzClients.Rows[0][TzClientFilter.flt_Address].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFilter.flt_ZipCode].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFilter.flt_City].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFrnFilter.frn_ISOCountryCode].StringTrimValue
                        );
                    // Address errors are logged against the client row and do not stop the loop.
                    if (hitList2.Count > 0)
                    {
                        foreach (TzCommandError error in hitList2)
                            errorProtocol.Add(new TzErrorItem(error, new TzDataRow(dt_TzClients.Rows[0])));
                    }

                    // Spaces are stripped from the IBAN, so "AB12 34" becomes "AB1234".
                    credTrfTxInf.DbtrAcct.IBAN = dt_TzBankAccounts.Rows[0][TzBankAccountFilter.flt_IBAN].StringTrimValue.Replace(" ", string.Empty);
                    // Batch booking selects the FinancialFlow account type; otherwise
                    // PaymentCurrentAccount is used.
                    credTrfTxInf.Tp = settingsPain001.IsBatchBooking ? CashAccountType.FinancialFlow : CashAccountType.PaymentCurrentAccount;

                    // A pain.001 detail needs a bank row, since the debtor agent's BIC comes from
                    // its SWIFT column.
                    if (dt_TzLinkToBankDefaultBank == null || dt_TzLinkToBankDefaultBank.Rows.Count == 0)
                        return TzCommandError.cmdNoDefaultBank;

                    credTrfTxInf.Bank.BICFI = dt_TzLinkToBankDefaultBank.Rows[0][TzBankFilter.flt_Swift].StringTrimValue;

                    // Each collected record is added as a credit transfer transaction of this
                    // block.
                    foreach (ICreditorPaymentDetail detail in orderPostalRecords)
                    {
                        credTrfTxInf.CdtTrfTxInf.Add(detail);
                    }

                    Pain001Payments.Add(credTrfTxInf);
                    orderPostalRecords.Clear();
                }
                else if (orderType == TzPaymentOrderType.otPain008)
                {
                    // Like pain.001, the pain.008 specification version is fixed by the first
                    // detail and must not change; the error returned for a mismatch is the same
                    // code as for pain.001.
                    if (pain008SpecificationVersion == null)
                    {
                        pain008SpecificationVersion = bankAccountSettings.Pain008Settings.SpecificationVersion;
                    }
                    else if (pain008SpecificationVersion != bankAccountSettings.Pain008Settings.SpecificationVersion)
                    {
                        return TzCommandError.cmdDBZahlungsverarbeitungMitVerschiedenenISO20022PAIN001FormatVersionenNochNichtUnterstuetzt;
                    }

                    var _pain008Settings = (paymentOrderSettings as IPain008Settings);
                    Debug.Assert(_pain008Settings != null);

                    // One direct debit block per detail, built from this detail's run, bank
                    // account and bank plus the client as creditor.
                    DebtorPayment credTrfTxInf = new DebtorPayment();
                    credTrfTxInf.PmtInfId = TzPaymentOrderHelper.GetOrderDetailID(dr_TzPaymentOrder, dr_PaymentOrderDetail);

                    // Buchungsdatum
                    credTrfTxInf.ReqdColltnDt = ((DateTime)dt_TzPaymentRuns.Rows[0]["docDate"]).Date;

                    // Name des Versenders
                    credTrfTxInf.Cdtr.Nm = dt_TzClients.Rows[0][TzClientFilter.flt_ClientFull].StringTrimValue;

                    // Adresse des Versenders
                    var hitList2 = FillPostalAddress(
                        credTrfTxInf.Cdtr.PstlAdr,
                        dt_TzClients.Rows[0][TzClientFilter.flt_Address].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFilter.flt_ZipCode].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFilter.flt_City].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFrnFilter.frn_ISOCountryCode].StringTrimValue);

                    if (hitList2.Count > 0)
                    {
                        foreach (TzCommandError error in hitList2)
                            errorProtocol.Add(new TzErrorItem(error, new TzDataRow(dt_TzClients.Rows[0])));
                    }

                    // Bank des Empfängers: wo die Gutschriften ankommen
                    if (dt_TzLinkToBankDefaultBank == null || dt_TzLinkToBankDefaultBank.Rows.Count == 0)
                        return TzCommandError.cmdNoDefaultBank;

                    credTrfTxInf.BtchBookg = _pain008Settings.IsBatchBooking;

                    // The creditor agent gets both the bank's SWIFT code and its BC.
                    credTrfTxInf.CdtrAgt.BICFI = dt_TzLinkToBankDefaultBank.Rows[0][TzBankFilter.flt_Swift].StringTrimValue;

                    credTrfTxInf.CdtrAgt.BC = dt_TzLinkToBankDefaultBank.Rows[0][TzBankFilter.flt_BC].StringTrimValue;

                    // The creditor identification of the bank account is set only for SEPA
                    // pain.008, not for debit-card payments.
                    if (!usingMaestroInstant.Value)
                        credTrfTxInf.CdtrAgt.Id = dt_TzBankAccounts.Rows[0][TzBankAccountFilter.flt_CreditorIdentificationId].StringTrimValue;

                    // Taken from the first row of clients, which is the bank account of the first
                    // detail, so every block gets that account's creditor ID.
                    credTrfTxInf.SenderId = clients.Rows[0][TzBankAccountFilter.flt_CreditorId].StringTrimValue;

                    // A PF-code bank gives service level Urgently; any other bank gives
                    // NormalUrgency.
                    if (isPFCode)
                        credTrfTxInf.PmtTpInf.SvcLvl = DebtorServiceLevel.Urgently;
                    else
                        credTrfTxInf.PmtTpInf.SvcLvl = DebtorServiceLevel.NormalUrgency;

                    // When the account has no IBAN, the account is identified by its bank-access
                    // name or QR-IBAN column instead.
                    if (string.IsNullOrWhiteSpace(dt_TzBankAccounts.Rows[0][TzBankAccountFilter.flt_IBAN].StringTrimValue))
                    {
                        credTrfTxInf.CdtrAcct.Id = dt_TzBankAccounts.Rows[0][TzBankAccountFilter.flt_BankAccessIbanNameOrQrIban].StringTrimValue;
                    }
                    else
                    {
                        credTrfTxInf.CdtrAcct.IBAN = dt_TzBankAccounts.Rows[0][TzBankAccountFilter.flt_IBAN].StringTrimValue.Replace(" ", string.Empty);
                    }

                    // The local instrument comes from the pain.008 order settings, so it is the
                    // same for every block.
                    credTrfTxInf.PmtTpInf.LclInstrm = _pain008Settings.DebtorInstrument;


                    // Detaileinträge hineinkopieren
                    foreach (DebtorPaymentDetail detail in orderPostalRecords)
                    {
                        credTrfTxInf.DrctDbtTxInf.Add(detail);
                    }

                    Pain008Payments.Add(credTrfTxInf);
                    orderPostalRecords.Clear();
                }
            }

            // Any logged record or address error fails the whole order: the error table goes to
            // the client and no order string is produced.
            if (errorProtocol.Count > 0)
            {
                TZ_CI.AddOutTable(errorProtocol.ToDataTable());
                return TzCommandError.cmdGeneratingPaymentOrderStringFailed;
            }

            // Types with no case here leave orderString empty and still return cmdNoError.
            switch (orderType)
            {
                case TzPaymentOrderType.otDirectDebit:
                    // Only one direct debit order is ever created, so this appends its text once;
                    // an ESRException while formatting returns that exception's error code.
                    foreach (TzDirectDebitPaymentOrder order in orders)
                    {
                        try
                        {
                            orderString += order.ToString();
                        }
                        catch (ESRException exESRException)
                        {
                            return exESRException.CommandError;
                        }
                    }

                    break;
                case TzPaymentOrderType.otLSVPlus:
                    // The LSV+ order is built only here, from all records collected across
                    // details. Its currency check runs after all records are added.
                    ReceivablesOrderSettings_LSV orderSettingsLsv = (ReceivablesOrderSettings_LSV)paymentOrderSettings;
                    // The creation time passed to the LSV+ order is the current local time.
                    TzLSVPlusOrder orderLSVPlus = new TzLSVPlusOrder(orderSettingsLsv.SenderID, orderSettingsLsv.CreatorID, DateTime.Now, orderSettingsLsv.IsTest);
                    foreach (TzLSVPlus875Record orderPostal in orderPostalRecords)
                        orderLSVPlus.AddRecord(orderPostal);

                    // The currency check covers all records of the order at once.
                    if (!orderLSVPlus.IsSameCurrecny())
                        return TzCommandError.cmdPaymentOrderCannotContainDifferentCurrencies;

                    orderString += orderLSVPlus.ToString();
                    break;
                case TzPaymentOrderType.otPain001:
                    // The client becomes the sending party; address errors were already logged per
                    // detail above, so the result of this call is not checked.
                    var sender = new Party() as IParty;
                    sender.Nm = dt_TzClients.Rows[0][TzClientFilter.flt_ClientFull].StringTrimValue;
                    FillPostalAddress(
                        sender.PstlAdr,
                        dt_TzClients.Rows[0][TzClientFilter.flt_Address].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFilter.flt_ZipCode].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFilter.flt_City].StringTrimValue,
                        dt_TzClients.Rows[0][TzClientFrnFilter.frn_ISOCountryCode].StringTrimValue);

                    pain_001_001Manager credTrfTxInfManager;
                    // Versions at or above Pain_001_001_09_ch_03 use the 09 manager, lower ones
                    // the 03 ch 02 manager; if no detail set a version, the lifted comparison with
                    // null is false and the older manager is chosen.
                    if (pain001SpecificationVersion >= SpecificationVersion.Pain_001_001_09_ch_03)
                    {
                        credTrfTxInfManager = new OBBENIX_ISO20022.pain_001_001_09Manager(sender);
                    }
                    else
                    {
                        credTrfTxInfManager = new OBBENIX_ISO20022.pain_001_001_03_ch_02Manager(sender);
                    }
                    
                    // The software name, the file version of the running program and the
                    // order-derived message ID go into the document header.
                    credTrfTxInfManager.SoftwareName = "Obbenix Finance";
                    credTrfTxInfManager.SoftwareVersion = TzUtils.GetFileVersion();
                    credTrfTxInfManager.MessageID = TzPaymentOrderHelper.GetOrderID(dr_TzPaymentOrder);

                    foreach (ICreditorPayment record in Pain001Payments)
                    {
                        credTrfTxInfManager.AddPayment(record);
                    }
                    // Serialization is reached through the DocumentManager base, which both
                    // manager types are cast to.
                    orderString += ((OBBENIX_ISO20022.DocumentManager)credTrfTxInfManager).Serialize();
                    break;
                case TzPaymentOrderType.otPain008:
                    var debtor = new Party();
                    debtor.Nm = dt_TzClients.Rows[0][TzClientFilter.flt_ClientFull].StringTrimValue;

                    FillPostalAddress(
                       debtor.PstlAdr,
                       dt_TzClients.Rows[0][TzClientFilter.flt_Address].StringTrimValue,
                       dt_TzClients.Rows[0][TzClientFilter.flt_ZipCode].StringTrimValue,
                       dt_TzClients.Rows[0][TzClientFilter.flt_City].StringTrimValue,
                       dt_TzClients.Rows[0][TzClientFrnFilter.frn_ISOCountryCode].StringTrimValue
                       );

                    pain_008_001Manager credTrfTxInfManager2 = null;
                    // Debit-card orders always use the 02 ch 03 manager; SEPA orders get a manager
                    // created by the specification of the stored pain.008 version.
                    if (usingMaestroInstant.Value)
                        credTrfTxInfManager2 = new OBBENIX_ISO20022.pain_008_001_02_ch_03Manager(debtor);
                    else
                        credTrfTxInfManager2 = OBBENIX_ISO20022.SpecificationHelper.GetSpecification(pain008SpecificationVersion.Value).CreateSepaManager(debtor); 

                    credTrfTxInfManager2.SoftwareName = "Obbenix Finance";
                    credTrfTxInfManager2.SoftwareVersion = TzUtils.GetFileVersion();
                    credTrfTxInfManager2.MessageID = TzPaymentOrderHelper.GetOrderID(dr_TzPaymentOrder);

                    // Blocks are added in detail order, the same order in which they were built.
                    foreach (DebtorPayment record in Pain008Payments)
                    {
                        credTrfTxInfManager2.AddPayment(record);
                    }
                    orderString += ((OBBENIX_ISO20022.DocumentManager)credTrfTxInfManager2).Serialize();
                    break;
            }

            // Put on the client only on success, after the order text has been built.
            TZ_CI.AddOutTable(clients);

            return TzCommandError.cmdNoError;
        }
	}
}
