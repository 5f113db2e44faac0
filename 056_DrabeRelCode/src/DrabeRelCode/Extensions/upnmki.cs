using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;

namespace DrabeRelCode.Extensions
{


    static class upnmki
    {

        public static string[] nwcvdb(string query, params string[] propertyNames)
        {
            if (query == null)
            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58938), upnrho.qvqupb(1475)));
            }
            if (propertyNames == null)
            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61511), upnrho.qvqupb(1476)));
            }

            System.Collections.Generic.List<string> results = new System.Collections.Generic.List<string>();
            using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query))
            using (System.Management.ManagementObjectCollection collection = searcher.Get())
            {
                foreach (System.Management.ManagementObject managementObject in collection)
                {
                    try
                    {
                        System.Text.StringBuilder builder = new System.Text.StringBuilder();
                        for (int index = 0; index < propertyNames.Length; index++)
                        {
                            object value = managementObject[propertyNames[index]];
                            if (value != null)
                            {
                                string text = value.ToString();
                                if (text.Length > 0)
                                {
                                    if (index > 0)
                                    {
                                        builder.Append(upnmti.vjwmtr(upnrhr.qvqupl("", 63620), upnrho.qvqupb(1477)));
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

        public static System.Collections.Generic.IEnumerable<System.Collections.Generic.Dictionary<string, object>> nwcvdc(string query)
        {
            if (query == null)
            {
                throw new System.ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 58220), upnrho.qvqupb(1478)));
            }

            System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> results = new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>();
            using (System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(query))
            using (System.Management.ManagementObjectCollection collection = searcher.Get())
            {
                foreach (System.Management.ManagementObject managementObject in collection)
                {
                    System.Collections.Generic.Dictionary<string, object> properties = new System.Collections.Generic.Dictionary<string, object>();
                    try
                    {
                        foreach (System.Management.PropertyData property in managementObject.Properties)
                        {
                            object value = property.Value;
                            if (value != null)
                            {
                                properties.Add(property.Name, value);
                            }
                        }
                    }
                    catch (System.Management.ManagementException)
                    {
                    }
                    results.Add(properties);
                }
            }
            return results;
        }


    }
}
