namespace Obbenix.Core.Application.Commands.StandingOrders.Save
{
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO.StandingOrders;

    /// <summary>
    /// Represents an Use Case for saving a standing order.
    /// </summary>
    public interface ISaveStandingOrderUseCase
    {
        /// <summary>
        /// Saves the specified standing order.
        /// </summary>
        /// <param name="standingOrder">The standing order.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<int> Save(StandingOrder standingOrder, CancellationToken cancellationToken);
    }
}
