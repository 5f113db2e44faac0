namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

/// <summary>
/// Represents a field within a data view, including its display title and filter value.
/// </summary>
public class DataViewField
{
  public DataViewField(string name, string title, ValueType valueType)
  {
    Name = name;
    Title = title;
    ValueType = valueType;
    // Every field starts with an empty, disabled filter, so FilterValue is not null after
    // construction.
    FilterValue = new FilterValue(null, null, null, isEqual: false);
  }

  /// <summary>
  /// Gets the name identifier for this instance.
  /// </summary>
  public string Name { get; }

  /// <summary>
  /// Gets the display title for the item.
  /// </summary>
  public string Title { get; }

  public ValueType ValueType { get; }

  public FilterValue FilterValue { get; set; }

  /// <summary>
  /// The value type decides which view model edits this field; the field itself is passed in.
  /// </summary>
  public Presentation.DataViews.FilterValues.BaseFilterValueViewModel GetViewModel()
  {
    return ValueType.GetViewModel(this);
  }

  public override string ToString()
  {
    // Prints the name with the filter's readable text, e.g. "Amount - 10 - 20".
    return $"{Name} - {FilterValue}";
  }
}
