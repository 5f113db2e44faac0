/*
 * Column kinds used by the Vats controls, from Category through Difference.
 */
namespace Obbenix.Fa.Client.Views.Vats.Controls;

public enum ColumnType
{
    Category,
    Rate,
    Quote,
    Account,
    Amount,
    Booked,
    Calculated,
    Difference
}
