/*
 * Describes one field by name, type string and a Description object; plain storage with no
 * validation, so any member may be null.
 */
using System;

namespace Fusion.Inscribe.Printing.Model
{
    public class DocTypeFields
    {
        private string _name;
        private Description _description;
        private string _type;

        public string Name { get => _name; set => _name = value; }
        public Description Description { get => _description; set => _description = value; }
        public string Type { get => _type; set => _type = value; }
    }
}
