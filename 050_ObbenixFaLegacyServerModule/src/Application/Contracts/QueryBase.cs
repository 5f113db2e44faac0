namespace Obbenix.Fa.LegacyServer.Module.Application.Contracts;

/// <summary>
/// Base record of the module's queries; a net client created for one carries its Id.
/// </summary>
public abstract record QueryBase<TResult> : IQuery<TResult>
{
    protected QueryBase() => Id = Guid.NewGuid();

    public Guid Id { get; }
}
