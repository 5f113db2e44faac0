/*
 * Lets the user pick a reminder level. Assign applies resources and binds EditValue to the view
 * model's CurrentLevel. It then sets a 14-pixel font, zero spacing and a single headerless Level
 * column over vm.ReminderLevels. Input goes only through the popup list.
 */
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public class RemindersLevelLookupEditControl : ObbenixLookUpEdit {

    static readonly Font EditorFont = new("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);

    public RemindersLevelLookupEditControl() {
        InitializeComponent();
    }

    public void Assign(ReceivablesRemindersViewModel vm, System.Reactive.Disposables.CompositeDisposable disposables) {
        ControlHelper.ApplyResources(this, vm);

        this.Bind(vm, "EditValue", "CurrentLevel", disposables);

        // Zero padding and margin let the editor fill its cell without extra spacing.
        Padding = Padding.Empty;
        Margin = Padding.Empty;

        Properties.Appearance.Options.UseFont = true;
        Font = EditorFont;
        Properties.SearchMode = SearchMode.OnlyInPopup;
        Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        Properties.ShowHeader = false;
        Properties.ShowFooter = false;

	    // Clears any existing buttons so only one drop-down arrow remains.
	    Properties.Buttons.Clear();
        Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});

        Properties.Columns.Clear();
        Properties.Columns.AddRange(new[]
        {
            new LookUpColumnInfo("Level", "Level", 100, DevExpress.Utils.FormatType.None, "",
                true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None,
                DevExpress.Utils.DefaultBoolean.Default)
        });
        // Level is both shown and stored, e.g. choosing the row with Level 2 sets EditValue, and
        // through the binding CurrentLevel, to 2.
        Properties.DisplayMember = "Level";
        Properties.ValueMember = "Level";
        Properties.DataSource = vm.ReminderLevels;
    }

    /// <summary>
    /// Empty, so the constructor's call does nothing and all configuration waits for Assign.
    /// </summary>
    private void InitializeComponent() {
    }
}
