/*
 * Builds one payment order from a PaymentRecord00 header, the added payment records and a
 * PaymentRecord97 total, all sharing the order's due date and order number. Add stamps each record
 * with those values and a running transaction number. It also updates the per-currency totals and
 * copies the record's account numbers to header and total. ToString concatenates header, records
 * in insertion order and total, with no separator. Header and total get account numbers only
 * through Add, so at least one record must be added before ToString.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace EZAG
{
    /// <summary>
    /// EZAGPaymentOrder is a container class for the Payment Records of one order.
    /// ToString writes the header record, all added Payment Records and the total record.
    /// </summary>
    public class EZAGPaymentOrder : CollectionBase
    {
        public EZAGPaymentOrder(DateTime dueDate, string orderNum)
        {

            DueDate = dueDate;
            m_orderNum = orderNum;

            m_headerRecord = new PaymentRecord00();
            m_headerRecord.DueDate = DueDate;
            m_headerRecord.OrderNum = orderNum;


            m_totalRecord = new PaymentRecord97();
            m_totalRecord.DueDate = DueDate;
            m_totalRecord.OrderNum = orderNum;
        }

        /// <summary>
        /// Add a EZAG Payment Record to the list
        /// </summary>
        public void Add(PaymentRecord record)
        {
            record.DueDate = this.DueDate;
            record.OrderNum = m_orderNum;
            // Numbers start at 1, so the third record reads "000003". The total record then takes
            // the next number.
            record.TransactionNum = (this.List.Count + 1).ToString();

            CurrencyUnit currencyUnit = null;

            // Both sides are already cut or repeated to 3 chars, so the codes compare in that
            // fixed form. A currency not yet seen gets a new unit appended to the total record.
            foreach (CurrencyUnit loopCur in m_totalRecord.CurrencyList)
            {
                if (loopCur.IsoCode == record.Currency)
                {
                    currencyUnit = loopCur;
                    break;
                }
            }

            if (currencyUnit == null)
            {
                currencyUnit = new CurrencyUnit();
                currencyUnit.IsoCode = record.Currency;
                m_totalRecord.CurrencyList.Add(currencyUnit);
            }

            currencyUnit.NumberOfTransactions = (Convert.ToUInt64(currencyUnit.NumberOfTransactions) + 1).ToString();
            currencyUnit.Amount = (Convert.ToDecimal(currencyUnit.Amount) + record.Amount).ToString();

            m_totalRecord.TransactionNum = (Convert.ToUInt64(record.TransactionNum) + 1).ToString();
            // Each Add overwrites these values, so header and total carry the accounts of the most
            // recently added record.
            m_headerRecord.ChargeAccountNum = record.ChargeAccountNum;
            m_headerRecord.DebitAccountNum = record.DebitAccountNum;

            m_totalRecord.ChargeAccountNum = record.ChargeAccountNum;
            m_totalRecord.DebitAccountNum = record.DebitAccountNum;

            this.List.Add(record);
        }

        public override string ToString()
        {

            string retStr = m_headerRecord.ToString();

            foreach (PaymentRecord record in this.List)
            {
                retStr += record.ToString();
            }
            retStr += m_totalRecord.ToString();

            return retStr;
        }

        private PaymentRecord00 m_headerRecord;
        private PaymentRecord97 m_totalRecord;
        private string m_orderNum;

        public DateTime DueDate { get; private set; }
    }
}
