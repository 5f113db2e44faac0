/*
 * Runs WMI queries and flattens the results into either one string per returned object or one
 * property dictionary per object. Both methods check their arguments, dispose the searcher and the
 * result collection when done, and gather everything into a list before returning.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions;

internal static class WmiQuery {
    public static string[] GetValues(string query, params string[] propertyNames) {
        if (query == null) {
            throw new ArgumentNullException(nameof(query));
        }
        if (propertyNames == null) {
            throw new ArgumentNullException(nameof(propertyNames));
        }
        var values = new List<string>();
        using var searcher = new System.Management.ManagementObjectSearcher(query);
        using var results = searcher.Get();
        foreach (System.Management.ManagementObject item in results) {
            try {
                var builder = new System.Text.StringBuilder();
                // For properties Manufacturer and Model with values A and B the entry is "A B";
                // null or empty values are skipped, but the separator depends on the index, so an
                // empty first value with B second gives " B".
                for (var index = 0; index < propertyNames.Length; ++index) {
                    var value = item[propertyNames[index]];
                    if (value != null) {
                        var text = value.ToString();
                        if (text.Length > 0) {
                            if (index > 0) builder.Append(" ");
                            builder.Append(text);
                        }
                    }
                }
                // An object whose values are all null or empty still adds an empty string, but a
                // ManagementException while reading a property skips that object entirely.
                values.Add(builder.ToString());
            } catch (System.Management.ManagementException) {
            }
        }
        return values.ToArray();
    }
    public static IEnumerable<Dictionary<string, object>> GetObjects(string query) {
        if (query == null) {
            throw new ArgumentNullException(nameof(query));
        }
        var objects = new List<Dictionary<string, object>>();
        using var searcher = new System.Management.ManagementObjectSearcher(query);
        using var results = searcher.Get();
        foreach (System.Management.ManagementObject item in results) {
            var properties = new Dictionary<string, object>();
            try {
                foreach (System.Management.PropertyData property in item.Properties) {
                    var value = property.Value;
                    // Null-valued properties are left out, so an absent key cannot be told apart
                    // from a null value.
                    if (value != null) {
                        properties.Add(property.Name, value);
                    }
                }
            } catch (System.Management.ManagementException) {
            }
            // The dictionary is added even when reading stopped partway, so a ManagementException
            // yields a partial or empty entry rather than dropping the object.
            objects.Add(properties);
        }
        return objects;
    }
}
