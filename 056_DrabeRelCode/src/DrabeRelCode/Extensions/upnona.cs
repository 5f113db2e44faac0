/*
 * Keeps upnomz items both in one flat list and grouped by each item's ibbwou key, so callers can
 * count them, get them all, or fetch one item or every item under a key.
 */
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnona
    {
        private readonly IList allItems;
        /// <summary>
        /// Maps each key to an IList of its items; a null read from the indexer means the key is
        /// absent.
        /// </summary>
        private readonly IDictionary itemsById = upnnar.fbjmvs();

        public upnona(
            upnomz item)
        {
            upnomv id = item.ibbwou;

            this.allItems = upnnar.fbjmvp(upnrho.qvqupb(2));

            this.allItems.Add(item);
            // Here the key maps to the very list object held in allItems.
            this.itemsById[id] = allItems;
        }

        public upnona(
            ICollection items)
        {
            foreach (upnomz cert in items)
            {
                upnomv id = cert.ibbwou;
                
                IList list = (IList)itemsById[id];
                if (list == null)
                {
                    itemsById[id] = list = upnnar.fbjmvp(upnrho.qvqupb(2));
                }

                // Items with equal keys are appended to one list in the order the collection
                // yields them.
                list.Add(cert);
            }

            this.allItems = upnnar.fbjmvq(items);
        }

        public upnomz sfxtuz(upnomv id)
        {
            IList certs = (IList)itemsById[id];

            if (certs != null)
            {
                return (upnomz)certs[upnrho.qvqupb(3)];
            }

            return null;
        }

        public int crngax
        {
            get { return allItems.Count; }
        }

        public ICollection sfxtva()
        {
            return upnnar.fbjmvq(allItems);
        }

        public ICollection sfxtvb(upnomv id)
        {
            IList list = (IList)itemsById[id];

            if (list != null)
            {
                return upnnar.fbjmvq(list);
            }

            return upnnar.fbjmvo();
        }
    }
}
