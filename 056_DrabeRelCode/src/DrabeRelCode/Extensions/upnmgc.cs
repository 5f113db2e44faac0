/*
 * Base for collectors that fill one target report. A subclass implements uosohq, and the helpers
 * here record exceptions in a shared error list, copy that list into a report, and turn a query
 * over named properties into a list of items.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal abstract class upnmgc : upnmgg
    {
        upnmij report;
        /// <summary>
        /// Created empty in the constructor, so it is never null; ogpxyp appends to it.
        /// </summary>
        readonly System.Collections.Generic.List<upnmij> errors;
        public abstract void uosohq();
        public System.Collections.Generic.List<upnmij> dkedys => errors;
        public upnmij dkedyt => report;
        public upnmgc(upnmij target)
        {
            report = target;
            errors = new System.Collections.Generic.List<upnmij>();
        }
        protected void ogpxyo(upnmij target)
        {
            // An empty error list is skipped, so the report gains this key only after at least one
            // exception has been recorded.
            if (dkedys.Count != 0)
            {
                target.mlavxv(upnmti.vjwmtr(upnrhr.qvqupl("", 58972), upnrho.qvqupb(764)), dkedys);
            }
        }
        protected void ogpxyp(System.Exception exception)
        {
            // Any failure while converting the exception is swallowed, so recording an error never
            // throws out of a collector.
            try
            {
                dkedys.Add(upnmio.cjyfto(exception, upnrho.qvqupb(3) != 0, upnrho.qvqupb(2) != 0));
            }
            catch (System.Exception)
            {
            }
        }
        protected virtual System.Collections.Generic.List<upnmij> ogpxyr(string[] properties, string source)
        {
            System.Collections.Generic.List<upnmij> results = new System.Collections.Generic.List<upnmij>();
            // The query is built from a prefix, the property names joined by a separator, a middle
            // part, and then source; with properties A and B it reads prefix, A, separator, B,
            // middle, source.
            string query = upnmti.vjwmtr(upnrhr.qvqupl("", 61424), upnrho.qvqupb(765))
                + string.Join(upnmti.vjwmtr(upnrhr.qvqupl("", 57850), upnrho.qvqupb(766)), properties)
                + upnmti.vjwmtr(upnrhr.qvqupl("", 57692), upnrho.qvqupb(767))
                + source;
            System.Collections.Generic.IEnumerator<System.Collections.Generic.Dictionary<string, object>> rows = upnmki.nwcvdc(query).GetEnumerator();
            try
            {
                while (rows.MoveNext())
                {
                    System.Collections.Generic.IDictionary<string, object> values = rows.Current;
                    // Null rows and empty rows produce no item, so the result can hold fewer items
                    // than there are rows.
                    if (values == null)
                    {
                        continue;
                    }

                    if (values.Count == 0)
                    {
                        continue;
                    }

                    upnmij item = new upnmij();
                    for (int index = 0; index < properties.Length; index++)
                    {
                        string property = properties[index];
                        object value;
                        // Properties missing from a row are left out of its item rather than
                        // stored as null; of properties A and B, a row holding only A gives an
                        // item with one entry.
                        if (values.TryGetValue(property, out value))
                        {
                            item.mlavxu(upnmio.cjyftb(property), value);
                        }
                    }

                    results.Add(item);
                }
            }
            finally
            {
                // Disposing in finally releases the enumerator even when reading a row or building
                // an item throws.
                if (rows != null)
                {
                    rows.Dispose();
                }
            }
            return results;
        }
    }
}
