/*
 * Decides whether a licensed target may run by checking, in order, the expiry date `xdxcwm`, a
 * per-key usage record (`upnmko`) against the trial-day and use limits, the `qttxrb` count, and
 * the time elapsed since `upnmkc.wcdnei`. Any failed check returns early. Otherwise evaluation
 * passes to the base `vbgysu`. While checking, `vbgysu` fills `remainingTime` and `remainingUses`,
 * which the get-only properties `vqhdiv` and `vqhdis` expose. Each property getter first passes
 * `Name` and a label to `uycyaf`; setters do not.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnmho : upnmhj
	{
		private string note;
		private int? trialDays;
		private int? maxCount;
		private int? maxUses;
		private int? remainingUses;
		private TimeSpan? maxRunTime;
		private TimeSpan? remainingTime;

		public override string Name
		{
            get
            {
				return upnmti.vjwmtr(upnrhr.qvqupl("뭶굌", 60171), upnrho.qvqupb(1009));
			}
		}

		public int? vqhdip
		{
            get
            {
                upnmho rule = this;
                rule.uycyaf(new object[]
                {
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("둚둢둞뛨멐돲", 62986), upnrho.qvqupb(1010))
                });
                return this.trialDays;
            }
            set
            {
                this.trialDays = value;
            }
        }

		public int? vqhdiq
		{
            get
            {
                upnmho rule = this;
                rule.uycyaf(new object[]
                {
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("덦돢듖멤덚", 58565), upnrho.qvqupb(1011))
                });
                return this.maxCount;
            }
            set
            {
                this.maxCount = value;
            }
        }

		public int? vqhdir
		{
            get
            {
                upnmho rule = this;
                rule.uycyaf(new object[]
                {
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("듼둘듯멖듾뙐돏", 61957), upnrho.qvqupb(1012))
                });
                return this.maxUses;
            }
            set
            {
                this.maxUses = value;
            }
        }

		/// <summary>
		/// Has no setter; `vbgysu` assigns it, and only when `maxUses` is set and not exceeded.
		/// </summary>
		public int? vqhdis
		{
            get
            {
                upnmho rule = this;
                rule.uycyaf(new object[]
                {
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("듷둟둈멬딮돲", 61799), upnrho.qvqupb(1013))
                });
                return this.remainingUses;
            }
        }

		public TimeSpan? vqhdit
		{
            get
            {
                upnmho rule = this;
                rule.uycyaf(new object[]
                {
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("딙딛돚멼닪돲", 57774), upnrho.qvqupb(1014))
                });
                return this.maxRunTime;
            }
            set
            {
                this.maxRunTime = value;
            }
        }

		public string vqhdiu
		{
            get
            {
                upnmho rule = this;
                rule.uycyaf(new object[]
                {
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("땆땎닩멘덎돲", 62465), upnrho.qvqupb(1015))
                });
                return this.note;
            }
            set
            {
                this.note = value;
            }
        }

		/// <summary>
		/// Has no setter; `vbgysu` keeps in it the smallest remaining span found among the expiry,
		/// trial and run-time checks.
		/// </summary>
		public TimeSpan? vqhdiv
		{
            get
            {
                upnmho rule = this;
                rule.uycyaf(new object[]
                {
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("덝덯둵멚뢄돲", 60725), upnrho.qvqupb(1016))
                });
                return this.remainingTime;
            }
        }

		public override upnmhi vbgysu(upnmet context, Type targetType, object instance)
		{
			if (context == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("둹뛙궟쇈뗔멽", 63200), upnrho.qvqupb(1017)));
			}
			// Read once so that every comparison below uses the same instant.
			DateTime utcNow = DateTime.UtcNow;
			DateTime? dateTime = this.xdxcwm;
			bool flag = dateTime == null;
			if (!flag)
			{
				// Being exactly at `xdxcwm` still passes. The remaining time is seeded from this
				// gap, e.g. two hours before expiry gives two hours.
				bool flag2 = utcNow <= this.xdxcwm.Value;
				if (!flag2)
				{
					return upnmhi.xeuwre;
				}
				this.remainingTime = new TimeSpan?(this.xdxcwm.Value - utcNow);
			}
			upnmeo info = (upnmeo)context.oodgbr(typeof(upnmeo));
			// The usage record is opened only when a trial or use limit needs it.
			bool flag3 = this.maxUses != null || this.trialDays != null;
			if (flag3)
			{
				bool flag4 = info != null;
				// Joins `qttxrc` (empty when no `upnmeo` service is found), `Name` and `xdxcwl`,
				// so each code and rule pair reads its own usage record.
				string text = (flag4 ? info.qttxrc : string.Empty) + this.Name + this.xdxcwl;
				// An `IOException` from the usage record is caught and ignored, so the trial and
				// use checks are skipped and the later checks still run.
				try
				{
					upnmko usage = new upnmko(text);
					bool flag5 = context.vefhnk != null && context.vefhnk.ytmgbz && info != null && info.qttxra;
					if (flag5)
					{
						return upnmhi.xeuwre;
					}
					DateTime uxxujo = usage.uxxujo;
					bool flag6 = this.trialDays != null;
					if (flag6)
					{
						// The trial ends `trialDays` days after `uxxujo`. For example, 30 days
						// added to that date; if now is later, `xeuwre` is returned. Otherwise the
						// time left replaces `remainingTime` only when it is smaller.
						DateTime dateTime2 = uxxujo.AddDays((double)this.trialDays.Value);
						bool flag7 = utcNow > dateTime2;
						if (flag7)
						{
							return upnmhi.xeuwre;
						}
						TimeSpan timeSpan = dateTime2 - utcNow;
						bool flag8 = this.remainingTime == null || timeSpan < this.remainingTime.Value;
						if (flag8)
						{
							this.remainingTime = new TimeSpan?(timeSpan);
						}
					}
					bool flag9 = this.maxUses != null;
					if (flag9)
					{
						// Reaching the limit exactly still passes. With `maxUses` 10 and 7
						// recorded, `remainingUses` becomes 3; at 10 recorded it becomes 0.
						bool exceeded = usage.uxxujq > this.maxUses.Value;
						if (exceeded)
						{
							return upnmhi.xeuwre;
						}
						this.remainingUses = new int?(this.maxUses.Value - usage.uxxujq);
					}
				}
				catch (IOException)
				{
				}
			}
			// Exceeding the count limit gives `xeuwrj`, unlike the date and use checks above,
			// which give `xeuwre`.
			bool flag10 = this.maxCount != null && info != null && info.qttxrb > this.maxCount.Value;
			upnmhi result;
			if (flag10)
			{
				result = upnmhi.xeuwrj;
			}
			else
			{
				bool flag11 = this.maxRunTime == null;
				if (!flag11)
				{
					// For example, with `maxRunTime` at 60 minutes and 45 minutes elapsed since
					// `wcdnei`, 15 minutes remain. That value replaces `remainingTime` only if it
					// is smaller.
					TimeSpan timeSpan2 = utcNow - upnmkc.wcdnei;
					bool flag12 = timeSpan2 <= this.maxRunTime.Value;
					if (!flag12)
					{
						return upnmhi.xeuwrj;
					}
					TimeSpan timeSpan3 = this.maxRunTime.Value - timeSpan2;
					bool flag13 = this.remainingTime == null || this.remainingTime.Value > timeSpan3;
					if (flag13)
					{
						this.remainingTime = new TimeSpan?(timeSpan3);
					}
				}
				// Reached only when every configured limit passes.
				result = base.vbgysu(context, targetType, instance);
			}
			return result;
		}
	}
}
