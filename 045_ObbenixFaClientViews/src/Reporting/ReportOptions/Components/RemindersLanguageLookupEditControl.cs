/*
 * Lets the user pick the reminder language. Assign binds EditValue to the view model's
 * CurrentLanguageId and lists vm.Languages in one headerless Code column. The chosen row's
 * LanguageId is stored. Search runs only in the popup and the text box is hidden, so the value can
 * change only by choosing a row.
 */
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class RemindersLanguageLookupEditControl : ObbenixLookUpEdit {
    public RemindersLanguageLookupEditControl () {
        InitializeComponent();
    }

    public void Assign(ReceivablesRemindersViewModel vm, System.Reactive.Disposables.CompositeDisposable disposables) {
        this.Bind(vm, "EditValue", "CurrentLanguageId", disposables);

        Properties.SearchMode = SearchMode.OnlyInPopup;
        Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        Properties.ShowHeader = false;
        Properties.ShowFooter = false;

	    // Replaces any existing buttons with a single drop-down arrow.
	    Properties.Buttons.Clear();
        Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});

        Properties.Columns.Clear();
        Properties.Columns.AddRange(new[]
        {
            new LookUpColumnInfo("Code", "Code", 100, DevExpress.Utils.FormatType.None, "",
                true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None,
                DevExpress.Utils.DefaultBoolean.Default)
        });
        Properties.DisplayMember = "Code";
        // Shows the language code but stores LanguageId, so the bound CurrentLanguageId receives
        // an id, not a code.
        Properties.ValueMember = "LanguageId";
        Properties.DataSource = vm.Languages;
    }

    /// <summary>
    /// Empty, so the constructor's call does nothing and all setup happens in Assign.
    /// </summary>
    private void InitializeComponent() {
    }
}
