/*
 * Fixed set of dynamic report column kinds, each with an id and a name. The id is the value that
 * column view models store as columnType.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.DynamicReport.Amounts;

public record ColumnType(int Id, string Name)
{
    public static ColumnType Balance = new(1, nameof(Balance));
    public static ColumnType Budget = new(2, nameof(Budget));
    public static ColumnType CostCenter = new(3, nameof(CostCenter));
    public static ColumnType Formula = new(4, nameof(Formula));
    public static ColumnType CostCenterBudget = new(5, nameof(CostCenterBudget));

    public static IList<ColumnType> AllTypes = new List<ColumnType> { Balance, Budget, CostCenter, Formula, CostCenterBudget };

    /// <summary>
    /// Looks up the resource "ColumnType_" plus Name, for example ColumnType_Budget, and falls back
    /// to the plain name when no resource exists.
    /// </summary>
    public override string ToString() =>
        ReportingLocalization.ResourceManager.GetString("ColumnType_" + Name, ReportingLocalization.Culture) ?? Name;

    public string LocName => ToString();
}
