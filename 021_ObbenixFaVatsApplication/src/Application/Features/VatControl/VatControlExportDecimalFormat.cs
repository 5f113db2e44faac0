/*
 * Formats decimals for VAT export with four fixed decimal places in invariant culture, so 1234.5
 * becomes "1234.5000".
 */
using System.Globalization;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal static class VatControlExportDecimalFormat
{
    private const string Format = "F4";

    public static string ToVatExportString(this decimal value)
    {
        return value.ToString(Format, CultureInfo.InvariantCulture);
    }
}
