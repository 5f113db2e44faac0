/*
 * Wraps a DateTime and treats DateTime.MinValue as the null marker, so an instance built with the
 * parameterless constructor, whose field keeps the default MinValue, reports IsNull true.
 */
using System;

namespace Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder
{
	/// <summary>
	/// Summary description for NullableDateTime.
	/// </summary>
	public class NullableDateTime
	{
		private DateTime dateTime;

		public NullableDateTime()	{}

		public NullableDateTime(DateTime dateTime)
		{
			this.dateTime = dateTime;
		}

		public bool IsNull
		{
			get
			{
				return (dateTime == DateTime.MinValue);
			}
		}

		public DateTime DateTime
		{
			set
			{
				dateTime = value;
			}
			get
			{
				return dateTime;
			}
		}
	}
}
