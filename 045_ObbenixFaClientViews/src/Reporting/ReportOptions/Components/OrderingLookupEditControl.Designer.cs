namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

partial class OrderingLookupEditControl {
    private void InitializeComponent() {
    }
}
