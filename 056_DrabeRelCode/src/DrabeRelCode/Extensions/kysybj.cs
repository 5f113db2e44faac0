/*
 * Keeps license restrictions keyed by their Name, and vjtxmc returns the restriction with a given
 * name or null.
 */
using System.Collections.ObjectModel;

namespace DrabeRelCode.Extensions
{
    internal sealed class kysybj : KeyedCollection<string, Torsavex.Licensing.Restriction>
    {
        public Torsavex.Licensing.Restriction vjtxmc(string name)
        {
            // KeyedCollection can leave Dictionary null, for example before any item is added, so
            // an empty collection returns null here.
            if (Dictionary == null)
                return (Torsavex.Licensing.Restriction)null;
            Torsavex.Licensing.Restriction restriction;
            if (Dictionary.TryGetValue(name, out restriction))
                return restriction;
            return (Torsavex.Licensing.Restriction)null;
        }

        protected override string GetKeyForItem(Torsavex.Licensing.Restriction item) => item.Name;
    }
}
