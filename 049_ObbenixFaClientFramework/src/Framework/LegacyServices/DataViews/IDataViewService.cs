/*
 * Creates a data view state for an id and view type, and saves such a state; saving has no default
 * cancellation token, so callers must pass one.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

public interface IDataViewService
{
    Task<DataViewState> CreateDataViewState(Guid id, DataViewType type, CancellationToken cancellationToken = default);

    Task SaveDataViewState(DataViewState dataViewState, CancellationToken cancellationToken);
}
