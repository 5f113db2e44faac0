/*
 * Turns a dictionary of optional JSON values into plain CLR values, so callers get int, long,
 * double, bool, Guid, DateTime, string or typed arrays instead of JsonElement.
 * ConvertJsonElementToObject hands each present value to ConvertJsonElement, which dispatches on
 * the JSON kind to the string, number and array helpers. Arrays recurse back into
 * ConvertJsonElement for their items, and objects fall through as raw JSON text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;

public static class JsonConvertService
{
	private const string BaseDateTimeFormat = "yyyy-MM-dd";

	public static Dictionary<string, object?> ConvertJsonElementToObject(Dictionary<string, JsonElement?> pairs)
	{
		var genericDict = new Dictionary<string, object?>();

		foreach (var pair in pairs)
		{
			// A missing value (a null JsonElement?) and a JSON null both end up as null under the
			// same key.
			genericDict[pair.Key] = pair.Value.HasValue ? ConvertJsonElement(pair.Value.Value) : null;
		}

		return genericDict;
	}

	private static object? ConvertJsonElement(JsonElement value)
	{
		return value.ValueKind switch
		{
			JsonValueKind.String => ConvertJsonString(value),
			JsonValueKind.Number => ConvertJsonNumber(value),
			JsonValueKind.True => true,
			JsonValueKind.False => false,
			JsonValueKind.Null => null,
			JsonValueKind.Array => ConvertJsonArray(value),
			_ => value.GetRawText()
		};
	}

	private static object? ConvertJsonString(JsonElement value)
	{
		// Order matters here: a string that parses as a GUID is returned as a Guid and is never
		// tried as a date.
		if (value.TryGetGuid(out var guid))
		{
			return guid;
		}
		if (value.TryGetDateTime(out var dateTime))
		{
			return dateTime;
		}
		var stringValue = value.GetString();
		if (stringValue != null && BeValidDateTime(stringValue))
		{
			return DateTime.ParseExact(stringValue, BaseDateTimeFormat, CultureInfo.InvariantCulture);
		}
		return stringValue;
	}

	private static object? ConvertJsonNumber(JsonElement value)
	{
		// The narrowest type wins: 5 gives an int, 3000000000 overflows int and gives a long, and
		// 1.5 gives a double.
		if (value.TryGetInt32(out int intValue))
		{
			return intValue;
		}
		if (value.TryGetInt64(out long longValue))
		{
			return longValue;
		}
		if (value.TryGetDouble(out double doubleValue))
		{
			return doubleValue;
		}
		return value.GetRawText();
	}

	private static object? ConvertJsonArray(JsonElement jsonElement)
	{
		var array = jsonElement.EnumerateArray()
				.Select(item => ConvertJsonElement(item))
				.ToList();

		if (array.Count == 0)
			return Array.Empty<object>();

		// A typed array is returned only when the first item is non-null and every item has
		// exactly that runtime type. For example, [1, 3000000000] mixes int and long, so it stays
		// object?[], as does any list that holds a null or nested arrays.
		var firstType = array[0]?.GetType();
		if (firstType != null && array.All(item => item?.GetType() == firstType))
		{
			if (firstType == typeof(int)) return array.Cast<int>().ToArray();
			if (firstType == typeof(long)) return array.Cast<long>().ToArray();
			if (firstType == typeof(double)) return array.Cast<double>().ToArray();
			if (firstType == typeof(string)) return array.Cast<string>().ToArray();
			if (firstType == typeof(bool)) return array.Cast<bool>().ToArray();
			if (firstType == typeof(DateTime)) return array.Cast<DateTime>().ToArray();
			if (firstType == typeof(Guid)) return array.Cast<Guid>().ToArray();
		}
		return array.ToArray();
	}

	public static bool BeValidDateTime(string date)
	{
		return DateTime.TryParseExact(date, BaseDateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
	}
}
