/*
 * Abstract base for lists of values: subclasses supply Add, and Parse turns text into a list by
 * handing it to an upnmil parser. The read-only, fixed-size and synchronized flags are virtual,
 * and a lock flag is kept per instance.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal abstract class ValueList
	{
		private bool isLocked;
		public abstract void Add(object value);
		public static ValueList Parse(string text)
		{
			int num;
			if (text != null)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			// Null text picks upnrho.qvqupb(3) and other text picks upnrho.qvqupb(2); a zero
			// result throws.
			bool flag = ((num != 0) ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0;
			if (flag)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("ਵਬਰ\u0A31", 58641), upnrho.qvqupb(1126)));
			}
			upnmil parser = new upnmil();
			return parser.fjfhvg(text);
		}
		/// <summary>
		/// Subclasses may override; the base answer comes from upnrho.qvqupb(3).
		/// </summary>
		public virtual bool IsReadOnly
		{
			get
			{
				return upnrho.qvqupb(3) != 0;
			}
		}
		public virtual bool IsFixedSize
		{
			get
			{
				return upnrho.qvqupb(3) != 0;
			}
		}
		public virtual bool IsSynchronized
		{
			get
			{
				return upnrho.qvqupb(3) != 0;
			}
		}
		public bool IsLocked
		{
			get
			{
				// Stored only; nothing shown here checks it.
				return this.isLocked;
			}
			set
			{
				this.isLocked = value;
			}
		}
		protected ValueList()
		{
		}
	}
}
