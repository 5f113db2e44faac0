/*
 * Payment record of type TA_826 that adds an ESR reference number and an ESR check digit, both
 * plain strings stored as set; because it is not TA_827, its ShowHeaderClearing is always true.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for TA826PaymentRecord.
	/// </summary>
	public class TA826PaymentRecord : PaymentRecord
	{
		private string referenceNumberESR;
		private string checkDigitESR;

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.TA_826;
			}
		}

		public string ESRReferenceNumber
		{
			get
			{
				return this.referenceNumberESR;
			}
			set
			{
				this.referenceNumberESR = value;
			}
		}

		public string ESRCheckDigit
		{
			get
			{
				return this.checkDigitESR;
			}
			set
			{
				this.checkDigitESR = value;
			}
		}
	}
}
