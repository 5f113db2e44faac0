/*
 * General ledger (posting) data view with type id 13 and a fixed set of 15 filterable fields.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

/// <summary>
/// Internal and built only through the DataViewType.Posting factory, which creates a new instance,
/// with a new list, on every call.
/// </summary>
internal class GeneralLedgerDataView : DataView {
    /// <summary>
    /// Each field pairs a camelCase key with a localized label and a ValueType, and the ValueType
    /// chooses the filter view model. For example, docDate uses DateValue and vatCode uses
    /// VatValue, and both of these produce a StringFilterValueViewModel. The debit and credit
    /// display amounts are separate fields next to amount and fcAmount, and all four are filtered
    /// as amounts.
    /// </summary>
    internal GeneralLedgerDataView() : base(13, new List<DataViewField> {
        new DataViewField("amount", ReportingLocalization.DataView_Amount, ValueType.AmountValue),
        new DataViewField("fcAmount", ReportingLocalization.DataView_Foreign_Amount, ValueType.AmountValue),
        new DataViewField("docNum", ReportingLocalization.DataView_Doc, ValueType.IntegerValue),
        new DataViewField("docDate", ReportingLocalization.DataView_Doc_Date, ValueType.DateValue),
        new DataViewField("accountCode", ReportingLocalization.DataView_Account, ValueType.AccountValue),
        new DataViewField("contraAccount", ReportingLocalization.DataView_Contra_Acc, ValueType.AccountValue),
        new DataViewField("costCenterCode", ReportingLocalization.DataView_Cost_Center, ValueType.CostCenterValue),
        new DataViewField("partyNum", ReportingLocalization.DataView_Party, ValueType.IntegerValue),
        new DataViewField("invoiceNum", ReportingLocalization.DataView_Invoice, ValueType.IntegerValue),
        new DataViewField("text", ReportingLocalization.DataView_Text, ValueType.TextValue),
        new DataViewField("debitDisplayAmount", ReportingLocalization.DataView_Debit, ValueType.AmountValue),
        new DataViewField("creditDisplayAmount", ReportingLocalization.DataView_Credit, ValueType.AmountValue),
        new DataViewField("vatAmount", ReportingLocalization.DataView_VAT_Amount, ValueType.AmountValue),
        new DataViewField("vatCode", ReportingLocalization.DataView_VAT_Code, ValueType.VatValue),
        new DataViewField("isConfirmed", ReportingLocalization.DataView_Confirmed, ValueType.BooleanValue)
    }) { }
}
