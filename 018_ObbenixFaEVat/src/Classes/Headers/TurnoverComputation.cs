using Obbenix.Fa.EVat.Classes.CommonTypes;

namespace Obbenix.Fa.EVat.Classes.Headers;

public class TurnoverComputation
{
    public TurnoverComputation()
    {
        VariousDeduction = new();
    }

    /// <summary>
    ///     Gesamtentgelt
    /// </summary>
    public decimal TotalConsideration { get; set; }

    /// <summary>
    ///     Lieferungen ins Ausland
    /// </summary>
    public decimal SuppliesToForeignCountries { get; set; }

    /// <summary>
    ///     Leistungen im Ausland
    /// </summary>
    public decimal SuppliesAbroad { get; set; }

    /// <summary>
    ///     Meldeverfahren
    /// </summary>
    public decimal TransferNotificationProcedure { get; set; }

    /// <summary>
    ///     Von der Steuer ausgenommene Leistungen (inkl. die Steuer nicht übersteigender Kleinumsatz)
    /// </summary>
    public decimal SuppliesExemptFromTax { get; set; }

    /// <summary>
    ///     Minderung des Entgelts
    /// </summary>
    public decimal ReductionOfConsideration { get; set; }

    /// <summary>
    ///     Diverse Abzüge
    /// </summary>
    public VariousDeduction VariousDeduction { get; set; }

    /// <summary>
    /// A zero amount means the various-deduction block is treated as absent, whatever its
    /// description says.
    /// </summary>
    public bool ShouldIgnoreVariousDeduction => VariousDeduction.AmountVariousDeduction == 0;
}
