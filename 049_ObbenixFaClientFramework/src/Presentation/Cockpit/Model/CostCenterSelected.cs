/*
 * Mutable holder of an optional type and title, with a boolean Value flag.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Model;

public class CostCenterSelected
{
    public string? SelectedType { get; set; }
    public string? Title { get; set; }

    public bool Value { get; set; }
}
