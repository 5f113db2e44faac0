/*
 * Finds a wcrmdn converter by name and applies it, keeping one lazily created instance per
 * converter type. The name lookup and the four properties share those instances. nbbmoy strips an
 * optional prefix and matches the name against pairs of aliases. It returns null for a set of
 * names that have no converter and throws for any other unknown name. The wrappers forward to
 * kwvmqg, ecokgo or kwvmqh, returning null when no converter is found. For a composite wcrmae,
 * nbbmos applies the members in order and nbbmox in reverse order.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class wcrmdo
    {
        /// <summary>
        /// These caches are shared by nbbmoy and the properties, so once an instance exists, either
        /// path returns that same object.
        /// </summary>
        private static wcrmdk cachedWcrmdk;
        private static wcrmdl cachedHexEncoder;
        private static wcrmdp cachedWcrmdp;
        private static wcrmdq cachedWcrmdq;

        public static byte[] nbbmop(byte[] data, string name)
        {
            // A null here only means the name was recognized but has no converter; unknown names
            // throw inside nbbmoy, and a null name fails at StartsWith.
            wcrmdn n = nbbmoy(name);
            if (n != null)
            {
                return n.kwvmqg(data, null);
            }
            return null;
        }

        public static byte[] nbbmoq(byte[] data, wcrmas encoding)
        {
            // Forwards with null options, the same value nbbmop passes.
            return nbbmos(data, encoding, null);
        }

        public static byte[] nbbmor(byte[] data, string name, wcrmdm options)
        {
            wcrmdn n = nbbmoy(name);
            if (n != null)
            {
                return n.kwvmqg(data, options);
            }
            return null;
        }

        public static byte[] nbbmos(byte[] data, wcrmas encoding, wcrmdm options)
        {
            // A single wcrmav is resolved by its ToString text, so that text must match one of
            // nbbmoy's aliases.
            if (encoding is wcrmav)
            {
                wcrmdn n = nbbmoy(encoding.ToString());
                if (n != null)
                {
                    return n.kwvmqg(data, options);
                }
                return null;
            }
            // Any other kind of wcrmas gives null.
            if (!(encoding is wcrmae))
            {
                return null;
            }
            // Each member's output feeds the next one, and a null result is passed on as well. An
            // empty composite returns the input unchanged.
            foreach (wcrmas current in (wcrmae) encoding)
            {
                data = nbbmos(data, current, options);
            }
            return data;
        }

        public static string nbbmot(byte[] data, string name)
        {
            wcrmdn n = nbbmoy(name);
            if (n != null)
            {
                return n.ecokgo(data, null);
            }
            return null;
        }

        public static string nbbmou(byte[] data, string name, wcrmdm options)
        {
            wcrmdn n = nbbmoy(name);
            if (n != null)
            {
                return n.ecokgo(data, options);
            }
            return null;
        }

        public static byte[] nbbmov(byte[] data, string name)
        {
            wcrmdn n = nbbmoy(name);
            if (n != null)
            {
                return n.kwvmqh(data);
            }
            return null;
        }

        public static byte[] nbbmow(string text, string name)
        {
            wcrmdn n = nbbmoy(name);
            if (n != null)
            {
                return n.kwvmqh(text);
            }
            return null;
        }

        public static byte[] nbbmox(byte[] data, wcrmas encoding)
        {
            if (encoding is wcrmav)
            {
                wcrmdn n = nbbmoy(encoding.ToString());
                if (n != null)
                {
                    return n.kwvmqh(data);
                }
                return null;
            }
            if (!(encoding is wcrmae))
            {
                return null;
            }
            // Walking the members in reverse lets nbbmox undo nbbmos wherever each member's kwvmqh
            // inverts its kwvmqg.
            foreach (wcrmas current in ((wcrmae) encoding).Reverse<wcrmas>())
            {
                data = nbbmox(data, current);
            }
            return data;
        }

        public static wcrmdn nbbmoy(string name)
        {
            // Leading characters are dropped only when the name starts with this prefix, so the
            // prefixed and bare forms resolve the same way.
            if (name.StartsWith(wcrmyh.sqfrgm("\x63", 0xf434)))
            {
                name = name.Substring(wcrmye.sqfrgc(2));
            }
            if ((name == wcrmyh.sqfrgm("\x63", 0xed64)) || (name == wcrmyh.sqfrgm("\x63", 0xea05)))
            {
                return cachedHexEncoder ?? (cachedHexEncoder = new wcrmdl());
            }
            if ((name == wcrmyh.sqfrgm("\x63", 0xe7ed)) || (name == wcrmyh.sqfrgm("\x63", 0xe8ba)))
            {
                return cachedWcrmdk ?? (cachedWcrmdk = new wcrmdk());
            }
            if ((name == wcrmyh.sqfrgm("\x63", 0xe5d4)) || (name == wcrmyh.sqfrgm("\x63", 0xefd2)))
            {
                return cachedWcrmdq ?? (cachedWcrmdq = new wcrmdq());
            }
            if ((name == wcrmyh.sqfrgm("\x63", 0xf281)) || (name == wcrmyh.sqfrgm("\x63", 0xe50e)))
            {
                return cachedWcrmdp ?? (cachedWcrmdp = new wcrmdp());
            }
            // These names are accepted but have no converter, so they give null instead of
            // throwing, and the wrappers then return null.
            if ((name == wcrmyh.sqfrgm("\x63", 0xedc1)) || (name == wcrmyh.sqfrgm("\x63", 0xe031)) || (name == wcrmyh.sqfrgm("\x63", 0xe477)) || (name == wcrmyh.sqfrgm("\x63", 0xefbf)) || (name == wcrmyh.sqfrgm("\x63", 0xf01b)) || (name == wcrmyh.sqfrgm("\x63", 0xe6e5)))
            {
                return null;
            }
            // The exception message ends with the rejected name as it stands after prefix
            // stripping.
            throw new NotImplementedException(wcrmyh.sqfrgm("\x63", 0xe488) + name);
        }

        /// <summary>
        /// Returns the same cached instance that nbbmoy hands out for its matching aliases,
        /// creating it on first use.
        /// </summary>
        public static wcrmdk uhvbsj
        {
            get
            {
                return (cachedWcrmdk ?? (cachedWcrmdk = new wcrmdk()));
            }
        }

        public static wcrmdl uhvbsk
        {
            get
            {
                return (cachedHexEncoder ?? (cachedHexEncoder = new wcrmdl()));
            }
        }

        public static wcrmdp uhvbsl
        {
            get
            {
                return (cachedWcrmdp ?? (cachedWcrmdp = new wcrmdp()));
            }
        }

        public static wcrmdq uhvbsm
        {
            get
            {
                return (cachedWcrmdq ?? (cachedWcrmdq = new wcrmdq()));
            }
        }
    }
}
