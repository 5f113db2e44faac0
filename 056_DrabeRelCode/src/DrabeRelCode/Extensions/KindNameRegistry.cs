/*
 * Maps kinds and their names both ways through two static dictionaries, falling back to a new kind
 * or the kind's wwyjau when a lookup misses, and builds descriptors that take wcrktt.xkrqfg unless
 * kindsWithoutParameter holds the kind.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class KindNameRegistry
    {
        private static readonly System.Collections.IDictionary kindsByName;
        private static readonly System.Collections.IDictionary namesByKind;
        private static readonly wcrjed kindsWithoutParameter;

        internal static wcrktv FromName(string name)
        {
            // Both the lookup and any new kind use the kgbefl result, not the raw name.
            name = wcrjcd.kgbefl(name);
            if (kindsByName.Contains(name))
            {
                return (wcrktv)kindsByName[name];
            }
            // An unregistered name yields a fresh wcrktv instead of failing.
            return new wcrktv(name);
        }

        internal static string ToName(wcrktv kind)
        {
            if (namesByKind.Contains(kind))
            {
                return (string)namesByKind[kind];
            }
            return kind.wwyjau;
        }

        internal static wcrkvp CreateDescriptor(wcrktv kind)
        {
            if (kindsWithoutParameter.wltixt(kind))
            {
                return new wcrkvp(kind);
            }
            return new wcrkvp(kind, (wcrkrw)wcrktt.xkrqfg);
        }

        internal static System.Collections.IEnumerable Names
        {
            get
            {
                // Callers get the keys wrapped in wcrjeb rather than the dictionary's own
                // collection.
                return new wcrjeb(kindsByName.Keys);
            }
        }
    }
}
