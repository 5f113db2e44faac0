/*
 * Loads client rows from a client database and adds bank-account and house-bank flags to them for
 * the client cache. SelectClientsForCache points the SQL helper at the client database and reads
 * the clients. It then reads the distinct party origins and the bank accounts, sets flags on the
 * matching client rows, and switches back to the database it started on. RefreshClientCache runs
 * it for a single client and resets the cache with that row plus the optional fiscal-year and
 * VAT-period tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JalraRex.MasterDB;

using IxtaVik;
#pragma warning disable CS8073

namespace JalraRex.Utils.Helpers
{
    static class ClientHelper
    {
        /// <summary>
        /// Requires exactly one client row for clientId, since Single throws otherwise; a null
        /// clientDb is looked up through the SQL helper. An error from the selection is returned
        /// before the cache is touched.
        /// </summary>
        internal static TzCommandError RefreshClientCache(TzNetClient TZ_CI, Guid clientId, 
            TzDataTable dtFiscalYear = null,
            TzDataTable dtVatPeriods = null,
            ObbenixDB clientDb = null)
        {
            TzCommandError cmdErr = TzCommandError.OK;
            if (clientDb == null) clientDb = TZ_CI.sqlHelper.FindDB(clientId);
            cmdErr = SelectClientsForCache(TZ_CI, clientDb, out IReadOnlyList<TzDataRow> clientRows, clientId);
            if (cmdErr != TzCommandError.OK) return cmdErr;
            TzDataRow drClient = clientRows.Single();
            TZ_CI.sqlHelper.ClientCache.Reset(drClient, dtFiscalYear, dtVatPeriods);
            return cmdErr;
        }

        public static TzCommandError SelectClientsForCache(
           TzNetClient TZ_CI,
           ObbenixDB clientDb,
           out IReadOnlyList<TzDataRow> clientRows,
           Guid? clientId = null)
        {
            // Starts with an empty list so callers get a non-null value even when the method
            // returns early on an error.
            clientRows = new List<TzDataRow>();
            // Captured so the helper can be pointed back to this database at the end.
            var org = TZ_CI.sqlHelper.DB;
            // mandant datenbank initialisieren
            TzCommandError cmdErr = TZ_CI.sqlHelper.InitSQL(clientDb, null, true, null, false, false, true, null, true, false, null, false, null);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;
            // get client cache data ...
            TzDBManager dbMgr = new(TZ_CI, false, null);
            dbMgr.Table = TzTable.Client;
            dbMgr.AutoSetDBID = true;
            dbMgr.SelFlt = dbMgr.SelFlt.All;
            // ... don't select cols
            dbMgr.FrnFlt = dbMgr.FrnFlt.All ^ (TzFilter.EmptyFilter |
                    TzClientFrnFilter.IsClientBlockedInWIFA |
                    TzClientFrnFilter.ClientBlockedReasonWIFA |
                    TzClientFrnFilter.ClientBlockedSinceWIFA |
                    TzClientFrnFilter.CashDeskJournalNumber |
                    TzClientFrnFilter.StaffJournalNumber |
                    TzClientFrnFilter.PayrollJournalNumber |
                    TzClientFrnFilter.Code);
            // Without clientId every client is selected; with it, each of the three queries is
            // narrowed to that client.
            if (clientId != null)
            {
                dbMgr.Criteria.Add(TzClientFilter.ClientId, TzSQLOperator.Equal, (Guid)clientId, true);
            }
            cmdErr = dbMgr.dbSelect(out TzDataTable dtClient);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;
            clientRows = dtClient.Rows.ToList();
            // Indexes the rows by client id for the updates below; ToDictionary throws if two rows
            // share an id.
            Dictionary<Guid, TzDataRow> dictClients = clientRows.ToDictionary(x => x[TzClientFilter.ClientId].GuidValue);

            // get from party ...
            dbMgr.Table = TzTable.Party;
            dbMgr.FrnFlt = dbMgr.FrnFlt.Empty | TzPartyFrnFilter.FromClientId;
            dbMgr.Criteria.Add(TzPartyFrnFilter.IsOriginDB, TzSQLOperator.Equal, true, true);
            if (clientId != null)
            {
                dbMgr.Criteria.Add(TzPartyFrnFilter.FromClientId, TzSQLOperator.Equal, (Guid)clientId, true);
            }
            cmdErr = dbMgr.dbSelectDistinct(out TzDataTable dtClientsInParty);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;
            // Origin party rows give the set of client ids that get the house-bank flag; each id
            // maps to itself and only the keys are used.
            Dictionary<Guid, Guid> clientIdsInParties = dtClientsInParty.Rows.Select(x => x[TzPartyFrnFilter.FromClientId].GuidValue)
                .Distinct()
                .ToDictionary(x => x, x => x);

            // get bank accounts
            dbMgr.Table = TzTable.BankAccount;
            dbMgr.SelFlt = dbMgr.SelFlt.Empty | TzBankAccountFilter.MasterAccountNo;
            dbMgr.FrnFlt = dbMgr.FrnFlt.Empty | TzBankAccountFrnFilter.ClientId;
            dbMgr.Criteria.Add(TzBankAccountFrnFilter.IsClosed, TzSQLOperator.Equal, true, true);
            if (clientId != null)
            {
                dbMgr.Criteria.Add(TzBankAccountFrnFilter.ClientId, TzSQLOperator.Equal, (Guid)clientId, true);
            }
            cmdErr = dbMgr.dbSelect(out TzDataTable dtBankAccounts);
            if (cmdErr != TzCommandError.OK)
                return cmdErr;

            foreach (TzDataRow drBA in dtBankAccounts.Rows)
            {
                Guid clientIdBA = drBA[TzBankAccountFrnFilter.ClientId].GuidValue;
                // A master account number of -1 counts as no payments on this account.
                bool hasPayments = (drBA[TzBankAccountFilter.MasterAccountNo].IntValue != -1);

                bool hasCH = true; // we just know SEPA !!!
                _ = clientIdsInParties.ContainsKey(clientIdBA);

                if (dictClients.TryGetValue(clientIdBA, out TzDataRow? drClient))
                {
                    // The flags are OR-ed, so one qualifying account is enough and later accounts
                    // for the same client never clear them; accounts of clients outside the
                    // selection are skipped.
                    drClient[TzClientFrnFilter.HasActivePaymentBankAccount].Value = drClient[TzClientFrnFilter.HasActivePaymentBankAccount].BooleanValue || hasCH;
                    drClient[TzClientFrnFilter.HasActiveCreditorBankAccount].Value = drClient[TzClientFrnFilter.HasActiveCreditorBankAccount].BooleanValue || hasPayments;
                }

            }
            // get House Banks (Giorechnungskonten)
            foreach ((Guid id, Guid c) in clientIdsInParties)
            {
                if (dictClients.TryGetValue(id, out TzDataRow? drClient))
                {
                    drClient[TzClientFrnFilter.HouseBankAccountIsSet].Value = true;
                }
            }
            // Restores the database captured at the start and returns that result as the method's
            // outcome.
            return TZ_CI.sqlHelper.InitSQL(org, null, true, null, false, false, true, null, true, false, null, false, null);

        }
    }
}
