/*
 * Payment record of type TA_870 that adds three message lines and a test for whether they hold any
 * non-blank text.
 */
namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for TA870PaymentRecord.
	/// </summary>
	public class TA870PaymentRecord : PaymentRecord
	{
		private string messageLine1;
		private string messageLine2;
		private string messageLine3;

		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.TA_870;
			}
		}

		public string MessageLine1
		{
			get
			{
				return this.messageLine1;
			}
			set
			{
				this.messageLine1	=	value;
			}
		}

		public string MessageLine2
		{
			get
			{
				return this.messageLine2;
			}
			set
			{
				this.messageLine2	=	value;
			}
		}

		public string MessageLine3
		{
			get
			{
				return this.messageLine3;
			}
			set
			{
				this.messageLine3	=	value;
			}
		}

		/// <summary>
		/// Reads the third line through its property, which returns the same field; null lines join
		/// as empty text, so all-null or whitespace-only lines give true.
		/// </summary>
		public virtual bool IsMessageEmpty()
		{
			return (messageLine1+messageLine2+MessageLine3).Trim().Length == 0;
		}
	}
}
