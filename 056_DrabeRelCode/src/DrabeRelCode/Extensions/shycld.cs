/*
 * Keeps a lock-guarded map from string keys to shyclg entries, registered through nvuxst with an
 * item or through nvuxsu with an exception. The first registration for a key wins. ruucxb takes
 * events, reads a key, name and detail from the arguments, and picks by sender type which of the
 * entry's three counter dictionaries to update. Events for keys that were never registered are
 * dropped, so registration must come before tracking. smwcnl hands out snapshots of the entries,
 * and nvuxss is a separate helper that returns a Base64 checksum of a string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DrabeRelCode;

namespace DrabeRelCode.Extensions;

internal sealed class shycld : shyclb, shycjg
{
    /// <summary>
    /// Guards the entries map and every counter dictionary inside its entries; each read or write
    /// below takes this lock.
    /// </summary>
    private readonly object syncRoot;

    private readonly Dictionary<string, shyclg> entries;

    public IEnumerable<shyclg> smwcnl
    {
        get
        {
            lock (syncRoot)
            {
                // Copies the values under the lock, so callers can enumerate while other threads
                // register; entries added later do not appear in an earlier snapshot.
                return new ReadOnlyCollection<shyclg>(new List<shyclg>(entries.Values));
            }
        }
    }

    public shycld()
    {
        syncRoot = new object();
        entries = new Dictionary<string, shyclg>();
    }

    public void nvuxst(string key, shycod item)
    {
        // A null item is ignored and creates no entry.
        if (item == null)
        {
            return;
        }
        lock (syncRoot)
        {
            // A repeated key keeps its existing entry, even if that entry holds an error rather
            // than an item.
            if (entries.ContainsKey(key))
            {
                return;
            }
            shyclg value = new shyclg
            {
                xsikwp = item
            };
            entries.Add(key, value);
        }
    }

    public void nvuxsu(string key, Exception error)
    {
        if (error == null)
        {
            return;
        }
        lock (syncRoot)
        {
            // The same map is shared with nvuxst, so a key already registered with an item cannot
            // also record an error.
            if (entries.ContainsKey(key))
            {
                return;
            }
            shyclg value = new shyclg
            {
                xsikwq = error
            };
            entries.Add(key, value);
        }
    }

    public void ruucxb(shycjh sender, params object[] args)
    {
        // Any argument count other than the one dpdmfl returns is ignored silently.
        if (args.Length != shyhmb.dpdmfl(20))
        {
            return;
        }
        string name = (string)args[shyhmb.dpdmfl(3)];
        string detail = (string)args[shyhmb.dpdmfl(2)];
        string key = (string)args[shyhmb.dpdmfl(9)];
        // The first matching sender type decides the dictionary; any other sender is ignored.
        if (sender is shycny)
        {
            TrackFirstKind(key, name, detail);
            return;
        }
        if (sender is shycnx)
        {
            TrackSecondKind(key, name, detail);
            return;
        }
        if (sender is shycls)
        {
            TrackThirdKind(key, name, detail);
        }
    }

    private void TrackFirstKind(string key, string name, string detail)
    {
        lock (syncRoot)
        {
            shyclg entry = FindEntry(key);
            if (entry != null)
            {
                string first = name;
                string second = detail;
                shyclf counterKey = new shyclf(first, second);
                // For example, two events with the same name and detail for one key: the first
                // creates a shycle and calls uetmei, and the second finds it and calls uetmei
                // again. Whether they share a counter depends on how shyclf compares.
                if (entry.xsikws.TryGetValue(counterKey, out var value))
                {
                    value.uetmei();
                    return;
                }
                value = new shycle(counterKey.nljobp, counterKey.nljobq);
                entry.xsikws.Add(counterKey, value);
                value.uetmei();
            }
        }
    }

    private void TrackSecondKind(string key, string name, string detail)
    {
        lock (syncRoot)
        {
            shyclg entry = FindEntry(key);
            if (entry != null)
            {
                string first = name;
                string second = detail;
                shyclf counterKey = new shyclf(first, second);
                if (entry.xsikwr.TryGetValue(counterKey, out var value))
                {
                    value.uetmei();
                    return;
                }
                value = new shycle(counterKey.nljobp, counterKey.nljobq);
                entry.xsikwr.Add(counterKey, value);
                value.uetmei();
            }
        }
    }

    private void TrackThirdKind(string key, string name, string detail)
    {
        lock (syncRoot)
        {
            shyclg entry = FindEntry(key);
            if (entry != null)
            {
                string first = name;
                string second = detail;
                shyclf counterKey = new shyclf(first, second);
                if (entry.xsikwt.TryGetValue(counterKey, out var value))
                {
                    value.uetmei();
                    return;
                }
                value = new shycle(counterKey.nljobp, counterKey.nljobq);
                entry.xsikwt.Add(counterKey, value);
                value.uetmei();
            }
        }
    }

    private shyclg FindEntry(string key)
    {
        // A null key returns null instead of throwing, so tracking with a null key does nothing.
        if (key != null && entries.TryGetValue(key, out var value))
        {
            return value;
        }
        return null;
    }

    public string nvuxss(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            // Null or empty input gives an empty string, not a checksum.
            return string.Empty;
        }
        shycob checksum = new shycob(shyhmb.dpdmfl(3));
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
        // Only the bytes from the dpdmfl offset to the end are fed in.
        checksum.wfapjg(bytes, shyhmb.dpdmfl(3), bytes.Length - shyhmb.dpdmfl(3));
        return Convert.ToBase64String(checksum.wrwtri);
    }
}
