/*
 * Keeps one process-wide registry, created in the static constructor, that maps a Type to a
 * registered object, plus a shared shycjc instance that is created lazily. Callers register with
 * rurofk and look up with rurofl; a missing entry comes back as null rather than throwing. The
 * shycjc property uses a lock only around creating or replacing the instance, while the dictionary
 * itself is read and written with no lock.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class shycjt : shycjs
    {
        public static readonly shycjt bakvqr;

        private readonly Dictionary<Type, object> registrations;

        /// <summary>
        /// Static, so every shycjt instance sees the same value, not only bakvqr.
        /// </summary>
        private static shycjc current;

        private static object syncRoot;

        static shycjt()
        {
            // This runs before syncRoot is assigned, which is fine because the private constructor
            // never touches syncRoot.
            bakvqr = new shycjt();
            syncRoot = new object();
            shyckb.sfbloj();
        }

        private shycjt()
        {
            this.registrations = new Dictionary<Type, object>();
        }

        public shycjc lgbwih
        {
            get
            {
                // Double-checked creation: only the first read after a null value builds a shyckd.
                // Assigning null through the setter makes the next read build a fresh one.
                if (current == null)
                {
                    lock (syncRoot)
                    {
                        if (current == null)
                        {
                            current = new shyckd();
                        }
                    }
                }
                return current;
            }
            set
            {
                lock (syncRoot)
                {
                    current = value;
                }
            }
        }

        public void rurofk(Type aat, object aau)
        {
            if (aat == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 59459), shyhmb.dpdmfl(563)));
            }
            if (aau == null)
            {
                throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 62196), shyhmb.dpdmfl(564)));
            }
            // A first registration for a type is added; a later one with a different reference
            // replaces it. Reference equality is used because both operands are typed object.
            if (!this.registrations.ContainsKey(aat))
            {
                this.registrations.Add(aat, aau);
                return;
            }
            if (this.registrations[aat] != aau)
            {
                this.registrations[aat] = aau;
            }
        }

        public object rurofl(Type aqoy)
        {
            // A null aqoy makes ContainsKey throw ArgumentNullException.
            if (this.registrations.ContainsKey(aqoy))
            {
                return this.registrations[aqoy];
            }
            return null;
        }
    }
}
