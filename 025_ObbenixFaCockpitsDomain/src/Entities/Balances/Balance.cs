/*
 * Represents one tenant's balance for an account and cost center, and turns a batch of postings
 * into domain events. ProcessPostings checks each posting's account type, skips unconfirmed
 * postings, negates deleted ones and nets the rest per date and per year. It then queues one daily
 * event per date and one annual event per year in DomainEvents for later handling.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances.DomainEvents;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances.Rules;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.Balances;
public class Balance : IHasDomainEvent
{
    private AccountType _accountType;

    public BalanceId Id { get; init; }
    public AccountId AccountId { get; init; }
    public CostCenterId CostCenterId { get; init; }
    public TenantId TenantId { get; init; }
    public AccountType Type { get => _accountType; }
    /// <summary>
    /// Events pile up across ProcessPostings calls, since nothing here clears them.
    /// </summary>
    public List<DomainEvent> DomainEvents { get; } = [];


    private Balance()
    {
    }

    public static Balance Create()
    {
        return new Balance();
    }

    public static Balance Create(TenantId tenantId, AccountId accountId, CostCenterId costCenterId, AccountType accountType)
    {
        return new Balance
        {
            Id = new BalanceId(Guid.NewGuid()),
            AccountId = accountId,
            CostCenterId = costCenterId,
            TenantId = tenantId,
            _accountType = accountType
        };
    }

    /// <summary>
    /// Guid.Empty is replaced by a new Guid, so the balance never gets an empty id.
    /// </summary>
    public static Balance Create(Guid Id, TenantId tenantId, AccountId accountId, CostCenterId costCenterId, AccountType accountType)
    {
        return new Balance
        {
            Id = new BalanceId(Id == Guid.Empty ? Guid.NewGuid() : Id),
            AccountId = accountId,
            CostCenterId = costCenterId,
            TenantId = tenantId,
            _accountType = accountType
        };
    }

    public void ProcessPostings(IEnumerable<Posting> postings)
    {
        var processedPostings = new Dictionary<Date, BalanceAmount>();
        var processedAnnualPostings = new Dictionary<Year, BalanceAmount>();

        foreach (var posting in postings)
        {
            // The rule runs before the confirmation filter, so unconfirmed postings are
            // type-checked too.
            new PostingAccountTypeMustCorrespondRule(_accountType, posting.AccountType).Check();

            if (posting.ConfirmationState == ConfirmationState.NotConfirmed)
                continue;

            // Deleted postings count negatively to cancel their earlier effect; example: 100
            // posted and the same 100 deleted on one date net to zero, and an event with that zero
            // is still raised.
            int sign = posting.DeletionState == DeletionState.NotDeleted ? 1 : -1;

            if (processedPostings.TryGetValue(posting.Date, out BalanceAmount current))
            {
                processedPostings[posting.Date] = current + (sign * posting.Balance);
            }
            else
            {
                processedPostings[posting.Date] = sign * posting.Balance;
            }

            // Every counted posting also feeds its year's total, so each annual event equals the
            // sum of that year's daily events in this batch.
            Year year = posting.Date.GetYear();
            if (processedAnnualPostings.TryGetValue(year, out BalanceAmount annualPosting))
            {
                processedAnnualPostings[year] = annualPosting + (sign * posting.Balance);
            }
            else
            {
                processedAnnualPostings[year] = sign * posting.Balance;
            }

        }

        foreach (var posting in processedPostings)
        {
            this.DomainEvents.Add(new DailyBalanceChangedDomainEvent(Id, posting.Key, posting.Value));
        }
        foreach (var posting in processedAnnualPostings)
        {
            this.DomainEvents.Add(new AnnualBalanceChangedDomainEvent(Id, posting.Key, posting.Value));
        }
    }
}
