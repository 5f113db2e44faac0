/*
 * Holds the display state of the VAT control screen: four optional tax sections, the totals rows,
 * the currency and period choices with their options, the selectable messages, and two screen-wide
 * highlight flags derived by the mapper.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    using System.Collections.Generic;

    using Obbenix.Fa.Rest.Client.Services.Vats;
    using Obbenix.Fa.Shared.Dto.Vat;

    /// <summary>
    /// A null section means the response had no such section, and each highlight flag is true when
    /// at least one non-null section carries it.
    /// </summary>
    public record VatControlData(VatGroup? SalesTaxSection,
                                 VatGroup? InputTaxSection,
                                 VatGroup? AcquisitionTaxSection,
                                 VatGroup? NoVatSection,
                                 IReadOnlyList<VatControlTotal> Totals,
                                 string SelectedCurrency,
                                 IReadOnlyList<string> AvailableCurrencies,
                                 IReadOnlyList<VatDateRange> AllDateRanges,
                                 VatDateRange SelectedPeriod,
                                 VatPreviousPeriodsRange PreviousPeriodsRange,
                                 IReadOnlyList<VatControlMessageDefinition> AvailableMessages,
                                 bool HasHighlightedErrors,
                                 bool HasHighlightedWarnings);
}
