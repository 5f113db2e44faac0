using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

/// <summary>
/// This class handles the view model for the creditor turnover report.
/// </summary>
public class CreditorTurnoverViewModel : TurnoverViewModel
{
    #region Properties

    /// <inheritdoc />
    public override DataViewType DataViewType => DataViewType.PayablesInvoice;
    #endregion
}
