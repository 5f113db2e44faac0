/*
 * Loads a stored data view from the server as a DataViewState and writes edited filter values
 * back. CreateDataViewState builds an empty DataView from the DataViewType, loads the matching
 * TzDataView through GetTzDataView, copies each field's criteria into the DataView with
 * MapFromTzDataView, and lists every row of the loaded ViewsTable as a DataViewInfo.
 * SaveDataViewState loads the TzDataView again for the current id, overwrites its criteria with
 * MapToTzDataView, and sends it back in a SaveDataView query. Both mapping helpers pair DataView
 * fields with TzDataView items by the item enum's name, ignoring case. A response that is not OK
 * is thrown as ApplicationException carrying the server's message.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;
using Obbenix.Fa.Legacy.Client.Utils;
using IxtaVik;
using IxtaVik.Types.Enums;

namespace Obbenix.Fa.Legacy.Client.Services;

public class DataViewService : Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.IDataViewService
{
    private readonly ObbenixManager _manager;

    /// <summary>
    /// Internal, so instances are created only inside this assembly; the manager carries every
    /// query this service sends.
    /// </summary>
    internal DataViewService(ObbenixManager manager)
    {
        _manager = manager;
    }

    /// <summary>
    /// The id picks the stored view to load, and the type both creates the DataView and supplies
    /// the TypeId sent to the server; the returned state's selected info stays null when no row
    /// matches.
    /// </summary>
    public async Task<DataViewState> CreateDataViewState(Guid id, DataViewType type, CancellationToken cancellationToken)
    {
        var dataView = type.CreateDataView();
        var tzDataView = await this.GetTzDataView(id, dataView.TypeId, cancellationToken);
        MapFromTzDataView(dataView, tzDataView);

        // tableTyp ermitteln
        var dataViewInfos = new List<DataViewInfo>();
        // ERR is matched as NONE when choosing the selected row, so a view that loaded with ERR
        // can still be selected against a row of kind NONE; any other state is compared as it is.
        var tableType = tzDataView.State == TzDataViewState.ERR ? TzDataViewState.NONE : tzDataView.State;

        DataViewInfo selected = null;
        // Every row becomes one DataViewInfo in table order, and rows with the same Guid are all
        // kept.
        foreach (var row in tzDataView.ViewsTable)
        {
            var viewTyp = (TzDataViewState)row[TzDataViewFilter.TableType].IntValue;
            // NONE, STATIC and TEMP get fixed labels; any other kind, for example USER, is
            // labelled with the row's trimmed view name.
            var typ = viewTyp switch
                      {
                          TzDataViewState.NONE => "None",
                          TzDataViewState.STATIC => "Static",
                          TzDataViewState.TEMP => "Temporary",
                          _ => row[TzDataViewFilter.ViewName].StringTrimValue
                      };

            var info = new DataViewInfo(row.Guid, typ);
            // A row is selected only if both its Guid and its kind match; when several rows match,
            // the last one wins because selected is overwritten.
            if (id == row.Guid && tableType == viewTyp)
            {
                selected = info;
            }

            dataViewInfos.Add(info);
        }

        return new DataViewState(type, selected, dataView, dataViewInfos);
    }

    /// <summary>
    /// CurrentDataViewInfo must be set, since its Id is read without a null check.
    /// </summary>
    public async Task SaveDataViewState(DataViewState state, CancellationToken cancellationToken)
    {
        var dvId = state.CurrentDataViewInfo.Id;
        // The view is loaded fresh so that its items and schema exist for MapToTzDataView; the
        // fields below then switch it from a load request to a save request.
        var tzDataView = await this.GetTzDataView(dvId, state.CurrentDataView.TypeId, cancellationToken);
        tzDataView.ID = dvId;
        tzDataView.Mode = TzDataViewMode.Normal;
        tzDataView.Action = TzDVActionEnum.DV_SAVE;
        // An empty Guid is saved as a TEMP view; any other id is saved as a USER view.
        tzDataView.State = dvId == Guid.Empty ? TzDataViewState.TEMP : TzDataViewState.USER;

        MapToTzDataView(state.CurrentDataView, tzDataView);

        using var sendQuery = new TzQuery(this, TzCommand.SaveDataView);
        tzDataView.PrepareDataSet(sendQuery.DS);
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }
    }

    /// <summary>
    /// Gets the TzDataView template for the given type by casting it to TzDataViewEnum, marks it as
    /// a normal load with schema for the given id, and fills it from the LoadDataView response.
    /// </summary>
    private async Task<TzDataView> GetTzDataView(Guid dataViewId, int type, CancellationToken cancellationToken)
    {
        var tzDataView = TzAttributProvider.GetDataView((TzDataViewEnum)type);
        tzDataView.ID = dataViewId;
        tzDataView.Mode = TzDataViewMode.Normal;
        tzDataView.WithSchema = true;
        tzDataView.Action = TzDVActionEnum.DV_LOAD;

        using var sendQuery = new TzQuery(this, TzCommand.LoadDataView);

        tzDataView.PrepareDataSet(sendQuery.DS);
        using var response = await _manager.TaskQuery(sendQuery, cancellationToken);
        if (!response.OK())
        {
            throw new ApplicationException(response.GetErrorMessage(false));
        }

        tzDataView.LoadFrom(response.DS, true);

        return tzDataView;
    }

    private void MapFromTzDataView(DataView dv, TzDataView tzDv)
    {
        // ToDictionary throws if two items have names that differ only in case, and the indexer
        // below throws KeyNotFoundException for any DataView field that has no item of the same
        // name.
        var lookup = tzDv.ToDictionary(x => x.ItemEnum.ToString(), x => x, StringComparer.OrdinalIgnoreCase);
        foreach (var dataViewField in dv.Fields)
        {
            var tzDataViewItem = lookup[dataViewField.Name];

            // FirstValue maps to FromValue and LastValue maps to ToValue; MapToTzDataView copies
            // them back the same way.
            dataViewField.FilterValue.SingleValue = tzDataViewItem.CriteriaField.SingleValue;
            dataViewField.FilterValue.FromValue = tzDataViewItem.CriteriaField.FirstValue;
            dataViewField.FilterValue.ToValue = tzDataViewItem.CriteriaField.LastValue;
            dataViewField.FilterValue.IsEqual = tzDataViewItem.CriteriaField.IsEqual;
        }
    }

    private void MapToTzDataView(DataView dv, TzDataView tzDv)
    {
        var lookup = tzDv.ToDictionary(x => x.ItemEnum.ToString(), x => x, StringComparer.OrdinalIgnoreCase);
        foreach (var dataViewField in dv.Fields)
        {
            var tzDataViewItem = lookup[dataViewField.Name];

            // The criteria are cleared first, so a value that is null on the client ends up null
            // here instead of keeping the value that was loaded.
            tzDataViewItem.CriteriaField.SingleValue = null;
            tzDataViewItem.CriteriaField.FirstValue = null;
            tzDataViewItem.CriteriaField.LastValue = null;

            if (dataViewField.FilterValue.SingleValue != null)
            {
                tzDataViewItem.CriteriaField.SingleValue = dataViewField.FilterValue.SingleValue;
            }

            if (dataViewField.FilterValue.FromValue != null)
            {
                tzDataViewItem.CriteriaField.FirstValue = dataViewField.FilterValue.FromValue;
            }

            if (dataViewField.FilterValue.ToValue != null)
            {
                tzDataViewItem.CriteriaField.LastValue = dataViewField.FilterValue.ToValue;
            }

            // IsEqual is copied every time, unlike the three values above.
            tzDataViewItem.CriteriaField.IsEqual = dataViewField.FilterValue.IsEqual;
        }
    }
}
