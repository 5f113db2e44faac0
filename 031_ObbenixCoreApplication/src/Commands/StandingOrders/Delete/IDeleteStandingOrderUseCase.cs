namespace Obbenix.Core.Application.Commands.StandingOrders.Delete
{
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents an Use Case for deleting a standing order.
    /// </summary>
    public interface IDeleteStandingOrderUseCase
    {
        /// <summary>
        /// Deletes the specified standing order.
        /// </summary>
        /// <param name="standingOrderId">The standing order identifier.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task Delete(int standingOrderId, CancellationToken cancellationToken);
    }
}
