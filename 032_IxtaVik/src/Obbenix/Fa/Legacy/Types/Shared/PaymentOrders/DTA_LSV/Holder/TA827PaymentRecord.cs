/*
 * Payment record of type TA_827 that adds an end-beneficiary account, four reason-for-payment
 * lines and an internal payment type; it is the one type whose ShowHeaderClearing follows the
 * stored flag.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for TA827PaymentRecord.
	/// </summary>
	public class TA827PaymentRecord : PaymentRecord
	{
		/// <summary>
		/// Creates the end beneficiary so EndBeneficiary never returns null; the base constructor
		/// has already created the from and to accounts.
		/// </summary>
		public TA827PaymentRecord()
		{
			endBeneficiary	=	new Account();
		}

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.TA_827;
			}
		}

		private Account			endBeneficiary;

		private string reasonForPaymentLine1;
		private string reasonForPaymentLine2;
		private string reasonForPaymentLine3;
		private string reasonForPaymentLine4;

		private TA_827_PAYMENT internalPaymentType;


		public Account EndBeneficiary
		{
			get
			{
				return this.endBeneficiary;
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

		public TA_827_PAYMENT InternalPaymentType
		{
			get
			{
				return this.internalPaymentType;
			}
			set
			{
				this.internalPaymentType	=	value;
			}
		}

		/// <summary>
		/// Null lines join as empty text, so all-null or whitespace-only lines count as empty; for
		/// example "  ", null, "" and " " trim to length 0 and give true.
		/// </summary>
		public virtual bool isReasonForPaymentEmpty()
		{
			return (reasonForPaymentLine1+reasonForPaymentLine2+reasonForPaymentLine3+reasonForPaymentLine4).Trim().Length == 0;
		}
	}
}
