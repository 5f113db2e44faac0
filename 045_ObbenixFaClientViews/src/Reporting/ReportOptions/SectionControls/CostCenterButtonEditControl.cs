namespace Obbenix.Fa.Client.Views.Reporting.ReportOptions.SectionControls
{
    /// <summary>The cost centers section of a report's options (a CostCenterSelectionViewModel).</summary>
    public class CostCenterButtonEditControl : ItemsSelectionButtonEditControl
    {
        public CostCenterButtonEditControl() : base("CostCenterButtonEditControl", "Cost centers", "Cost center selection")
        {
        }
    }
}
