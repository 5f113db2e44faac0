using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace RenvaVex
{
    /// <summary>
    /// Base of the automation and DMS settings objects. A settings object is stored as XML: one
    /// element per public read/write property. A value whose declared type does not fix its class
    /// (a settings object, an interface, an item of a list) carries its class in a "type"
    /// attribute, so a stored profile reads back as the same provider's classes.
    /// </summary>
    public abstract class Settings : ISettings, IXmlSerializable
    {
        const string TypeAttribute = "type";
        const string ItemElement = "Item";

        /// <summary>The XML text of a settings object; null for null.</summary>
        public static string Serialize<T>(T settings)
        {
            if (settings == null)
                return null;
            // Declared as object, so the root element always gets a type attribute naming the
            // actual class. That is what lets Deserialize<ISettings> rebuild the right class.
            return ToElement("Settings", settings, typeof(object)).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Reads back what Serialize wrote; null (default) for empty or unreadable text.</summary>
        public static T Deserialize<T>(string settings)
        {
            if (string.IsNullOrWhiteSpace(settings))
                return default;
            try
            {
                // T is used only when the root has no type attribute. A readable element of a
                // class that is not a T yields default rather than throwing.
                return FromElement(XElement.Parse(settings), typeof(T)) is T result ? result : default;
            }
            catch (Exception)
            {
                // Unreadable XML, or a class or assembly that this program does not have.
                return default;
            }
        }

        public static ISettings Deserialize(string settings) => Deserialize<ISettings>(settings);

        #region IXmlSerializable
        XmlSchema IXmlSerializable.GetSchema() => null;

        public virtual void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // ReadFrom reads the whole current element, including its end tag, and leaves the
            // reader after it, as IXmlSerializable requires of ReadXml.
            ReadProperties(this, (XElement)XNode.ReadFrom(reader));
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            // Writes only the property elements. The caller writes the enclosing element, and
            // ReadXml reads that element back as a whole.
            foreach (XElement property in PropertyElements(this))
                property.WriteTo(writer);
        }
        #endregion

        #region XML mapping
        /// <summary>
        /// Get-only properties (ID, Name, IsCorrect, the provider's storage getters) and properties
        /// with a non-public setter are never stored. CanWrite alone would count a private setter,
        /// so GetSetMethod() is checked too.
        /// </summary>
        static IEnumerable<PropertyInfo> StoredProperties(Type type) =>
            type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                            && !p.IsDefined(typeof(XmlIgnoreAttribute), true));

        static IEnumerable<XElement> PropertyElements(object value)
        {
            foreach (PropertyInfo property in StoredProperties(value.GetType()))
            {
                object propertyValue = property.GetValue(value, null);
                // A null value writes no element. On reading, the property then keeps whatever its
                // constructor gave it, so a list property set to null reads back as the
                // initialised empty list.
                if (propertyValue != null)
                    yield return ToElement(property.Name, propertyValue, property.PropertyType);
            }
        }

        /// <summary>
        /// byte[] is the only array kept as text (base64). Every other array is stored item by
        /// item.
        /// </summary>
        static bool IsSimple(Type type) =>
            type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(Guid)
            || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(byte[]);

        /// <summary>
        /// Full name plus the assembly's simple name only, so the stored text carries no assembly
        /// version.
        /// </summary>
        static string TypeName(Type type) => type.FullName + ", " + type.Assembly.GetName().Name;

        static XElement ToElement(string name, object value, Type declaredType)
        {
            Type type = value.GetType();
            XElement element = new XElement(name);
            if (IsSimple(type))
            {
                // Nullable is unwrapped first, so an int in an int? property gets no attribute. An
                // int in an object property does get one.
                if (type != (Nullable.GetUnderlyingType(declaredType) ?? declaredType))
                    element.SetAttributeValue(TypeAttribute, TypeName(type));
                element.Value = ToText(value);
                return element;
            }
            // An interface-typed property or list item always differs from its runtime class, so
            // it always gets the attribute. FromElement cannot create an interface without it.
            if (type != declaredType)
                element.SetAttributeValue(TypeAttribute, TypeName(type));
            // This check must come after IsSimple, because string and byte[] are IEnumerable too.
            // A list stores only its items, never its own properties, and null items are dropped.
            if (value is IEnumerable items)
            {
                Type itemType = ItemType(type);
                foreach (object item in items)
                    if (item != null)
                        element.Add(ToElement(ItemElement, item, itemType));
            }
            else
                element.Add(PropertyElements(value));
            return element;
        }

        static object FromElement(XElement element, Type declaredType)
        {
            string typeName = (string)element.Attribute(TypeAttribute);
            // Throws when the named class cannot be loaded. Deserialize turns that into default,
            // but ReadXml lets it through.
            Type type = typeName == null ? declaredType : Type.GetType(typeName, true);
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (IsSimple(type))
                return FromText(element.Value, type);
            if (type.IsArray)
            {
                Type itemType = type.GetElementType();
                // Items are read into object[] first and then copied into an array of the item
                // type. Array.Copy unboxes value types, e.g. three Item elements of an int[]
                // become an int[3].
                object[] values = element.Elements(ItemElement).Select(e => FromElement(e, itemType)).ToArray();
                Array array = Array.CreateInstance(itemType, values.Length);
                Array.Copy(values, array, values.Length);
                return array;
            }
            // nonPublic: true also accepts a non-public parameterless constructor. A class without
            // one, an abstract class or an interface throws here.
            object result = Activator.CreateInstance(type, true);
            if (result is IList list)
            {
                Type itemType = ItemType(type);
                foreach (XElement item in element.Elements(ItemElement))
                    list.Add(FromElement(item, itemType));
            }
            else
                ReadProperties(result, element);
            return result;
        }

        static void ReadProperties(object target, XElement element)
        {
            foreach (PropertyInfo property in StoredProperties(target.GetType()))
            {
                // Only the first child of that name is read. Unknown elements are ignored, and a
                // missing one leaves the property as constructed.
                XElement propertyElement = element.Element(property.Name);
                if (propertyElement != null)
                    property.SetValue(target, FromElement(propertyElement, property.PropertyType), null);
            }
        }

        static Type ItemType(Type listType)
        {
            if (listType.IsArray)
                return listType.GetElementType();
            // listType itself is included in case it is IEnumerable<T>. A non-generic list falls
            // back to object, so each of its items carries a type attribute.
            Type enumerable = listType.GetInterfaces().Concat(new[] { listType })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable?.GetGenericArguments()[0] ?? typeof(object);
        }

        static string ToText(object value)
        {
            switch (value)
            {
                case byte[] bytes: return Convert.ToBase64String(bytes);
                // RoundtripKind keeps the DateTimeKind, so a UTC time reads back as UTC.
                case DateTime date: return XmlConvert.ToString(date, XmlDateTimeSerializationMode.RoundtripKind);
                case TimeSpan span: return XmlConvert.ToString(span);
                // "D" stores the number, not the name. Renaming an enum member keeps stored
                // values; renumbering it changes what they read as.
                case Enum e: return e.ToString("D");
                // Invariant culture, so 1.5 is stored as "1.5" whatever the user's culture.
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        static object FromText(string text, Type type)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(byte[])) return Convert.FromBase64String(text);
            if (type == typeof(Guid)) return Guid.Parse(text);
            if (type == typeof(DateTime)) return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            if (type == typeof(TimeSpan)) return XmlConvert.ToTimeSpan(text);
            if (type.IsEnum) return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        #endregion
    }

    /// <summary>A list of settings objects, stored item by item with each item's class.</summary>
    public class SettingsList<T> : List<T>
    {
    }
}
