using System.Collections.Concurrent;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace Obbenix.Fa.EVat.XML;

/// <summary>
/// Builds and caches, per type, the properties the serializer writes, keyed by camel-cased name and
/// compared case-insensitively.
/// </summary>
public class PropertiesProvider : IPropertiesProvider
{
    /// <summary>
    /// Prefix used for properties that should be ignored in the binding process.
    /// </summary>
    /// <remarks>
    /// As we cant use the <see cref="XmlIgnoreAttribute"/> we need to use a custom approach to ignore properties.
    /// </remarks>
    public const string INGNORE_PROPERTY_PREFIX = "ShouldIgnore";

    private static readonly Dictionary<Type, Dictionary<string, PropertyInfo>> Properties = [];

    /// <summary>
    /// Gets the properties of a type and its base types.
    /// </summary>
    /// <param name="type">The type to get the properties from.</param>
    /// <returns>A dictionary containing the properties of the type.</returns>
    public Dictionary<string, PropertyInfo> GetTypeProperties(Type type)
    {
        // The static cache is shared across instances, so reads and the first fill for a type
        // happen under one lock.
        lock (Properties)
        {
            // Reflection and sorting run only once per type; later calls return the same
            // dictionary instance, so callers must not change it.
            if (!Properties.TryGetValue(type, out var typeProperties))
            {
                // Transform the properties to a list
                // It contains sub class first as we want to override if needed the properties of base class
                List<PropertyInfo> baseTypeProperties = [.. type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                    .Where(property => (property.CanWrite && property.CanRead && !property.GetMethod!.IsPrivate && !property.SetMethod!.IsPrivate)
                                       || property.Name.StartsWith(INGNORE_PROPERTY_PREFIX))
                    .OrderBy(p =>
                    {
                        // Properties without an XmlElement attribute sort as order 0, ahead of any
                        // with a positive order, which fixes the child element order in the
                        // output.
                        XmlElementAttribute? attr = p.GetCustomAttributes(typeof(XmlElementAttribute), true).FirstOrDefault() as XmlElementAttribute;
                        return attr != null ? attr.Order : 0;
                    })];

                typeProperties = new(StringComparer.OrdinalIgnoreCase);
                foreach (var property in baseTypeProperties)
                {
                    string propertyName = property.Name;
                    // Element names are camel case: "GrossOrNet" becomes key "grossOrNet", and the
                    // "ShouldIgnore" companions become "shouldIgnore...".
                    if (char.IsUpper(propertyName[0]))
                    {
                        StringBuilder sb = new(propertyName);
                        sb[0] = char.ToLower(propertyName[0]);
                        propertyName = sb.ToString();
                    }

                    if (typeProperties.TryGetValue(propertyName, out PropertyInfo? value))
                    {
                        // A name clash between base and derived declarations keeps the more
                        // derived property, whichever order they come in.
                        if (value.DeclaringType != property.DeclaringType && (value.DeclaringType?.IsAssignableFrom(property.DeclaringType) ?? false))
                        {
                            typeProperties[propertyName] = property;
                        }
                        else if (value.DeclaringType != property.DeclaringType
                             && (property.DeclaringType?.IsAssignableFrom(value.DeclaringType) ?? false))
                        {
                            continue;
                        }
                        else
                        {
                            // Two unrelated properties differing only in case would map to one
                            // element name, so this is rejected rather than one being silently
                            // dropped.
                            throw new ArgumentException(string.Format("Can map only unique case insensitive properties. Please ignore one of it {0}", property.Name));
                        }
                    }
                    else
                    {
                        typeProperties.Add(propertyName, property);
                    }
                }

                Properties.Add(type, typeProperties);
            }
            return typeProperties;
        }
    }
}
