namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Payables;

/// <summary>
/// This class handles the view model for the open invoices by party report.
/// </summary>
public class PayablesOpenInvoicesByPartyViewModel : PayablesOpenInvoicesViewModel
{
    #region Overriden Properties

    /// <inheritdoc />
    protected override bool OrderByInvoiceDate => false;
    #endregion
}
