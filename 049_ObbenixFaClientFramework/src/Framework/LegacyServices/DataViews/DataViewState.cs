/*
 * Record holding a data view type, the current view info and view, and every DataViewInfo offered.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

public record DataViewState(
    DataViewType DataViewType,
    DataViewInfo CurrentDataViewInfo,
    DataView CurrentDataView,
    IReadOnlyList<DataViewInfo> AllDataViews);
