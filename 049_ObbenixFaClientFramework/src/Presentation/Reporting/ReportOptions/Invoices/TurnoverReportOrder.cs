/*
 * Defines the sort orders for turnover reports, with ids 0 to 3. Each Name is resolved from
 * ReportingLocalization through the stored delegate every time it is read.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;

public class TurnoverReportOrder
{
    private Func<string> _nameFunc;

    private TurnoverReportOrder(int id, Func<string> nameFunc)
    {
        Id = id;
        _nameFunc = nameFunc;
    }

    public int Id { get; }

    public string Name => _nameFunc.Invoke();

    public static TurnoverReportOrder None { get; } = new(0, () => ReportingLocalization.TurnoverReportOrder_None);

    public static TurnoverReportOrder Balance { get; } = new(1, () => ReportingLocalization.TurnoverReportOrder_Balance);

    public static TurnoverReportOrder Revenue { get; } = new(2, () => ReportingLocalization.TurnoverReportOrder_Revenue);

    public static TurnoverReportOrder PartyName { get; } = new(3, () => ReportingLocalization.TurnoverReportOrder_PartyName);

    /// <summary>
    /// All holds the three real orders and leaves out None (id 0). It must stay after the members
    /// it lists, because static initializers run in textual order and an earlier position would
    /// capture nulls.
    /// </summary>
    public static IReadOnlyList<TurnoverReportOrder> All { get; } = [Balance, Revenue, PartyName];
}
