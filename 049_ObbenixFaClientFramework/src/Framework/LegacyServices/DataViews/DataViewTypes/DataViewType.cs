/*
 * Defines a fixed set of data view types, each one paired with a factory that builds its DataView.
 * Most of them create a DefaultDataView with a numeric id and no fields. Posting instead creates a
 * GeneralLedgerDataView, which supplies id 13 and a field list of its own; that fills the gap
 * between FiscalYear (12) and Account (14). Each call to CreateDataView runs the factory again, so
 * every caller gets a new view with its own field list.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

/// <summary>
/// Instances can only be created inside this class, so the static properties below are the only
/// values. Because this is a class and not a record, two values are equal only if they are the same
/// instance.
/// </summary>
public class DataViewType {
    /// <summary>
    /// Set once by the constructor and called on every CreateDataView; nothing else assigns it.
    /// </summary>
    Func<DataView> _dvFactory;

    private DataViewType(Func<DataView> dvFactory) {
        _dvFactory = dvFactory;
    }

    /// <summary>
    /// Runs the stored factory, so each call builds a new DataView instead of returning a cached
    /// one.
    /// </summary>
    public DataView CreateDataView() => _dvFactory();

    /// <summary>
    /// NONE maps to id -1, outside the 0 to 35 range that the other types use.
    /// </summary>
    public static DataViewType NONE { get; } = new(() => new DefaultDataView(-1));
    public static DataViewType Bank { get; } = new(() => new DefaultDataView(0));
    public static DataViewType BankAccount { get; } = new(() => new DefaultDataView(1));
    public static DataViewType Country { get; } = new(() => new DefaultDataView(2));
    public static DataViewType Currency { get; } = new(() => new DefaultDataView(3));
    public static DataViewType Depreciation { get; } = new(() => new DefaultDataView(4));
    public static DataViewType Language { get; } = new(() => new DefaultDataView(5));
    public static DataViewType NumRange { get; } = new(() => new DefaultDataView(6));
    public static DataViewType Partner { get; } = new(() => new DefaultDataView(7));
    public static DataViewType ReminderFee { get; } = new(() => new DefaultDataView(8));
    public static DataViewType VAT { get; } = new(() => new DefaultDataView(9));
    public static DataViewType ZipCode { get; } = new(() => new DefaultDataView(10));
    public static DataViewType Client_Depricated { get; } = new(() => new DefaultDataView(11));
    public static DataViewType FiscalYear { get; } = new(() => new DefaultDataView(12));
    /// <summary>
    /// This is the only type whose view carries predefined fields; the rest start with an empty
    /// list.
    /// </summary>
    public static DataViewType Posting { get; } = new(() => new GeneralLedgerDataView());
    public static DataViewType Account { get; } = new(() => new DefaultDataView(14));
    public static DataViewType Party { get; } = new(() => new DefaultDataView(15));
    public static DataViewType Debtor { get; } = new(() => new DefaultDataView(16));
    public static DataViewType Creditor { get; } = new(() => new DefaultDataView(17));
    public static DataViewType ReceivablesInvoice { get; } = new(() => new DefaultDataView(18));
    public static DataViewType PayablesInvoice { get; } = new(() => new DefaultDataView(19));
    public static DataViewType Reminder { get; } = new(() => new DefaultDataView(20));
    public static DataViewType ReceivablesManualPayment { get; } = new(() => new DefaultDataView(21));
    public static DataViewType PayablesManualPayment { get; } = new(() => new DefaultDataView(22));
    public static DataViewType ReceivablesPaymentRun { get; } = new(() => new DefaultDataView(23));
    public static DataViewType ReceivablesESRPayment { get; } = new(() => new DefaultDataView(24));
    public static DataViewType PayablesPaymentRun { get; } = new(() => new DefaultDataView(25));
    public static DataViewType Interest { get; } = new(() => new DefaultDataView(26));
    public static DataViewType PayTerm { get; } = new(() => new DefaultDataView(27));
    public static DataViewType RecurrentPosting { get; } = new(() => new DefaultDataView(28));
    public static DataViewType FRTreeView { get; } = new(() => new DefaultDataView(29));
    public static DataViewType COATreeView { get; } = new(() => new DefaultDataView(30));
    public static DataViewType CashFlow { get; } = new(() => new DefaultDataView(31));
    public static DataViewType StandingOrder { get; } = new(() => new DefaultDataView(32));
    public static DataViewType Valuation { get; } = new(() => new DefaultDataView(33));
    public static DataViewType ReceivablesPaymentOrder { get; } = new(() => new DefaultDataView(34));
    public static DataViewType PayablesPaymentOrder { get; } = new(() => new DefaultDataView(35));
}
