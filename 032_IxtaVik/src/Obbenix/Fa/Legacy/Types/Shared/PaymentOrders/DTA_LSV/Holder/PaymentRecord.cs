/*
 * Abstract base for DTA/LSV payment records: it holds what every transaction type shares, such as
 * the from and to accounts, the processing, creation and value dates, the sender and creator IDs,
 * currency and amount, while each subclass fixes TransactionType and adds its own fields. The
 * constructor creates both accounts and all three dates, so a new record never returns null for
 * them and its unset dates report IsNull.
 */
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for PaymentRecord.
	/// </summary>
	public abstract class PaymentRecord
	{
		private bool showHeaderClearing = true;
		public PaymentRecord()
		{
			accountFrom			=	new Account();
			accountTo			=	new Account();

			processingDate		=	new NullableDateTime();
			creationDate		=	new NullableDateTime();
			valueDate			=	new NullableDateTime();
		}


		private NullableDateTime processingDate;
		private NullableDateTime creationDate;
		private NullableDateTime valueDate;

		private Account accountFrom;
		private Account accountTo;

		protected TRANSACTION_TYPE	transactionType;

		private int entrySequenceNumber;
		private int paymentType;

		private string dataFileSenderID;
		private string dataFileCreatorID;
		private string transactionNumber;

		private string currency;
		private double amount;



		public abstract TRANSACTION_TYPE TransactionType
		{
			get;
		}
		
		

		public NullableDateTime ProcessingDate
		{
			get
			{
				return this.processingDate;
			}
			set
			{
				this.processingDate	=	value;
			}
		}

		/// <summary>
		/// Only TA_827 records honour the stored flag; for every other type the getter returns true
		/// whatever was set, because it checks the subclass's TransactionType first.
		/// </summary>
		public bool ShowHeaderClearing
		{
			get
			{
				if(TransactionType != TRANSACTION_TYPE.TA_827)
				{
					return true;
				}
				return showHeaderClearing;
			}
			set
			{
				showHeaderClearing = value;
			}
		}


		public NullableDateTime CreationDate
		{
			get
			{
				return this.creationDate;
			}
			set
			{
				this.creationDate	=	value;
			}
		}

		/// <summary>
		/// Read-only reference: callers change the account created in the constructor instead of
		/// replacing it.
		/// </summary>
		public Account AccountFrom
		{
			get
			{
				return this.accountFrom;
			}
		}

		public Account AccountTo
		{
			get
			{
				return this.accountTo;
			}
		}

		public int OutputSequenceNumber			// not needed
		{
			get
			{
				return 0;
			}
		}

		public int EntrySequenceNumber
		{
			get
			{
				return entrySequenceNumber;
			}
			set
			{
				entrySequenceNumber	=	value;
			}
		}

		public int PaymentType
		{
			get
			{
				return paymentType;
			}
			set
			{
				paymentType	=	value;
			}
		}

		public int ProcessingFlag			// not needed
		{
			get
			{
				return 0;
			}
		}

		public string DataFileSenderID
		{
			get
			{
				return dataFileSenderID;
			}
			set
			{
				dataFileSenderID	=	value;
			}
		}

		public string DataFileCreatorID
		{
			get
			{
				return dataFileCreatorID;
			}
			set
			{
				dataFileCreatorID	=	value;
			}
		}

		/// <summary>
		/// No setter; the value comes only from SetTransactionNumber.
		/// </summary>
		public string TransactionNumber
		{
			get
			{
				return transactionNumber;
			}
		}

		public string Currency
		{
			get
			{
				return currency;
			}
			set
			{
				currency			=	value;
			}
		}

		public double Amount
		{
			get
			{
				return amount;
			}
			set
			{
				amount				=	value;
			}
		}

		public NullableDateTime ValueDate
		{
			get
			{
				return valueDate;
			}
			set
			{
				valueDate			=	value;
			}
		}


		/// <summary>
		/// Concatenates two parts, each passed through EZAG.EZAGPaymentRecord.GetStrFixLen with a
		/// length from InternalConstants (7 for the transaction part, 4 for the record part), the
		/// fill "0" and the justification flag set.
		/// </summary>
		public void SetTransactionNumber(string transactionNum, string recordNum)
		{
			transactionNumber =
				EZAG.EZAGPaymentRecord.GetStrFixLen(transactionNum, InternalConstants.TRANSACTION_NUM_LENGTH, "0", true) +
				EZAG.EZAGPaymentRecord.GetStrFixLen(recordNum, InternalConstants.RECORD_NUM_LENGTH, "0", true);
		}
	}
}
