#region

using System.Collections;

#endregion

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation
{
	/// <summary>
	/// Summary description for DTAPaymentData.
	/// This class is a container for DTA file records.
	/// </summary>
	class DTAPaymentData : PaymentData
	{
		/// <summary>
		/// Holds the given list itself; Records can be replaced later through the base setter.
		/// </summary>
		public DTAPaymentData(IList records)
		{
			Records = records;
		}

		/// <summary>
		/// Reports PAYMENT_DATA_TYPE.DTA, as this container is built for DTA generation.
		/// </summary>
		public override PAYMENT_DATA_TYPE Type
		{
			get
			{
				return PAYMENT_DATA_TYPE.DTA;
			}
		}
	}
}
