using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;
using JalraRex.SqlQueries;

namespace JalraRex
{
    /// <summary>A balance change as the result carry-forward sees it (TzTransactionManager.BalanceManager.Data).</summary>
    internal interface IData
    {
        decimal ChangedAmountDebit { get; }
        decimal ChangedAmountCredit { get; }
        int FiscalYearFID { get; }
        int AccTypeFID { get; }
    }

    /// <summary>The debit and credit amounts to carry forward from one fiscal year into the result account of the following years.</summary>
    internal class TzResultItem
    {
        internal int FiscalYearFID;
        internal decimal AmountDebit;
        internal decimal AmountCredit;
    }

    /// <summary>
    /// Keeps the result carry-forward (Balance.resultCFDebitAmount/resultCFCreditAmount of the result
    /// account of each later fiscal year) in step with the balance sheet accounts (account types 1 and 2):
    /// their posted changes and their starting balances.
    /// </summary>
    internal class TzResultManager
    {
        readonly IDBInfo dbInfo;
        readonly Dictionary<int, TzResultItem> items = new Dictionary<int, TzResultItem>();

        internal TzResultManager(IDBInfo dbInfo)
        {
            this.dbInfo = dbInfo;
        }

        /// <summary>Queues a balance change; changes of one fiscal year are summed.</summary>
        internal void AddSequenceData(IData data)
        {
            if (!items.TryGetValue(data.FiscalYearFID, out TzResultItem item))
                items[data.FiscalYearFID] = item = new TzResultItem { FiscalYearFID = data.FiscalYearFID };
            item.AmountDebit += data.ChangedAmountDebit;
            item.AmountCredit += data.ChangedAmountCredit;
        }

        /// <summary>Carries every queued change into the result account of the following fiscal years.</summary>
        internal TzCommandError UpdateBalances()
        {
            TzDBManager dbm = new TzDBManager(dbInfo);
            foreach (TzResultItem item in items.Values)
            {
                TzCommandError err = ResultBalance.dbUpdateResultBalance(dbm, item);
                if (err != TzCommandError.NoError)
                    return err;
            }
            items.Clear();
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Stores an account's starting balance. For a balance sheet account the change (debit for an
        /// asset's positive or a liability's negative balance, else credit) is carried from the client's
        /// first fiscal year into the result account of the years after it.
        /// </summary>
        internal static TzCommandError SetStartingBalance(IDBInfo ci, int accountID, decimal startingBalance, int clientID = -1)
        {
            TzDBManager dbm = new TzDBManager(ci, TzTable.Account);
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.accID | TzAccountFilter.accTypeFID | TzAccountFilter.StartingBalance | TzAccountFilter.accCOAFID;
            dbm.Criteria.Add(TzAccountFilter.accID, TzSQLOperator.Equal, accountID, true);
            TzCommandError err = dbm.dbSelect(out DataTable account);
            if (err != TzCommandError.NoError)
                return err;
            if (account.Rows.Count == 0)
                return TzCommandError.InvalidArguments;
            DataRow row = account.Rows[0];
            int accType = Convert.ToInt32(row["accTypeFID"]);
            decimal old = row["startingBalance"] == DBNull.Value ? decimal.Zero : Convert.ToDecimal(row["startingBalance"]);

            dbm.Reset();
            dbm.Table = TzTable.Account;
            dbm.DataRow[TzAccountFilter.StartingBalance].Value = startingBalance;
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzAccountFilter.StartingBalance;
            dbm.Criteria.Add(TzAccountFilter.accID, TzSQLOperator.Equal, accountID, true);
            if ((err = dbm.dbUpdate()) != TzCommandError.NoError)
                return err;

            if ((accType != 1 && accType != 2) || old == startingBalance)
                return TzCommandError.NoError;
            Split(accType, old, out decimal oldDebit, out decimal oldCredit);
            Split(accType, startingBalance, out decimal newDebit, out decimal newCredit);

            dbm.Reset();
            dbm.Table = TzTable.FiscalYear;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.fiscalYearID | TzFiscalYearFilter.dateFrom;
            dbm.Criteria.Add(TzFiscalYearFilter.clientFID, TzSQLOperator.Equal, clientID > 0 ? clientID : ClientOf(ci), true);
            dbm.Order.Add(TzFiscalYearFilter.dateFrom);
            if ((err = dbm.dbSelect(out DataTable years)) != TzCommandError.NoError)
                return err;
            if (years.Rows.Count == 0)
                return TzCommandError.NoError;
            return ResultBalance.dbUpdateResultBalance(new TzDBManager(ci), newDebit - oldDebit, newCredit - oldCredit,
                Convert.ToInt32(years.Rows[0]["fiscalYearID"]), true, false);
        }

        /// <summary>Takes back the starting balances of the accounts before they are removed.</summary>
        internal static TzCommandError RemoveAccountStartingBalance(TzNetClient TZ_CI, IEnumerable accounts)
        {
            foreach (object account in accounts)
            {
                TzCommandError err = SetStartingBalance(TZ_CI, Convert.ToInt32(account), decimal.Zero);
                if (err != TzCommandError.NoError)
                    return err;
            }
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Makes the account the fiscal year's result account and carries the result of the year
        /// before into it.
        /// </summary>
        internal static TzCommandError SetResultAccount(IDBInfo ci, int fiscalYearID, int accountFID)
        {
            TzDBManager dbm = new TzDBManager(ci, TzTable.FiscalYear);
            dbm.DataRow[TzFiscalYearFilter.RESULTACCOUNTFID].Value = accountFID;
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzFiscalYearFilter.RESULTACCOUNTFID;
            dbm.Criteria.Add(TzFiscalYearFilter.fiscalYearID, TzSQLOperator.Equal, fiscalYearID, true);
            TzCommandError err = dbm.dbUpdate();
            if (err != TzCommandError.NoError)
                return err;

            dbm = new TzDBManager(ci);
            err = ResultBalance.dbSelectResultDebitCreditAmount(dbm, fiscalYearID, true, out decimal debit, out decimal credit);
            if (err != TzCommandError.NoError)
                return err;
            dbm = new TzDBManager(ci, TzTable.Balance);
            dbm.DataRow[TzBalanceFilter.ResultCFDebitAmount].Value = debit;
            dbm.DataRow[TzBalanceFilter.ResultCFCreditAmount].Value = credit;
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzBalanceFilter.ResultCFDebitAmount | TzBalanceFilter.ResultCFCreditAmount;
            dbm.Criteria.Add(TzBalanceFilter.AccountFID, TzSQLOperator.Equal, accountFID, true);
            dbm.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, fiscalYearID, true);
            return dbm.dbUpdate();
        }

        static void Split(int accType, decimal balance, out decimal debit, out decimal credit)
        {
            bool onDebit = accType == 1 ? balance >= 0 : balance < 0;
            debit = onDebit ? Math.Abs(balance) : decimal.Zero;
            credit = onDebit ? decimal.Zero : Math.Abs(balance);
        }

        static int ClientOf(IDBInfo ci) => ci is TzNetClient client ? client.ClientID : -1;
    }
}
