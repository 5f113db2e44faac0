using System;

namespace IxtaVik
{
    /// <summary>
    /// One stored field of a table's structure, as TzSQLManager walks TzTableInfo.FilterPrimary: it
    /// stands for the field enum member and prints as the field's stored name.
    /// </summary>
    public class TzTableStructEntry
    {
        public TzTableStructEntry(Enum field)
        {
            Field = field;
        }

        public Enum Field { get; }

        public static explicit operator TzTableStructEntry(Enum field) => new TzTableStructEntry(field);

        public static implicit operator Enum(TzTableStructEntry entry) => entry.Field;

        public override string ToString() => new TzFieldInfo(Field).Name;
    }
}
