using EFCore.BulkExtensions;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Repositories;

/// <summary>
///     Collects entity mutations, saves them with EF Core bulk operations in <see cref="SaveChangesAsync" /> and exposes
///     the domain events of the mutated entities.
/// </summary>
internal abstract partial class BulkChangeRepository<TRef, TEnt, TModel> : IDomainEventAccessor, IBulkSaver
    where TEnt : class
    where TModel : class, IModel<TEnt, TModel>
{
    private readonly DbContext db;

    protected virtual BulkConfig BulkConfig { get; } = new();

    /// <summary>
    ///     The properties to match on when models are updated, merged or deleted. If null, <see cref="BulkConfig" /> is
    ///     used as it is.
    /// </summary>
    protected virtual List<string>? MergeKeyProperties => null;

    /// <summary>
    ///     Entities that are to be inserted.
    /// </summary>
    protected IDictionary<TRef, TEnt> CreatedEntities { get; init; } = null!;

    /// <summary>
    ///     Entities that are to be updated.
    /// </summary>
    protected IDictionary<TRef, TEnt> UpdatedEntities { get; init; } = null!;

    /// <summary>
    ///     Entities that are to be inserted or updated.
    /// </summary>
    protected IDictionary<TRef, TEnt> CreatedOrUpdatedEntities { get; init; } = null!;

    /// <summary>
    ///     Entities that are to be deleted.
    /// </summary>
    protected IDictionary<TRef, TEnt> DeletedEntities { get; init; } = null!;

    public virtual async Task SaveChangesAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Built once and shared by update, upsert and delete, which must all match rows on the
            // same key properties.
            BulkConfig mergeConfig = CreateMergeConfig();

            // 1. Create
            await ExecuteBulkOperationAsync(
                CreatedEntities,
                (models, ct) => db.BulkInsertAsync(models, BulkConfig, cancellationToken: ct), cancellationToken);

            // 2. Update
            await ExecuteBulkOperationAsync(
                UpdatedEntities,
                (models, ct) => db.BulkUpdateAsync(models, mergeConfig, cancellationToken: ct), cancellationToken);

            // 3. Create or update
            await ExecuteBulkOperationAsync(
                CreatedOrUpdatedEntities,
                (models, ct) => db.BulkInsertOrUpdateAsync(models, mergeConfig, cancellationToken: ct), cancellationToken);

            // 4. Delete
            await ExecuteBulkOperationAsync(
                DeletedEntities,
                (models, ct) => db.BulkDeleteAsync(models, mergeConfig, cancellationToken: ct), cancellationToken);
        }
        catch (Exception ex)
        {
            // No logging possible
            string repositoryType = GetType().FullName ?? GetType().Name;
            string modelType = typeof(TModel).FullName ?? typeof(TModel).Name;
            // The original exception stays attached as the inner exception; the message names the
            // repository and model type so the failing save can be traced without a logger.
            throw new InvalidOperationException(
                $"An error occurred while saving changes in bulk in {repositoryType} for model {modelType}.",
                ex);
        }
    }

    private BulkConfig CreateMergeConfig()
    {
        if (MergeKeyProperties == null)
            return BulkConfig;

        // Only the timeout, copy options and match properties are carried over; any other setting
        // on BulkConfig is not used for update, merge or delete.
        return new BulkConfig
        {
            BulkCopyTimeout = BulkConfig.BulkCopyTimeout,
            SqlBulkCopyOptions = BulkConfig.SqlBulkCopyOptions,
            UpdateByProperties = MergeKeyProperties
        };
    }

    private async Task ExecuteBulkOperationAsync(
        IDictionary<TRef, TEnt> entities,
        Func<IList<TModel>, CancellationToken, Task> operation,
        CancellationToken cancellationToken)
    {
        // Empty sets are skipped, so no bulk call reaches the database for them.
        if (entities.Count == 0)
            return;

        IList<TModel> models = CreateModels(entities.Values);
        await operation(models, cancellationToken);
    }

    /// <summary>
    ///     Returns the domain events of the mutated entities.
    /// </summary>
    public IReadOnlyList<DomainEvent> GetDomainEvents()
    {
        // Events are gathered in the order create, update, create-or-update, delete; entities that
        // do not carry domain events add none.
        List<DomainEvent> events = [];

        events.AddRange(CreatedEntities.Values.OfType<IHasDomainEvent>().SelectMany(x => x.DomainEvents));
        events.AddRange(UpdatedEntities.Values.OfType<IHasDomainEvent>().SelectMany(x => x.DomainEvents));
        events.AddRange(CreatedOrUpdatedEntities.Values.OfType<IHasDomainEvent>().SelectMany(x => x.DomainEvents));
        events.AddRange(DeletedEntities.Values.OfType<IHasDomainEvent>().SelectMany(x => x.DomainEvents));

        return new DomainEventsCollection(events);
    }
}
