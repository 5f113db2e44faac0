/*
 * Abstract container that pairs a record list with a PAYMENT_DATA_TYPE; the DTA and LSV subclasses
 * set Records in their constructors and fix Type.
 */
#region

using System.Collections;

#endregion

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation
{
	/// <summary>
	/// Summary description for PaymentData.
	/// </summary>
	abstract class PaymentData
	{
		protected IList records;

		public IList Records
		{
			set
			{
				records = value;
			}
			get
			{
				return records;
			}
		}

		public abstract PAYMENT_DATA_TYPE Type
		{
			get;
		}
	}
}
