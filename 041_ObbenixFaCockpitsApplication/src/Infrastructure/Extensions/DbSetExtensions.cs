using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Extensions;

public static class DbSetExtensions
{
    /// <summary>
    /// Finds the first entity matching the predicate among those the context already tracks
    /// (including added, unsaved ones), else in the database.
    /// </summary>
    public static async Task<T?> LookupWithLocalAsync<T>(this DbSet<T> set, Expression<Func<T, bool>> predicate, CancellationToken cancellationToken)
        where T : class
        => set.Local.AsQueryable().FirstOrDefault(predicate) ?? await set.FirstOrDefaultAsync(predicate, cancellationToken);
}
