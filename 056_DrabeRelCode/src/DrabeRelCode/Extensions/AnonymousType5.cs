/*
 * Bundles five values of independent types into one immutable object with value equality. Equals,
 * GetHashCode and ToString each walk the five items in the same order. Equality and hashing both
 * use EqualityComparer<T>.Default for each item, which keeps the rule that equal instances produce
 * equal hash codes.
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
    internal sealed class AnonymousType5<TItem1, TItem2, TItem3, TItem4, TItem5>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem1 item1;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem2 item2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem3 item3;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem4 item4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TItem5 item5;

        public TItem1 Item1 => item1;

        public TItem2 Item2 => item2;

        public TItem3 Item3 => item3;

        public TItem4 Item4 => item4;

        public TItem5 Item5 => item5;

        [DebuggerHidden]
        public AnonymousType5(TItem1 first, TItem2 second, TItem3 third, TItem4 fourth, TItem5 fifth)
        {
            item1 = first;
            item2 = second;
            item3 = third;
            item4 = fourth;
            item5 = fifth;
        }

        [DebuggerHidden]
        public override bool Equals(object value)
        {
            // The as cast yields null for a null argument or for any other type, including this
            // class closed over different type arguments. Those cases fall through to the final
            // return.
            AnonymousType5<TItem1, TItem2, TItem3, TItem4, TItem5> other = value as AnonymousType5<TItem1, TItem2, TItem3, TItem4, TItem5>;
            if ((object)this == other)
            {
                return upnrho.qvqupb(2) != 0;
            }
            // The first four items are compared with short-circuiting &&, and the fifth comparison
            // decides the result only when all four match.
            if (other != null && EqualityComparer<TItem1>.Default.Equals(item1, other.item1) && EqualityComparer<TItem2>.Default.Equals(item2, other.item2) && EqualityComparer<TItem3>.Default.Equals(item3, other.item3) && EqualityComparer<TItem4>.Default.Equals(item4, other.item4))
            {
                return EqualityComparer<TItem5>.Default.Equals(item5, other.item5);
            }
            return upnrho.qvqupb(3) != 0;
        }

        [DebuggerHidden]
        public override int GetHashCode()
        {
            // Starting from a seed, the running total is multiplied by the same factor before each
            // item hash is added. The first item's hash is therefore multiplied four more times
            // than the last one's. In an unchecked context, overflow wraps rather than throwing.
            return ((((upnrho.qvqupb(3101) * upnrho.qvqupb(3100) + EqualityComparer<TItem1>.Default.GetHashCode(item1)) * upnrho.qvqupb(3100) + EqualityComparer<TItem2>.Default.GetHashCode(item2)) * upnrho.qvqupb(3100) + EqualityComparer<TItem3>.Default.GetHashCode(item3)) * upnrho.qvqupb(3100) + EqualityComparer<TItem4>.Default.GetHashCode(item4)) * upnrho.qvqupb(3100) + EqualityComparer<TItem5>.Default.GetHashCode(item5);
        }

        [DebuggerHidden]
        public override string ToString()
        {
            string format = upnrhr.qvqupl("", 60354);
            // The array length and the slot for each item come from upnrho.qvqupb calls. Each item
            // is converted with its own ToString, or left null when the item is null. With a null
            // provider, string.Format then fills the format text using the current culture.
            object[] array = new object[upnrho.qvqupb(29)];
            object[] array2 = array;
            int num = upnrho.qvqupb(3);
            object obj = item1;
            array2[num] = ((obj != null) ? obj.ToString() : null);
            object[] array3 = array;
            int num2 = upnrho.qvqupb(2);
            object obj2 = item2;
            array3[num2] = ((obj2 != null) ? obj2.ToString() : null);
            object[] array4 = array;
            int num3 = upnrho.qvqupb(9);
            object obj3 = item3;
            array4[num3] = ((obj3 != null) ? obj3.ToString() : null);
            object[] array5 = array;
            int num4 = upnrho.qvqupb(20);
            object obj4 = item4;
            array5[num4] = ((obj4 != null) ? obj4.ToString() : null);
            object[] array6 = array;
            int num5 = upnrho.qvqupb(10);
            object obj5 = item5;
            array6[num5] = ((obj5 != null) ? obj5.ToString() : null);
            return string.Format(null, format, array);
        }
    }
}
