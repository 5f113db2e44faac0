/*
 * Describes one metadata field by numeric id, label and type text; Key mirrors Id, and ToString
 * prints them as "Id: Label".
 */
using System;

namespace RenvaVex
{
    public class EloField
    {
        public int Id { get; set; }
        public int Key => Id;

        public string Label { get; set; }

        public string Type { get; set; } // AF_TYPE_STRING  or AF_TYPE_DATE	

        public override string ToString() => this.Key + ": " + this.Label;
    }
}
