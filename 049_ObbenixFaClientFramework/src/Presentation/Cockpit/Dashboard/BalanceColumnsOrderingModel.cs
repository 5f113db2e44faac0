/*
 * Plain settable data holder pairing an identifier and optional name with an integer display
 * order.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dashboard;

public class BalanceColumnsOrderingModel
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
    public int DisplayOrder { get; set; }
}
