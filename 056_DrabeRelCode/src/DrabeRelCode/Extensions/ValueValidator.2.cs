/*
 * Keeps a context object and checks strings with upnmjr.yxkqwq, returning a fallback result if
 * that call throws.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class ValueValidator
	{
		private upnmfg owner;

		public ValueValidator(upnmfg context)
		{
			// The value picked here depends on whether context is null, and a zero value makes the
			// constructor throw ArgumentNullException.
			int check = context != null ? upnrho.qvqupb(2) : upnrho.qvqupb(3);
			if (check == 0)
			{
				throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("፳፹፳፴፥፭", 58069), upnrho.qvqupb(1109)));
			}
			this.owner = context;
		}

		public bool IsValid(string value)
		{
			try
			{
				return upnmjr.yxkqwq(value);
			}
			catch (Exception)
			{
			}
			// Reached only when upnmjr.yxkqwq throws, since its exception is swallowed.
			return upnrho.qvqupb(3) != 0;
		}
	}
}
