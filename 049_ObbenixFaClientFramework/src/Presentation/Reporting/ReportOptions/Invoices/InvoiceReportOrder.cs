/*
 * Defines the fixed set of sort orders for invoice reports, each with an integer id from 0 to 4
 * and a display name. The constructor is private, so the static members below are the only
 * instances.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;

public class InvoiceReportOrder
{
    private Func<string> _nameFunc;

    private InvoiceReportOrder(int id, Func<string> nameFunc)
    {
        Id = id;
        _nameFunc = nameFunc;
    }

    public int Id { get; }

    /// <summary>
    /// Each read of Name calls the stored delegate, so the text comes from ReportingLocalization at
    /// that moment rather than being captured when the static instances are created.
    /// </summary>
    public string Name => _nameFunc.Invoke();

    public static InvoiceReportOrder None { get; } = new(0, () => ReportingLocalization.InvoiceReportOrder_None);

    public static InvoiceReportOrder PartyNum { get; } = new(1, () => ReportingLocalization.InvoiceReportOrder_PartyNum);

    public static InvoiceReportOrder PartyName { get; } = new(2, () => ReportingLocalization.InvoiceReportOrder_PartyName);

    public static InvoiceReportOrder PartyFreeNum { get; } = new(3, () => ReportingLocalization.InvoiceReportOrder_PartyFreeNum);

    public static InvoiceReportOrder InvoiceDate { get; } = new(4, () => ReportingLocalization.InvoiceReportOrder_InvoiceDate);
}
