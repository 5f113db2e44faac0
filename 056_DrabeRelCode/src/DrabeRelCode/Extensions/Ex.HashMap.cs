/*
 * Holds a key, value and hash that are fixed at construction, and can copy itself or render itself
 * as text.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal class HashMap
    {
        public HashMap(HashMapKey key, HashMapValue value, HashMapHash hash)
        {
            // Hash is checked before key, and a null value is accepted.
            if (hash == null)
                throw new NullReferenceException("hashCode may not be null");

            if (key == null)
                throw new NullReferenceException("key may not be null");

            this.Key = key;
            this.Value = value;
            this.HashValue = hash;
        }

        public HashMapKey Key { get; }
        public HashMapValue Value { get; }
        public HashMapHash HashValue { get;  }

        public object Clone()
        {
            // The copy holds the same key, value and hash objects.
            return new HashMap(this.Key, this.Value, hash: this.HashValue);
        }
        
        public override string ToString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            result.Append("$HashMap");
            // Casting to object uses Append(object), which appends each member's ToString text, or
            // nothing for null.
            result.Append("key=").Append((object)this.Key).Append(';');
            result.Append("value=").Append((object)this.Value).Append(';');
            result.Append("hash=").Append((object)this.HashValue).Append("}");
            return result.ToString();
        }
    }
}
