/*
 * Builds one direct debit order: a header record, the postal records in the order they are added
 * and a total record, all stamped with the order's due date, order number and customer number.
 * AddRecord numbers each postal record and keeps the total's amount, count and serial number
 * current, so ToString can emit header, records and total in sequence.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit
{
    public class TzDirectDebitPaymentOrder
    {
        public TzDirectDebitPaymentOrder(DateTime dueDate, int orderNum, string customerNum)
        {
            m_dueDate = dueDate;
            m_orderNum = orderNum;
            m_customerNum = customerNum;

            // Field initializers have already created both records; the header always takes serial
            // number 0.
            m_headerRecord.TransactionSerialNum = 0;
            m_headerRecord.DueDate = m_dueDate;
            m_headerRecord.OrderNum = m_orderNum;
            m_headerRecord.CustomerNum = m_customerNum;

            m_totalRecord.DueDate = m_dueDate;
            m_totalRecord.OrderNum = m_orderNum;
            m_totalRecord.CustomerNum = m_customerNum;
        }

        public DateTime DueDate
        {
            get
            {
                return m_dueDate;
            }
        }

        public void AddRecord(TzDirectDebitPostalRecord record)
        {
            record.DueDate = m_dueDate;
            record.OrderNum = m_orderNum;
            record.CustomerNum = m_customerNum;
            // Adding before numbering makes Count include this record, so serials run 1, 2, 3 and
            // the total's serial stays one past the last, for example 4 after three records.
            m_records.Add(record);
            record.TransactionSerialNum = m_records.Count;

            m_totalRecord.TotalAmount += record.Amount;
            // Each call overwrites the currency, so the total carries the last record's currency.
            m_totalRecord.Currency = record.Currency;
            m_totalRecord.NumberOfTransaction = m_records.Count;
            m_totalRecord.TransactionSerialNum = m_records.Count + 1;
        }

        public override string ToString()
        {
            string retString = m_headerRecord.ToString();

            foreach (TzDirectDebitPostalRecord rec in m_records)
            {
                retString += rec.ToString();
            }

            retString += m_totalRecord.ToString();

            return retString;
        }

        private int m_orderNum;
        private DateTime m_dueDate = DateTime.Now;
        private string m_customerNum = string.Empty;

        private TzDirectDebitHeaderReacord m_headerRecord = new TzDirectDebitHeaderReacord();
        private TzDirectDebitTotalRecord m_totalRecord = new TzDirectDebitTotalRecord();

        private List<TzDirectDebitPostalRecord> m_records = new List<TzDirectDebitPostalRecord>();
    }
}
