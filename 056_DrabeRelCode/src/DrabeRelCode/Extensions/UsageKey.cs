/*
 * Value key that identifies a counter by name and category and is used as the dictionary key in
 * UsageState. Both parts are required and are compared with ordinal string equality.
 */
using System;

namespace DrabeRelCode.Extensions
{
  internal struct UsageKey
    : IEquatable<UsageKey>
    {
        public readonly string Name;

        public readonly string Category;

        public UsageKey(string name, string category)
        {
            if (null == name)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58580), upnrho.qvqupb(959)));

            if (null == category)
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 60410), upnrho.qvqupb(960)));

            Name = name;
            Category = category;
        }

        public bool Equals(UsageKey other)
        {
            if (!string.Equals(Name, other.Name))
                return false;

            return string.Equals(Category, other.Category);
        }

        public override int GetHashCode()
        {
            // If upnmio.cjyfsx gives the same value for the same string, XOR makes swapped keys
            // share a hash while staying unequal, as with name a and category b against name b and
            // category a.
            return upnmio.cjyfsx(Name) ^ upnmio.cjyfsx(Category);
        }
    }
}
