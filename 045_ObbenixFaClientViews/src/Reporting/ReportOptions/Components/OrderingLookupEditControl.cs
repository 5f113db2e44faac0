/*
 * Configures a lookup for an ordering option, with the values, the option key and the value member
 * all supplied by the caller. AssignValues binds the edit value to vm.Options under vmProperty and
 * shows a single headerless Name column. The hidden text editor limits input to picking from the
 * list.
 */
using System.Drawing;
using System.Reactive.Disposables;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Framework.Services.Reporting;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public partial class OrderingLookupEditControl : ObbenixLookUpEdit
{
    static readonly Font EditorFont = new("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);

    public OrderingLookupEditControl() {
        InitializeComponent();
    }

    public void AssignValues(object orderingValues, BaseReportOptionsViewModel vm, string vmProperty, string valueProperty,
        CompositeDisposable disposables) {
        ControlHelper.ApplyResources(this, vm);
        this.BindDynamicOptions("EditValue", vm.Options, vmProperty, disposables);

        Properties.Appearance.Options.UseFont = true;
        Font = EditorFont;
        Properties.SearchMode = SearchMode.AutoSearch;
        Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        Properties.ShowHeader = false;
        // Appends a column without clearing first, so each item in orderingValues must expose a
        // "Name" member.
        Properties.Columns.AddRange(new[]
        {
            new LookUpColumnInfo("Name", "Name")
        });
        Properties.DisplayMember = "Name";
        // valueProperty names the item member that becomes EditValue and so reaches the bound
        // option.
        Properties.ValueMember = valueProperty;
        Properties.DataSource = orderingValues;
    }
}
