// Stand-in for the accounting engine FibuNT's client file (Mandant), an outside COM engine that no
// registry serves. Like the engine's COM objects it is a MarshalByRefObject; its data lives in memory.
using System;
using System.Collections.Generic;

namespace FibuNT
{
    public class Mandant : MarshalByRefObject
    {
        private readonly List<Waehrung.Record> _waehrungen = new List<Waehrung.Record>();

        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// A cursor on the client file's currencies, before the first one.
        /// </summary>
        public Waehrung Waehrung()
        {
            return new Waehrung(_waehrungen);
        }
    }
}
