/*
 * Deletes a client (tenant) and all of its data, announces a deleted tenant through an integration
 * event, and reads template settings for the current user and client. DeleteClient finds the
 * client's database, reads its row, deletes its camt reports through Send, then clears dependent
 * tables one at a time through the shared sqlHelper.DBM manager, and finally removes the client
 * row with TzRemover and clears the client caches. bllGetTemplateSettings reads a type from ds_in,
 * passes it to GetTemplateSettings, and adds the selected table to the output.
 */
#define MASTER

using Microsoft.IdentityModel.Tokens;
using System;
using System.Net.Http;
using System.Threading;
using System.Web;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Security.Cryptography;
using System.Security.Claims;
using System.Security.Principal;

using TelbeNix;
using ObbenixCommon;
using IxtaVik;
using ObbenixVATLIb;
using ObbenixXMLLib;
using ObbenixStrings;

using ObbenixLegacyOCR;
using ObbenixReports;
using JalraRex.Extensions;
using JalraRex.Helpers;
using JalraRex.Utils.Helpers;
using JalraRex.Services;

// --------------------------------------
// ObbeNix.SLIB
// --------------------------------------
// TzNetClient.cs
// --------------------------------------
// --------------------------------------


namespace JalraRex
{
   // ---------------------------------------
   public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
   {
      // --------------------------------------------------------------
      internal TzCommandError DeleteClient(Guid clientGUID, out TzDataRow dr_Client, ObbenixDB db = null)
      // --------------------------------------------------------------
      {
         // The out row is set to null first, so every early return leaves the caller with null.
         // The row is assigned only after the client row has been read.
         dr_Client = null;

         // Mandant finden im aktuellen Server
         if (db == null)
         {
               // With no database given, the client GUID is looked up across the current server.
               // An unknown GUID ends the method with CLIENT_NOT_FOUND before any SQL is set up.
               db = sqlHelper.FindDB(clientGUID);
               if (db == null)
                  return TzCommandError.CLIENT_NOT_FOUND;
         }

         // Works with all databases, independent on current selection
         TzCommandError err = sqlHelper.InitSQL(db); // all default flags
         // Every later select and delete uses sqlHelper.DBM, so a failed InitSQL must stop the
         // method before any of them runs.
         if (err != TzCommandError.OK)
               return err;

         // Zuerst TzAdmin.Clients auslesen..
         TzDBManager dbMan = sqlHelper.DBM;
         // First read the client's own row by GUID. SelFlt.All selects every column, so later
         // steps can take the numeric ID from the row.
         dbMan.Table = TzTable.Clients;
         dbMan.SelFlt = dbMan.SelFlt.All;
         dbMan.Criteria.Add((int)TzClientFilter.GUID, TzSQLOperator.EQUAL, clientGUID);

         // Zeile auslesen
         err = dbMan.dbSelect(out TzDataTable dt);
         // A failed select returns its error as it is. A select that succeeds but finds no row
         // gives TOOL_CLIENT_NOT_FOUND, which differs from the CLIENT_NOT_FOUND returned when the
         // database lookup fails.
         if (err != TzCommandError.OK)
               return err;

         if (dt.Rows.Count == 0)
               return TzCommandError.TOOL_CLIENT_NOT_FOUND;

         // Only the first matching row is used. The database ID is written into the returned row's
         // ToClearApp column, so the caller gets both the client data and the database it came
         // from.
         dr_Client = dt.Rows[0];
         dr_Client[TzClientFrnFilter.ToClearApp].Value = db.ID;

         // require for following calls
         int client_id = dr_Client.ID;

         // The camt reports are deleted through Send before any table is touched. If listing them
         // fails, the method returns before any client data has been deleted.
         var wcResult = Send(new Obbenix.Core.Messages.CamtReports.ListQuery());
         if (wcResult.error != TzCommandError.OK)
         {
            return wcResult.error;
         }

         // Each listed report is deleted by its camtReportId. The first failed delete stops the
         // loop and the method, and reports deleted before it stay deleted.
         var list = wcResult.data as Obbenix.Core.Common.DTO.CamtReports.ListResult;
         foreach (var report in list.Reports)
         {
            var wcReport = Send(new Obbenix.Core.Messages.CamtReports.DeleteCommand { ReportId = report.camtReportId });
            if (wcReport.error != TzCommandError.OK)
            {
               return wcReport.error;
            }
         }

         // --- Reminder --------------------------------------------
         dbMan.Table = TzTable.ReminderTitles;
         // From here on, each step names a table, adds a ClientFID criterion equal to the client's
         // numeric ID, and deletes. Any error is returned at once, so the tables that follow keep
         // their rows.
         dbMan.Criteria.Add((int)TzReportTitleFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         // --------------------------------------------------
         dt = null;
         // Report rows are first selected and then removed with TzRemover instead of a plain
         // dbDelete. When the client has no reports, the remover is skipped.
         dbMan.Table = TzTable.Reports;
         dbMan.SelFlt = dbMan.SelFlt.All;
         dbMan.Criteria.Add((int)TzReportFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbSelect(out dt);
         if (err != TzCommandError.OK)
            return err;

         if (dt.Rows.Count > 0)
         {
            TzRemover remover = new TzRemover(dt);
            // The remover gets this client and ds_out, so anything it writes goes into the same
            // output data set as the rest of the command.
            err = remover.Remove(this, ds_out);
            if (err != TzCommandError.OK)
               return err;
         }

         // Budget periods are cleared before budgets. The sequence generally puts detail tables
         // before the tables they belong to, such as reminder details before reminders and invoice
         // balances before invoices.
         dbMan.Table = TzTable.BudgetPeriods;
         dbMan.Criteria.Add((int)TzBudgetPeriodFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Budgets;
         dbMan.Criteria.Add((int)TzBudgetFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.ReminderDetails;
         dbMan.Criteria.Add((int)TzReminderDetailFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Reminders;
         dbMan.Criteria.Add((int)TzReminderFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.ReminderMessages;
         dbMan.Criteria.Add((int)TzReminderMessageFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.ReminderMessageTitles;
         dbMan.Criteria.Add((int)TzReminderMessageTitleFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         // --- Ordered PaymentOrder -------------------------------------
         dbMan.Table = TzTable.Payments;
         // This block clears payment, standing-order, invoice, posting and transaction data. Link
         // tables are deleted before Transactions, and payment-order invoices, transactions and
         // details are deleted before PaymentOrders.
         dbMan.Criteria.Add((int)TzPaymentFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PaymentRuns;
         dbMan.Criteria.Add((int)TzPaymentRunFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.StandingOrderInvoices;
         dbMan.Criteria.Add((int)TzStandingOrderInvoiceFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.StandingOrders;
         dbMan.Criteria.Add((int)TzStandingOrderFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.InvoiceBalances;
         dbMan.Criteria.Add((int)TzInvoiceBalanceFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Invoices;
         dbMan.Criteria.Add((int)TzInvoiceFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Postings;
         dbMan.Criteria.Add((int)TzPostingFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.TransactionLinks;
         dbMan.Criteria.Add((int)TzTransactionLinkFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.RecurrentTransactionLinks;
         dbMan.Criteria.Add((int)TzRecurrentTransactionLinkFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Transactions;
         dbMan.Criteria.Add((int)TzTransactionFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PaymentOrderInvoices;
         dbMan.Criteria.Add((int)TzPaymentOrderInvoiceFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PaymentOrderTransactions;
         dbMan.Criteria.Add((int)TzPaymentOrderTransactionFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PaymentOrderDetails;
         dbMan.Criteria.Add((int)TzPaymentOrderDetailFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PaymentOrders;
         dbMan.Criteria.Add((int)TzPaymentOrderFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.BankLinks;
         dbMan.Criteria.Add((int)TzBankLinkFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         // Debtors and creditors go before Persons and Parties. Persons are deleted before
         // Parties, as the German comment above states, and pay methods are removed between the
         // two.
         dbMan.Table = TzTable.Debtors;
         dbMan.Criteria.Add((int)TzDebtorFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Creditors;
         dbMan.Criteria.Add((int)TzCreditorFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         // Persons vor Parties löschen..
         dbMan.Table = TzTable.Persons;
         dbMan.Criteria.Add((int)TzPersonFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PayMethods;
         dbMan.Criteria.Add((int)TzPayMethodFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Parties;
         // Parties use the ClientFK filter member, unlike the ClientFID members used for the other
         // tables. Both are compared with the same client_id.
         dbMan.Criteria.Add((int)TzPartyFilter.ClientFK, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.CostCenterMethods;
         dbMan.Criteria.Add((int)TzCostCenterMethodFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         //  CostCenter
         dbMan.Table = TzTable.CostCenters;
         // Cost center methods are deleted before cost centers, and assignments before accounts,
         // so each detail table is cleared ahead of the table it refers to.
         dbMan.Criteria.Add((int)TzCostCenterFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         //  Assignment
         dbMan.Table = TzTable.Assignments;
         dbMan.Criteria.Add((int)TzAssignmentFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         // Account
         dbMan.Table = TzTable.Accounts;
         dbMan.Criteria.Add((int)TzAccountFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         //  Balance
         dbMan.Table = TzTable.Balances;
         dbMan.Criteria.Add((int)TzBalanceFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.CounterDetails;
         dbMan.Criteria.Add((int)TzCounterDetailFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         // --- CoaTree ------------------------------------------------------
         dbMan.Table = TzTable.CoaTreeViewStates;
         // The chart-of-accounts tree view states and trees are cleared first, then the COA views,
         // and then the Coa table itself.
         dbMan.Criteria.Add((int)TzCOATreeViewStateFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.CoaTrees;
         dbMan.Criteria.Add((int)TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;
         // --- Coa ----------------------------------------------------------
         dbMan.Table = TzTable.CoaViews;
         dbMan.Criteria.Add((int)TzCOAViewFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Coa;
         dbMan.Criteria.Add((int)TzCOAFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         // --- Rest ---------------------------------------------------------
         dbMan.Table = TzTable.AccountAreas;
         // The remaining master data is deleted per client. Rates are removed before their
         // parents: currency rates before currencies, interest rates before interests, pay-term
         // details before pay terms, and VAT rates, group details and periods before VATs.
         dbMan.Criteria.Add((int)TzAccountAreaFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Banks;
         dbMan.Criteria.Add((int)TzBankFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.BankAccounts;
         dbMan.Criteria.Add((int)TzBankAccountFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.CurrencyRates;
         dbMan.Criteria.Add((int)TzCurrencyRateFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Currencys;
         dbMan.Criteria.Add((int)TzCurrencyFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Countrys;
         dbMan.Criteria.Add((int)TzCountryFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Depreciations;
         dbMan.Criteria.Add((int)TzDepreciationFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.NumRanges;
         dbMan.Criteria.Add((int)TzNumRangeFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.InterestRates;
         dbMan.Criteria.Add((int)TzInterestRateFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Interests;
         dbMan.Criteria.Add((int)TzInterestFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Languages;
         dbMan.Criteria.Add((int)TzLanguageFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Partners;
         dbMan.Criteria.Add((int)TzPartnerFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PayTermDetails;
         dbMan.Criteria.Add((int)TzPayTermDetailFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.PayTerms;
         dbMan.Criteria.Add((int)TzPayTermFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.ReminderFees;
         dbMan.Criteria.Add((int)TzReminderFeeFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.VATRates;
         dbMan.Criteria.Add((int)TzVATRateFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.VATGroupDetails;
         dbMan.Criteria.Add((int)TzVATGroupDetailFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.VATPeriodGroups;
         dbMan.Criteria.Add((int)TzVATPeriodGroupFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.VATPeriods;
         dbMan.Criteria.Add((int)TzVATPeriodFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.VATs;
         dbMan.Criteria.Add((int)TzVATFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.UserClients;
         // User-to-client links and user fiscal years are deleted before FiscalYears. Apart from
         // the defaults and MANDA links below, these are the last dependent tables before the
         // client itself.
         dbMan.Criteria.Add((int)TzUserClientFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.UserFiscalYears;
         dbMan.Criteria.Add((int)TzUserFiscalYearFrnFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.FiscalYears;
         dbMan.Criteria.Add((int)TzFiscalYearFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.Clients;
         dbMan.SelFlt = dbMan.SelFlt.All;
         // The client row is selected again, this time by its numeric ID, so that TzRemover below
         // gets a fresh table holding that row. This select runs before the IsDefaults and
         // MandaLinks deletes, and dt is used only after them.
         dbMan.Criteria.Add((int)TzClientFilter.ID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbSelect(out dt);
         if (err != TzCommandError.OK)
            return err;

         // Default markers and MANDA links still refer to the client, so they are deleted before
         // the client row is removed.
         dbMan.Table = TzTable.IsDefaults;
         dbMan.Criteria.Add((int)TzIsDefaultFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         dbMan.Table = TzTable.MandaLinks;
         dbMan.Criteria.Add((int)TzMandaLinkFilter.ClientFID, TzSQLOperator.EQUAL, client_id);
         err = dbMan.dbDelete();
         if (err != TzCommandError.OK)
            return err;

         TzRemover clientRemover = new TzRemover(dt);
         // The client row is removed last, through the same remover path as the reports. Its error
         // is returned before the database info is refreshed or the caches are cleared.
         err = clientRemover.Remove(this, ds_out);
         if (err != TzCommandError.OK)
            return err;

         // Refresh DB settings
         GetDBInfo(ref db);

         // Remove from clientcaches (required for clients which are accessed from other to setup)
         TzSQLHelper.userClientCache.Delete(clientGUID);  // update cache
         // Both caches are keyed by the client GUID. An entry left behind would keep offering a
         // client that no longer exists, so the entry is removed from each cache.
         TzSQLHelper.InternalClientCache.Delete(clientGUID);  // update cache

         // Return
         return err;
      }

      /// <summary>
      /// The event is built from a client row that has already been read, plus the database it
      /// lives in. Any exception is caught and logged, so a failed publish never reaches the caller
      /// as an exception.
      /// </summary>
      private async Task PublishTenantDeletedIntegrationEventAsync(TzDataRow dr_Client, ObbenixDB db, CancellationToken token = default)
      {
         try
         {
            // The tenant name is trimmed. The event field named dbId takes the client row's ID
            // column, not db.ID.
            var tenantId = dr_Client[TzClientFilter.GUID].GuidValue;
            var tenantName = dr_Client[TzClientFilter.Name].StringTrimValue;
            // Without a database, the database name and the connection string are both sent as
            // empty strings, and the event is still published.
            var dbName = db?.Database ?? string.Empty;
            var dbId = dr_Client[TzClientFilter.ID].IntValue;

            var connectionString = string.Empty;
            if (db != null)
            {
               connectionString = db.BuildSqlConnectionString(Server.Settings);
            }

            // Each event gets a new GUID and a UTC timestamp, so publishing twice produces two
            // separate events. The current Login is passed along, and the token can cancel the
            // await.
            await ServerServiceLocator.PublishIntegrationEventAsync(
               new Obbenix.Fa.LegacyServer.IntegrationEvents.LegacyTenantDataDeletedIntegrationEvent(
                  Guid.NewGuid(),
                  DateTime.UtcNow,
                  tenantId,
                  tenantName,
                  dbName,
                  connectionString,
                  dbId,
                  Login
               ), token);

            // The success message is logged only after the await finishes. A failure skips it and
            // goes to LogException instead.
            TzServer.LogMessage("PublishTenantDeletedIntegrationEvent",
               $"Published LegacyTenantDataDeletedIntegrationEvent for Tenant {tenantId} ({tenantName})", EventID_Codes.Data, 0);
         }
         catch (Exception ex)
         {
            TzServer.LogException("PublishTenantDeletedIntegrationEvent - Failed to publish LegacyTenantDataDeletedIntegrationEvent", ex);
         }
      }

      internal TzCommandError bllGetTemplateSettings()
      {
         // The input is checked for a Settings table carrying an Int32 typeFID before the value is
         // read. A failed check returns its error, and no output table is added.
         var result = CheckInputValues(ds_in, "Settings", 1, new TzParameter[] {
            new TzParameter("typeFID", typeof(Int32))
         });

         if (result != TzCommandError.OK)
            return result;

         // typeFID is read from the first row of Settings and cast to the enum. Passing
         // TzTemplateSettingsType.NONE asks for settings of every type.
         TzTemplateSettingsType typeFID = (TzTemplateSettingsType)(Int32)ds_in.Tables["Settings"].Rows[0]["typeFID"];

         TzDataTable dt_TemplateSettings = null;
         result = GetTemplateSettings(typeFID, ref dt_TemplateSettings);
         if (result != TzCommandError.OK)
            return result;

         // The selected table is added to the output only when the select succeeded. The OK result
         // from that select is then returned.
         AddOutTable(dt_TemplateSettings);

         return result;
      }

      /// <summary>
      /// The template settings are selected through a new TzDBManager built on this client, not
      /// through sqlHelper.DBM. The result goes into dt_TemplateSettings, and the select's error
      /// code is returned unchanged.
      /// </summary>
      internal TzCommandError GetTemplateSettings(TelbeNix.TzTemplateSettingsType type, ref TzDataTable dt_TemplateSettings)
      {
         TzCommandError result = TzCommandError.OK;

         TzDBManager dbMan = new TzDBManager(this);
         dbMan.Table = TzTable.TemplateSettings;
         dbMan.SelFlt = dbMan.SelFlt.All;
         // The type criterion is added only when the type is not NONE. With NONE, settings of all
         // types come back.
         if (type != TzTemplateSettingsType.NONE)
         {
            dbMan.Criteria.Add((int)TzTemplateSettingsFilter.TypeFID, TzSQLOperator.EQUAL, (int)type);
         }

         // The outer group holds two alternatives joined by OR. One is a row with ClientFID -1 and
         // the current user; the other is a row with the current client and UserFID -1. For user 7
         // in client 3, rows (-1, 7) and (3, -1) match, while a row stored as (3, 7) matches
         // neither pair.
         dbMan.Criteria.BeginGroup();
         dbMan.Criteria.BeginGroup();
         dbMan.Criteria.Add((int)TzTemplateSettingsFilter.ClientFID, TzSQLOperator.EQUAL, -1);
         dbMan.Criteria.Add((int)TzTemplateSettingsFilter.UserFID, TzSQLOperator.EQUAL, TZ_CI.UserID);
         dbMan.Criteria.EndGroup();
         dbMan.Criteria.GroupOperator(TzSQLGroupOperator.OR);

         dbMan.Criteria.BeginGroup();
         dbMan.Criteria.Add((int)TzTemplateSettingsFilter.ClientFID, TzSQLOperator.EQUAL, TZ_CI.ClientID);
         dbMan.Criteria.Add((int)TzTemplateSettingsFilter.UserFID, TzSQLOperator.EQUAL, -1);
         dbMan.Criteria.EndGroup();
         dbMan.Criteria.EndGroup();

         // Rows are sorted by type and then by name, so the settings of each type come out
         // together in alphabetical order.
         dbMan.Order.Add((int)TzTemplateSettingsFilter.TypeFID);
         dbMan.Order.Add((int)TzTemplateSettingsFilter.Name);

         result = dbMan.dbSelect(out dt_TemplateSettings);


         return result;
      }
   }
}
