using System;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit
{
	/// <summary>
	/// One debit from a debtor's postal account: the shared block, then debtor account (9),
	/// currency (3), amount in cents (13), reference number (27), debtor and orderer address (140
	/// each), message (140), and blanks up to the 650 characters every record has.
	/// </summary>
	public class TzDirectDebitPostalRecord : TzDirectDebitRecord
	{
		public TzDirectDebitPostalRecord()
		{
			Currency = String.Empty;
			DebtorPostalAccount = String.Empty;
			ReferenceNumber = String.Empty;
			DebtorAddress = new DirectDebitAddress();
			OrdererAddress = new DirectDebitAddress();
			Message = new TzDirectDebitMessage();
		}

		public decimal Amount { get; set; }
		public string Currency { get; set; }
		public string DebtorPostalAccount { get; set; }
		public string ReferenceNumber { get; set; }
		public DirectDebitAddress DebtorAddress { get; }
		public DirectDebitAddress OrdererAddress { get; }
		public TzDirectDebitMessage Message { get; }

		public override TzDirectDebitPaymentRecordType TrasnactionType
		{
			get { return TzDirectDebitPaymentRecordType.PostalRecord; }
		}

		protected override string OnGetString()
		{
			return GetStrFixLen(DebtorPostalAccount.Trim(), 9, "0", true) +
				   GetStrFixLen(Currency.Trim(), 3, " ", false) +
				   GetAmountString(Amount, 13) +
				   GetStrFixLen(ReferenceNumber.Trim(), 27, "0", true) +
				   DebtorAddress.ToString() +
				   OrdererAddress.ToString() +
				   Message.ToString() +
				   GetStrFixLen(" ", 178, " ", false);
		}
	}

	/// <summary>
	/// Closes an order: the shared block, then currency (3), number of postal records (6), total
	/// amount in cents (16), and blanks up to 650 characters.
	/// </summary>
	public class TzDirectDebitTotalRecord : TzDirectDebitRecord
	{
		public TzDirectDebitTotalRecord()
		{
			Currency = String.Empty;
		}

		public decimal TotalAmount { get; set; }
		public string Currency { get; set; }
		public Int32 NumberOfTransaction { get; set; }

		public override TzDirectDebitPaymentRecordType TrasnactionType
		{
			get { return TzDirectDebitPaymentRecordType.TotalRecord; }
		}

		protected override string OnGetString()
		{
			return GetStrFixLen(Currency.Trim(), 3, " ", false) +
				   GetStrFixLen(NumberOfTransaction.ToString(), 6, "0", true) +
				   GetAmountString(TotalAmount, 16) +
				   GetStrFixLen(" ", 625, " ", false);
		}
	}
}
