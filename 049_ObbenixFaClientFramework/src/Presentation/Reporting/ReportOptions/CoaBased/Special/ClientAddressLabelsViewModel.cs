/*
 * Options for client address labels, keyed by a client GUID option and a working list of tenants.
 * The report exposes no common options.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class ClientAddressLabelsViewModel : BaseReportOptionsViewModel
{
    public List<Tenant> SelectedTenants { get; }

    public ClientAddressLabelsViewModel()
    {
        Options["clientGUID"] = Guid.Empty;
        // The collection expression copies Context.Tenants into a new list, so adding or removing
        // items here leaves Context.Tenants unchanged.
        SelectedTenants = [.. Context.Tenants];
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Returning an empty sequence drops every inherited common option.
        return [];
    }
}
