// Stand-in for the accounting engine FibuNT's currency cursor, an outside COM engine that no registry
// serves. Lesen, Erster and Naechster move it and answer 0 when they land on a record, 1 when there is
// none; the properties read the record it stands on.
using System;
using System.Collections.Generic;

namespace FibuNT
{
    public class Waehrung : MarshalByRefObject
    {
        internal class Record
        {
            public string ID;
            public float Kurs;
            public short Einheit;
            public string Konto;
        }

        private readonly List<Record> _records;
        private int _index = -1;

        internal Waehrung(List<Record> records)
        {
            _records = records;
        }

        private Record Current => _index >= 0 && _index < _records.Count
            ? _records[_index]
            : throw new InvalidOperationException("No currency record is read");

        public string ID => Current.ID;

        public float Kurs => Current.Kurs;

        public short Einheit => Current.Einheit;

        public string Konto => Current.Konto;

        /// <summary>
        /// Adds a currency and stands on it; 1 when the ID is taken.
        /// </summary>
        public short Einfuegen(string id, float kurs, short einheit, string konto)
        {
            if (_records.Exists(r => string.Equals(r.ID, id, StringComparison.OrdinalIgnoreCase)))
                return 1;

            _records.Add(new Record { ID = id, Kurs = kurs, Einheit = einheit, Konto = konto });
            _index = _records.Count - 1;
            return 0;
        }

        public short Lesen(string id)
        {
            _index = _records.FindIndex(r => string.Equals(r.ID, id, StringComparison.OrdinalIgnoreCase));
            return (short)(_index < 0 ? 1 : 0);
        }

        public short Erster()
        {
            _index = 0;
            return (short)(_records.Count > 0 ? 0 : 1);
        }

        public short Naechster()
        {
            if (_index < _records.Count)
                _index++;

            return (short)(_index < _records.Count ? 0 : 1);
        }
    }
}
