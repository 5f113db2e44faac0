using System;
using System.Diagnostics;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Represents an ASN.1 date and time value (or 'DateTime') that owns its data (copies it).
	/// </summary>
	[DebuggerDisplay("({Value})")]
	internal sealed class shygod : shygom
    {
		private System.DateTime rgqjjz;
        public shygod()
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="shygod"/> class.
		/// </summary>
		/// <param name="airx">The date and time string.</param>
		public shygod(string airx)
		{
			rgqjjz = shygqo.pfljhb(airx, DateTime.MinValue);
		}

		/// <summary>
		/// Creates a new instance of the <see cref="shygod"/> class.
		/// </summary>
		/// <param name="airy">The DateTime value</param>
		public shygod(DateTime airy)
		{
			rgqjjz = airy;
		}

		internal override void xmhaml(shygqu azep)
		{
            azep.cowdeu(ToString());
		}

		public override string ToString()
		{
			return String.Format("'{0:yyyy-MM-dd HH:mm:ss}'", rgqjjz, rgqjjz.Kind == DateTimeKind.Utc ? "A" : "L");
		}

        public DateTime ugbupt
		{
			get
			{
				return rgqjjz;
			}
		}
    }
}
