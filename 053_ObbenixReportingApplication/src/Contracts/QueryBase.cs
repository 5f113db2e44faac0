namespace Obbenix.Reporting.Application.Contracts;

/// <summary>
/// Base record type for queries. Queries are used to retrieve data and should not have side effects.
/// </summary>
/// <param name="id">The unique identifier for the query. Generated automatically if not specified.</param>
public abstract record QueryBase<TResult> : IQuery<TResult>
{
    /// <summary>
    /// Stored once at construction so Id stays the same for the life of the query instance.
    /// </summary>
    private readonly Guid _id;

    protected QueryBase() => _id = Guid.NewGuid();

    /// <summary>
    /// Lets a caller reuse a known identifier instead of generating a fresh one.
    /// </summary>
    protected QueryBase(Guid id) => _id = id;

    /// <summary>
    /// Gets the unique identifier for this query.
    /// </summary>
    public Guid Id => _id;
}
