/*
 * Parses text into a name and value: the text is split at the first separator character, the part
 * before it is trimmed into the name, and the rest goes through upnmkd.dnlvqp. Both setters clear
 * cachedText.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class NamedSetting
	{
		private string name;
		private upnmkd value;
		private string cachedText;
		public string Name
		{
			set
			{
				name = value;
				cachedText = null;
			}
		}
		public upnmkd Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
				cachedText = null;
			}
		}
		public static NamedSetting Parse(string text)
		{
			// The null and empty checks run before IndexOf, so bad input raises an argument
			// exception rather than failing inside the string call.
			int notNull = (text != null) ? upnrho.qvqupb(2) : upnrho.qvqupb(3);
			if (notNull == 0)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 62574), upnrho.qvqupb(1091)));
			}
			int notEmpty = (text.Length != 0) ? upnrho.qvqupb(2) : upnrho.qvqupb(3);
			if (notEmpty == 0)
			{
				throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 59584), upnrho.qvqupb(1092)));
			}
			NamedSetting setting = new NamedSetting();
			int separatorIndex;
			// IndexOf finds only the first separator, so later separators stay in the value text;
			// text without one is rejected.
			if ((separatorIndex = text.IndexOf((char)upnrho.qvqupb(94))) == -1)
			{
				throw new ArgumentException(upnmti.vjwmtr(upnrhr.qvqupl("", 59868), upnrho.qvqupb(1093)));
			}
			setting.Name = text.Substring(upnrho.qvqupb(3), separatorIndex).Trim();
			setting.Value = upnmkd.dnlvqp(text.Substring(separatorIndex + upnrho.qvqupb(2)));
			return setting;
		}
		/// <summary>
		/// Being internal, this constructor leaves Parse as the only way to create instances
		/// outside the assembly.
		/// </summary>
		internal NamedSetting()
		{
		}
	}
}
