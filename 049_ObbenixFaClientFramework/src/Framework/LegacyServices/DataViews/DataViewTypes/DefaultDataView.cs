/*
 * Plain DataView that has only a type id and starts with no fields.
 */
namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews.DataViewTypes;

public class DefaultDataView : DataView {
    /// <summary>
    /// Internal, so outside this assembly it can only be obtained through
    /// DataViewType.CreateDataView. Each instance gets a new, empty field list.
    /// </summary>
    internal DefaultDataView(int typeId) : base(typeId, new List<DataViewField>()) { }
}
