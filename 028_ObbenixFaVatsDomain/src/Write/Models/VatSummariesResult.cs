namespace Obbenix.Fa.Vats.Domain.Write.Models;

using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;


/// <summary>
/// Represents the result of VAT Summaries Calculations.
/// Contains both created and updated VAT Summaries.
/// </summary>
public record VatSummariesResult(
    IReadOnlyDictionary<VatReference, VatSummary> CreatedSummaries,
    IReadOnlyDictionary<VatReference, VatSummary> UpdatedSummaries);
