/*
 * Fills the partner lookup of a report-options section. AssignPartners sets the three column
 * captions through a resource callback tied to the view model, binds the lookup's EditValue to the
 * "partnerFID" entry of the options, and gives the lookup a projected partner list.
 */
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.Reporting.DevEx.ReportOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public partial class PartnerControl : SectionControl
{
    public PartnerControl()
    {
        InitializeComponent();
    }

    public void AssignPartners(Partner[] partners, BaseReportOptionsViewModel vm,
        CompositeDisposable disposables)
    {
        this.ApplyResources(vm, resources =>
        {
            // Column indexes follow the order the designer adds them in, and keys Columns1,
            // Columns3 and Columns5 are the caption keys used there.
            lookUpPartner.Properties.Columns[0].Caption = resources.GetString("lookUpPartner.Properties.Columns1");
            lookUpPartner.Properties.Columns[1].Caption = resources.GetString("lookUpPartner.Properties.Columns3");
            lookUpPartner.Properties.Columns[2].Caption = resources.GetString("lookUpPartner.Properties.Columns5");
        });

        lookUpPartner.BindDynamicOptions(nameof(lookUpPartner.EditValue), vm.Options, "partnerFID", disposables);
        // A row with Id -1 gets a null Participation; for example, Id 7 with 0.5 keeps 0.5, while
        // Id -1 with 0.5 becomes null.
        lookUpPartner.Properties.DataSource = partners.Select(item =>
                new { item.Id, item.Name, item.Description, Participation = item.Id == -1 ? default : (decimal?)item.Participation })
            .ToList();
    }
}
