/*
 * Holds an optional expected upnmzi and two optional upnnac conditions, and omvtmo tests an object
 * against each one that is set. Conditions are cloned on every get and set, so no caller shares a
 * condition object with this instance.
 */
using System;
namespace DrabeRelCode.Extensions
{
	internal sealed class upnnab : upnmzx, System.ICloneable
	{
		private upnmzi expected;
		private upnnac firstCondition;
		private upnnac secondCondition;
		private static upnnac CloneOrNull(upnnac source)
		{
			if (source != null)
			{
				return (upnnac)source.Clone();
			}
			return null;
		}
		public upnnab()
		{
		}
		/// <summary>
		/// Reads through the properties, so both conditions arrive as fresh clones while expected
		/// is assigned as is.
		/// </summary>
		private upnnab(upnnab other)
		{
			expected = other.mhpkng;
			firstCondition = other.mhpknh;
			secondCondition = other.mhpkni;
		}
		public upnmzi mhpkng
		{
			get
			{
				return expected;
			}
			set
			{
				expected = value;
			}
		}
		public upnnac mhpknh
		{
			get
			{
				return CloneOrNull(firstCondition);
			}
			set
			{
				firstCondition = CloneOrNull(value);
			}
		}
		public upnnac mhpkni
		{
			get
			{
				return CloneOrNull(secondCondition);
			}
			set
			{
				secondCondition = CloneOrNull(value);
			}
		}
		public bool omvtmo(object obj)
		{
			if (obj == null)
			{
				throw new System.ArgumentNullException(upnrhr.qvqupl("\uE29E\uE293\uE29B", 57921));
			}
			// An object that is not an upnmzi ends the test with the qvqupb(3)-based result.
			upnmzi candidate = obj as upnmzi;
			if (candidate == null)
			{
				return upnrho.qvqupb(3) != 0;
			}
			// A null field skips its check, so a default instance accepts any upnmzi.
			if (expected != null && !expected.Equals((object)candidate))
			{
				return upnrho.qvqupb(3) != 0;
			}
			if (firstCondition != null && !firstCondition.omvtmo(candidate.jkpyxe))
			{
				return upnrho.qvqupb(3) != 0;
			}
			if (secondCondition != null && !secondCondition.omvtmo(candidate.jkpyxf))
			{
				return upnrho.qvqupb(3) != 0;
			}
			// Reached only when every set check has passed.
			return upnrho.qvqupb(2) != 0;
		}
		public object Clone()
		{
			return new upnnab(this);
		}
	}
}
