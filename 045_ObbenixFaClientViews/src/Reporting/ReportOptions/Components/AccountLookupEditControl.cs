/*
 * Builds a lookup editor that lists accounts for a report option and puts an extra "all accounts"
 * row at the top. AssignAccount applies localized resources and binds the edit value to the
 * "accountFID" entry in the view model's dynamic options. It then sets the font, search mode,
 * columns and members, and last fills the list through SetDataSource. Rows are matched by Id, so
 * choosing the top row stores -1 in the option.
 */
using System.Drawing;
using System.Reactive.Disposables;
using DevExpress.XtraEditors.Controls;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

public partial class AccountLookupEditControl : ObbenixLookUpEdit
{
    /// <summary>
    /// Shared by every instance, so all account editors use one 14-pixel font object.
    /// </summary>
    static readonly Font EditorFont = new("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);

    public AccountLookupEditControl() {
        InitializeComponent();
    }

    public void AssignAccount(IEnumerable<Account> accounts, BaseReportOptionsViewModel vm, Func<string> allAccountsText,
        CompositeDisposable disposables) {
        // The callback also calls SetDataSource, so whenever ApplyResources invokes it, the list
        // is rebuilt and allAccountsText is read again for the top row's caption.
        ControlHelper.ApplyResources(this, vm, _ => SetDataSource(accounts, allAccountsText));
        this.BindDynamicOptions("EditValue", vm.Options, "accountFID", disposables);

        Padding = Padding.Empty;
        Margin = Padding.Empty;

        Properties.Appearance.Options.UseFont = true;
        Font = EditorFont;
        Properties.SearchMode = SearchMode.AutoSearch;
        Properties.TextEditStyle = TextEditStyles.Standard;
        Properties.DisplayMember = "DisplayText";
        Properties.ValueMember = "Id";
        // Replaced at the end of this method by the projected list that carries the DisplayText
        // and Id members named above.
        Properties.DataSource = accounts;

        Properties.Buttons.Clear();
        Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });

        Properties.Columns.Clear();
        Properties.Columns.AddRange(new[]
        {
            new LookUpColumnInfo("Code", ReportingLocalization.LookUpColumnInfo_Account_Code, 107,
                DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default,
                DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new LookUpColumnInfo("Name", ReportingLocalization.LookUpColumnInfo_Account_Name, 429,
                DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default,
                DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)
        });

        // Runs after DisplayMember and ValueMember are set, so the projected rows' "DisplayText"
        // and "Id" members resolve at once.
        SetDataSource(accounts, allAccountsText);
    }

    void SetDataSource(IEnumerable<Account> accounts, Func<string> allAccountsText) {
        // The synthetic row has Id -1 and an empty code, so its display text is the caption alone.
        var allAccounts = new Account(-1, string.Empty, allAccountsText(), default, 0m, 0m, true, true, true);

        // Display text joins code and name, e.g. Code "1000", Name "Cash" gives "1000 - Cash". An
        // empty code gives just the name, and an empty code with a null name gives "". ToList
        // materializes the rows once, so the accounts enumerable is not enumerated again by the
        // editor.
        Properties.DataSource = accounts
            .Prepend(allAccounts)
            .Select(item => new
            {
                item.Id,
                item.Code,
                item.Name,
                DisplayText = (item.Code != string.Empty ? $"{item.Code} - {item.Name}" : item.Name) ?? ""
            })
            .ToList()
            .AsReadOnly();
    }
}
