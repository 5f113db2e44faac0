/*
 * Loads payment runs for payables (the creditor role) or receivables (the debtor role). Both are
 * limited to the Open transaction type and can be narrowed to confirmed or unconfirmed runs. The
 * public methods call Get, which puts its parameters into a one-row "Payment" request table in the
 * query's data set and sends a LoadPaymentTree query. Get then wraps the returned "Payment" table
 * in a TzDataTable and reads typed values by filter key, so each result row becomes one
 * PaymentRun.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Utils;
using IxtaVik;
using IxtaVik.Types;

namespace Obbenix.Fa.Legacy.Client.Services;

internal class PaymentService : IPaymentService
{
    private readonly ObbenixManager _manager;

    internal PaymentService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public Task<IReadOnlyList<PaymentRun>> GetPayablesPaymentRuns(ConfirmationFilter confirmationFilter,
                                                                  CancellationToken cancellationToken = default)
    {
        return this.Get(TzPersonRole.CREDITOR,
                        TzPaymentTransactionType.Open,
                        confirmationFilter,
                        cancellationToken);
    }

    public Task<IReadOnlyList<PaymentRun>> GetReceivablesPaymentRuns(ConfirmationFilter confirmationFilter,
                                                                     CancellationToken cancellationToken = default)
    {
        return this.Get(TzPersonRole.DEBTOR,
                        TzPaymentTransactionType.Open,
                        confirmationFilter,
                        cancellationToken);
    }

    /// <summary>
    /// The parameters go to the server as columns of a request table, not as a DTO.
    /// </summary>
    private async Task<IReadOnlyList<PaymentRun>> Get(TzPersonRole personRole,
                                                      TzPaymentTransactionType paymentTransactionType,
                                                      ConfirmationFilter confirmationFilter,
                                                      CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.LoadPaymentTree);
        
        // Both enums are stored as their int values.
        var table = sendQuery.DS.Tables.Add("Payment");
        table.Columns.Add("paymentTransactionTypeFID", typeof(int));
        table.Columns.Add("personRoleFID", typeof(int));
        var row = table.NewRow();
        row["paymentTransactionTypeFID"] = (int)paymentTransactionType;
        row["personRoleFID"] = (int)personRole;
        // For All the isConfirmed column is left out entirely, so runs come back whatever their
        // confirmation state.
        if (confirmationFilter != ConfirmationFilter.All)
        {
            table.Columns.Add("isConfirmed", typeof(bool));
            // Confirmed writes true; any other value except All writes false.
            row["isConfirmed"] = confirmationFilter == ConfirmationFilter.Confirmed;
        }

        // The row is added only once all its values are set, so the request table holds exactly
        // one row.
        table.Rows.Add(row);
        
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        // TzDataTable lets each column be read by its filter key through typed accessors such as
        // GuidValue and StringTrimValue.
        return
            new TzDataTable(response.DS.Tables["Payment"])
                .Rows.Select(dr =>
                        {
                            var paymentID = dr[TzPaymentFilter.PaymentID].GuidValue;
                            // accessClass is read from the PartyID column and passed as
                            // PaymentRun's second argument.
                            var accessClass = dr[TzPaymentFrnFilter.PartyID].IntValue;
                            var booking = dr[TzPaymentFrnFilter.Booking].DateTimeValue;
                            var paymentTerms = dr[TzPaymentFrnFilter.PaymentTerms].DateTimeValue;
                            var description = dr[TzPaymentFilter.Description].StringTrimValue;
                            var note = dr[TzPaymentFrnFilter.AccountingReference].StringTrimValue;
                            var amount = dr[TzPaymentFilter.Amount].DecimalValue;
                            var valueAdjustment = dr[TzPaymentFilter.ValueAdjustment].DecimalValue;
                            var voucherNumber = dr[TzPaymentFrnFilter.VoucherNumber].StringTrimValue;
                            var voucher = dr[TzPaymentFrnFilter.Voucher].BooleanValue;
                            var amountOpen = dr[TzPaymentFilter.AmountOpen].DecimalValue;
                            var bookingRequested = dr[TzPaymentFrnFilter.BookingRequested].BooleanValue;
                            // valueAdjustmentApplies and confirmationDate both depend on the
                            // Confirmation column.
                            var valueAdjustmentApplies = dr[TzPaymentFrnFilter.Confirmation].BooleanValue;
                            var selected = dr[TzPaymentFrnFilter.Selected].BooleanValue;
                            var accessLevel = dr[TzPaymentFrnFilter.AccessLevel].IntValue;
                            // When Confirmation is false, confirmationDate is null; when it is
                            // true, the date comes from ConfirmationDate.
                            DateTime? confirmationDate = dr[TzPaymentFrnFilter.Confirmation].BooleanValue
                                                             ? dr[TzPaymentFrnFilter.ConfirmationDate].DateTimeValue
                                                             : null;
                            // confirmed holds the trimmed PersonName value and is passed as the
                            // last argument.
                            var confirmed = dr[TzPaymentFrnFilter.PersonName].StringTrimValue;

                            // The arguments are matched to the constructor by position, and
                            // several neighbours share a type (two DateTimes, several decimals,
                            // strings and bools), so the compiler will not catch a swap.
                            return new PaymentRun(paymentID,
                                                  accessClass,
                                                  booking,
                                                  paymentTerms,
                                                  description,
                                                  note,
                                                  amount,
                                                  valueAdjustment,
                                                  voucherNumber,
                                                  voucher,
                                                  amountOpen,
                                                  bookingRequested,
                                                  valueAdjustmentApplies,
                                                  selected,
                                                  accessLevel,
                                                  confirmationDate,
                                                  confirmed);
                        })
                .ToList();
    }
}
