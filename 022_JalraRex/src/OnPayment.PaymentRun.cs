/*
 * Prepares the data for a payment run and loads invoices picked for one. PreparePaymentRunData
 * validates the Settings, ESRDetail and PaymentDetail input tables, then loads currency data and
 * the chosen bank account. For each PaymentDetail row it looks up open invoices and lets a
 * PreferredInvoiceFinder choose one, writing the match back into the row. It then returns number
 * ranges with the user's default flagged, accounts, the IsDefault pay-in columns and the enriched
 * PaymentDetail. GetInvoiceForPaymetnRun separately returns open invoices for a list of IDs. Any
 * failing step returns its error at once, so only tables added before that point are output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obbenix.Core.Application.Services.Invoices;
using Obbenix.Core.Common.DTO.Invoices;
using ObbenixLIB;
using IxtaVik;

namespace JalraRex
{
    internal partial class OnPayment : SQLTransaction
    {
        /// <summary>
        /// Every step that can fail assigns CommandError and returns immediately, so the method
        /// reaches its final return only when every query succeeded.
        /// </summary>
        internal static TzCommandError PreparePaymentRunData(TzNetClient TZ_CI)
        {
            #region CheckInput
            TzCommandError CommandError = TzCommandError.Ok;

            //Overall checks
            if ((CommandError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "Settings", 1,
                    "personRole", "System.Int32", //TzPersonRole
                    "bankAccountID", "System.Int32",
                    "docDate", "System.DateTime")) != TzCommandError.Ok)
                return CommandError;

            if ((CommandError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "ESRDetail", 1,
                    "partyNumIndex", "System.Int32",
                    "partyNumLength", "System.Int32",
                    "invoiceNumIndex", "System.Int32",
                    "invoiceNumLength", "System.Int32",
                    "useReferenceNumber", "System.Boolean",
                    "useInvoiceFreeNumber", "System.Boolean",
                    "usePartyFreeNumber", "System.Boolean",
                    "discountToleranceAmount", "System.Decimal",
                    "writeOffToleranceAmount", "System.Decimal",
                    "trimPartyFreeNumber", "System.Boolean",
                    "trimInvoiceFreeNumber", "System.Boolean",
                    "toleranceDays", "System.Int32")) != TzCommandError.Ok)
                return CommandError;

            // Only payslip, partyName and toPay are checked here. The loop below also reads
            // CreditorID and DiscountAmount from these rows.
            if ((CommandError = SQLTransaction.CheckOnInputValues(TZ_CI.ds_in, "PaymentDetail", -1,
                "payslip", "System.String", -1,
                "partyName", "System.String", -1,
                "toPay", "System.Decimal")) != TzCommandError.Ok)
                return CommandError;
            #endregion

            DataTable tblSettings;
            TzDataTable ESRDetail;
            TzDataTable PaymentDetail;

            // Settings is read only from its first row, and ESRDetail's first row supplies every
            // ESR option used below.
            tblSettings = TZ_CI.ds_in.Tables["Settings"];
            ESRDetail = new TzDataTable(TZ_CI.ds_in.Tables["ESRDetail"]);
            PaymentDetail = new TzDataTable(TZ_CI.ds_in.Tables["PaymentDetail"]);

            #region Settings
            // The casts rely on the column types declared in the Settings check above.
            TzPersonRole personRole = (TzPersonRole)(int)tblSettings.Rows[0]["personRole"];
            DateTime docDate = (DateTime)tblSettings.Rows[0]["docDate"];
            int bankAccountID = (int)tblSettings.Rows[0]["bankAccountID"];
            #endregion

            #region AT currency
            TzDataTable Currency;
            // Both currency tables are added to the output before any invoice work. They are
            // therefore returned even if a later step fails and returns an error.
            if ((CommandError = OnAT.GetCurrencyRate(TZ_CI, out Currency, true)) != TzCommandError.Ok)
                return CommandError;
            TZ_CI.AddOutTable(Currency);
            
            DataTable OccCurrency;
            if ((CommandError = OnAT.GetCurrency(TZ_CI, out OccCurrency)) != TzCommandError.Ok)
                return CommandError;
            TZ_CI.AddOutTable(OccCurrency);
            #endregion

            //BankAccount
            TzDBManager manager = new TzDBManager(TZ_CI);
            // The bank account is filtered by both client and ID, so an ID belonging to another
            // client finds nothing.
            manager.Table = TzTable.BankAccount;
            manager.SelFlt = manager.SelFlt.Empty;
            manager.FrnFlt = manager.FrnFlt.Empty | TzBankAccountFrnFilter.MyIBANAccountNum | TzBankAccountFrnFilter.MyIBANCurrency;
            manager.Criteria.Add(TzBankAccountFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            manager.Criteria.Add(TzBankAccountFilter.ID, TzSQLOperator.Equal, bankAccountID, true);
            TzDataTable bankAccountTable;

            if ((CommandError = manager.dbSelect(out bankAccountTable)) != TzCommandError.Ok)
                return CommandError;

            // If no account matches, the run stops with ErrBankAccountMissingIBAN, whatever the
            // reason for the empty result.
            if (bankAccountTable.Rows.Count == 0)
                return TzCommandError.ErrBankAccountMissingIBAN;
            #region Read Invoices from payment run
            // The finder is built once from the ESR tolerances, the client's Swiss-rounding flag
            // and the account's IBAN number and currency flag. It is then reused for every payment
            // row.
            var preferredInvoiceFinder = new PreferredInvoiceFinder(
                ESRDetail.Rows[0][TzESRDetailFilter.DiscountToleranceAmount].DecimalValue,
                ESRDetail.Rows[0][TzESRDetailFilter.WriteOffToleranceAmount].DecimalValue,
                ESRDetail.Rows[0][TzESRDetailFilter.ToleranceDays].IntValue,
                TZ_CI.isDiscountSwissRounded,
                bankAccountTable.Rows[0][TzBankAccountFrnFilter.MyIBANAccountNum].StringTrimValue,
                bankAccountTable.Rows[0][TzBankAccountFrnFilter.MyIBANCurrency].BooleanValue);

            // The cache maps a trimmed party name to the party ID found for it, ignoring case. It
            // also stores -1 for names with no matching party, so a repeated name never queries
            // twice.
            var partyCache = new System.Collections.Generic.Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            // PaymentDetail rows are updated in place, and the same table is added to the output
            // at the end.
            foreach (TzDataRow row in PaymentDetail.Rows)
            {
                string payslip = row[TzPaymentDetailFilter.Payslip].StringTrimValue;
                string partyName = row[TzPaymentDetailFilter.PartyName].StringTrimValue;
                int partyId = row[TzPaymentDetailFilter.CreditorID].IntValue;

                // A row with an empty payslip, an empty party name and CreditorID -1 is left
                // unchanged.
                if (!string.IsNullOrEmpty(payslip) || !string.IsNullOrEmpty(partyName) || partyId != -1)
                {
                    manager.Table = TzTable.Invoices;
                    manager.SelFlt = manager.SelFlt.All;
                    manager.FrnFlt = manager.FrnFlt.Empty | TzInvoiceFrnFilter.PartyName | TzInvoiceFrnFilter.DiscountToleranceAmount | TzInvoiceFrnFilter.WriteOffToleranceAmount | TzInvoiceFrnFilter.HasDunnings
                        | TzInvoiceFrnFilter.NetAmount | TzInvoiceFrnFilter.OutstandingAmount | TzInvoiceFrnFilter.PartyFreeNumber | TzInvoiceFrnFilter.DiscountToleranceDate;
                    manager.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                    // The person role is also used as the invoice CorC value, so debtor and
                    // creditor runs see separate invoice sets.
                    manager.Criteria.Add(TzInvoiceFilter.CorC, TzSQLOperator.Equal, (int)personRole, true);
                    manager.Criteria.Add(TzInvoiceFilter.IsClosed, TzSQLOperator.Equal, false, true);
                    bool useESRSettings = false;

                    // The lookup key is chosen in priority order. A payslip is used first, then a
                    // positive CreditorID, then the normalized party name. For example, a row with
                    // CreditorID 0 and only a name falls through to the name filter.
                    if (!string.IsNullOrEmpty(payslip))
                    {
                        if (ESRDetail.Rows[0][TzESRDetailFilter.UseReferenceNumber].BooleanValue)
                        {
                            // With useReferenceNumber set, the padded payslip is matched against
                            // the whole invoice reference number, and ESR parsing is skipped.
                            manager.Criteria.Add(TzInvoiceFilter.ReferenceNumber, TzSQLOperator.Equal, Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRNumber.PadPayslip(payslip), true);
                            useESRSettings = true;
                        }
                        else
                        {
                            try
                            {
                                // Otherwise the payslip is split into a party number and an
                                // invoice number using the configured index and length pairs,
                                // optionally trimmed. The ESRRecord constructor can throw
                                // ESRException.
                                var esr = new Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRRecord(payslip,
                                    ESRDetail.Rows[0][TzESRDetailFilter.PartyNumIndex].IntValue,
                                    ESRDetail.Rows[0][TzESRDetailFilter.PartyNumLength].IntValue,
                                    ESRDetail.Rows[0][TzESRDetailFilter.InvoiceNumIndex].IntValue,
                                    ESRDetail.Rows[0][TzESRDetailFilter.InvoiceNumLength].IntValue,
                                    ESRDetail.Rows[0][TzESRDetailFilter.TrimPartyFreeNumber].BooleanValue,
                                    ESRDetail.Rows[0][TzESRDetailFilter.TrimInvoiceFreeNumber].BooleanValue);

                                //PartyNum
                                if (ESRDetail.Rows[0][TzESRDetailFilter.PartyNumLength].IntValue > 0)
                                {
                                    // The party part is filtered only when partyNumLength is above
                                    // zero. It is compared either as a free-number string or as
                                    // the numeric external creditor.
                                    if (ESRDetail.Rows[0][TzESRDetailFilter.UsePartyFreeNumber].BooleanValue)
                                        manager.Criteria.Add(TzInvoiceFrnFilter.ExternCreditorFreeNumber, TzSQLOperator.Equal, esr.PartyNum.ToString(), true);
                                    else
                                        manager.Criteria.Add(TzInvoiceFrnFilter.ExternCreditor, TzSQLOperator.Equal, esr.PartyNum, true);
                                }

                                //InvoiceNum
                                if (ESRDetail.Rows[0][TzESRDetailFilter.UseInvoiceFreeNumber].BooleanValue)
                                    manager.Criteria.Add(TzInvoiceFilter.FreeNumber, TzSQLOperator.Equal, esr.InvoiceNum.ToString(), true);
                                else
                                    manager.Criteria.Add(TzInvoiceFilter.DocumentNumber, TzSQLOperator.Equal, esr.InvoiceNum, true);

                                // useESRSettings records that the query was narrowed by payslip
                                // content. It stays false for creditor-ID and name lookups, and
                                // the finder is told which case applies.
                                useESRSettings = true;
                            }
                            catch (Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRException ex)
                            {
                                // A payslip that cannot be parsed aborts the whole run, not only
                                // this row.
                                return ex.CommandError;
                            }
                        }
                    }
                    else if (row[TzPaymentDetailFilter.CreditorID].IntValue > 0)
                    {
                        manager.Criteria.Add(TzInvoiceFrnFilter.ExternCreditor, TzSQLOperator.Equal, row[TzPaymentDetailFilter.CreditorID].IntValue, true);
                    }
                    else
                    {
                        manager.Criteria.Add(TzInvoiceFrnFilter.NormalizedPartyName, TzSQLOperator.Equal,
                            Obbenix.Core.Common.Helpers.InvoiceHelper.GetNormalizedString(row[TzPaymentDetailFilter.PartyName].StringTrimValue), true);
                    }
                    // Invoices are ordered oldest document date first before being handed to the
                    // finder.
                    manager.Order.Add(TzInvoiceFilter.DocumentDate, SortOrder.Ascending);
                    manager.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
                    // The date parameter is docDate moved back by toleranceDays. For example, with
                    // toleranceDays 10 it is ten days before docDate.
                    manager.SetParam(TzFieldParam.Date, docDate.AddDays(-ESRDetail.Rows[0][TzESRDetailFilter.ToleranceDays].IntValue));
                    if ((CommandError = manager.dbSelect(out TzDataTable allInvoices)) != TzCommandError.Ok)
                        return CommandError;

                    // Every selected invoice row is mapped to an Invoice. The finder also gets the
                    // padded payslip, the row's party name, its amount to pay, its discount amount
                    // and the useESRSettings flag, and may return null.
                    var preferred = preferredInvoiceFinder.GetPreferredPaymentDetail(
                        allInvoices.Rows.Select(dr => new Invoice(dr[TzInvoiceFilter.ID].GuidValue, dr[TzInvoiceFilter.DocumentType].IntValue, dr[TzInvoiceFilter.ExternCreditor].IntValue, dr[TzInvoiceFilter.DocumentDate].DateValue, dr[TzInvoiceFilter.DocumentNumber].IntValue, dr[TzInvoiceFilter.Amount].DecimalValue, dr[TzInvoiceFilter.OutstandingAmount].DecimalValue, dr[TzInvoiceFrnFilter.PartyName].StringTrimValue, dr[TzInvoiceFilter.ReferenceNumber].StringTrimValue, dr[TzInvoiceFrnFilter.HasDunnings].BooleanValue, dr[TzInvoiceFrnFilter.DiscountToleranceAmount].DecimalValue, dr[TzInvoiceFrnFilter.WriteOffToleranceAmount].DecimalValue, dr[TzInvoiceFrnFilter.DiscountToleranceDate].DateTimeValue, dr[TzInvoiceFrnFilter.NetAmount].DecimalValue, dr[TzInvoiceFrnFilter.PartyFreeNumber].StringTrimValue)).ToList(),
                        Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR.ESRNumber.PadPayslip(payslip), row[TzPaymentDetailFilter.PartyName].StringTrimValue, row[TzPaymentDetailFilter.ToPay].DecimalValue, row[TzPaymentDetailFilter.DiscountAmount].DecimalValue, useESRSettings);

                    if (preferred != null)
                    {
                        row[TzPaymentDetailFilter.InvoiceID].Value = preferred.InvoiceId;
                        // partyId is updated together with the row, so a match found here never
                        // triggers the party-name lookup below.
                        row[TzPaymentDetailFilter.CreditorID].Value = partyId = preferred.PartyId;
                        row[TzPaymentDetailFilter.Discount].Value = preferred.Discount;
                        row[TzPaymentDetailFilter.WriteOff].Value = preferred.WriteOff;
                        row[TzPaymentDetailFilter.ToPay].Value = preferred.ToPay;
                    }
                    else
                    {
                        // Guid.Empty in InvoiceID marks a row for which no invoice was chosen.
                        row[TzPaymentDetailFilter.InvoiceID].Value = Guid.Empty;

                        // Without a match, a party ID is looked up by name only when the row named
                        // a party but had no creditor ID.
                        if (!string.IsNullOrEmpty(partyName) && partyId == -1)
                        {
                            if (partyCache.TryGetValue(partyName, out var cachedPartyId))
                            {
                                partyId = cachedPartyId;
                            }
                            else
                            {
                                string normalizedName = Obbenix.Core.Common.Helpers.InvoiceHelper.GetNormalizedString(partyName);

                                // The party must belong to the client and match the normalized
                                // name. It must be a delivery customer for a debitor run, or a
                                // supplier otherwise.
                                manager.Table = TzTable.Parties;
                                manager.SelFlt = manager.SelFlt.Empty | TzPartyFilter.ID;
                                manager.Criteria.Add(TzPartyFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
                                manager.Criteria.Add(TzPartyFilter.NormalizedName, TzSQLOperator.Equal, normalizedName, true);
                                if (personRole == TzPersonRole.Debitor)
                                    manager.Criteria.Add(TzPartyFrnFilter.DeliveryCustomer, TzSQLOperator.Equal, true, true);
                                else
                                    manager.Criteria.Add(TzPartyFrnFilter.Supplier, TzSQLOperator.Equal, true, true);

                                if ((CommandError = manager.dbSelect(out TzDataTable partyTable)) != TzCommandError.Ok)
                                    return CommandError;

                                // When several parties match, the first returned row wins. When
                                // none match, partyId stays -1 and -1 is cached and written back.
                                if (partyTable.Rows.Count > 0)
                                    partyId = partyTable.Rows[0].ID;

                                partyCache[partyName] = partyId;
                            }

                            row[TzPaymentDetailFilter.CreditorID].Value = partyId;
                        }
                    }
                }
            }
            #endregion
            #region NumberRanges
            //Number ranges
            manager.Table = TzTable.NumberRange;
            // All number ranges of the fiscal year are loaded in range-number order, together with
            // their IsDefaultUser flag.
            manager.SelFlt = manager.SelFlt.All;
            manager.FrnFlt = manager.FrnFlt.Empty | TzNumRangeFrnFilter.IsDefaultUser;
            manager.Criteria.Add(TzNumRangeFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            manager.Order.Add(TzNumRangeFilter.RangeNumber);

            TzDataTable NumberRangeTable = null;

            if ((CommandError = manager.dbSelect(out NumberRangeTable)) != TzCommandError.Ok)
                return CommandError;

            // Get the user's number ranges for payments in and outs
            TzUserFiscalYearFilter tzUserNumberRangeFilter =
                personRole == TzPersonRole.Debitor ? TzUserFiscalYearFilter.NumberRangeIDPayIn : TzUserFiscalYearFilter.NumberRangeIDPayOut;

            //Get User Settings
            manager = new TzDBManager(TZ_CI, TzTable.UserFiscalYear);
            // Only the pay-in range column is read for a debitor run, and only the pay-out column
            // otherwise.
            manager.SelFlt = manager.SelFlt.Empty | tzUserNumberRangeFilter;
            manager.Criteria.Add(TzUserFiscalYearFilter.FiscalYearID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
            manager.Criteria.Add(TzUserFiscalYearFilter.UserID, TzSQLOperator.Equal, TZ_CI.UserID, true);
            TzDataTable tblUserValues = null;

            if ((CommandError = manager.dbSelect(out tblUserValues)) != TzCommandError.Ok)
                return CommandError;

            TzDataRow clearingNumberRow = null;
            TzDataRow userNumberRow = null;

            // If we found the user's number ranges, find the corresponding rows and convert the result for the UI-accessed tables
            if (tblUserValues.Rows.Count > 0)
            {
                // Both rows are found in one pass. If several ranges carry IsDefaultUser, the loop
                // keeps the last one as the row to clear.
                foreach (TzDataRow row in NumberRangeTable.Rows)
                {
                    // #4264 e-banking - number range
                    // If we find the `isDefaultUser` number range, we save this row for later, so we know
                    // which number range to unset as default
                    // Example: the user has number_range_id 1234 and number_range_id_paid 5678, and this changes the setting to paid, we have to find the default 1234 number to unset that
                    if (row[TzNumRangeFrnFilter.IsDefaultUser].BooleanValue)
                    {
                        clearingNumberRow = row;
                    }

                    // The user's stored number range ID selects which loaded range becomes the
                    // default.
                    if (row.ID == tblUserValues.Rows[0][tzUserNumberRangeFilter].IntValue)
                    {
                        userNumberRow = row;
                    }
                }

                // Flags change only when the user's range is among the loaded rows. When the row
                // to clear is that same range, it is set false and then true, so it stays flagged.
                if (userNumberRow != null)
                {
                    if (clearingNumberRow != null)
                    {
                        clearingNumberRow[TzNumRangeFrnFilter.IsDefaultUser].Value = false;
                    }
                    // Update flag on number range
                    userNumberRow[TzNumRangeFrnFilter.IsDefaultUser].Value = true;
                }
            }

            // The number range table is output whether or not the user has settings for this
            // fiscal year, with any changed flags.
            TZ_CI.AddOutTable(NumberRangeTable);
            #endregion

            #region AccountData
            // Get Accounts
            DataTable AccountsTable = null;

            // Loads the account table for booking transactions through the shared OnAT helper and
            // adds it to the output.
            if ((CommandError = OnAT.GetAccountTable(TZ_CI, TzTransactionType.Booking, null, false, false, null, ref AccountsTable)) != TzCommandError.Ok)
                return CommandError;

            TZ_CI.AddOutTable(AccountsTable);

            TzDataTable CostCenterTable = null;

            // The manager created for the user-settings query is reused here. It reads the six
            // CIPayIn columns of the client's IsDefault record into the table named
            // CostCenterTable.
            manager.Table = TzTable.IsDefault;
            manager.SelFlt =
                manager.SelFlt.Empty |
                TzIsDefaultFilter.CIPayIn1 |
                TzIsDefaultFilter.CIPayIn2 |
                TzIsDefaultFilter.CIPayIn3 |
                TzIsDefaultFilter.CIPayIn4 |
                TzIsDefaultFilter.CIPayIn5 |
                TzIsDefaultFilter.CIPayIn6;
            manager.Criteria.Add(TzIsDefaultFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);

            if ((CommandError = manager.dbSelect(out CostCenterTable)) != TzCommandError.Ok)
                return CommandError;

            TZ_CI.AddOutTable(CostCenterTable);
            // PaymentDetail is output last, carrying the invoice, creditor, discount, write-off
            // and amount values filled in by the loop.
            TZ_CI.AddOutTable(PaymentDetail);
            #endregion

            // CommandError is Ok at this point, because every failure returned earlier.
            return CommandError;
        }

        /// <summary>
        /// Returns the open invoices of the client whose IDs are listed in the input Invoices
        /// table, with party name, tolerance amounts and party free number.
        /// </summary>
        public static TzCommandError GetInvoiceForPaymetnRun(TzNetClient TZ_CI)
        {
            TzCommandError CommandError;

            // The input must supply the Invoices table with an ID column.
            if ((CommandError = TzDataManager.CheckInputValues(TZ_CI, TzTable.Invoices, -1,
                    new TzFilter(typeof(TzInvoiceFilter)).Empty |
                    TzInvoiceFilter.ID)) != TzCommandError.Ok)
                return CommandError;

            DataTable tblIDs = TZ_CI.GetDataTableIn(TzTable.Invoices);

            TzDBManager manager = new TzDBManager(TZ_CI)
            {
                Table = TzTable.Invoices
            };
            manager.SelFlt = manager.SelFlt.All;
            manager.FrnFlt =
                manager.FrnFlt.Empty |
                TzInvoiceFrnFilter.PartyName |
                TzInvoiceFrnFilter.DiscountToleranceAmount |
                TzInvoiceFrnFilter.WriteOffToleranceAmount |
                TzInvoiceFrnFilter.PartyFreeNumber;
            manager.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            manager.Criteria.Add(TzInvoiceFilter.IsClosed, TzSQLOperator.Equal, false, true);
            // All input IDs are collected into one IN filter, so a single query serves the whole
            // list.
            manager.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.In, SQLTransaction.TableColumnToArray(tblIDs, TzInvoiceFilter.ID), true);
            manager.Order.Add(TzInvoiceFilter.DocumentDate, SortOrder.Ascending);
            manager.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);

            TzDataTable retTable = null;
            if ((CommandError = manager.dbSelect(out retTable)) != TzCommandError.Ok)
                return CommandError;
            // The error is raised only when none of the IDs match an open invoice of this client.
            // When just some IDs are unknown or closed, the matching rest is returned as Ok.
            if (retTable.Rows.Count == 0)
                return TzCommandError.ErrPaymentRunInvalidIDInvoiceID;

            TZ_CI.AddOutTable(retTable);
            return TzCommandError.Ok;
        }
    }
}
