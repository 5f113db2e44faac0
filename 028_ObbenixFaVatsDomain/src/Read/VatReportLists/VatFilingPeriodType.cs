/*
 * Provides three shared filing period type values, Quarter, Semester and Reconciliation, each an
 * instance of a private nested record whose value equality rests on its stored name.
 */
namespace Obbenix.Fa.Vats.Domain.Read.VatReportLists;

public abstract record VatFilingPeriodType
{
    public static VatFilingPeriodType Quarter { get; } =
        new VatFilingPeriodTypeImpl(nameof(Quarter));

    public static VatFilingPeriodType Semester { get; } =
        new VatFilingPeriodTypeImpl(nameof(Semester));

    public static VatFilingPeriodType Reconciliation { get; } =
        new VatFilingPeriodTypeImpl(nameof(Reconciliation));

    private sealed record VatFilingPeriodTypeImpl(string Name)
        : VatFilingPeriodType();
}
