/*
 * Converts loosely typed values, such as DataTable cells or filter parameters, into a requested
 * CLR type without throwing. AlignColumnType retypes a column by adding a converted copy, filling
 * it row by row through ConvertValueToColumnType, then putting it back under the original name and
 * position. SafeGetArray turns a scalar, array or sequence into a typed array. Both paths go
 * through TryConvertToType, which reports failure as false, so unconvertible values are dropped
 * from arrays or become DBNull in columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace JalraRex;

internal static class TzReportFilterColumnTypeHelper
{
  /// <summary>
  /// Changes a column's DataType in place, keeping its name, position, AllowDBNull setting and,
  /// when it converts, its default value; the table must contain the column.
  /// </summary>
  internal static void AlignColumnType(DataTable table, string columnName, Type targetType)
  {
    DataColumn originalColumn = table.Columns[columnName];
    if (originalColumn.DataType == targetType)
    {
      return;
    }

    var ordinal = originalColumn.Ordinal;
    var allowDbNull = originalColumn.AllowDBNull;
    var defaultValue = originalColumn.DefaultValue;
    // A DataTable cannot hold two columns with one name, so suffixes are added until the name is
    // free: if Price_converted exists, Price_converted_tmp is tried next.
    var temporaryColumnName = columnName + "_converted";
    while (table.Columns.Contains(temporaryColumnName))
    {
      temporaryColumnName += "_tmp";
    }

    var convertedColumn = new DataColumn(temporaryColumnName, targetType)
    {
      AllowDBNull = allowDbNull
    };

    // A default that cannot be converted is not carried over, so the new column keeps its own
    // default.
    if (defaultValue != DBNull.Value && TryConvertToType(defaultValue, targetType, out var convertedDefaultValue))
    {
      convertedColumn.DefaultValue = convertedDefaultValue;
    }

    table.Columns.Add(convertedColumn);

    foreach (DataRow row in table.Rows)
    {
      // Values that fail conversion become DBNull, which the column rejects with an exception when
      // AllowDBNull is false.
      row[convertedColumn] = ConvertValueToColumnType(row[originalColumn], targetType);
    }

    // The original must be removed before the rename, or the two names would clash. Example: with
    // columns A, B, C and B retyped, the order after add and remove is A, C, B_converted, and
    // SetOrdinal(1) puts it back between A and C.
    table.Columns.Remove(originalColumn);
    convertedColumn.ColumnName = columnName;
    convertedColumn.SetOrdinal(Math.Min(ordinal, table.Columns.Count - 1));
  }

  /// <summary>
  /// Returns an empty array for null or DBNull, the same instance when value already is T[], the
  /// convertible non-null items of a sequence, or a one-element array for a convertible scalar;
  /// strings count as scalars, not as character sequences. Example with int: object[] {"1", null,
  /// "x", 2} gives [1, 2].
  /// </summary>
  internal static T[] SafeGetArray<T>(object value)
  {
    if (value == null || value == DBNull.Value)
    {
      return Array.Empty<T>();
    }

    if (value is T[] typedArray)
    {
      return typedArray;
    }

    if (value is object[] objectArray)
    {
      var converted = new List<T>();
      foreach (var item in objectArray)
      {
        if (item == null || item == DBNull.Value)
        {
          continue;
        }

        if (TryConvertToType(item, out T convertedItem))
        {
          converted.Add(convertedItem);
        }
      }

      return converted.ToArray();
    }

    if (value is IEnumerable enumerable && value is not string)
    {
      var converted = new List<T>();
      foreach (var item in enumerable)
      {
        if (item == null || item == DBNull.Value)
        {
          continue;
        }

        if (TryConvertToType(item, out T convertedItem))
        {
          converted.Add(convertedItem);
        }
      }

      return converted.ToArray();
    }

    if (TryConvertToType(value, out T scalar))
    {
      return new[] { scalar };
    }

    return Array.Empty<T>();
  }

  /// <summary>
  /// The cast also works for a Nullable T, because the boxed underlying value unboxes into it.
  /// </summary>
  internal static bool TryConvertToType<T>(object value, out T result)
  {
    result = default;
    if (!TryConvertToType(value, typeof(T), out var converted))
    {
      return false;
    }

    result = (T)converted;
    return true;
  }

  /// <summary>
  /// Null, DBNull and any exception raised inside the try all yield false with a null result, so
  /// callers never see a conversion exception.
  /// </summary>
  internal static bool TryConvertToType(object value, Type targetType, out object result)
  {
    result = null;
    if (value == null || value == DBNull.Value)
    {
      return false;
    }

    // int? and int are handled alike, so 5 passes straight through for an int? target.
    var actualTargetType = Nullable.GetUnderlyingType(targetType) ?? targetType;
    if (actualTargetType.IsInstanceOfType(value))
    {
      result = value;
      return true;
    }

    try
    {
      if (actualTargetType == typeof(byte) && value.ToString() == string.Empty)
      {
        return false;
      }

      if (actualTargetType == typeof(Guid))
      {
        if (Guid.TryParse(value.ToString(), out var guidResult))
        {
          result = guidResult;
          return true;
        }

        return false;
      }

      if (actualTargetType == typeof(DateTime))
      {
        // DateTime.TryParse with no provider follows the current culture, unlike the invariant
        // conversions below.
        if (DateTime.TryParse(value.ToString(), out var dateTimeResult))
        {
          result = dateTimeResult;
          return true;
        }

        return false;
      }

      // Names match case-insensitively; an unknown name makes Enum.Parse throw, which the catch
      // turns into false. Non-string values are taken as underlying numbers.
      if (actualTargetType.IsEnum)
      {
        if (value is string s)
        {
          result = Enum.Parse(actualTargetType, s, ignoreCase: true);
          return true;
        }

        result = Enum.ToObject(actualTargetType, value);
        return true;
      }

      if (actualTargetType == typeof(string))
      {
        result = Convert.ToString(value, CultureInfo.InvariantCulture);
        return true;
      }

      if (actualTargetType == typeof(byte[]))
      {
        // Text is read as Base64; malformed input throws and ends as false.
        result = Convert.FromBase64String(value.ToString() ?? string.Empty);
        return true;
      }

      // Invariant culture fixes number formats: "1.5" becomes 1.5 as a double whatever the
      // machine's culture.
      result = Convert.ChangeType(value, actualTargetType, CultureInfo.InvariantCulture);
      return true;
    }
    catch
    {
      return false;
    }
  }

  /// <summary>
  /// Per-cell conversion for AlignColumnType: missing or unconvertible values map to DBNull, and
  /// array column types go to ConvertValueToArray.
  /// </summary>
  private static object ConvertValueToColumnType(object value, Type targetType)
  {
    if (value == null || value == DBNull.Value)
    {
      return DBNull.Value;
    }

    if (targetType.IsInstanceOfType(value))
    {
      return value;
    }

    if (targetType.IsArray)
    {
      return ConvertValueToArray(value, targetType);
    }

    if (TryConvertToType(value, targetType, out var converted))
    {
      return converted;
    }

    return DBNull.Value;
  }

  /// <summary>
  /// A sequence keeps only its convertible items, a string aimed at byte[] is Base64-decoded, and
  /// any other value gives a one-element array, or an empty one if it cannot be converted. Example
  /// for int[]: a list of "1" and "a" yields [1].
  /// </summary>
  private static Array ConvertValueToArray(object value, Type arrayType)
  {
    var elementType = arrayType.GetElementType();
    var convertedItems = new List<object>();

    if (value is IEnumerable enumerable && value is not string)
    {
      foreach (var item in enumerable)
      {
        if (TryConvertToType(item, elementType, out var convertedElement))
        {
          convertedItems.Add(convertedElement);
        }
      }
    }
    else if (value is string && arrayType == typeof(byte[]))
    {
      return Convert.FromBase64String(value.ToString() ?? string.Empty);
    }
    else if (TryConvertToType(value, elementType, out var scalarElement))
    {
      convertedItems.Add(scalarElement);
    }

    var result = Array.CreateInstance(elementType, convertedItems.Count);
    for (var i = 0; i < convertedItems.Count; i++)
    {
      result.SetValue(convertedItems[i], i);
    }

    return result;
  }
}
