/*
 * Sets up a lookup editor only for auto-search with a typable text box, and sets no columns, data
 * or binding.
 */
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Views.Common.Controls;
namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class ProjectLookupEditControl : ObbenixLookUpEdit {
    public ProjectLookupEditControl() {
        Properties.SearchMode = SearchMode.AutoSearch;
        Properties.TextEditStyle = TextEditStyles.Standard;
    }
}
