using Obbenix.Fa.Cockpits.Domain.Abstractions;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Domain.Entities;

/// <summary>
/// Column of a balance cockpit; BudgetId and CostCenterId apply only to their own column types, per
/// the notes below.
/// </summary>
public class CustomColumn : AuditableEntity<Guid>
{
    public Guid CockpitId { get; set; }

    /// <summary>
    /// ColumnType can not be changed when a column is related to others (Percentage, Difference)
    /// </summary>
    public ColumnTypes ColumnType { get; set; }

    /// <summary>
    /// Name will be Localized containing En/De/It/Fr key and value
    /// (Only for Until OpeningBalance)
    /// Sample: 
    ///     Name = {
    ///               "de": "Bis Anfangsbilanz 28.12.2024",
    ///               "en": "To OpeningBalance 28.12.2024",
    ///               "fr": "Jusqu'à OpeningBalance 28.12.2024",
    ///               "it": "Fino al OpeningBalance 28.12.2024"
    ///           }
    ///  </summary>

    public LocalizedString Name { get; set; }

    public bool IsDefault { get; set; }

    /// <summary>
    /// Position of the column among the cockpit's columns.
    /// </summary>
    public int DisplayOrder { get; set; }

    public int? FiscalYear { get; set; }

    /// <summary>
    /// IsStatic can not be changed when a column is related to others (Percentage, Difference)
    /// </summary>
    public bool IsStatic { get; private set; }
    /// <summary>
    /// Both dates are optional; no order between them is enforced here.
    /// </summary>
    public DateTime? FromDate { get; set; }
    public DateTime? ToDate { get; set; }
    public string Formula { get; set; }


    /// <summary>
    /// UntilBudget -> Budget Id
    /// </summary>
    public int? BudgetId { get; set; }

    /// <summary>
    /// UntilCostCenter -> CostCenter(Mandant) Id
    /// </summary>
    public int? CostCenterId { get; private set; }
    public BalanceCockpit Cockpit { get; private set; }

    public bool IsSelected { get; set; }

    /// <summary>
    /// Column can be static one from dropdown list (Non savable)
    /// Or savable one for cockpit (savable)
    /// </summary>
    public Guid ColumnId { get; set; }
    /// <summary>
    /// Public parameterless constructor leaves Name and Formula null.
    /// </summary>
    public CustomColumn() { }

    public CustomColumn(Guid id, LocalizedString name, Guid cockpitId, int? budgetId, int? costCenterId, ColumnTypes columnType,
        bool isDefault, int displayOrder, int? fiscalYear, bool isStatic,
        DateTime? fromDate, DateTime? toDate, string formula, bool isSelected, Guid columnId)
    {
        Id = id;
        Name = name;
        CockpitId = cockpitId;
        BudgetId = budgetId;
        CostCenterId = costCenterId;
        ColumnType = columnType;
        IsDefault = isDefault;
        DisplayOrder = displayOrder;
        FiscalYear = fiscalYear;
        IsStatic = isStatic;
        FromDate = fromDate;
        ToDate = toDate;
        Formula = formula;
        IsSelected = isSelected;
        ColumnId = columnId;
    }

    /// <summary>
    /// Same as the constructor; the parameter named IsSelected maps to isSelected.
    /// </summary>
    public static CustomColumn Create(Guid id, LocalizedString name, Guid cockpitId, int? budgetId,
        int? costCenterId, ColumnTypes columnType, bool isDefault, int displayOrder, int? fiscalYear, bool isStatic,
        DateTime? fromDate, DateTime? toDate, string formula, bool IsSelected, Guid columnId)
        => new(id, name, cockpitId, budgetId, costCenterId, columnType, isDefault, displayOrder,
            fiscalYear, isStatic, fromDate, toDate, formula, IsSelected, columnId);

    /// <summary>
    /// Copies everything except Id, CockpitId and IsDefault, so the column stays attached to its
    /// cockpit and keeps its default flag.
    /// </summary>
    public void Update(CustomColumn customColumn)
    {
        Name = customColumn.Name;
        ColumnType = customColumn.ColumnType;
        DisplayOrder = customColumn.DisplayOrder;
        FiscalYear = customColumn.FiscalYear;
        IsStatic = customColumn.IsStatic;
        FromDate = customColumn.FromDate;
        ToDate = customColumn.ToDate;
        BudgetId = customColumn.BudgetId;
        CostCenterId = customColumn.CostCenterId;
        Formula = customColumn.Formula;
        IsSelected = customColumn.IsSelected;
        ColumnId = customColumn.ColumnId;
    }

    /// <summary>
    /// The only way to move a column to another cockpit after creation.
    /// </summary>
    public void AssignCockpit(Guid cockpitId)
        => CockpitId = cockpitId;
}
