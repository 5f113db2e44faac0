/*
 * Keeps a locked map from string keys to upnmgx entries, each created once from either an upnmju
 * handler or an Exception. guafbg takes an argument array and pulls three strings from it. It then
 * picks one of three dictionaries in the key's entry by the source's runtime type, makes a counter
 * for the other two strings on first sight, and calls husbdd on it. spmbvk is separate: it runs
 * UTF-8 text through upnmjs and returns Base64.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnmgu : upnmgs, upnmex
    {
        private object syncRoot;
        private Dictionary<string, upnmgx> entries;

        public IEnumerable<upnmgx> wgiyyy
        {
            get
            {
                lock (syncRoot)
                {
                    // Copies the values into a new list while locked, so callers get a snapshot of
                    // the entry set that later registrations do not change and that callers cannot
                    // modify.
                    return new ReadOnlyCollection<upnmgx>(new List<upnmgx>(entries.Values));
                }
            }
        }

        public upnmgu()
        {
            syncRoot = new object();
            entries = new Dictionary<string, upnmgx>();
        }

        public void spmbvl(string key, upnmju handler)
        {
            if (handler == null)
            {
                return;
            }
            lock (syncRoot)
            {
                // The first registration for a key wins, and a repeated key is ignored rather than
                // replaced. A null key makes the Dictionary call throw ArgumentNullException.
                if (entries.ContainsKey(key))
                {
                    return;
                }
                upnmgx entry = new upnmgx();
                entry.ckjoap = handler;
                entries.Add(key, entry);
            }
        }

        public void spmbvm(string key, Exception exception)
        {
            if (exception == null)
            {
                return;
            }
            lock (syncRoot)
            {
                if (entries.ContainsKey(key))
                {
                    return;
                }
                upnmgx entry = new upnmgx();
                entry.ckjoaq = exception;
                entries.Add(key, entry);
            }
        }

        public void guafbg(upnmey source, params object[] args)
        {
            // An array whose length differs from the value upnrho.qvqupb returns is dropped
            // silently. The casts below throw InvalidCastException if those slots hold non-string
            // objects.
            if (args.Length != upnrho.qvqupb(20))
            {
                return;
            }
            string first = (string)args[upnrho.qvqupb(3)];
            string second = (string)args[upnrho.qvqupb(2)];
            string key = (string)args[upnrho.qvqupb(9)];
            // Only the first matching type check runs, so a source matching several of these types
            // is tracked in one kind only. A null source matches none and is ignored.
            if (source is upnmjp)
            {
                TrackFirstKind(key, first, second);
                return;
            }
            if (source is upnmjo)
            {
                TrackSecondKind(key, first, second);
                return;
            }
            if (source is upnmhj)
            {
                TrackThirdKind(key, first, second);
            }
        }

        private void TrackFirstKind(string key, string first, string second)
        {
            lock (syncRoot)
            {
                // Events for keys never registered through spmbvl or spmbvm, or with a null key,
                // are dropped rather than creating an entry.
                upnmgx entry = FindEntry(key);
                if (entry == null)
                {
                    return;
                }
                upnmgw id = new upnmgw(first, second);
                upnmgv counter;
                // On the first event for a pair, the counter is built from the id's ljvwpy and
                // ljvwpz. husbdd then runs on it for this event and each later one.
                if (!entry.ckjoas.TryGetValue(id, out counter))
                {
                    counter = new upnmgv(id.ljvwpy, id.ljvwpz);
                    entry.ckjoas.Add(id, counter);
                }
                counter.husbdd();
            }
        }

        private void TrackSecondKind(string key, string first, string second)
        {
            lock (syncRoot)
            {
                upnmgx entry = FindEntry(key);
                if (entry == null)
                {
                    return;
                }
                upnmgw id = new upnmgw(first, second);
                upnmgv counter;
                if (!entry.ckjoar.TryGetValue(id, out counter))
                {
                    counter = new upnmgv(id.ljvwpy, id.ljvwpz);
                    entry.ckjoar.Add(id, counter);
                }
                counter.husbdd();
            }
        }

        private void TrackThirdKind(string key, string first, string second)
        {
            lock (syncRoot)
            {
                upnmgx entry = FindEntry(key);
                if (entry == null)
                {
                    return;
                }
                upnmgw id = new upnmgw(first, second);
                upnmgv counter;
                if (!entry.ckjoat.TryGetValue(id, out counter))
                {
                    counter = new upnmgv(id.ljvwpy, id.ljvwpz);
                    entry.ckjoat.Add(id, counter);
                }
                counter.husbdd();
            }
        }

        /// <summary>
        /// Returns null for a null key because Dictionary.TryGetValue would throw on it. It takes
        /// no lock itself and relies on callers holding syncRoot.
        /// </summary>
        private upnmgx FindEntry(string key)
        {
            if (key == null)
            {
                return null;
            }
            upnmgx entry;
            if (entries.TryGetValue(key, out entry))
            {
                return entry;
            }
            return null;
        }

        public string spmbvk(string text)
        {
            // Null and empty input both yield an empty string without creating an upnmjs.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            upnmjs d = new upnmjs(upnrho.qvqupb(3));
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            d.mkcyiq(bytes, upnrho.qvqupb(3), bytes.Length);
            // After mkcyiq, the output is read from lkpldz and encoded as Base64 text.
            return System.Convert.ToBase64String(d.lkpldz);
        }
    }
}
