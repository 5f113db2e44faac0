/*
 * Payment record of type TA_830 that adds a conversion rate, a beneficiary-bank account, four
 * reason-for-payment lines, four bank payment instruction lines and a one-character identification
 * of the bank address. Two helpers report whether either block of four lines holds any non-blank
 * text.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for TA830PaymentRecord.
	/// </summary>
	public class TA830PaymentRecord : PaymentRecord
	{
		private double conversionRate;
		private Account beneficiaryBank;

		private string reasonForPaymentLine1;
		private string reasonForPaymentLine2;
		private string reasonForPaymentLine3;
		private string reasonForPaymentLine4;

		private string bankPaymentInstructionLine1;
		private string bankPaymentInstructionLine2;
		private string bankPaymentInstructionLine3;
		private string bankPaymentInstructionLine4;

		/// <summary>
		/// Holds '\0' until a value is set; the class does not limit which characters are allowed.
		/// </summary>
		private char identificationOfBankAddress;

		/// <summary>
		/// Creates the beneficiary bank so BeneficiaryBank, which has no setter, never returns null
		/// and callers fill it in place.
		/// </summary>
		public TA830PaymentRecord()
		{
			beneficiaryBank	=	new Account();
		}

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.TA_830;
			}
		}

		/// <summary>
		/// Stored as given; no range or sign check is made here.
		/// </summary>
		public double ConversionRate
		{
			get
			{
				return this.conversionRate;
			}
			set
			{
				this.conversionRate = value;
			}
		}

		public Account BeneficiaryBank
		{
			get
			{
				return this.beneficiaryBank;
			}
		}

		public string ReasonForPaymentLine1
		{
			get
			{
				return this.reasonForPaymentLine1;
			}
			set
			{
				this.reasonForPaymentLine1	=	value;
			}
		}

		public string ReasonForPaymentLine2
		{
			get
			{
				return this.reasonForPaymentLine2;
			}
			set
			{
				this.reasonForPaymentLine2	=	value;
			}
		}

		public string ReasonForPaymentLine3
		{
			get
			{
				return this.reasonForPaymentLine3;
			}
			set
			{
				this.reasonForPaymentLine3	=	value;
			}
		}

		public string ReasonForPaymentLine4
		{
			get
			{
				return this.reasonForPaymentLine4;
			}
			set
			{
				this.reasonForPaymentLine4	=	value;
			}
		}

		public string BankPaymentInstructionLine1
		{
			get
			{
				return this.bankPaymentInstructionLine1;
			}
			set
			{
				this.bankPaymentInstructionLine1	=	value;
			}
		}

		public string BankPaymentInstructionLine2
		{
			get
			{
				return this.bankPaymentInstructionLine2;
			}
			set
			{
				this.bankPaymentInstructionLine2	=	value;
			}
		}

		public string BankPaymentInstructionLine3
		{
			get
			{
				return this.bankPaymentInstructionLine3;
			}
			set
			{
				this.bankPaymentInstructionLine3	=	value;
			}
		}

		public string BankPaymentInstructionLine4
		{
			get
			{
				return this.bankPaymentInstructionLine4;
			}
			set
			{
				this.bankPaymentInstructionLine4	=	value;
			}
		}

		public char IdentificationOfBankAddress
		{
			get
			{
				return this.identificationOfBankAddress;
			}
			set
			{
				this.identificationOfBankAddress	=	value;
			}
		}

		/// <summary>
		/// Joins the four lines, where null joins as empty text, then trims and tests the length,
		/// so null, empty and whitespace-only lines all count as empty; one line of "x" makes the
		/// result false.
		/// </summary>
		public virtual bool isReasonForPaymentEmpty()
		{
			return (reasonForPaymentLine1+reasonForPaymentLine2+reasonForPaymentLine3+reasonForPaymentLine4).Trim().Length == 0;
		}

		/// <summary>
		/// Same test as the reason check but over the bank instruction lines, and independent of
		/// it: a record can have reasons and no instructions.
		/// </summary>
		public virtual bool isBankPaymentInstructionEmpty()
		{
			return (bankPaymentInstructionLine1+bankPaymentInstructionLine2+bankPaymentInstructionLine3+bankPaymentInstructionLine4).Trim().Length == 0;
		}
	}
}
