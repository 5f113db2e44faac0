/*
 * Configures the creditor statement report options by fixing the person role and data view to
 * creditor. It also extends the inherited common option list with one extra option.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

/// <summary>
/// This class handles the view model for the creditor statement report.
/// </summary>
public class CreditorStatementViewModel : StatementViewModel
{
    #region Properties

    /// <inheritdoc />
    protected override PersonRole PersonRole => PersonRole.Creditor;

    /// <inheritdoc />
    public override DataViewType DataViewType => DataViewType.Creditor;

    #endregion
    #region Methods
    /// <inheritdoc />
    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Append keeps the inherited options in their order and adds inclNotAuthorized last, set
        // to true.
        return base.BuildCommonOptions().Append(SetCommonOption(CommonOption.inclNotAuthorized, true));
    }

    #endregion
}
