/*
 * Event data that adds a data object, a result and a context to the base font; code outside this
 * assembly can read these but not set them.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class FontDataEventArgs : FontEventArgs
	{
		private shygwv data;

		private shygzc result;

		private shygpb context;

		public shygwv Data
		{
			get
			{
				return data;
			}
			internal set
			{
				data = value;
			}
		}

		public shygzc Result
		{
			get
			{
				return result;
			}
			internal set
			{
				result = value;
			}
		}

		public shygpb Context
		{
			get
			{
				return context;
			}
			internal set
			{
				context = value;
			}
		}
	}
}
