/// <summary>
/// The Obbenix product.
/// </summary>
namespace Obbenix.Core.Application.Commands.AccountSynchronization.Synchronize
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO.Accounting.Syncronization;

    /// <summary>
    /// Represents an Use Case for accounting synchronization.
    /// </summary>
    public interface ISyncronizeUseCase
    {
        /// <summary>
        /// Synchronizes postings with the Obbenix system by creating transactions with the provided data.
        /// </summary>
        /// <param name="moneyAccountCode">Target account code</param>
        /// <param name="autoResolveAccount">if <c>true</c> contra accounts will be resolved based on postings text</param>
        /// <param name="confirmTransaction">if set to <c>true</c> confirm transaction</param>
        /// <param name="postings">postings to be synchronized</param>
        /// <param name="ignoreErrors">if <c>true</c> ignore errors and synchronize only valid data</param>
        /// <param name="cancellationToken">Notifies if the operation was cancelled. If not provided, default cancellation token will be used.</param>
        /// <exception cref="System.Exception">
        /// Cannot create transaction with invalid data.
        /// or
        /// Cannot create transaction with invalid postings.
        /// or
        /// Cannot find account with code
        /// </exception>
        Task<bool> Execute(
            string moneyAccountCode,
            bool autoResolveAccount,
            bool confirmTransaction,
            IEnumerable<ParsedPosting> postings,
            bool ignoreErrors,
            CancellationToken cancellationToken);
    }
}
