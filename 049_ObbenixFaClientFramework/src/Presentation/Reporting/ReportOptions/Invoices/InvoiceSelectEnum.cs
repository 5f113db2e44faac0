/*
 * Lists the invoice selection choices as a closed set of instances with ids 0 to 4. Unlike the
 * order types, each Name is a fixed, unlocalized string that matches its member name.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices;

public class InvoiceSelectEnum
{
    private InvoiceSelectEnum(int id, string name)
    {
        Id = id;
        Name = name;
    }

    public int Id { get; }
    public string Name { get; }

    public static InvoiceSelectEnum All { get; } = new(0, "All");

    public static InvoiceSelectEnum NotConfirmedOpen { get; } = new(1, "NotConfirmedOpen");

    public static InvoiceSelectEnum ConfirmedOpen { get; } = new(2, "ConfirmedOpen");

    public static InvoiceSelectEnum WholeClient { get; } = new(3, "WholeClient");

    public static InvoiceSelectEnum CustomOpen { get; } = new(4, "CustomOpen");
}
