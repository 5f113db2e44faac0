/*
 * Declares the contract for custom columns: listing, single reads, creating, updating one or many,
 * deleting, and creating, reading or deleting a set of default columns.
 */
namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Column;

public interface ICustomColumnService
{
    Task<IReadOnlyList<CustomColumnDto>> GetCustomColumns(CancellationToken cancellationToken = default);
    Task<CustomColumnDto> GetCustomColumn(Guid customColumnId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns a mutable IList, while GetCustomColumns returns an IReadOnlyList.
    /// </summary>
    Task<IList<CustomColumnDto>> GetDefaultCustomColumn(CancellationToken cancellationToken = default);
    Task<Guid> CreateCustomColumn(CustomColumnDto customColumn, CancellationToken cancellationToken = default);
    Task UpdateCustomColumn(CustomColumnDto customColumn, CancellationToken cancellationToken = default);
    /// <summary>
    /// Updates a whole list of columns scoped to one cockpit id in a single call.
    /// </summary>
    Task UpdateCustomColumns(Guid cockpitId, IList<CustomColumnDto> customColumn, CancellationToken cancellationToken = default);
    Task<IList<CustomColumnDto>> CreateDefaultCustomColumn(Guid cockpitId, CancellationToken cancellationToken = default);

    Task Delete(Guid id, CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes one Guid, just as Delete does; the parameter name alone does not show whether it names
    /// a column or a cockpit.
    /// </summary>
    Task DeleteDefaultCustomColumns(Guid id, CancellationToken cancellationToken = default);
}
