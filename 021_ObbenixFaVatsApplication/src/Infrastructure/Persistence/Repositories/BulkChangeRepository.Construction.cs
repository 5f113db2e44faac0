using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Repositories;

internal abstract partial class BulkChangeRepository<TRef, TEnt, TModel>
{
    /// <summary>
    ///     Starts with no queued changes; they are written through <paramref name="db" /> on save.
    /// </summary>
    protected BulkChangeRepository(DbContext db)
    {
        this.db = db;
        CreatedEntities = new Dictionary<TRef, TEnt>();
        UpdatedEntities = new Dictionary<TRef, TEnt>();
        CreatedOrUpdatedEntities = new Dictionary<TRef, TEnt>();
        DeletedEntities = new Dictionary<TRef, TEnt>();
    }

    /// <summary>
    ///     Maps the queued entities to the models the bulk operations write.
    /// </summary>
    protected virtual IList<TModel> CreateModels(IEnumerable<TEnt> entities)
        => entities.Select(TModel.FromEntity).ToList();
}
