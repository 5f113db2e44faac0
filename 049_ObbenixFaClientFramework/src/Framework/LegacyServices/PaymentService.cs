/*
 * Confirmation filter values and a service that loads receivables or payables payment runs,
 * narrowed by that filter.
 */
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public enum ConfirmationFilter
{
    /// <summary>
    /// Confirmed is zero, so an unset filter value means Confirmed, not All.
    /// </summary>
    Confirmed = 0,
    NotConfirmed = 1,
    All = 2,
}

public interface IPaymentService
{
    Task<IReadOnlyList<PaymentRun>> GetReceivablesPaymentRuns(ConfirmationFilter confirmationFilter, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<PaymentRun>> GetPayablesPaymentRuns(ConfirmationFilter confirmationFilter, CancellationToken cancellationToken = default);

}
