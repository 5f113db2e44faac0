/*
 * Keeps one process-wide cache from string keys to kytdee entries, created lazily behind a
 * double-checked null test. Each lookup method derives a key through a kytdee helper and returns
 * the cached entry on a hit. On a miss it builds and stores a kytdej, all between kytdkh.krjbbl
 * and a kytdkh.krjbbn that runs in finally. mnqofz builds through mnqogb, so one entry can end up
 * stored under two keys.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytddt
    {
        /// <summary>
        /// volatile makes a thread that passes the outer null check read a fully published
        /// instance.
        /// </summary>
        private static volatile kytddt instance;

        private readonly Dictionary<string, kytdee> cache;

        private kytddt()
        {
            this.cache = new Dictionary<string, kytdee>();
        }

        private static kytdej CreateEntry(string key, string name, byte[] data)
        {
            return new kytdej(key, name, data);
        }

        private static kytddt Instance
        {
            get
            {
                // This check skips the krjbbl/krjbbn pair once the instance exists, and the repeat
                // check after krjbbl keeps two callers that both saw null from each creating an
                // instance.
                bool flag = kytddt.instance == null;
                if (flag)
                {
                    try
                    {
                        kytdkh.krjbbl();
                        bool flag2 = kytddt.instance == null;
                        if (flag2)
                        {
                            kytddt.instance = new kytddt();
                        }
                    }
                    finally
                    {
                        kytdkh.krjbbn();
                    }
                }
                return kytddt.instance;
            }
        }

        public static kytdee mnqofz(string name, kytdgb style)
        {
            bool flag = string.IsNullOrEmpty(name);
            if (flag)
            {
                // Empty names are rejected here as well as null ones.
                throw new ArgumentNullException(kytdko.bpqyoa("", 63035));
            }
            string text = kytdee.oirfgp(name, style);
            try
            {
                kytdkh.krjbbl();
                kytdee result;
                bool flag2 = kytddt.Instance.cache.TryGetValue(text, out result);
                if (!flag2)
                {
                    // mnqogb calls krjbbl again while this call's krjbbl is still outstanding, so
                    // that pair must allow nesting, and it caches the entry under its own key.
                    result = kytddt.mnqogb(new kytdhl(name, kytdkl.bpqynt(102), style));
                    // Checked again because mnqogb may already have added an entry under this same
                    // key, and Add would throw on a duplicate.
                    bool flag4 = !kytddt.Instance.cache.ContainsKey(text);
                    if (flag4)
                    {
                        kytddt.Instance.cache.Add(text, result);
                    }
                    else
                    {
                        kytddt.Instance.GetType();
                    }
                }
                return result;
            }
            finally
            {
                kytdkh.krjbbn();
            }
        }

        public static kytdee mnqoga(string name, byte[] data)
        {
            // name goes to oirfgo without the empty check that mnqofz makes.
            string text = kytdee.oirfgo(name);
            try
            {
                kytdkh.krjbbl();
                kytdee result;
                if (!kytddt.Instance.cache.TryGetValue(text, out result))
                {
                    // On a hit, the data passed in is ignored and the entry stored first is
                    // returned.
                    result = kytddt.CreateEntry(text, name, data);
                    kytddt.Instance.cache.Add(text, result);
                }
                return result;
            }
            finally
            {
                kytdkh.krjbbn();
            }
        }

        public static kytdee mnqogb(kytdhl source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(kytdko.bpqyoa("", 58371));
            }
            string text = kytdee.oirfgn(source);
            try
            {
                kytdkh.krjbbl();
                kytdee result;
                if (!kytddt.Instance.cache.TryGetValue(text, out result))
                {
                    // A later hit on this key returns this entry even if a different source
                    // instance is passed.
                    result = new kytdej(text, source);
                    kytddt.Instance.cache.Add(text, result);
                }
                return result;
            }
            finally
            {
                kytdkh.krjbbn();
            }
        }
    }
}
