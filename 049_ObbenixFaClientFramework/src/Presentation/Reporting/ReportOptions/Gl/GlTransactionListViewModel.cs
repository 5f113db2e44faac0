/*
 * Transaction list options that use the shared base unchanged.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Gl
{
    public class GlTransactionListViewModel : GlTransactionListBaseViewModel
    {

    }
}
