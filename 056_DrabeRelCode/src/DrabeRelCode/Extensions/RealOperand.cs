/*
 * Holds a settable double as a shygov operand, optionally bound to a shygog owner via the base
 * constructor, and passes itself to a visitor's cowdet.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Globalization;
namespace DrabeRelCode.Extensions
{
	internal sealed class RealOperand : shygov
	{
		private double value;

		public double Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public RealOperand()
		{
		}

		public RealOperand(double value)
		{
			this.value = value;
		}

		public RealOperand(shygog owner, double value)
			: base(owner)
		{
			this.value = value;
		}

		internal override void xmhaml(shygqu visitor)
		{
			visitor.cowdet(this);
		}

		public override string ToString()
		{
			// Default numeric formatting under invariant culture, so 1.5 prints as "1.5" in any
			// locale.
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
