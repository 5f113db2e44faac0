/*
 * Fills a lookup editor with cost centers, showing Code and Name columns. Each row gets a combined
 * display text. It sets no value member or binding.
 */
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Services.Reporting;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class CostCenterLookupEditControl : ObbenixLookUpEdit
{
    public CostCenterLookupEditControl() {
    }

    public void AssignCostCenter(IEnumerable<CostCenter> costCenters) {
        Properties.SearchMode = SearchMode.AutoSearch;
        Properties.TextEditStyle = TextEditStyles.Standard;
        Properties.DisplayMember = "DisplayText";

        Properties.Buttons.Clear();
        Properties.Buttons.AddRange(new[]
            { new EditorButton(ButtonPredefines.Combo) });

        Properties.Columns.Clear();
        Properties.Columns.AddRange(new[]
        {
            new LookUpColumnInfo("Code", "Code", 66),
            new LookUpColumnInfo("Name", "Name", 199)
        });
        // Projects each cost center to Id, Code, Name and DisplayText, e.g. "CC1 - Sales", or the
        // name alone when the code is empty. ToList materializes the rows once.
        Properties.DataSource = costCenters
            .Select(item => new
            {
                item.Id,
                item.Code,
                item.Name,
                DisplayText = (item.Code != string.Empty ? $"{item.Code} - {item.Name}" : item.Name) ?? ""
            })
            .ToList();
    }
}
