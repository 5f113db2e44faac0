/*
 * Declares enumerations for VAT control totals, messages, row visibility, period kinds and export
 * formats. A member without an explicit value takes the value of the member before it plus one.
 */
namespace Obbenix.Fa.Shared.Dto.Vat;

public enum VatControlTotalType
{
    Sales = 0,
    Input,
    Difference,
    GrandTotal
}

public enum VatControlMessageEnum
{
    /// <summary>
    /// None is 0, so an unset field of this type reads as None.
    /// </summary>
    None,
    VatNotAssigned,
    VatAssignedToNoVat,
    VatAssignedDifferentRequiredVat,
    NoRateForDate,
    RevenueAccountAssignedToInputTax,
    CostAccountAssignedToSalesTax,
    RateDifferentFromPeriod,
    NotIncludedInClosedPeriod
}

public enum VatControlVisibilityState
{
    Excluded = 0,
    Visible
}

public enum VatPeriodType
{
    Quarter = 0,
    Semester,
    Reconciliation,
    Custom
}

/// <summary>
/// Output format of a VAT Control export.
/// </summary>
public enum VatControlExportFormat
{
    Json = 0,
    Xml,
    Csv
}
