/*
 * Holds the editable texts of the receivables single invoice report: a title and a body each for
 * invoices and credit notes, a salutation, remarks, and an address position flag. OnLoadOptions
 * reads each value from the Options store after the base load, falling back to empty text.
 * OnSaveOptions writes them back serialized before calling the base save.
 */
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Invoices.Receivables;

/// <summary>
/// This class handles the view model for the receivables single invoice report.
/// </summary>
public class ReceivablesSingleInvoiceViewModel : BaseReportOptionsViewModel
{
    #region Properties

    /// <inheritdoc />
    public override DataViewType DataViewType => DataViewType.ReceivablesInvoice;

    [Reactive] public LocalizedString InvoiceTitle { get; set; }

    [Reactive] public LocalizedString CreditNoteTitle { get; set; }

    [Reactive] public LocalizedString InvoiceBody { get; set; }

    [Reactive] public LocalizedString CreditNoteBody { get; set; }

    [Reactive] public LocalizedString Salutation { get; set; }

    [Reactive] public LocalizedString Remarks { get; set; }

    [Reactive] public bool IsAddressPositionRight { get; set; }
    #endregion

    #region Constructors

    public ReceivablesSingleInvoiceViewModel()
    {
        // Every text starts empty, so a save that runs before any load serializes empty text
        // rather than an unset property.
        InvoiceTitle = string.Empty;
        CreditNoteTitle = string.Empty;
        InvoiceBody = string.Empty;
        CreditNoteBody = string.Empty;
        Salutation = string.Empty;
        Remarks = string.Empty;
    }
    #endregion

    #region Methods

    protected override void OnLoadOptions()
    {
        base.OnLoadOptions();
        InvoiceTitle = (string?)Options["invoiceTitle"] ?? string.Empty;
        CreditNoteTitle = (string?)Options["creditNoteTitle"] ?? string.Empty;
        // The invoice body lives under the key body, not invoiceBody; load and save must go on
        // using that same key.
        InvoiceBody = (string?)Options["body"] ?? string.Empty;
        CreditNoteBody = (string?)Options["creditNoteBody"] ?? string.Empty;
        Salutation = (string?)Options["salutation"] ?? string.Empty;
        Remarks = (string?)Options["remarks"] ?? string.Empty;
        // Stored isAddressPositionLeft true gives false, false gives true, and a missing value
        // gives false. Unlike the advice of settlement model, nothing here writes the key when the
        // flag changes; only a save stores it.
        IsAddressPositionRight = !(bool?)Options["isAddressPositionLeft"] ?? false;
    }

    protected override void OnSaveOptions()
    {
        Options["invoiceTitle"] = InvoiceTitle.Serialize();
        Options["creditNoteTitle"] = CreditNoteTitle.Serialize();
        Options["body"] = InvoiceBody.Serialize();
        Options["creditNoteBody"] = CreditNoteBody.Serialize();
        Options["salutation"] = Salutation.Serialize();
        Options["remarks"] = Remarks.Serialize();
        Options["isAddressPositionLeft"] = !IsAddressPositionRight;
        base.OnSaveOptions();
    }

    #endregion
}
