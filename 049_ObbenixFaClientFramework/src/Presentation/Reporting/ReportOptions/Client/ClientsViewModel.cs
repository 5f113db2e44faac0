/*
 * Report options for the clients view: uses the posting data view and seeds the additionalTitle
 * option with an empty string, so the key exists from construction.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Client;

public class ClientsViewModel : BaseReportOptionsViewModel
{
    public override DataViewType DataViewType => DataViewType.Posting;

    public ClientsViewModel()
    {
        Options["additionalTitle"] = string.Empty;
    }
}
