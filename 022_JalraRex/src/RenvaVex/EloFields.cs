/*
 * Holds a fixed array of field definitions. The constructor rewrites each field's Type once, from
 * the raw code to a short name. Callers can then enumerate the fields or look one up by label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RenvaVex
{
    public class EloFields : IEnumerable<EloField>
    {
        private EloField[] _fields;

        public EloField[] Fields => _fields;

        public EloFields(List<EloField> fields)
        {
            // ToArray copies the list but not the EloField objects, so Init below changes the same
            // objects the caller still holds.
            this._fields = fields.ToArray();

            foreach (var field in _fields)
            {
                Init(field);
            }
        }

        public EloField this [string key]
        {
            get
            {
                // Looks up by Label, not by Key; returns null when no label matches and throws
                // when two fields share the label.
                return this._fields.Where(d => d.Label == key).SingleOrDefault();
            }
        }

        public IEnumerator<EloField> GetEnumerator()
        {
            return ((IEnumerable<EloField>)this._fields).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Rewrites Type in place: AF_TYPE_STRING becomes string, AF_TYPE_DATE becomes datetime,
        /// and anything else, null included, becomes other. A field that already holds string would
        /// also become other.
        /// </summary>
        protected void Init(EloField fieldDef)
        {
            switch (fieldDef.Type)
            {
                case "AF_TYPE_STRING": fieldDef.Type = "string"; return;
                case "AF_TYPE_DATE": fieldDef.Type = "datetime"; return;
				default: fieldDef.Type = "other"; break; // not supported
            }
        }
    }
}
