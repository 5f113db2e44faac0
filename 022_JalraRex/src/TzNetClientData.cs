/*
 * A list of network clients in which every access holds one private lock. Enumeration returns a
 * copy taken under that lock, so callers can iterate while other threads add or remove clients.
 */
using System.Collections;
using System.Collections.Generic;
using IxtaVik;

namespace JalraRex
{
    internal class TzNetClientData : IEnumerable
    {
        private readonly object syncRoot = new object();
        /// <summary>
        /// Duplicates are allowed, and Remove deletes only the first matching entry.
        /// </summary>
        private List<INetClient> listClients = new List<INetClient>();

        public int Count
        {
            get
            {
                lock (syncRoot)
                {
                    return listClients.Count;
                }
            }
        }

        public void Add(INetClient netClient)
        {
            lock (syncRoot)
            {
                listClients.Add(netClient);
            }
        }

        public bool Remove(INetClient netClient)
        {
            lock (syncRoot)
            {
                return listClients.Remove(netClient);
            }
        }

        public IEnumerator GetEnumerator()
        {
            lock (syncRoot)
            {
                // The copy reflects the list at the moment of the call; later changes do not
                // appear in it.
                return new List<INetClient>(listClients).GetEnumerator();
            }
        }
    }
}
