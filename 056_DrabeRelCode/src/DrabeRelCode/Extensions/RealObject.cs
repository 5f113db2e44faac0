/*
 * Wraps a read-only double in a shygou node that passes itself to a shygqu visitor's cowdem and
 * prints through a format string from shyhme.dpdmfv.
 */
using DrabeRelCode;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Globalization;
using System;
using System.Diagnostics;
namespace DrabeRelCode.Extensions
{
	[DebuggerDisplay("({Value})")]
	internal sealed class RealObject : shygou
	{
		private readonly double value;

		public RealObject()
		{
		}

		public RealObject(double value)
		{
			this.value = value;
		}

		internal override void xmhaml(shygqu visitor)
		{
			visitor.cowdem(this);
		}

		public override string ToString()
		{
			// Invariant culture keeps the decimal separator a period, whatever the current
			// thread's locale.
			return value.ToString(shyhme.dpdmfv("\uF145\uF15B\uF156\uF156\uF156", 61797), (IFormatProvider)CultureInfo.InvariantCulture);
		}

		public double Value => value;
	}
}
