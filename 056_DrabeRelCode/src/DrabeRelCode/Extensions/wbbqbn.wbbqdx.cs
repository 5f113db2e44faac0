/*
 * Provides six fixed instances, each wrapping a Guid built from a string that wbbqea.ivdtrb
 * returns, and exposes each one through its own static property. Because the constructor is
 * private, callers can only use these six instances. Equality and hashing look only at the wrapped
 * Guid, so two instances count as equal exactly when their Guids match.
 */
using System;
using System.Xml.Linq;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
	internal sealed class wbbqbn
	{
		/// <summary>
		/// Static fields are built once, when the type is first initialized; if the returned text
		/// is not a valid Guid format, the Guid constructor throws and the class cannot be used.
		/// </summary>
		private static readonly wbbqbn entry0 = new wbbqbn(new Guid(wbbqea.ivdtrb("", 61319)));

		private static readonly wbbqbn entry1 = new wbbqbn(new Guid(wbbqea.ivdtrb("", 57490)));

		private static readonly wbbqbn entry2 = new wbbqbn(new Guid(wbbqea.ivdtrb("", 59713)));

		private static readonly wbbqbn entry3 = new wbbqbn(new Guid(wbbqea.ivdtrb("", 59587)));

		private static readonly wbbqbn entry4 = new wbbqbn(new Guid(wbbqea.ivdtrb("", 60144)));

		private static readonly wbbqbn entry5 = new wbbqbn(new Guid(wbbqea.ivdtrb("", 58450)));

		private readonly Guid id;

		// The constructor is private so no instances can be created outside the class.
		private wbbqbn(Guid value)
		{
			{
				id = value;
			}
		}

		internal Guid wqlmhd
		{
			get
			{
				{
					return id;
				}
			}
		}

		public override bool Equals(object obj)
		{
			// The 'as' cast yields null both for a null argument and for any other type, so either
			// case returns false.
			wbbqbn other = (obj as wbbqbn);
			bool isSameType = other != null;
			if (!isSameType)
				return false;
			bool result = id.Equals(other.id);
			return result;

		}

		public override int GetHashCode()
		{
			// Hashing the same Guid that Equals compares keeps equal instances in the same hash
			// bucket.
			int result = id.GetHashCode();
			return result;

		}

		public static wbbqbn wqlmhe
		{
			get
			{
				{
					return entry0;
				}
			}
		}

		public static wbbqbn wqlmhf
		{
			get
			{
				{
					return entry1;
				}
			}
		}

		public static wbbqbn wqlmhg
		{
			get
			{
				{
					return entry2;
				}
			}
		}

		public static wbbqbn wqlmhh
		{
			get
			{
				{
					return entry3;
				}
			}
		}

		public static wbbqbn wqlmhi
		{
			get
			{
				{
					return entry4;
				}
			}
		}

		public static wbbqbn wqlmhj
		{
			get
			{
				{
					return entry5;
				}
			}
		}
	}
}
