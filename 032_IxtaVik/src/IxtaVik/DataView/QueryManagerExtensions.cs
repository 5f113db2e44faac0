/*
 * Fetches data-view rows through an IQueryManager in one round trip. CreateDataView configures the
 * manager's view and prepares the outgoing query's dataset. The manager then processes the query,
 * either synchronously or as a task, and HandleResponse maps the returned table to a TClass list
 * and works out the total. The public overloads only fill in defaults for top value, start index,
 * item count and entry ID. Paging depends on the manager type: VirtualDataViewManager subclasses
 * keep the returned list as it is and take their total from the view's row count, while for other
 * managers the list is cut in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace IxtaVik.DataView
{
    public static class QueryManagerExtensions
    {
        /// <summary>
        /// Carries what the async overload cannot return through out parameters: the error code,
        /// the list and the total.
        /// </summary>
        public class DataViewResult<TClass> where TClass: new()
        {
            public DataViewResult(TzCommandError error, IList<TClass> list, int totalItems)
            {
                Error = error;
                List = list;
                TotalItems = totalItems;
            }
            public TzCommandError Error { get;}
            public IList<TClass> List { get;}
            public int TotalItems { get;}
        }

        public static TzCommandError GetDataView<TDataView, TClass>(this IQueryManager manager, DataViewManager<TDataView, TClass> dataViewManager, out IList<TClass> list) where TDataView : TzDataView, new() where TClass : new()
        {
            // An item count of 0 turns virtual mode off and skips in-memory paging, so the whole
            // list comes back; the total is discarded.
            int dummy;
            return GetDataView(manager, dataViewManager, 0, 0, 0, out list, out dummy);
        }

        public static TzCommandError GetVirtualDataView<TDataView, TClass>(this IQueryManager manager, VirtualDataViewManager<TDataView, TClass> dataViewManager, int topValue, int startIndex, int itemsCount, out IList<TClass> list, out int totalItems) where TDataView : TzDataView, new() where TClass : new()
        {
           return GetDataView(manager, dataViewManager, topValue, startIndex, itemsCount, out list, out totalItems);
        }

        /// <summary>
        /// Works like the paged overload but is positioned by an entry ID, with top value and start
        /// index fixed at 0.
        /// </summary>
        public static TzCommandError GetVirtualDataView<TDataView, TClass>(this IQueryManager manager, VirtualDataViewManager<TDataView, TClass> dataViewManager, object entryId, int itemsCount, out IList<TClass> list, out int totalItems) where TDataView : TzDataView, new() where TClass : new()
        {
           return GetDataView(manager, dataViewManager, 0, 0, itemsCount, entryId,  out list, out totalItems);
        }

        public static TzCommandError GetVirtualDataViewTop<TDataView, TClass>(this IQueryManager manager, DataViewManager<TDataView, TClass> dataViewManager, int topValue, out IList<TClass> list) where TDataView : TzDataView, new() where TClass : new()
        {
            int dummy;
            return GetDataView(manager, dataViewManager, topValue, 0, 0, out list, out dummy);
        }

        public static TzCommandError GetDataView<TDataView, TClass>(this IQueryManager manager, DataViewManager<TDataView,TClass> dataViewManager, int topValue, int startIndex, int itemsCount, out IList<TClass> list, out int totalItems) where TDataView : TzDataView, new() where TClass : new()
        {
            // A null entry ID becomes DBNull.Value in CreateDataView.
            return GetDataView( manager,  dataViewManager, topValue,  startIndex, itemsCount, null,out   list, out   totalItems);
        }
        public static TzCommandError GetDataView<TDataView, TClass>(this IQueryManager manager, DataViewManager<TDataView, TClass> dataViewManager, int topValue, int startIndex, int itemsCount, object entryID, out IList<TClass> list, out int totalItems) where TDataView : TzDataView, new() where TClass : new()
        {
            // Both queries are disposed on return, including the early return when the result is
            // an error.
            using (var sendQuery = new TzQuery(manager, dataViewManager.Command))
            {
                var dataView = CreateDataView(dataViewManager, topValue, startIndex, itemsCount, entryID, sendQuery);

                using (var readQuery = manager.ProcessQuery(sendQuery))
                {
                    return HandleResponse(readQuery, dataViewManager, dataView, topValue, startIndex, itemsCount, out list, out totalItems);
                }
            }
        }

        public static async Task<DataViewResult<TClass>> GetDataViewAsync<TDataView, TClass>(this IQueryManager manager, DataViewManager<TDataView, TClass> dataViewManager, int topValue, int startIndex, int itemsCount, object entryID) where TDataView : TzDataView, new() where TClass : new()
        {
            using (var sendQuery = new TzQuery(manager, dataViewManager.Command))
            {
                var dataView = CreateDataView(dataViewManager, topValue, startIndex, itemsCount, entryID, sendQuery);

                TzQueryExecuteOptions options = TzQueryExecuteOptions.Default.NoEvents;
                options.isAsync = false;
                using (var readQuery = await manager.TaskQuery(sendQuery, options))
                {
                    IList<TClass> resultList;
                    int dummy;
                    // Arguments are evaluated left to right, so HandleResponse fills resultList
                    // and dummy before they are read; despite its name, dummy carries the total
                    // into TotalItems.
                    return new DataViewResult<TClass>( HandleResponse(readQuery, dataViewManager,  dataView,  topValue,  startIndex, itemsCount, out resultList, out dummy) ,resultList, dummy);
                }
            }
        }

        private static TzCommandError HandleResponse<TDataView, TClass>(TzQuery readQuery,DataViewManager<TDataView, TClass> dataViewManager, TDataView dataView, int topValue, int startIndex, int itemsCount, out IList<TClass> list, out int totalItems) where TDataView : TzDataView, new() where TClass : new()
        {
            // On a failed result the caller still gets an empty list and a total of 0, never null.
            totalItems = 0;
            list = new List<TClass>();
            if (readQuery.Result != TzCommandError.OK)
            {
                return readQuery.Result;
            }

            // Rows come from the response table named after the view's TableName.
            list = dataViewManager.MapData(readQuery.DS.Tables[dataView.TableName]);
            totalItems = list.Count;

            // Non-virtual managers receive the whole result and are paged here. For example, 50
            // rows with startIndex 10 and itemsCount 20 give rows 10 to 29, while totalItems stays
            // 50. A manager is only recognised as virtual if it derives from
            // VirtualDataViewManager closed over the same TDataView and TClass.
            if (itemsCount > 0 && !dataViewManager.GetType().IsSubclassOf(typeof(VirtualDataViewManager<TDataView, TClass>)))
            {
                list = list.Skip(startIndex).Take(itemsCount).ToList();
            }

            dataView.LoadFrom(readQuery.DS, true);

            if (dataViewManager.GetType().IsSubclassOf(typeof(VirtualDataViewManager<TDataView, TClass>)))
            {
                // For virtual managers the total is the view's row count, read after LoadFrom, not
                // the length of the list.
                totalItems = dataView.RowsCount;
            }

            return TzCommandError.OK;
        }

        private static TDataView CreateDataView<TDataView, TClass>(DataViewManager<TDataView, TClass> dataViewManager, int topValue, int startIndex, int itemsCount, object entryID, TzQuery sendQuery) where TDataView : TzDataView, new() where TClass : new()
        {
            var dataView = dataViewManager.GetDataView();

            dataView.IgnoreIncomingRowItemCount = true;
            dataView.WithSchema = false;
            dataView.Action = TzDVActionEnum.NONE;
            dataView.State = (topValue == 0 ? TzDataViewState.NOT_EMPTY : TzDataViewState.SMALL_DATA);
            dataView.TopValue = topValue;
            // Half the item count, rounded down, is buffered, and the start index is moved forward
            // by that amount. For example, startIndex 10 and itemsCount 20 give BufferSize 10 and
            // StartIndex 20, while itemsCount 0 leaves StartIndex unchanged.
            dataView.BufferSize = (itemsCount/2);
            dataView.StartIndex = startIndex + dataView.BufferSize;
            dataView.EntryId = entryID ?? DBNull.Value;
            // An item count of 0 marks a non-virtual request; any other count turns virtual mode
            // on.
            if (itemsCount == 0)
            {
                dataView.VirtualModeOn = false;
                dataView.IsNotVirtualrequest = true;
            }
            else
            {
                dataView.VirtualModeOn = true;
                dataView.IsNotVirtualrequest = false;
            }

            // Matches PostingsDataViewManagerBase itself and its subclasses, so the cast below is
            // not null; UseImmediate then follows FilterWholeTransactions.
            if (dataViewManager.GetType().Equals(typeof(PostingsDataViewManagerBase<TClass>)) ||
                dataViewManager.GetType().IsSubclassOf(typeof(PostingsDataViewManagerBase<TClass>)))
            {
                dataView.UseImmediate = (dataViewManager as PostingsDataViewManagerBase<TClass>).FilterWholeTransactions;
            }

            // Runs after every setting above and prepares the outgoing query's dataset from the
            // view.
            dataView.PrepareDataSet(sendQuery.DS);
            return dataView;
        }
    }
}
