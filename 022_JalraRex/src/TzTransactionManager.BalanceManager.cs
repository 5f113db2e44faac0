/*
 * Tracks per-account balance rows for a batch of transactions and writes them back to the
 * database. Data keeps each row's running debit and credit amounts and counts next to the values
 * first loaded, so its Changed properties give the net effect of the batch. UpdateBalance walks
 * the account IDs in keys, looks each up in hash_Balance and issues one update per balance row,
 * returning on the first error. For account types 1 and 2 whose amounts moved, it queues the row
 * on a result manager whose UpdateBalances runs once after every row is written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex
{
    public partial class TzTransactionManager: TzBaseManager
    {
        internal partial class BalanceManager : IEnumerable
        {
            /// <summary>
            /// Data is a value type, so a copy read out of hash_Balance (as UpdateBalance does)
            /// leaves the stored entry unchanged unless it is written back.
            /// </summary>
            internal struct Data: IData, IComparable<Data>
            {
                internal int balanceID;
                internal int fiscalYearFID;
                internal int accountFID;
                internal int accTypeFID;
                internal decimal amountDebit;
                internal decimal amountDebitFC;
                internal decimal amountCredit;
                internal decimal amountCreditFC;
                internal int numDebit;
                internal int numCredit;
                internal string accCode;
                internal string accName;
                internal DateTime fyDateFrom;
                
                /// <summary>
                /// The loaded starting values, settable only through the Init properties below.
                /// </summary>
                private decimal initAmountDebit;
                private decimal initAmountCredit;
                private int initNumDebit, initNumCredit;

                /// <summary>
                /// Each Init setter also sets the live field, so the matching Changed value starts
                /// at zero; setting it again after changes discards them. For example,
                /// InitAmountDebit = 100 followed by amountDebit += 25 gives ChangedAmountDebit =
                /// 25.
                /// </summary>
                internal decimal InitAmountDebit
                {
                    get { return initAmountDebit; }
                    set
                    {
                        amountDebit = value;
                        initAmountDebit = value;
                    }
                }
                internal decimal InitAmountCredit
                {
                    get { return initAmountCredit; }
                    set
                    {
                        amountCredit = value;
                        initAmountCredit = value;
                    }
                }
                internal int InitNumDebit
                {
                    get { return initNumDebit; }
                    set
                    {
                        numDebit = value;
                        initNumDebit = value;
                    }
                }
                internal int InitNumCredit
                {
                    get { return initNumCredit; }
                    set
                    {
                        numCredit = value;
                        initNumCredit = value;
                    }
                }
                /// <summary>
                /// Net change since loading, which is negative when the live value has dropped
                /// below the starting value.
                /// </summary>
                public decimal ChangedAmountDebit
                {
                    get { return amountDebit - initAmountDebit; }
                }
                public decimal ChangedAmountCredit
                {
                    get { return amountCredit - initAmountCredit; }
                }
                public int ChangedNumDebit
                {
                    get { return numDebit - initNumDebit; }
                }
                public int ChangedNumCredit
                {
                    get { return numCredit - initNumCredit; }
                }

                public int FiscalYearFID
                {
                    get { return fiscalYearFID; }
                }
                public int AccTypeFID
                {
                    get { return accTypeFID; }
                }

                /// <summary>
                /// Orders by account code, then by fiscal-year start date for the same code.
                /// string.Compare is culture-sensitive and sorts a null code before any other.
                /// </summary>
                public int CompareTo(Data other)
                {
                    if (accCode != other.accCode)
                        return string.Compare(accCode, other.accCode);
                    else
                        return DateTime.Compare(fyDateFrom, other.fyDateFrom);
                }
            }

            /// <summary>
            /// Holds one posting's fiscal-year list, account, amounts and two flags exactly as
            /// given; nothing here reads them.
            /// </summary>
            internal class Record
            {
                internal ArrayList fiscalYears;
                internal int accountFID;
                internal decimal decAmount;
                internal decimal decAmountFC;
                internal bool DebitOrCredit;
                internal bool IncOrDec;

                internal Record(ArrayList fiscalYears, int accountFID, decimal decAmount, decimal decAmountFC, 
                    bool DebitOrCredit, bool IncOrDec)
                {
                    this.fiscalYears = fiscalYears;
                    this.accountFID = accountFID;
                    this.decAmount = decAmount;
                    this.decAmountFC = decAmountFC;
                    this.DebitOrCredit = DebitOrCredit;
                    this.IncOrDec = IncOrDec;
                }
            }

            internal TzCommandError UpdateBalance(TzDBManager dbm)
            {
                TzCommandError ce = 0;                
                TzResultManager arm = new TzResultManager(dbm.DBInfo);
                // Each element of keys is unboxed as long, so it must hold long values or the cast
                // throws.
                foreach (long accountFID in keys)
                {
                    Data data = (Data)hash_Balance[accountFID];
                    // A new row per account, so values from the previous account are not carried
                    // over.
                    dbm.DataRow = new TzDataRow(TzTable.Balance);
                    dbm.DataRow[TzBalanceFilter.AmountDebit].Value = data.amountDebit;
                    dbm.DataRow[TzBalanceFilter.AmountDebitFC].Value = data.amountDebitFC;
                    dbm.DataRow[TzBalanceFilter.AmountCredit].Value = data.amountCredit;
                    dbm.DataRow[TzBalanceFilter.AmountCreditFC].Value = data.amountCreditFC;
                    dbm.DataRow[TzBalanceFilter.NumDebit].Value = data.numDebit;
                    dbm.DataRow[TzBalanceFilter.NumCredit].Value = data.numCredit;
                    // Restricts the update to the four amount columns and two count columns.
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzBalanceFilter.AmountCredit | TzBalanceFilter.AmountCreditFC |
                        TzBalanceFilter.AmountDebit | TzBalanceFilter.AmountDebitFC |
                        TzBalanceFilter.NumCredit | TzBalanceFilter.NumDebit;
                    dbm.Criteria.Add(TzBalanceFilter.BalanceID, TzSQLOperator.Equal, data.balanceID, true);
                    int number = 0;
                    ce = dbm.dbUpdate(out number);
                    // Returning here leaves the rows already updated in place and skips
                    // arm.UpdateBalances.
                    if (ce != TzCommandError.NoError)
                        return ce;

                    // Only account types 1 and 2 are queued, and only when an amount changed; a
                    // change in counts alone is not queued.
                    if (data.accTypeFID == 1 || data.accTypeFID == 2)
                    {
                        if (data.ChangedAmountDebit != decimal.Zero || data.ChangedAmountCredit != decimal.Zero)
                            arm.AddSequenceData(data);
                    }
                }
                // Runs once after the loop, even when keys is empty, and its result becomes the
                // method's result.
                ce = arm.UpdateBalances();
                return ce;
            }

            /// <summary>
            /// Yields Data values rather than keys, in the hashtable's own order.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return hash_Balance.Values.GetEnumerator();
            }
        }
    }
}
