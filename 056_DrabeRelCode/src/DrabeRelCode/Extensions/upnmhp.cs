/*
 * Restricts a target by lists and a flag read from the `upnmeo` service. The key from `woxupu`
 * must appear in `allowedKeys`, `qttxrc` must appear in `allowedCodes`, and an explicit false
 * `allowFlag` rejects when `qttxqy` is set. Each failure returns `xeuwrj`; otherwise the base
 * `vbgysu` decides. A missing context or service throws instead.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnmhp : upnmhj
	{
		private string allowedKeys;
		private string allowedCodes;
		private bool? allowFlag;

		public override string Name
		{
			get
			{
				return upnmti.vjwmtr(upnrhr.qvqupl("놶놯놮뫎궑꼆끗낆뾗", 60863), upnrho.qvqupb(1018));
			}
		}

		public string cesnuf
		{
			get
			{
				upnmhp rule = this;
				rule.uycyaf(new object[]
				{
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("뻙놣놥뫒개깹짖", 62206), upnrho.qvqupb(492))
				});
				return this.allowedKeys;
			}
			set
			{
				this.allowedKeys = value;
			}
		}

		public string cesnug
		{
			get
			{
				upnmhp rule = this;
				rule.uycyaf(new object[]
				{
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("뻙놣놥뫕객깾짐", 62068), upnrho.qvqupb(1019))
				});
				return this.allowedCodes;
			}
			set
			{
				this.allowedCodes = value;
			}
		}

		public bool? cesnuh
		{
			get
			{
				upnmhp rule = this;
				rule.uycyaf(new object[]
				{
					this.Name,
					upnmti.vjwmtr(upnrhr.qvqupl("뻌녉녆맔긐꽨클", 59373), upnrho.qvqupb(1020))
				});
				return this.allowFlag;
			}
			set
			{
				this.allowFlag = value;
			}
		}

		public override upnmhi vbgysu(upnmet context, Type targetType, object instance)
		{
			if (context == null)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("뻙놣놥뫗걖꾉낞녝", 60192), upnrho.qvqupb(1021)));
			}
			upnmeo info = (upnmeo)context.oodgbr(typeof(upnmeo));
			bool flag2 = info == null;
			if (flag2)
			{
				throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("놸놺놺뫋갪낃", 62895), upnrho.qvqupb(1022)));
			}
			string text = this.allowedKeys;
			// A null or empty list turns this check off rather than rejecting everything.
			bool flag4 = !string.IsNullOrEmpty(text);
			if (flag4)
			{
				// The list is split on two separator characters. Each entry is trimmed and
				// compared ignoring case.
				string[] array = text.Split(new char[]
				{
					(char)upnrho.qvqupb(94),
					(char)upnrho.qvqupb(162)
				});
				string key = info.woxupu(context);
				int i = 0;
				while (i < array.Length && !string.Equals(array[i].Trim(), key, StringComparison.OrdinalIgnoreCase))
				{
					i++;
				}
				// The loop ran past the end, so no entry matched.
				if (i == array.Length)
				{
					return upnmhi.xeuwrj;
				}
			}
			string text2 = this.allowedCodes;
			bool flag5 = !string.IsNullOrEmpty(text2);
			if (flag5)
			{
				string[] array = text2.Split(new char[]
				{
					(char)upnrho.qvqupb(94),
					(char)upnrho.qvqupb(162)
				});
				string code = info.qttxrc;
				int j = 0;
				while (j < array.Length && !string.Equals(array[j].Trim(), code, StringComparison.OrdinalIgnoreCase))
				{
					j++;
				}
				if (j == array.Length)
				{
					return upnmhi.xeuwrj;
				}
			}
			// Only an explicit false restricts; null or true skips this check.
			bool flag3 = this.allowFlag != null && !this.allowFlag.Value && info.qttxqy;
			if (flag3)
			{
				return upnmhi.xeuwrj;
			}
			return base.vbgysu(context, targetType, instance);
		}
	}
}
