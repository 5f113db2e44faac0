namespace Obbenix.Fa.Cockpits.Application.Helpers;

public class FormulaFunctions
{
    /// <summary>
    /// Berechnet Steuerbetrag
    /// </summary>
    public static decimal Tax(decimal value, decimal percent) => value * percent / 100;

    /// <summary>
    /// Reduziert um Rabatt
    /// </summary>
    public static decimal Discount(decimal value, decimal percent) => value - value * percent / 100;
}
