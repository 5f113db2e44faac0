/*
 * Kinds of value a filter works on: text, number, date, bool, combo.
 */
namespace PelriDor
{
    public enum TzFilterType
    {
        String,
        Decimal,
        DateTime,
        Bool,
        Combo
    }
}
