using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// The application's search box: a <see cref="SearchControl"/> whose prompt is the localized search
/// prompt.
/// </summary>
public class ObbenixSearchControl : SearchControl
{
    public ObbenixSearchControl()
    {
        RefreshNullValuePrompt();
    }

    /// <summary>
    /// Takes the prompt again from the current localization.
    /// </summary>
    public void RefreshNullValuePrompt()
    {
        Properties.NullValuePrompt = ReportingLocalization.StringId_SearchControlNullValuePrompt;
    }

    /// <summary>
    /// Searches only these fields of the client grid's rows.
    /// </summary>
    public void SetSearchFields(params string[] fieldNames)
    {
        if (Properties.Client is DevExpress.XtraGrid.GridControl { MainView: DevExpress.XtraGrid.Views.Base.ColumnView view })
            view.OptionsFind.FindFilterColumns = string.Join(";", fieldNames);
    }
}
