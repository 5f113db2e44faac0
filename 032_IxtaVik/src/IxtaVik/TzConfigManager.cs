using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace IxtaVik
{
    /// <summary>
    /// Stores the members marked [TzConfigItem] of an object: as an XML string (one element per
    /// member, named after it) or from the first row of a table whose columns are named after
    /// the members. Values are written in the invariant culture, enums by name.
    /// </summary>
    public class TzConfigManager
    {
        /// <summary>The XML of the last saved item, or the XML to load from.</summary>
        public string XmlString { get; set; }

        public void SaveItem(object item) => XmlString = Serialize(item);

        public void LoadItem(object item) => Deserialize(item, XmlString);

        public static string Serialize(object item)
        {
            var root = new XElement(item.GetType().Name);
            foreach (MemberInfo member in ConfigMembers(item.GetType()))
                root.Add(new XElement(member.Name, ToText(GetValue(member, item))));
            return root.ToString(SaveOptions.DisableFormatting);
        }

        public static void Deserialize(object item, string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return;
            XElement root = XElement.Parse(xml);
            foreach (MemberInfo member in ConfigMembers(item.GetType()))
            {
                XElement element = root.Element(member.Name);
                if (element != null)
                    SetValue(member, item, FromText(element.Value, MemberType(member)));
            }
        }

        /// <summary>Reads the members from the first row of the table; members without a column are left.</summary>
        public static void Deserialize(object item, DataTable table)
        {
            if (table.Rows.Count == 0)
                return;
            DataRow row = table.Rows[0];
            foreach (MemberInfo member in ConfigMembers(item.GetType()))
                if (table.Columns.Contains(member.Name) && !(row[member.Name] is DBNull))
                {
                    object value = row[member.Name];
                    Type type = MemberType(member);
                    SetValue(member, item, value is string text ? FromText(text, type) : type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
                }
        }

        private static IEnumerable<MemberInfo> ConfigMembers(Type type)
        {
            return type.GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => (m is FieldInfo || m is PropertyInfo p && p.CanRead && p.CanWrite) && m.IsDefined(typeof(TzConfigItemAttribute), true));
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
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
