using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace IxtaVik
{
    /// <summary>
    /// Stores the members marked [TzConfigItem] of an object: as an XML string (one element per
    /// member, named after it, its value in the attribute "value") or from the first row of a
    /// table whose columns are named after the members. Values are written in the invariant
    /// culture, enums by name. A list member holds one element per item, named by the property
    /// that the item's TzConfigClass attribute names (else by its type); on reading, each element
    /// loads into the item of the list that has its name.
    /// </summary>
    public partial class TzConfigManager
    {
        /// <summary>The XML of the last saved item.</summary>
        public string XmlString { get; set; }

        /// <summary>Each item's XML, under its type and name, so one window never loads another's settings.</summary>
        private readonly Dictionary<string, string> savedItems = new Dictionary<string, string>();

        public void SaveItem(object item)
        {
            XmlString = Serialize(item);
            lock (savedItems)
                savedItems[ItemKey(item)] = XmlString;
        }

        /// <summary>Loads what was saved for this item; an item never saved keeps its values.</summary>
        public void LoadItem(object item)
        {
            string xml;
            lock (savedItems)
                savedItems.TryGetValue(ItemKey(item), out xml);
            Deserialize(item, xml);
        }

        private static string ItemKey(object item)
        {
            return item.GetType().FullName + "/" + item.GetType().GetProperty("Name", typeof(string))?.GetValue(item);
        }

        public static string Serialize(object item)
        {
            return ToElement(item.GetType().Name, item).ToString(SaveOptions.DisableFormatting);
        }

        private static XElement ToElement(string name, object item)
        {
            var element = new XElement(XmlConvert.EncodeLocalName(name));
            foreach (MemberInfo member in ConfigMembers(item.GetType()))
            {
                object value = GetValue(member, item);
                if (value is IList list)
                    element.Add(new XElement(member.Name, list.Cast<object>().Select(entry => ToElement(ItemName(entry), entry))));
                else
                    element.Add(new XElement(member.Name, new XAttribute("value", ToText(value))));
            }
            return element;
        }

        public static void Deserialize(object item, string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return;
            FromElement(item, XElement.Parse(xml));
        }

        private static void FromElement(object item, XElement root)
        {
            foreach (MemberInfo member in ConfigMembers(item.GetType()))
            {
                XElement element = root.Element(member.Name);
                if (element == null)
                    continue;
                if (GetValue(member, item) is IList list)
                {
                    foreach (XElement entryElement in element.Elements())
                    {
                        object entry = list.Cast<object>().FirstOrDefault(e => XmlConvert.EncodeLocalName(ItemName(e)) == entryElement.Name.LocalName);
                        if (entry != null)
                            FromElement(entry, entryElement);
                    }
                }
                else
                    SetValue(member, item, FromText(element.Attribute("value")?.Value ?? element.Value, MemberType(member)));
            }
        }

        /// <summary>The value of the property that the item's TzConfigClass attribute names, else the item's type name.</summary>
        private static string ItemName(object item)
        {
            string property = (item.GetType().GetCustomAttributes(typeof(TzConfigClassAttribute), true).FirstOrDefault() as TzConfigClassAttribute)?.NameProperty;
            return string.IsNullOrEmpty(property) ? item.GetType().Name : Convert.ToString(item.GetType().GetProperty(property).GetValue(item, null), CultureInfo.InvariantCulture);
        }

        /// <summary>Reads the members from the first row of the table; members without a column are left.</summary>
        /// <summary>The item's config members (all but the lists) as the one row of a table of that name; the reverse of Deserialize.</summary>
        public static DataTable Serialize(object item, string tableName)
        {
            var table = new DataTable(tableName);
            var members = ConfigMembers(item.GetType()).Where(m => !typeof(IList).IsAssignableFrom(MemberType(m))).ToList();
            foreach (MemberInfo member in members)
            {
                Type type = Nullable.GetUnderlyingType(MemberType(member)) ?? MemberType(member);
                table.Columns.Add(member.Name, type.IsEnum ? typeof(int) : type);
            }
            DataRow row = table.NewRow();
            foreach (MemberInfo member in members)
            {
                object value = GetValue(member, item);
                row[member.Name] = value == null ? DBNull.Value : value is Enum ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : value;
            }
            table.Rows.Add(row);
            return table;
        }

        public static void Deserialize(object item, DataTable table)
        {
            if (table.Rows.Count == 0)
                return;
            DataRow row = table.Rows[0];
            foreach (MemberInfo member in ConfigMembers(item.GetType()))
                if (table.Columns.Contains(member.Name) && !(row[member.Name] is DBNull) && !typeof(IList).IsAssignableFrom(MemberType(member)))
                {
                    object value = row[member.Name];
                    Type type = MemberType(member);
                    SetValue(member, item, value is string text ? FromText(text, type) : type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                }
        }

        private static IEnumerable<MemberInfo> ConfigMembers(Type type)
        {
            return type.GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => (m is FieldInfo || m is PropertyInfo p && p.CanRead && (p.CanWrite || typeof(IList).IsAssignableFrom(p.PropertyType))) && m.IsDefined(typeof(TzConfigItemAttribute), true));
        }

        private static Type MemberType(MemberInfo member) => member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;

        private static object GetValue(MemberInfo member, object item) => member is FieldInfo f ? f.GetValue(item) : ((PropertyInfo)member).GetValue(item, null);

        private static void SetValue(MemberInfo member, object item, object value)
        {
            if (member is FieldInfo f)
                f.SetValue(item, value);
            else
                ((PropertyInfo)member).SetValue(item, value, null);
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case null: return string.Empty;
                case DateTime date: return date.ToString("o", CultureInfo.InvariantCulture);
                case IFormattable formattable when !(value is Enum): return formattable.ToString(null, CultureInfo.InvariantCulture);
                // Structures such as a window's Point and Size are written by their type converter, so they read back.
                case object _ when !(value is IConvertible) && TextConverter(value.GetType()) is System.ComponentModel.TypeConverter converter:
                    return converter.ConvertToInvariantString(value);
                default: return value.ToString();
            }
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(Guid))
                return new Guid(text);
            if (type == typeof(DateTime))
                return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (!typeof(IConvertible).IsAssignableFrom(type) && TextConverter(type) is System.ComponentModel.TypeConverter converter)
                return converter.ConvertFromInvariantString(text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The type's converter when it reads and writes text; null otherwise.</summary>
        private static System.ComponentModel.TypeConverter TextConverter(Type type)
        {
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(type);
            return converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string)) ? converter : null;
        }
    }
}
