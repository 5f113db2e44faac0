namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

partial class AccountLookupEditControl {
    private void InitializeComponent() {
    }
}
