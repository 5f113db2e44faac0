using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace IxtaVik
{
    /// <summary>
    /// Reads the attributes of enum members (and of enum types), keeping what it has read.
    /// </summary>
    public static partial class TzAttributProvider
    {
        private static readonly ConcurrentDictionary<Enum, Attribute[]> memberAttributes = new ConcurrentDictionary<Enum, Attribute[]>();
        private static readonly ConcurrentDictionary<Type, Enum[]> enums = new ConcurrentDictionary<Type, Enum[]>();

        /// <summary>The members of an enum type in declaration order; for members with the same value only the first.</summary>
        public static Enum[] GetEnums(Type enumType)
        {
            return enums.GetOrAdd(enumType, t => t.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => (Enum)f.GetValue(null)).Distinct().ToArray());
        }

        /// <summary>All attributes on the member; an empty array for a value that names no member.</summary>
        public static Attribute[] GetAttributes(Enum value)
        {
            if (value == null)
                return new Attribute[0];
            // Another spelling of a member (an alias of the same value) carries no attributes, and
            // Enum.GetName may give either spelling: the first member of the value that carries
            // attributes is read.
            return memberAttributes.GetOrAdd(value, v =>
            {
                foreach (FieldInfo field in v.GetType().GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (!v.Equals(field.GetValue(null)))
                        continue;
                    Attribute[] attributes = Attribute.GetCustomAttributes(field, true);
                    if (attributes.Length > 0)
                        return attributes;
                }
                return new Attribute[0];
            });
        }

        /// <summary>The first attribute of that type (or derived from it) on the member, or null.</summary>
        public static Attribute GetAttribute(Enum value, Type attributeType)
        {
            return GetAttributes(value).FirstOrDefault(a => attributeType.IsInstanceOfType(a));
        }

        public static T GetAttribute<T>(Enum value) where T : Attribute
        {
            return GetAttributes(value).OfType<T>().FirstOrDefault();
        }

        public static TzLocalizationAttribute GetLocalizationAttribute(Enum value) => GetAttribute<TzLocalizationAttribute>(value);

        public static TzJoinAttribute GetJoinAttribute(Enum value) => GetAttribute<TzJoinAttribute>(value);

        public static TzCommandErrorAttribute GetCommandErrorAttribute(Enum value) => GetAttribute<TzCommandErrorAttribute>(value);

        public static TzSecurityFieldAttribute GetSecurityFieldAttribute(Enum value) => GetAttribute<TzSecurityFieldAttribute>(value);

        public static TzAccessAreaAttribute GetAccessAreaAttribute(Enum value) => GetAttribute<TzAccessAreaAttribute>(value);

        /// <summary>The group attribute of a group member; a member without one is a top group.</summary>
        public static TzGroupAccessAreaAttribute GetGroupAccessAreaAttribute(TzGroupAccessArea value) => GetAttribute<TzGroupAccessAreaAttribute>(value) ?? new TzGroupAccessAreaAttribute(value);

        /// <summary>
        /// The table settings of a TzTable member, or of the table that a field enum value
        /// belongs to.
        /// </summary>
        public static TzTableSettingsAttribute GetTableSettingsAttribute(Enum value)
        {
            if (value == null)
                return null;
            if (!(value is TzTable))
            {
                TzTable? table = GetSetupTable(value.GetType());
                if (table == null)
                    return null;
                value = table.Value;
            }
            return GetAttribute<TzTableSettingsAttribute>(value);
        }

        /// <summary>The table that a field enum type describes (its TzSetupTable attribute), or null.</summary>
        public static TzTable? GetSetupTable(Type enumType)
        {
            return (enumType.GetCustomAttributes(typeof(TzSetupTableAttribute), false).FirstOrDefault() as TzSetupTableAttribute)?.Table;
        }

        /// <summary>The text written for a member: its description if it has one, else its name.</summary>
        public static string ToText(Enum value)
        {
            return GetAttribute<TzDescriptionAttribute>(value)?.Description ?? value.ToString();
        }
    }
}
