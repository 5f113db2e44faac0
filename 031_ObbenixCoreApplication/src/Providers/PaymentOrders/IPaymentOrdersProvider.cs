namespace Obbenix.Core.Application.Providers.PaymentOrders
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Application.Providers.PaymentOrders.DTO;

    /// <summary>
    /// Provides access to payment orders.
    /// </summary>
    public interface IPaymentOrdersProvider
    {
        /// <summary>
        /// Gets the details.
        /// </summary>
        /// <param name="orderNumber">The order number.</param>
        /// <param name="orderDate">The order date.</param>
        /// <param name="paymentRunNum">The payment run number.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<PaymentOrderDetail> GetDetails(int orderNumber, DateTime orderDate, int paymentRunNum, CancellationToken cancellationToken);
    }
}
