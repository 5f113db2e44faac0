/*
 * Builds resource name lists from bundle and index resources, and registers default services in
 * the shared service registry. DefaultResourceNameProvider reads the names through ResourceReader
 * each time a property is read. RegisterDefaults adds that provider's static Instance to the
 * registry, along with the format, default and settings services.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class DefaultResourceNameProvider : IResourceNameProvider
    {
        public IEnumerable<string> ResourceNames
        {
            get
            {
                string primary = StringPool.Get("DrabeRelCode.dll.Bundle", NumberTable.Get(684));
                // The array's length and the slot filled on the next line both come from
                // NumberTable, so the two values must stay consistent or the assignment throws.
                string[] additional = new string[NumberTable.Get(2)];
                additional[NumberTable.Get(3)] = StringPool.Get(EncodedStrings.Get("", 58134), NumberTable.Get(685));
                return ResourceReader.ReadNames(primary, additional);
            }
        }

        public IEnumerable<string> IndexedNames
        {
            get
            {
                // A new list is built on every get, so each read goes back to ResourceReader.
                List<string> names;
                names = new List<string>();
                foreach (Dictionary<string, object> entry in ResourceReader.ReadEntries(StringPool.Get("DrabeRelCode.dll.Index", NumberTable.Get(686))))
                {
                    foreach (object value in entry.Values)
                    {
                        object current;
                        current = value;
                        // Array values are cast to string[] and appended whole; any other value
                        // must be a string, or the cast throws InvalidCastException.
                        if (current is Array)
                        {
                            names.AddRange((string[])current);
                            continue;
                        }
                        names.Add((string)current);
                    }
                }
                return names;
            }
        }

        public static readonly IResourceNameProvider Instance = new DefaultResourceNameProvider();
    }

    internal sealed class ServiceRegistration
    {
        public static void RegisterDefaults()
        {
            ServiceRegistry registry = ServiceRegistry.Default;
            // Each call creates new format service objects, while the last three registrations
            // pass each type's static Instance.
            registry.Register(typeof(IFormatService<PrimaryFormat>), new PrimaryFormatService());
            registry.Register(typeof(IFormatService<SecondaryFormat>), new SecondaryFormatService());
            registry.Register(typeof(IDefaultService), DefaultService.Instance);
            registry.Register(typeof(ISettingsProvider), DefaultSettingsProvider.Instance);
            registry.Register(typeof(IResourceNameProvider), DefaultResourceNameProvider.Instance);
        }
    }
}
