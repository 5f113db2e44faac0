/*
 * Holds a read-only pair of values that compares by value. Two pairs are equal when both elements
 * are equal under the default comparers, and the hash code mixes both elements, so equal pairs
 * hash alike.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace DrabeRelCode.Extensions {
    internal sealed class Pair<TFirst, TSecond> {
        public TFirst First
        {
            get { return first; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TFirst first;

        public TSecond Second
        {
            get { return second; }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TSecond second;
        [DebuggerHidden]
        public Pair(TFirst name, TSecond version)
        {
            first = name;
            second = version;
        }
        [DebuggerHidden]
        public override bool Equals(object value)
        {
            // The as cast gives null for a null argument or another type, so Equals returns false
            // in those cases instead of throwing.
            Pair<TFirst, TSecond> other = value as Pair<TFirst, TSecond>;
            return other != null
                && EqualityComparer<TFirst>.Default.Equals(first, other.first)
                && EqualityComparer<TSecond>.Default.Equals(second, other.second);
        }


        [DebuggerHidden]
        public override int GetHashCode()
        {
            return (kytdkl.bpqynq(3130) * kytdkl.bpqynq(3124) + EqualityComparer<TFirst>.Default.GetHashCode(first)) * kytdkl.bpqynq(3124) + EqualityComparer<TSecond>.Default.GetHashCode(second);
        }
        [DebuggerHidden]
        public override string ToString()
        {
            // A null element is passed as null, which string.Format writes as an empty string, so
            // a pair of two nulls prints as (,).
            return string.Format(null, "({0},{1})",
                new object[] { first != null ? first.ToString() : null, second != null ? second.ToString() : null }
            );
        }
    }
}
