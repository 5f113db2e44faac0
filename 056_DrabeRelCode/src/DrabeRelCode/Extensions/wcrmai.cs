/*
 * Exposes a keyed collection whose indexer returns wcrmah entries. The getter wraps any stored
 * item of another type, and the setter removes the key when given null. Static helpers fetch or
 * create the instance stored under the key named by context.wfomol.bdgcjd.yrrkbc.qqiwre, remove
 * that key, or clear links on a source.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmai : wcrmal
    {
        internal wcrmai() : base()
        {
        }

        internal wcrmai(wcrmam source) : base(source)
        {
        }

        internal wcrmai(wcrmal item) : base(item)
        {
        }

        public wcrmah this[string key]
        {
            get
            {
                wcrmal item = jnhlpr.yjlsls(key);
                if (item == null) return null;

                // Items that are already wcrmah come back as is. Other items get a new wrapper on
                // each read, so two reads can return different objects.
                wcrmah entry = (object)item as wcrmah;
                if (entry == null)
                {
                    entry = new wcrmah(item);
                }

                return entry;
            }

            set
            {
                if (value == null)
                {
                    jnhlpr.Remove(key);
                    return;
                }

                // A non-null value goes through dntuie before it is stored under the key.
                bdgcjd.yrrkbc.dntuie(value);
                jnhlpr.yjlsmq(key, value);
            }
        }

        internal static wcrmai bqmemp(wcrmal.dnwvcc context)
        {
            string key = context.wfomol.bdgcjd.yrrkbc.qqiwre;
            wcrmal existing = context.yjlsls(key);
            // When the key is missing, a new empty instance goes through dntuie and is added to
            // the context, so later calls find it.
            if (existing == null)
            {
                wcrmai created = new wcrmai();
                context.wfomol.bdgcjd.yrrkbc.dntuie(created);
                context.Add(key, (wcrmas)created);
                return created;
            }

            // An existing item of another type is wrapped but not stored back into the context.
            wcrmai table = (object)existing as wcrmai;
            if (table == null)
            {
                table = new wcrmai(existing);
            }

            return table;
        }

        internal static void bqmemq(wcrmal.dnwvcc context)
        {
            context.Remove(context.wfomol.bdgcjd.yrrkbc.qqiwre);
        }

        public static void bqmemr(wcrmam source)
        {
            // Clears yrrkaw on the source and lwnyxg on every element of yrrkbl. The finally block
            // disposes the enumerator even if the loop throws.
            source.yrrkaw = null;
            System.Collections.Generic.IEnumerator<wcrmbh> enumerator = source.yrrkbl.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.lwnyxg = null;
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }

        public bool bqmems(string key)
        {
            return jnhlpr.ContainsKey(key);
        }
    }
}
