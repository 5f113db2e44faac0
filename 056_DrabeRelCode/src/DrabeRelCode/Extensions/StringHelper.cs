/*
 * Runs a WMI query through ManagementObjectSearcher and reshapes each returned object. One
 * overload joins chosen property values into a dash-separated string, and the other collects every
 * non-null property into a dictionary. Both dispose the searcher and its result collection, and
 * both swallow a ManagementException raised while reading an object. The two differ in what a
 * failing object leaves behind in the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal static class StringHelper
    {
        public static string[] GetValuesFromWmiQuery(String commandText, params string[] fields)
        {
            if (commandText == null)
                throw new ArgumentNullException(nameof(commandText));

            if (fields == null)
                throw new ArgumentNullException(nameof(fields));

            // Holds one string per returned object, unless that object fails while being read.
            var res = new List<string>();

            using (var wmi = new ManagementObjectSearcher(commandText))
            using (var wmiResults = wmi.Get())
                foreach (var item in wmiResults)
                {
                    // The Add call sits inside the try, so a ManagementException for a field the
                    // object lacks drops the whole object from the result. Other exception types
                    // propagate to the caller.
                    try
                    {
                        var resStr = new StringBuilder();
                        for (var i = 0; i < fields.Length; i++)
                        {
                            var itemPropertyValue = item[fields[i]];
                            if (itemPropertyValue == null)
                                continue;

                            var resStrItem = itemPropertyValue.ToString();
                            if (resStrItem.Length > 0)
                            {
                                // The dash depends on the field index, not on whether anything was
                                // appended before it. With fields {"A","B"}, A null and B "x"
                                // gives "-x", while A "p" and B "x" gives "p-x".
                                if (i > 0)
                                {
                                    resStr.Append("-");
                                }

                                resStr.Append(resStrItem);
                            }
                        }

                        // An object whose fields are all null or empty still adds an empty string.
                        res.Add(resStr.ToString());
                    }
                    catch (ManagementException)
                    {
                    }
                }

            return res.ToArray();
        }

        public static IEnumerable<Dictionary<string, object>> GetValuesFromWmiQuery(String commandText)
        {
            if (commandText == null)
                throw new ArgumentNullException(nameof(commandText));

            var res = new List<Dictionary<string, object>>();

            using (var wmi = new ManagementObjectSearcher(commandText))
            using (var wmiResults = wmi.Get())
                foreach (var item in wmiResults)
                {
                    var resStr = new Dictionary<string, object>();

                    // Unlike the first overload, the dictionary is added after the try. A failure
                    // therefore leaves a partial or empty dictionary in the result instead of
                    // dropping the object.
                    try
                    {
                        foreach (var itemProp in item.Properties)
                        {
                            var itemPropertyValue = itemProp.Value;
                            // A missing key means either the property was null or reading it
                            // stopped early.
                            if (itemPropertyValue == null) continue;

                            resStr.Add(itemProp.Name, itemPropertyValue);
                        }
                    }
                    catch (ManagementException)
                    {
                    }

                    res.Add(resStr);
                }

            return res;
        }
    }
}
