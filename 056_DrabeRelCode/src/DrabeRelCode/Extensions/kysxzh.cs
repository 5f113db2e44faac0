/*
 * Counts the uses of one name/value pair and keeps the UTC times of its first and latest use.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class kysxzh
	{
		private DateTime firstUse;

		private DateTime? lastUse;

		private string name;

		private string value;

		private int useCount;

		public string qoajii
		{
			set
			{
				name = value;
			}
		}

		public string qoajij
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		public int qoajik
		{
			get
			{
				return useCount;
			}
			set
			{
				useCount = value;
			}
		}

		public DateTime qoajil
		{
			get
			{
				return firstUse;
			}
		}

		public DateTime? qoajim
		{
			get
			{
				return lastUse;
			}
		}

		/// <summary>
		/// Stays null until a second use sets the last-use time; for example, uses at 10:00 and
		/// 10:05 give five minutes.
		/// </summary>
		public TimeSpan? qoajin
		{
			get
			{
				if (lastUse.HasValue)
				{
					return lastUse.Value - firstUse;
				}
				return default(TimeSpan?);
			}
		}

		public kysxzh(string usageName, string usageValue)
		{
			if (usageName == null)
			{
				throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("\u0CBAವಹಱ", 59942), kytdkl.bpqynq(964)));
			}
			if (usageValue == null)
			{
				throw new ArgumentNullException(kysykl.gknwmm(kytdko.bpqyoa("W_WX_H", 58694), kytdkl.bpqynq(965)));
			}
			qoajii = usageName;
			qoajij = usageValue;
		}

		public void icbvxp()
		{
			// The first call stamps the first-use time, and later calls only move the last-use
			// time, so after one call there is a start but no end.
			if (qoajik == 0)
			{
				firstUse = DateTime.UtcNow;
			}
			else
			{
				lastUse = DateTime.UtcNow;
			}
			qoajik = qoajik + 1;
		}
	}
}
