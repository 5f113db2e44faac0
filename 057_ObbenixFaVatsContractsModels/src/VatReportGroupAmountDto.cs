/*
 * Record pairing a code string with a decimal VAT amount; records compare by value.
 */
namespace Obbenix.Fa.Vats.Contracts.Models;

public record VatReportGroupAmountDto(
    string Code,
    decimal VatAmount);
