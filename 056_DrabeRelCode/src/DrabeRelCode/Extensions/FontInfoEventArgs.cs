/*
 * Event data carrying an info object, a context and an integer index beside the base font; context
 * and index have public setters, info an internal one.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class FontInfoEventArgs : FontEventArgs
	{
		private shygwt info;

		private shygpb context;

		private int index;

		public shygwt Info
		{
			get
			{
				return info;
			}
			internal set
			{
				info = value;
			}
		}

		public shygpb Context
		{
			get
			{
				return context;
			}
			set
			{
				context = value;
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}
	}
}
