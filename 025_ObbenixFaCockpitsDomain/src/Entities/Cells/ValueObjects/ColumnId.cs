/*
 * Wraps a column identifier string that FormulaCell searches for in formula text; Of(int) uses
 * ToString, so 3 becomes "3".
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;

public record ColumnId(string Value)
{
    public static ColumnId Empty { get; } = new ColumnId(string.Empty);
    public static ColumnId Of(string value)
    {
        return new ColumnId(value);
    }
    public static ColumnId Of(int value)
    {
        return new ColumnId(value.ToString());
    }
}
