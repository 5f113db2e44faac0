namespace Obbenix.Core.Application.Providers.Postings
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Application.Providers.Postings.DTO;

    /// <summary>
    /// Provides access to postings.
    /// </summary>
    public interface IPostingsProvider
    {
        /// <summary>
        /// Gets the postings.
        /// </summary>
        /// <param name="accountCode">The account code.</param>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateUntil">The date until.</param>
        /// <param name="onlyConfirmed">if set to <c>true</c> include only confirmed postings.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IEnumerable<Posting>> GetPostings(string accountCode, DateTime dateFrom, DateTime dateUntil, bool onlyConfirmed, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the postings text.
        /// </summary>
        /// <param name="contraAccountCode">The contra account code.</param>
        /// <param name="maxCount">The maximum count.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IEnumerable<PostingText>> GetPostingsText(string contraAccountCode, int maxCount, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the postings by dates and account code.
        /// </summary>
        /// <param name="dateFrom">The date from.</param>
        /// <param name="dateUntil">The date until.</param>
        /// <param name="accountCode">The account code.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IEnumerable<Posting>> GetPostingsByDatesAndAccountCode(DateTime dateFrom, DateTime dateUntil, string accountCode, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the postings by transaction identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IEnumerable<Posting>> GetByTransactionId(Guid id, CancellationToken cancellationToken);
    }
}
