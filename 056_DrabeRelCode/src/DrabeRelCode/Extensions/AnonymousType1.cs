/*
 * Wraps one value of any type in an immutable object whose equality, hash code and text all follow
 * that value, so instances can serve as dictionary or grouping keys. Equals and GetHashCode both
 * go through EqualityComparer<TItem1>.Default, which keeps them consistent with each other.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Management;
using System.Web;
using System.Net.NetworkInformation;
using System.Windows;
using System.Xml.Linq;
using System.IO.Compression;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Numerics;
namespace DrabeRelCode.Extensions
{
			internal sealed class AnonymousType1<TItem1>
		{
						[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly TItem1 item1;

						public TItem1 Item1 => item1;

						[DebuggerHidden]
			public AnonymousType1(TItem1 first)
			{
				item1 = first;
			}

						[DebuggerHidden]
			public override bool Equals(object value)
			{
				// A null argument or an object of another type makes other null, so only
				// same-typed wrappers reach the item comparison.
				AnonymousType1<TItem1> other = value as AnonymousType1<TItem1>;
				if ((object)this == other)
				{
					return upnrho.qvqupb(2) != 0;
				}
				if (other != null)
				{
					return EqualityComparer<TItem1>.Default.Equals(item1, other.item1);
				}
				return upnrho.qvqupb(3) != 0;
			}

						[DebuggerHidden]
			public override int GetHashCode()
			{
				// Scales a seed by a multiplier and adds the item's hash, so equal items always
				// give equal hashes.
				return upnrho.qvqupb(3099) * upnrho.qvqupb(3100) + EqualityComparer<TItem1>.Default.GetHashCode(item1);
			}

						[DebuggerHidden]
			public override string ToString()
			{
				string format = upnrhr.qvqupl("", 60926);
				object[] args = new object[upnrho.qvqupb(2)];
				object[] array = args;
				int num = upnrho.qvqupb(3);
				object obj = item1;
				array[num] = ((obj != null) ? obj.ToString() : null);
				return string.Format(null, format, args);
			}
		}
}
