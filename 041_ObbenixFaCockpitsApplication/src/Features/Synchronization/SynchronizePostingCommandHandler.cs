using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.PostingsStream;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;
using AccountType = Obbenix.Fa.Cockpits.Domain.Entities.Common.AccountType;

namespace Obbenix.Fa.Cockpits.Application.Features.Synchronization;

/// <summary>
/// Handles the synchronization of a specific tenant's postings from the FA.Legacy.ServerContract stream storage into the Cockpit database.
/// </summary>
/// <remarks>
/// This handler:
/// 1. Retrieves or creates a synchronization checkpoint for the tenant to track progress.
/// 2. Fetches new postings from the FA.Legacy.ServerContract storage since the last checkpoint.
/// 3. Groups postings by account and cost center to optimize balance processing.
/// 4. Updates existing balances or creates new ones, applying the new postings.
/// 5. Updates the checkpoint with the last processed position to ensure idempotency.
/// </remarks>
/// <param name="context">The Cockpit database context for data access.</param>
/// <param name="postingsStream">The stream service for retrieving postings from FA.Legacy.ServerContract storage.</param>
internal class SynchronizePostingCommandHandler(CockpitDbContext context, IPostingsStream postingsStream)
    : IRequestHandler<SynchronizeTenantCommand, bool>
{
    /// <summary>
    /// Processes the synchronization command to import and apply postings from the postings stream.
    /// </summary>
    /// <param name="request">The command containing the tenant ID.</param>
    /// <param name="cancellationToken">Token to cancel the operation.</param>
    /// <returns>
    /// True if new postings were processed; false if there were no new postings to sync.
    /// </returns>
    /// <exception cref="OperationCanceledException">Thrown if the operation is cancelled.</exception>
    public async Task<bool> Handle(SynchronizeTenantCommand request, CancellationToken cancellationToken)
    {
        var checkpoint = await context.PostingCheckpoints.SingleOrDefaultAsync(x => x.TenantId == request.TenantId,
            cancellationToken);

        // The first run for a tenant starts from a fresh checkpoint, which is added to the context
        // so the position reached is stored with the balances.
        if (checkpoint == null)
        {
            checkpoint = PostingCheckpoint.Create(request.TenantId);
            context.PostingCheckpoints.Add(checkpoint);
        }

        var postings = await postingsStream.GetSince(request.TenantId, checkpoint.Value, cancellationToken);

        var postingsGroups = GetPostingsGroups(postings.Postings);

        var tenantId = TenantId.Of(request.TenantId);
        foreach (var (balanceKey, postingsList) in postingsGroups)
        {
            var (accountId, costCenterId) = balanceKey;
            // The balance is looked up once per account and cost center rather than once per
            // posting, which keeps the number of database queries equal to the number of groups.
            var balance = await context.Balances.SingleOrDefaultAsync(
                x => x.TenantId == tenantId && x.AccountId == accountId && x.CostCenterId == costCenterId,
                cancellationToken);
            if (balance == null)
            {
                // A new balance takes its account type from the first posting in its group; the
                // group is only created when a posting is added, so index 0 always exists.
                var accountType = postingsList[0].AccountType;
                balance = Balance.Create(tenantId, accountId, costCenterId, accountType);
                context.Balances.Add(balance);
            }

            balance.ProcessPostings(postingsList);
        }

        // The checkpoint moves to the stream's last position even when no postings came back.
        // Nothing is saved here, so balances and checkpoint are persisted together only when the
        // caller saves the context.
        checkpoint.Update(postings.LastPosition);

        // The result reports whether this batch held any postings, so the caller can tell whether
        // more may be waiting.
        return postings.Postings.Any();
    }

    /// <summary>
    /// Groups postings by their associated account and cost center for efficient balance updates.
    /// </summary>
    /// <param name="postings">The postings set to group.</param>
    /// <returns>
    /// A dictionary where the key is a BalanceKey (AccountId, CostCenterId) and the value is a list of Posting value objects.
    /// </returns>
    /// <remarks>
    /// This grouping ensures that all postings affecting the same account and cost center balance are processed together,
    /// improving efficiency and ensuring consistent recalculation of running totals.
    /// </remarks>
    private Dictionary<BalanceKey, IList<Posting>> GetPostingsGroups(IEnumerable<PostingDto> postings)
    {
        var postingGroups = new Dictionary<BalanceKey, IList<Posting>>();
        foreach (var postingDto in postings)
        {
            var date = Date.Of(postingDto.DocumentDate);
            var accountId = AccountId.Of(postingDto.AccountId);
            var accountType = AccountType.Of((int)postingDto.AccountType);
            var costCenterId = CostCenterId.Of(postingDto.CostCenterId);
            var balanceAmount = BalanceAmount.Of(postingDto.IsDebit, postingDto.Amount);
            var confirmationState = ConfirmationState.Of(postingDto.IsConfirmed);
            var deletionState = DeletionState.Of(postingDto.IsDeleted);

            // Records compare by value, so postings with equal account and cost center ids land in
            // the same group.
            var balanceKey = new BalanceKey(accountId, costCenterId);
            if (!postingGroups.TryGetValue(balanceKey, out var postingList))
            {
                postingList = new List<Posting>();
                postingGroups[balanceKey] = postingList;
            }

            postingList.Add(new Posting(date, accountType, balanceAmount, confirmationState, deletionState));

            // Tax is split out only when the posting carries a tax code (VatId other than -1) and
            // its tax account differs from the posting's own account; otherwise the whole amount
            // stays on one balance, so no second entry is booked against the same account.
            if (postingDto.VatId != -1 && postingDto.AccountId != postingDto.VatAccountId)
            {
                var vatAccountId = AccountId.Of(postingDto.VatAccountId);
                var vatAccountType = AccountType.Of((int)postingDto.VatAccountType);
                // The tax posting takes its debit or credit side from the main posting, and shares
                // its date, confirmation and deletion state, so both move together when the source
                // posting changes state.
                var vatBalanceAmount = BalanceAmount.Of(postingDto.IsDebit, postingDto.VatAmount);
                // The tax amount is grouped under the main posting's cost center, so tax balances
                // are kept per cost center as well.
                var vatBalanceKey = new BalanceKey(vatAccountId, costCenterId);
                if (!postingGroups.TryGetValue(vatBalanceKey, out var vatPostingList))
                {
                    vatPostingList = new List<Posting>();
                    postingGroups[vatBalanceKey] = vatPostingList;
                }

                vatPostingList.Add(new Posting(date, vatAccountType, vatBalanceAmount, confirmationState,
                    deletionState));
            }
        }

        return postingGroups;
    }

    /// <summary>
    /// Represents a composite key for grouping balance entries by account and cost center.
    /// </summary>
    /// <param name="AccountId">The account identifier.</param>
    /// <param name="CostCenterId">The cost center identifier.</param>
    private record BalanceKey(AccountId AccountId, CostCenterId CostCenterId);
}
