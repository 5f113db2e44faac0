/*
 * Abstract base for font event data, holding the font each event concerns.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal abstract class FontEventArgs : EventArgs
	{
		private shygox font;

		public shygox Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}
	}
}
