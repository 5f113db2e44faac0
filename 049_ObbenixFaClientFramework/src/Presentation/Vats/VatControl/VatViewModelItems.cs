/*
 * Defines immutable record types for VAT control rows: account rows and difference captions share
 * an empty abstract base, while Amounts stands alone as a group of four totals.
 */
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    public abstract record VatControlItemBase
    {
    }

    /// <summary>
    /// GroupName defaults to an empty string, but SubGroupName defaults to null.
    /// </summary>
    public record VatAccountItem(
        int VatId,
        string Code,
        decimal Rate,
        decimal Quote, 
        int AccountId,
        string AccountCode,
        decimal NetAmount,
        decimal VatAmount,
        decimal CalculatedVatAmount,
        decimal VatAmountDifference,
        VatControlMessage[] Messages,
        string Message,
        bool HasHighlightedErrors,
        bool HasHighlightedWarnings,
        string GroupName = "",
        string SubGroupName = null) : VatControlItemBase;

    public record VatDifferenceItem(string Caption) : VatControlItemBase;

    public record Amounts(decimal NetAmount, decimal VatAmount, decimal CalculatedVatAmount, decimal VatAmountDifference);
}
