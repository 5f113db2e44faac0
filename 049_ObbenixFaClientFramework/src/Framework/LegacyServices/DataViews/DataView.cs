using Obbenix.Fa.Client.Framework.Presentation.DataViews.FilterValues;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

public class DataView
{
  /// <summary>
  /// Internal, so views are built only inside this assembly; the field list is kept as given, not
  /// copied.
  /// </summary>
  internal DataView(int typeId, IReadOnlyList<DataViewField> fileds)
  {
    TypeId = typeId;
    Fields = fileds;
  }

  /// <summary>
  /// Gets the unique identifier for the entity type.
  /// </summary>
  public int TypeId { get; }

  /// <summary>
  /// Gets the collection of data view fields included in the current view.
  /// </summary>
  public IReadOnlyList<DataViewField> Fields { get; }
}
