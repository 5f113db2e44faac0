/*
 * Describes a metadata mask by id, name, guid text and field definitions. Because the fields are
 * wrapped in EloFields, their Type values are normalized when the mask is built.
 */
using System;
using System.Collections.Generic;

namespace RenvaVex
{
    public class EloMask
    {
        public int Id { get; }

        public string OriginalName { get; }

        public string Guid { get; }

        public EloFields Fields { get; }

        public EloMask(int id, string originalName, string guid, List<EloField> fields)
        {
            this.Id = id;
            this.OriginalName = originalName;
            this.Guid = guid;
            this.Fields = new EloFields(fields);
        }

        /// <summary>
        /// Emits JSON with only Id, OriginalName and Guid; the field list is left out.
        /// </summary>
        public override string ToString()
        {
            var obj = new
            {
                this.Id,
                this.OriginalName,
                this.Guid,
            };

            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }
    }
}
