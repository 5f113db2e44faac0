namespace Obbenix.Fa.Vats.Application.Application.Features.Migrations;

/// <summary>
/// How a legacy VatReport's period relates to the closest calendar-aligned report period.
/// </summary>
internal enum LegacyVatReportMatchType
{
    /// <summary>
    /// Custom is the zero value, so an unset field or an unknown stored value reads as Custom.
    /// </summary>
    Custom = 0,
    Exact = 1,
    JanuaryStart = 2,
    PartialEndDate = 3,
}
