#region

using System.Collections;

#endregion

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation
{
	/// <summary>
	/// Summary description for LSVPaymentData.
	/// This class is a container for LSV file records
	/// </summary>
	class LSVPaymentData : PaymentData
	{
		/// <summary>
		/// Holds the given list itself; Records can be replaced later through the base setter.
		/// </summary>
		public LSVPaymentData(IList records)
		{
			Records = records;
		}

		/// <summary>
		/// Reports PAYMENT_DATA_TYPE.LSV, as this container is built for LSV generation.
		/// </summary>
		public override PAYMENT_DATA_TYPE Type
		{
			get
			{
				return PAYMENT_DATA_TYPE.LSV;
			}
		}
	}
}
