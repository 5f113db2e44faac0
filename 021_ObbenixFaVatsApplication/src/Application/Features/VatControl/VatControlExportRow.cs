/*
 * One flat export row per account summary, with every numeric column held as a four-decimal
 * invariant string.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal record VatControlExportRow(
    string GroupName,
    string? SubGroupName,
    string VatCode,
    string AccountCode,
    string Rate,
    string Quote,
    string NetAmount,
    string VatAmount,
    string CalculatedVatAmount,
    string VatAmountDifference);
