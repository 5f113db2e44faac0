/*
 * Separates standard from custom VAT filing periods, with the fixed underlying values 0 and 1.
 */
namespace Obbenix.Fa.Vats.Domain.Read.VatReportLists;

public enum VatFilingPeriodKind
{
    Standard = 0,
    Custom = 1,
}
