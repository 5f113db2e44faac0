/*
 * Row kinds for the Vats controls: groups, subgroups, VAT and account rows, totals and separators.
 */
namespace Obbenix.Fa.Client.Views.Vats.Controls
{
    public enum NodeType
    {
        Group,
        SubGroup,
        SubGroupTotal,
        Vat,
        Account,
        GroupTotal,
        GroupSeparator,
        FinishGroupTotal,
        FinishMainGroupTotal
    }
}
