/*
 * Base for managers whose data views run as a virtual grid; the data-view extensions keep their
 * lists unpaged and report the view's row count as the total.
 */
namespace IxtaVik.DataView
{
    public abstract class VirtualDataViewManager<TDataView, TClass> : DataViewManager<TDataView,TClass> where TDataView : TzDataView, new() where TClass: new()
    {
        public int TopValue { get; set; }
        public int StartIndex { get; set; }

        protected override void OnGetDataView(TDataView dataView)
        {
            base.OnGetDataView(dataView);
            dataView.TopValue = TopValue;
            dataView.Mode = TzDataViewMode.VIRTUAL_GRID;
        }
    }
}
