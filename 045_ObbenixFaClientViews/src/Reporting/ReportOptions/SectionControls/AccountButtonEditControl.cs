namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls
{
    /// <summary>The accounts section of a report's options (an AccountSelectionViewModel).</summary>
    public class AccountButtonEditControl : ItemsSelectionButtonEditControl
    {
        public AccountButtonEditControl() : base("AccountButtonEditControl", "Accounts", "Account selection")
        {
        }
    }
}
