using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

/// <summary>
/// This class handles the view model for the payables invoices journal report.
/// </summary>
public class PayablesInvoicesJournalViewModel : BaseReportOptionsViewModel
{
    #region Properties

    /// <inheritdoc />
    public override DataViewType DataViewType => DataViewType.PayablesInvoice;

    #endregion
    #region Constructors

    /// <summary>
    /// The additional title is blanked at construction so this journal prints without it.
    /// </summary>
    public PayablesInvoicesJournalViewModel()
    {
        // we don't want to show additional title for creditor invoices journal,
        // so set it to empty string
        Options["additionalTitle"] = string.Empty;
    }

    #endregion
    #region Methods
    /// <inheritdoc />
    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Details are shown and the recap is hidden, on top of the base common options.
        return base.BuildCommonOptions().Concat([
            SetCommonOption(CommonOption.showInvoicesWithDetails, true),
            SetCommonOption(CommonOption.showRecap, false)
        ]);
    }

    #endregion
}
