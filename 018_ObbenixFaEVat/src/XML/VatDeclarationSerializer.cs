/*
 * Turns a VAT declaration object graph into an XML string by reflection. Serialize starts the root
 * element VATDeclaration, and GetElement recurses over the properties from the properties provider
 * after RemoveIgnored drops any property whose ShouldIgnore-prefixed flag returns true. Every
 * VatXmlAttribute met during the walk goes into one shared set, so all namespace declarations can
 * be written on the root once the whole tree exists.
 */
using Obbenix.Fa.EVat.Classes;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Obbenix.Fa.EVat.XML;

public class VatDeclarationSerializer : IVatDeclarationSerializer
{
    private IPropertiesProvider _propertiesProvider;

    /// <summary>Initializes a new instance of the <see cref="VatDeclarationSerializer"/> class.</summary>
    /// <remarks>
    /// Net Framwork Xml serializer you can't use attribute defined like <see cref="VatXmlAttribute"/>.
    /// </remarks>
    public VatDeclarationSerializer(IPropertiesProvider propertiesProvider)
    {
        _propertiesProvider = propertiesProvider;
    }

    public string Serialize(VATDeclaration vatDeclaration)
    {
        XmlDocument xmlDoc = new()
        {
            PreserveWhitespace = true
        };

        // Filled by GetElement during the recursion and read only after the walk has finished.
        HashSet<VatXmlAttribute> usedAttributes = [];

        XmlElement element = GetElement(GetVatXmlAttribute(vatDeclaration), "VATDeclaration", vatDeclaration, null, xmlDoc, usedAttributes);

        xmlDoc.AppendChild(element);

        // Runs after the tree is complete, so namespaces that first appear on nested types are
        // also declared on the root element.
        foreach (VatXmlAttribute vatXmlAttribute in usedAttributes)
        {
            element.SetAttribute($"xmlns:{vatXmlAttribute.Prefix}", vatXmlAttribute.Namespace);
        }

        element.SetAttribute("xmlns:eCH-0108", "http://www.ech.ch/xmlns/eCH-0108/7");

        // Passing UTF8 makes the XML declaration say utf-8 instead of the UTF-16 that a plain
        // StringWriter reports.
        using var stringWriter = new StringWriterWithEncoding(Encoding.UTF8);
        using var xmlTextWriter = XmlWriter.Create(stringWriter, new XmlWriterSettings()
        {
            Encoding = System.Text.Encoding.UTF8
        });
        xmlDoc.WriteTo(xmlTextWriter);
        // Flushed before the builder is read, because the using declarations dispose the writers
        // only after the return expression is evaluated.
        xmlTextWriter.Flush();

        return stringWriter.GetStringBuilder().ToString();
    }

    /// <summary>
    /// Includes inherited attributes; null means the type brings no namespace of its own.
    /// </summary>
    private VatXmlAttribute? GetVatXmlAttribute(object obj)
    {
        return obj.GetType().GetCustomAttributes(typeof(VatXmlAttribute), true)
               .FirstOrDefault() as VatXmlAttribute;
    }

    /// <summary>
    /// Values (value types and strings) become inner text; other objects get one child per non-null
    /// property, and an array property adds one child per item, each with the property's key as its
    /// name. A child takes the namespace of the current object's type if it has one, otherwise the
    /// parent's, so namespaces flow down the tree.
    /// </summary>
    private XmlElement GetElement(VatXmlAttribute? vatXmlAttribute, string name, object obj, PropertyInfo? pi, XmlDocument xmlDocument, HashSet<VatXmlAttribute> usedAttributes)
    {
        if (vatXmlAttribute != null && !usedAttributes.Contains(vatXmlAttribute))
        {
            usedAttributes.Add(vatXmlAttribute);
        }

        XmlElement element = xmlDocument.CreateElement(vatXmlAttribute?.Prefix, name, vatXmlAttribute?.Namespace);
        if (IsValue(obj))
        {
            element.InnerText = ToXmlString(obj, pi!);
        }
        else
        {
            VatXmlAttribute? childVatXmlAttribute = GetVatXmlAttribute(obj);
            Dictionary<string, PropertyInfo> namesToUsedProperties = _propertiesProvider.GetTypeProperties(obj.GetType());
            // The flag properties themselves are dropped here, so they never become elements.
            namesToUsedProperties = RemoveIgnored(namesToUsedProperties, obj);

            foreach (KeyValuePair<string, PropertyInfo> value in namesToUsedProperties)
            {
                if (value.Value.PropertyType.IsArray)
                {
                    object? arrayObjs = value.Value.GetValue(obj);
                    if (arrayObjs != null)
                    {
                        foreach (object? arrayObj in (Array)arrayObjs)
                        {
                            element.AppendChild(GetElement(childVatXmlAttribute ?? vatXmlAttribute, value.Key, arrayObj, value.Value, xmlDocument, usedAttributes));
                        }
                    }
                }
                else
                {
                    object? objValue = value.Value.GetValue(obj);
                    // Null properties are skipped, so an optional value produces no empty element.
                    if (objValue != null)
                    {
                        element.AppendChild(GetElement(childVatXmlAttribute ?? vatXmlAttribute, value.Key, objValue, value.Value, xmlDocument, usedAttributes));
                    }
                }
            }
        }

        return element;
    }

    /// <summary>
    /// Example: with Foo and ShouldIgnoreFoo, Foo is left out only when ShouldIgnoreFoo returns
    /// true; false or a non-bool value keeps it. The key built from Name still matches the
    /// provider's lower-first keys because that dictionary ignores case.
    /// </summary>
    private Dictionary<string, PropertyInfo> RemoveIgnored(Dictionary<string, PropertyInfo> allproperties, object obj)
    {
        Dictionary<string, PropertyInfo> notToIgnoreProperties = [];
        foreach (KeyValuePair<string, PropertyInfo> property in allproperties)
        {
            if (!property.Value.Name.StartsWith(PropertiesProvider.INGNORE_PROPERTY_PREFIX))
            {
                PropertyInfo? propertyInfo;
                if (allproperties.TryGetValue($"{PropertiesProvider.INGNORE_PROPERTY_PREFIX}{property.Value.Name}", out propertyInfo))
                {
                    object? value = propertyInfo.GetValue(obj);
                    if (value is bool boolValue && boolValue)
                    {
                        continue;
                    }
                }

                notToIgnoreProperties.Add(property.Key, property.Value);
            }
        }

        return notToIgnoreProperties;
    }

    /// <summary>
    /// Enums, numbers, DateTime and decimal all count as values and are written as text rather than
    /// walked.
    /// </summary>
    private bool IsValue(object obj)
    {
        Type type = obj.GetType();
        return type.IsValueType || type.Equals(typeof(string));
    }

    /// <summary>
    /// Example: the decimal 1234.5 becomes 1234.50, always with a dot and two decimals.
    /// </summary>
    private string ToXmlString(object value, PropertyInfo p)
    {
        if (value is DateTime dateTime)
        {
            VatXmlFormatAttribute? attr = p.GetCustomAttributes(typeof(VatXmlFormatAttribute), true).FirstOrDefault() as VatXmlFormatAttribute;
            // Uses the property's VatXmlFormatAttribute pattern when present, otherwise the XML
            // form in UTC mode.
            return attr == null ? XmlConvert.ToString(dateTime, XmlDateTimeSerializationMode.Utc) : dateTime.ToString(attr.Format);
        }
        else if (value is decimal decimalValue)
        {
            return decimalValue.ToString("0.00", new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = "." });
        }

        // Other values fall back to ToString, so an enum gives its member name and a bool gives
        // True or False.
        return value?.ToString() ?? string.Empty;
    }
}
