// Stand-in for EFCore.BulkExtensions' DbContext bulk methods, done with plain EF Core change
// tracking and SaveChanges (one round trip per call instead of SqlBulkCopy/MERGE).
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace EFCore.BulkExtensions;

public static class DbContextBulkExtensions
{
    /// <summary>
    /// progress and type are ignored in this stub, and progress is never called; the library
    /// reports progress through that callback.
    /// </summary>
    public static Task BulkInsertAsync<T>(this DbContext context, IList<T> entities, BulkConfig? bulkConfig = null,
        Action<decimal>? progress = null, Type? type = null, CancellationToken cancellationToken = default) where T : class
        => RunAsync(context, bulkConfig, async ct =>
        {
            context.Set<T>().AddRange(entities);
            await Task.CompletedTask;
        }, cancellationToken);

    public static Task BulkUpdateAsync<T>(this DbContext context, IList<T> entities, BulkConfig? bulkConfig = null,
        Action<decimal>? progress = null, Type? type = null, CancellationToken cancellationToken = default) where T : class
        => RunAsync(context, bulkConfig, async ct =>
        {
            foreach (var entity in entities)
            {
                var existing = await FindMatchAsync(context, entity, bulkConfig, ct);
                if (existing is not null)
                    context.Entry(existing).CurrentValues.SetValues(entity);
            }
        }, cancellationToken);

    public static Task BulkInsertOrUpdateAsync<T>(this DbContext context, IList<T> entities, BulkConfig? bulkConfig = null,
        Action<decimal>? progress = null, Type? type = null, CancellationToken cancellationToken = default) where T : class
        => RunAsync(context, bulkConfig, async ct =>
        {
            foreach (var entity in entities)
            {
                var existing = await FindMatchAsync(context, entity, bulkConfig, ct);
                if (existing is null)
                    context.Set<T>().Add(entity);
                else
                    context.Entry(existing).CurrentValues.SetValues(entity);
            }
        }, cancellationToken);

    public static Task BulkDeleteAsync<T>(this DbContext context, IList<T> entities, BulkConfig? bulkConfig = null,
        Action<decimal>? progress = null, Type? type = null, CancellationToken cancellationToken = default) where T : class
        => RunAsync(context, bulkConfig, async ct =>
        {
            foreach (var entity in entities)
            {
                var existing = await FindMatchAsync(context, entity, bulkConfig, ct);
                if (existing is not null)
                    context.Set<T>().Remove(existing);
            }
        }, cancellationToken);

    /// <summary>
    /// Stages the changes, saves them and detaches what was staged, so the rows don't stay tracked
    /// after the call as with the real bulk operations.
    /// </summary>
    private static async Task RunAsync(DbContext context, BulkConfig? bulkConfig, Func<CancellationToken, Task> stage, CancellationToken cancellationToken)
    {
        var previousTimeout = context.Database.GetCommandTimeout();
        if (bulkConfig?.BulkCopyTimeout is { } timeout)
            context.Database.SetCommandTimeout(timeout);
        try
        {
            await stage(cancellationToken);
            // This also writes any change the context already had pending, whereas the library's
            // bulk methods write only the given list.
            await context.SaveChangesAsync(cancellationToken);
        }
        finally
        {
            context.Database.SetCommandTimeout(previousTimeout);
            // Detaches every tracked entry, including ones tracked before the call; the library's
            // bulk methods leave the change tracker alone.
            foreach (var entry in context.ChangeTracker.Entries().ToList())
                entry.State = EntityState.Detached;
        }
    }

    /// <summary>
    /// Finds the stored row for an entity by the configured match properties, or by its primary key.
    /// </summary>
    private static async Task<T?> FindMatchAsync<T>(DbContext context, T entity, BulkConfig? bulkConfig, CancellationToken cancellationToken) where T : class
    {
        var names = bulkConfig?.UpdateByProperties
            ?? context.Model.FindEntityType(typeof(T))?.FindPrimaryKey()?.Properties.Select(p => p.Name).ToList()
            ?? throw new InvalidOperationException($"{typeof(T).Name} has no key and no UpdateByProperties.");

        var parameter = Expression.Parameter(typeof(T), "e");
        Expression? body = null;
        foreach (var name in names)
        {
            var property = typeof(T).GetProperty(name)
                ?? throw new InvalidOperationException($"{typeof(T).Name} has no property {name}.");
            var equal = Expression.Equal(
                Expression.Property(parameter, property),
                Expression.Constant(property.GetValue(entity), property.PropertyType));
            body = body is null ? equal : Expression.AndAlso(body, equal);
        }

        var predicate = Expression.Lambda<Func<T, bool>>(body!, parameter);
        return context.Set<T>().Local.AsQueryable().FirstOrDefault(predicate)
            ?? await context.Set<T>().FirstOrDefaultAsync(predicate, cancellationToken);
    }
}
