/*
 * Holds three unrelated helpers that share no state and need no call order. ProductMessages turns
 * an enum value or a key string into display text. WmiQuery runs a WMI query and flattens each
 * returned object, either into one joined string or into a name-to-value dictionary. ClockCheck
 * tests whether the temp folder or recent event log entries carry a time later than a fixed time
 * of a given day, and reads the running program's version. The message texts, keys, separators,
 * argument names and log name are all built by calls to wcriuv.qibeqg on the results of
 * wcrmyh.sqfrgm and wcrmye.sqfrgc.
 */
using System;
using DrabeRelCode;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Diagnostics;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    internal static class ProductMessages
    {
        /// <summary>
        /// Each listed enum value gets its own text from the same helper call with different
        /// arguments. nvhytg, and any value not listed, returns an empty string instead of
        /// throwing.
        /// </summary>
        public static string GetText(wcrilm kind)
        {
            switch (kind)
            {
                case wcrilm.nvhyss: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 57681), wcrmye.sqfrgc(364));
                case wcrilm.nvhyst: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 59963), wcrmye.sqfrgc(1299));
                case wcrilm.nvhysu: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 61974), wcrmye.sqfrgc(1300));
                case wcrilm.nvhysv: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 61203), wcrmye.sqfrgc(1301));
                case wcrilm.nvhysx: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 63172), wcrmye.sqfrgc(1302));
                case wcrilm.nvhysw: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 63242), wcrmye.sqfrgc(1303));
                case wcrilm.nvhysz: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 60173), wcrmye.sqfrgc(1304));
                case wcrilm.nvhyta: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 62768), wcrmye.sqfrgc(1122));
                case wcrilm.nvhytb: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 57428), wcrmye.sqfrgc(968));
                case wcrilm.nvhytc: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 62795), wcrmye.sqfrgc(1305));
                case wcrilm.nvhytd: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 59090), wcrmye.sqfrgc(1306));
                case wcrilm.nvhyte: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 57406), wcrmye.sqfrgc(1307));
                case wcrilm.nvhysy: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 62029), wcrmye.sqfrgc(1308));
                case wcrilm.nvhytf: return wcriuv.qibeqg(wcrmyh.sqfrgm("", 59438), wcrmye.sqfrgc(1309));
                case wcrilm.nvhytg:
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Only two keys are recognised, and they are compared with ordinal string equality. A null
        /// or unknown key returns an empty string without touching args. A known key passes its
        /// format to string.Format, which throws FormatException if the format refers to more
        /// arguments than were given.
        /// </summary>
        public static string Format(string key, params object[] args)
        {
            string format = null;
            if (key != null)
            {
                if (key == wcriuv.qibeqg(wcrmyh.sqfrgm("", 58627), wcrmye.sqfrgc(1310)))
                {
                    format = wcriuv.qibeqg(wcrmyh.sqfrgm("", 59742), wcrmye.sqfrgc(1312));
                }
                else if (key == wcriuv.qibeqg(wcrmyh.sqfrgm("", 59846), wcrmye.sqfrgc(1311)))
                {
                    format = wcriuv.qibeqg(wcrmyh.sqfrgm("", 59986), wcrmye.sqfrgc(393));
                }
            }
            if (format == null)
            {
                return string.Empty;
            }
            return string.Format(format, args);
        }
    }

    internal static class WmiQuery
    {
        /// <summary>
        /// Returns at most one string per object the query yields, joining the requested properties
        /// in the order they were passed. Null or empty values are skipped, so an object whose
        /// requested values are all empty still adds an empty string.
        /// </summary>
        public static string[] GetValues(string query, params string[] properties)
        {
            if (query == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63140), wcrmye.sqfrgc(1313)));
            }
            if (properties == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59111), wcrmye.sqfrgc(1314)));
            }
            List<string> results = new List<string>();
            // The query runs when Get is called. Both the searcher and the collection are disposed
            // once every object has been read.
            using (var searcher = new System.Management.ManagementObjectSearcher(query))
            using (var collection = searcher.Get())
            {
                foreach (System.Management.ManagementObject item in collection)
                {
                    // Add sits inside the try, so a ManagementException on any property (for
                    // example an unknown property name) drops that whole object. The returned
                    // array can therefore be shorter than the number of objects.
                    try
                    {
                        StringBuilder builder = new StringBuilder();
                        for (int index = 0; index < properties.Length; index++)
                        {
                            var value = item[properties[index]];
                            if (value != null)
                            {
                                string text = value.ToString();
                                if (text.Length > 0)
                                {
                                    // The separator depends on the index, not on what has been
                                    // written so far. With an empty first value and a present
                                    // second value, the result starts with the separator.
                                    if (index > 0)
                                    {
                                        builder.Append(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60259), wcrmye.sqfrgc(827)));
                                    }
                                    builder.Append(text);
                                }
                            }
                        }
                        results.Add(builder.ToString());
                    }
                    catch (System.Management.ManagementException)
                    {
                    }
                }
            }
            return results.ToArray();
        }
        /// <summary>
        /// The list is filled before returning, so the query runs and is disposed during this call,
        /// not when the caller enumerates. Unlike GetValues, an object whose property reading fails
        /// is still added, holding whatever was copied before the exception.
        /// </summary>
        public static IEnumerable<Dictionary<string, object>> GetObjects(string query)
        {
            if (query == null)
            {
                throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 58503), wcrmye.sqfrgc(1315)));
            }
            List<Dictionary<string, object>> results = new List<Dictionary<string, object>>();
            using (var searcher = new System.Management.ManagementObjectSearcher(query))
            using (var collection = searcher.Get())
            {
                foreach (System.Management.ManagementObject item in collection)
                {
                    var values = new Dictionary<string, object>();
                    try
                    {
                        foreach (System.Management.PropertyData property in item.Properties)
                        {
                            var value = property.Value;
                            if (value != null)
                            {
                                // Null-valued properties are left out, so an absent key means
                                // either null or not read.
                                values.Add(property.Name, value);
                            }
                        }
                    }
                    catch (System.Management.ManagementException)
                    {
                    }
                    results.Add(values);
                }
            }
            return results;
        }
    }

    internal static class ClockCheck
    {
        /// <summary>
        /// Returns true when the temp folder's last access time, or one of the sampled recent
        /// entries of an event log, is later than the limit. The limit is the given day (today when
        /// null) plus a fixed time span. Any exception, such as a missing log or denied access, is
        /// swallowed and gives false.
        /// </summary>
        public static bool HasActivityAfter(DateTime? date = null)
        {
            if (date == null)
            {
                date = DateTime.Today;
            }
            // Date strips the time part, so passing a DateTime that has a time still counts from
            // that day's midnight plus the added span.
            DateTime limit = date.Value.Date.Add(new TimeSpan(wcrmye.sqfrgc(102), wcrmye.sqfrgc(153), wcrmye.sqfrgc(153)));
            try
            {
                if (System.IO.Directory.GetLastAccessTime(System.IO.Path.GetTempPath()) > limit)
                {
                    return true;
                }
                var log = new System.Diagnostics.EventLog(wcriuv.qibeqg(wcrmyh.sqfrgm("", 62298), wcrmye.sqfrgc(1316)));
                // The scan starts a fixed offset below the newest entry and steps downward by a
                // fixed stride, so only a sample of recent entries is read.
                var entryIndex = log.Entries.Count - wcrmye.sqfrgc(2);
                var checkedCount = wcrmye.sqfrgc(3);
                // The loop stops at the first entry past the limit, when the index falls below its
                // lower bound, or when the check count passes its cap.
                while (entryIndex >= wcrmye.sqfrgc(3))
                {
                    if (log.Entries[entryIndex].TimeGenerated > limit)
                    {
                        return true;
                    }
                    if (checkedCount > wcrmye.sqfrgc(44))
                    {
                        break;
                    }
                    entryIndex -= wcrmye.sqfrgc(2);
                    checkedCount += wcrmye.sqfrgc(2);
                }
            }
            catch { }
            return false;
        }
        /// <summary>
        /// The entry assembly can be null, for example when called from unmanaged hosts, so the
        /// assembly holding this code is used instead. The file version attribute is preferred over
        /// the informational one, and an empty string is returned when neither is present.
        /// </summary>
        public static string GetAssemblyVersion()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
            if (assembly == null)
            {
                assembly = System.Reflection.Assembly.GetExecutingAssembly();
            }
            if (assembly == null)
            {
                return string.Empty;
            }

            System.Reflection.AssemblyFileVersionAttribute[] fileVersions = (System.Reflection.AssemblyFileVersionAttribute[])assembly
                .GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
            if (fileVersions != null && fileVersions.Length > 0)
            {
                return fileVersions[0].Version;
            }

            System.Reflection.AssemblyInformationalVersionAttribute[] informationalVersions = (System.Reflection.AssemblyInformationalVersionAttribute[])assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);
            if (informationalVersions != null && informationalVersions.Length > 0)
            {
                return informationalVersions[0].InformationalVersion;
            }
            return string.Empty;
        }
    }
}
