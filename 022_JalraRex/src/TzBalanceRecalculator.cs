using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// Rebuilds a client's account balances (Balance: debit/credit amounts, in foreign currency too,
    /// and their posting counts per account and fiscal year) from its postings, by the rules the
    /// booking keeps them with (TzTransactionManager.BalanceManager): only transactions in the
    /// balance (RevBalance) that are no reversal records, no deallocation postings; an income or
    /// expense account counts in the fiscal year of the document date, any other account in that
    /// year and every later one; the counter accounts (debit side, credit side on the opposite
    /// side) get the posting's balance amounts unless the posting is marked Deleted = -1.
    /// </summary>
    internal class TzBalanceRecalculator
    {
        readonly INetClient TZ_CI;

        internal TzBalanceRecalculator(INetClient TZ_CI)
        {
            this.TZ_CI = TZ_CI;
        }

        /// <summary>
        /// A missing dictionary key yields the default value, which is all zero. So a stored
        /// balance with no postings compares against zeros.
        /// </summary>
        struct Totals
        {
            internal decimal Debit, DebitFC, Credit, CreditFC;
            internal int NumDebit, NumCredit;

            /// <summary>
            /// All six fields are compared, the foreign currency amounts included, although the log
            /// in Compare shows only the base amounts and the counts.
            /// </summary>
            internal bool SameAs(Totals o) => Debit == o.Debit && DebitFC == o.DebitFC && Credit == o.Credit && CreditFC == o.CreditFC
                && NumDebit == o.NumDebit && NumCredit == o.NumCredit;
        }

        /// <summary>Stores the rebuilt balances where they differ; changed tells whether any did.</summary>
        internal TzCommandError UpdateClientBalance(int clientID, out bool changed)
        {
            changed = false;
            TzCommandError err = Calculate(clientID, out Dictionary<(int, int), Totals> computed, out TzDataTable stored);
            if (err != TzCommandError.NoError)
                return err;
            TzDBManager dbm = new TzDBManager(TZ_CI);
            foreach (TzDataRow row in stored.Rows)
            {
                var key = (row[TzBalanceFilter.FiscalYearFID].IntValue, row[TzBalanceFilter.AccountFID].IntValue);
                // With no postings left, t stays all zero, so the stored balance is reset to zero
                // rather than deleted.
                computed.TryGetValue(key, out Totals t);
                // Removing the key leaves in computed only the pairs that have no stored row, for
                // the insert loop below.
                computed.Remove(key);
                // Rows that are already right are not written, so changed only reports real
                // updates.
                if (t.SameAs(Read(row)))
                    continue;
                // The manager is reused, so it is reset before each row. That keeps the BalanceID
                // criterion of the previous row from being carried over.
                dbm.Reset();
                dbm.Table = TzTable.Balance;
                Write(dbm.DataRow, t);
                // Only the amounts and the counts are written. The fiscal year and the account of
                // the row stay.
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzBalanceFilter.AmountDebit | TzBalanceFilter.AmountDebitFC | TzBalanceFilter.AmountCredit
                    | TzBalanceFilter.AmountCreditFC | TzBalanceFilter.NumDebit | TzBalanceFilter.NumCredit;
                dbm.Criteria.Add(TzBalanceFilter.BalanceID, TzSQLOperator.Equal, row[TzBalanceFilter.BalanceID].IntValue, true);
                if ((err = dbm.dbUpdate()) != TzCommandError.NoError)
                    return err;
                changed = true;
            }
            // Accounts that got postings but have no balance row of the year yet.
            foreach (var pair in computed)
            {
                dbm.Reset();
                dbm.Table = TzTable.Balance;
                dbm.DataRow[TzBalanceFilter.FiscalYearFID].Value = pair.Key.Item1;
                dbm.DataRow[TzBalanceFilter.AccountFID].Value = pair.Key.Item2;
                Write(dbm.DataRow, pair.Value);
                if ((err = dbm.dbInsert()) != TzCommandError.NoError)
                    return err;
                changed = true;
            }
            return TzCommandError.NoError;
        }

        /// <summary>Compares the stored balances with rebuilt ones; every difference is logged and makes it fail (dbInconsistency).</summary>
        internal TzCommandError Compare(int clientID)
        {
            TzCommandError err = Calculate(clientID, out Dictionary<(int, int), Totals> computed, out TzDataTable stored);
            if (err != TzCommandError.NoError)
                return err;
            int differences = 0;
            foreach (TzDataRow row in stored.Rows)
            {
                var key = (row[TzBalanceFilter.FiscalYearFID].IntValue, row[TzBalanceFilter.AccountFID].IntValue);
                computed.TryGetValue(key, out Totals t);
                computed.Remove(key);
                Totals s = Read(row);
                if (t.SameAs(s))
                    continue;
                differences++;
                TzServer.LogMessage("TzBalanceRecalculator", $"Balance of account {key.Item2} in fiscal year {key.Item1}: stored {s.Debit}/{s.Credit} ({s.NumDebit}/{s.NumCredit}), from postings {t.Debit}/{t.Credit} ({t.NumDebit}/{t.NumCredit})", LogLevel.Warning);
            }
            foreach (var pair in computed)
            {
                differences++;
                TzServer.LogMessage("TzBalanceRecalculator", $"Balance of account {pair.Key.Item2} in fiscal year {pair.Key.Item1} is missing", LogLevel.Warning);
            }
            // Every mismatching row and every missing row counts. Only zero differences gives
            // NoError.
            return differences == 0 ? TzCommandError.NoError : TzCommandError.dbInconsistency;
        }

        TzCommandError Calculate(int clientID, out Dictionary<(int, int), Totals> totals, out TzDataTable stored)
        {
            totals = new Dictionary<(int, int), Totals>();
            stored = null;
            TzDBManager dbm = new TzDBManager(TZ_CI);

            dbm.Table = TzTable.FiscalYear;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.fiscalYearID | TzFiscalYearFilter.DateFrom | TzFiscalYearFilter.DateUntil;
            dbm.Criteria.Add(TzFiscalYearFilter.clientFID, TzSQLOperator.Equal, clientID, true);
            TzCommandError err = dbm.dbSelect(out TzDataTable years);
            if (err != TzCommandError.NoError)
                return err;
            // Dates are cut to the day so that a document date with a time of day still falls
            // inside its year. The years are ordered by their end date.
            var fiscalYears = years.Rows.Select(r => (ID: r[TzFiscalYearFilter.fiscalYearID].IntValue, From: r[TzFiscalYearFilter.DateFrom].DateValue.Date,
                Until: r[TzFiscalYearFilter.DateUntil].DateValue.Date)).OrderBy(f => f.Until).ToList();
            ArrayList yearIDs = new ArrayList(fiscalYears.Select(f => f.ID).ToList());
            // A client without fiscal years has nothing to compare. An empty stored table and
            // empty totals make both callers do nothing.
            if (yearIDs.Count == 0)
            {
                stored = new TzDataTable();
                return TzCommandError.NoError;
            }

            dbm.Reset();
            dbm.Table = TzTable.Balance;
            dbm.SelFlt = new TzFilter(typeof(TzBalanceFilter)).All;
            dbm.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.TSO_IN, yearIDs);
            if ((err = dbm.dbSelect(out stored)) != TzCommandError.NoError)
                return err;

            dbm.Reset();
            dbm.Table = TzTable.Transaction;
            dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.Guid | TzTransactionFilter.DocDate;
            dbm.Criteria.Add(TzTransactionFilter.fiscalYearFID, TzSQLOperator.TSO_IN, yearIDs);
            // Only transactions in the balance that are not reversal records are counted, the same
            // rule the booking keeps.
            dbm.Criteria.Add(TzTransactionFilter.RevBalance, TzSQLOperator.Equal, true, true);
            dbm.Criteria.Add(TzTransactionFilter.RevRecord, TzSQLOperator.Equal, false, true);
            if ((err = dbm.dbSelect(out TzDataTable transactions)) != TzCommandError.NoError)
                return err;
            Dictionary<Guid, DateTime> docDates = transactions.Rows.ToDictionary(r => r[TzTransactionFilter.Guid].GuidValue, r => r[TzTransactionFilter.DocDate].DateValue.Date);
            // With no transactions the totals stay empty, so UpdateClientBalance sets every stored
            // balance to zero.
            if (docDates.Count == 0)
                return TzCommandError.NoError;

            dbm.Reset();
            dbm.Table = TzTable.Postings;
            dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.IsDebit | TzPostingFilter.Amount | TzPostingFilter.AmountFC | TzPostingFilter.Balance
                | TzPostingFilter.BalanceFC | TzPostingFilter.Fid_Account | TzPostingFilter.Fid_AccountDebit | TzPostingFilter.Fid_AccountCredit
                | TzPostingFilter.Deleted | TzPostingFilter.Fid_Transaction | TzPostingFilter.SystemPosting;
            dbm.Criteria.Add(TzPostingFilter.Fid_Transaction, TzSQLOperator.TSO_IN, new ArrayList(docDates.Keys.ToList()));
            dbm.Criteria.Add(TzPostingFilter.SystemPosting, TzSQLOperator.NotEqual, (int)TzPostingStatus.Deallocation, true);
            if ((err = dbm.dbSelectSplit(out TzDataTable postings, new ArrayList(docDates.Keys.ToList()))) != TzCommandError.NoError)
                return err;

            // The own, debit and credit accounts are all collected so that counter accounts get a
            // type too. IDs of zero or below are dropped.
            ArrayList accountIDs = new ArrayList(postings.Rows.SelectMany(p => new[] { p[TzPostingFilter.Fid_Account].IntValue,
                p[TzPostingFilter.Fid_AccountDebit].IntValue, p[TzPostingFilter.Fid_AccountCredit].IntValue }).Where(id => id > 0).Distinct().ToList());
            Dictionary<int, TzAccountTypeEnum> accountTypes = new Dictionary<int, TzAccountTypeEnum>();
            if (accountIDs.Count > 0)
            {
                dbm.Reset();
                dbm.Table = TzTable.Account;
                dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.ID | TzAccountFilter.Fid_AccType;
                dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.TSO_IN, accountIDs);
                if ((err = dbm.dbSelectSplit(out TzDataTable accounts, accountIDs)) != TzCommandError.NoError)
                    return err;
                foreach (TzDataRow account in accounts.Rows)
                    accountTypes[account[TzAccountFilter.ID].IntValue] = (TzAccountTypeEnum)account[TzAccountFilter.Fid_AccType].IntValue;
            }

            // Local functions cannot capture an out parameter, so the dictionary is reached
            // through this local.
            Dictionary<(int, int), Totals> sums = totals;
            void Add(int accountID, DateTime docDate, decimal amount, decimal amountFC, bool isDebit)
            {
                // An account that was not found keeps the enum's default value.
                accountTypes.TryGetValue(accountID, out TzAccountTypeEnum type);
                bool yearOnly = type == TzAccountTypeEnum.Income || type == TzAccountTypeEnum.Expense;
                // Income and expense accounts count only in the year that contains the document
                // date. Other accounts count in that year and in every later one. Example: with
                // years Y1, Y2 and Y3 and a document date in Y2, an asset posting adds to Y2 and
                // Y3, and an expense posting adds only to Y2.
                foreach (var year in fiscalYears.Where(f => yearOnly ? f.From <= docDate && docDate <= f.Until : f.Until >= docDate))
                {
                    // Totals is a struct, so t is a copy and has to be stored back below.
                    sums.TryGetValue((year.ID, accountID), out Totals t);
                    if (isDebit)
                    {
                        t.Debit += amount; t.DebitFC += amountFC; t.NumDebit++;
                    }
                    else
                    {
                        t.Credit += amount; t.CreditFC += amountFC; t.NumCredit++;
                    }
                    sums[(year.ID, accountID)] = t;
                }
            }

            foreach (TzDataRow p in postings.Rows)
            {
                // Every posting here was selected by a key of docDates, so the lookup finds its
                // date.
                DateTime docDate = docDates[p[TzPostingFilter.Fid_Transaction].GuidValue];
                bool isDebit = p[TzPostingFilter.IsDebit].BooleanValue;
                int account = p[TzPostingFilter.Fid_Account].IntValue;
                int debitAccount = p[TzPostingFilter.Fid_AccountDebit].IntValue;
                int creditAccount = p[TzPostingFilter.Fid_AccountCredit].IntValue;
                // The own account gets Amount, while the counter accounts below get the Balance
                // amounts.
                Add(account, docDate, p[TzPostingFilter.Amount].DecimalValue, p[TzPostingFilter.AmountFC].DecimalValue, isDebit);
                // A posting marked Deleted = -1 still counts on its own account but not on its
                // counter accounts.
                if (p[TzPostingFilter.Deleted].IntValue == -1)
                    continue;
                // A counter account equal to the own account is skipped so that the posting is not
                // counted twice on it.
                if (debitAccount != account)
                    Add(debitAccount, docDate, p[TzPostingFilter.Balance].DecimalValue, p[TzPostingFilter.BalanceFC].DecimalValue, isDebit);
                // A credit account of -1 is skipped. The credit counter account is booked on the
                // side opposite to the posting.
                if (creditAccount != -1 && creditAccount != account)
                    Add(creditAccount, docDate, p[TzPostingFilter.Balance].DecimalValue, p[TzPostingFilter.BalanceFC].DecimalValue, !isDebit);
            }
            return TzCommandError.NoError;
        }

        static Totals Read(TzDataRow row) => new Totals
        {
            Debit = row[TzBalanceFilter.AmountDebit].DecimalValue,
            DebitFC = row[TzBalanceFilter.AmountDebitFC].DecimalValue,
            Credit = row[TzBalanceFilter.AmountCredit].DecimalValue,
            CreditFC = row[TzBalanceFilter.AmountCreditFC].DecimalValue,
            NumDebit = row[TzBalanceFilter.NumDebit].IntValue,
            NumCredit = row[TzBalanceFilter.NumCredit].IntValue,
        };

        static void Write(TzDataRow row, Totals t)
        {
            row[TzBalanceFilter.AmountDebit].Value = t.Debit;
            row[TzBalanceFilter.AmountDebitFC].Value = t.DebitFC;
            row[TzBalanceFilter.AmountCredit].Value = t.Credit;
            row[TzBalanceFilter.AmountCreditFC].Value = t.CreditFC;
            row[TzBalanceFilter.NumDebit].Value = t.NumDebit;
            row[TzBalanceFilter.NumCredit].Value = t.NumCredit;
        }
    }
}
