/*
 * Holds a short array sized by upnrho.qvqupb(50), plus an Enabled flag readable and writable
 * through a property.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class ShortTable
	{
		private bool enabled;

		internal readonly short[] table = new short[upnrho.qvqupb(50)];

		internal ShortTable()
		{
		}

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				this.enabled = value;
			}
		}
	}
}
