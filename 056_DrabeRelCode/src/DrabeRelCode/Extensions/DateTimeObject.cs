/*
 * Wraps a DateTime in a reference object that exposes the value unchanged and formats it with
 * DateTime's default ToString.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class DateTimeObject
	{
		private readonly DateTime dt;

		public DateTimeObject(DateTime dt)
		{
			this.dt = dt;
		}

		public DateTime Value
		{
			get { return dt; }
		}
		
		public override string ToString()
		{
			return dt.ToString();
		}
	}
}
