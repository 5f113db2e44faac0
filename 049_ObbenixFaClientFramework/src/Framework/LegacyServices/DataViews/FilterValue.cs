using System.Reactive.Disposables;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;

public class FilterValue : ReactiveObject
{
  public FilterValue(object singleValue, object fromValue, object toValue, bool isEqual)
  {
    SingleValue = singleValue;
    FromValue = fromValue;
    ToValue = toValue;
    IsEqual = isEqual;
  }

  /// <summary>
  /// Resets the single, from, and to values to null.
  /// </summary>
  public void Reset()
  {
    // IsEqual is left unchanged, so a reset filter keeps its comparison mode.
    SingleValue = null;
    FromValue = null;
    ToValue = null;
  }

  /// <summary>
  /// Gets a value indicating whether any filter value is set.
  /// </summary>
  public bool Enabled => SingleValue != null || FromValue != null || ToValue != null;

  /// <summary>
  /// Gets or sets the single value associated with this instance.
  /// </summary>
  [Reactive]
  public object SingleValue { get; set; }

  /// <summary>
  /// Gets or sets the starting value of the range.
  /// </summary>
  [Reactive]
  public object FromValue { get; set; }

  /// <summary>
  /// Gets or sets the end value of the range associated with this instance.
  /// </summary>
  [Reactive]
  public object ToValue { get; set; }

  /// <summary>
  /// Kept separately from the values; Enabled and ToString ignore it.
  /// </summary>
  [Reactive]
  public bool IsEqual { get; set; }

  /// <summary>
  /// Returns a string that represents the current object.
  /// </summary>
  public override string ToString()
  {
    // A single value takes precedence over the range; a range with one end null prints with that
    // end blank, e.g. "5 - ".
    if (!Enabled)
    {
      return ReportingLocalization.Disabled;
    }
    if (SingleValue == null)
    {
      return $"{FromValue} - {ToValue}";
    }
    return $"{SingleValue}";
  }
}
