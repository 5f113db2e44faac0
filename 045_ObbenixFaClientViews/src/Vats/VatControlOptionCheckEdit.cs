using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Views.Vats;

/// <summary>
/// An option check of the VAT checks selection that carries the VAT control message it stands for;
/// the selection reads the checked ones' definitions back.
/// </summary>
public class VatControlOptionCheckEdit : OptionCheckEdit
{
    public VatControlMessageDefinition? MessageDefinition { get; set; }
}
