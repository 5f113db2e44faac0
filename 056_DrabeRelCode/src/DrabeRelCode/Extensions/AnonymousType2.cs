/*
 * Holds a fixed pair of values and gives it value semantics. Two instances are equal when both
 * items are equal under their default comparers. The hash is built from both items, so equal pairs
 * hash alike. The constructor stores the items once, and Equals, GetHashCode and ToString only
 * read them.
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
    internal sealed class AnonymousType2<TItem1, TItem2>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem1 item1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem2 item2;

        public TItem1 Item1 => item1;

        public TItem2 Item2 => item2;

        [DebuggerHidden]
        public AnonymousType2(TItem1 first, TItem2 second)
        {
            item1 = first;
            item2 = second;
        }

        [DebuggerHidden]
        public override bool Equals(object value)
        {
            AnonymousType2<TItem1, TItem2> other = value as AnonymousType2<TItem1, TItem2>;
            if ((object)this == other)
            {
                return upnrho.qvqupb(2) != 0;
            }
            // Items are compared in order, and the check stops at the first mismatch.
            // EqualityComparer<T>.Default also handles null items, so two null items count as
            // equal.
            if (other != null && EqualityComparer<TItem1>.Default.Equals(item1, other.item1))
            {
                return EqualityComparer<TItem2>.Default.Equals(item2, other.item2);
            }
            return upnrho.qvqupb(3) != 0;
        }

        [DebuggerHidden]
        public override int GetHashCode()
        {
            // Folds the items left to right. With seed s and multiplier m taken from the
            // upnrho.qvqupb calls, the result is (s*m + hash(item1))*m + hash(item2), so swapping
            // the two items usually changes the hash.
            return (upnrho.qvqupb(3102) * upnrho.qvqupb(3100) + EqualityComparer<TItem1>.Default.GetHashCode(item1)) * upnrho.qvqupb(3100) + EqualityComparer<TItem2>.Default.GetHashCode(item2);
        }

        [DebuggerHidden]
        public override string ToString()
        {
            string format = upnrhr.qvqupl("", 62133);
            object[] array = new object[upnrho.qvqupb(9)];
            object[] array2 = array;
            int num = upnrho.qvqupb(3);
            object obj = item1;
            array2[num] = ((obj != null) ? obj.ToString() : null);
            object[] array3 = array;
            int num2 = upnrho.qvqupb(2);
            object obj2 = item2;
            array3[num2] = ((obj2 != null) ? obj2.ToString() : null);
            return string.Format(null, format, array);
        }
    }
}
