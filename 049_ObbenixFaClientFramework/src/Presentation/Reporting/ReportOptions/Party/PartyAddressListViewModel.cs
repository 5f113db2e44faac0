/*
 * Report options view model for the party data view that starts its Options with an empty
 * additionalTitle entry, so that key is present before any input is given.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Party
{
    public class PartyAddressListViewModel : BaseReportOptionsViewModel
    {
        public override DataViewType DataViewType => DataViewType.Party;

        public PartyAddressListViewModel()
        {
            Options["additionalTitle"] = string.Empty;
        }
    }
}
