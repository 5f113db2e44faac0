namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for TA890PaymentRecord.
	/// </summary>
	public class TA890PaymentRecord : PaymentRecord
	{
		/// <summary>
		/// Carries only the fields shared by all payment records.
		/// </summary>
		public override TRANSACTION_TYPE TransactionType
		{
			get
			{
				return TRANSACTION_TYPE.TA_890;
			}
		}
	}
}
