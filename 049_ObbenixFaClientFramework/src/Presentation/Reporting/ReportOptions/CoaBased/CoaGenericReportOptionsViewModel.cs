/*
 * Concrete chart-of-accounts report options adding nothing to its base.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;

public class CoaGenericReportOptionsViewModel : CoaReportOptionsViewModel
{
    public CoaGenericReportOptionsViewModel()
    {
    }
}
