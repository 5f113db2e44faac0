/*
 * Carries a type, a name and an array of printer names; the array is null until assigned, so check
 * it before iterating.
 */
using System;

namespace Fusion.Inscribe.Printing.Model
{
    public class PrintInitializationResponse
    {
        private string _type;
        private string _name;
        private string[] _printers;

        public string Type { get => _type; set => _type = value; }

        public string Name { get => _name; set => _name = value; }

        public string[] Printers { get => _printers; set => _printers = value; }
    }
}
