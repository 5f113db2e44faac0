/*
 * Finds a type by simple name across the loaded non-dynamic assemblies, taking the first match,
 * and returns the value of one of its public static fields as a string. It falls back to
 * DefaultValue when the type or field is absent or anything throws.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class TypeFieldReader
    {
        internal static string GetFieldValue()
        {
            return ReadStaticField(aieuwh.lnhjeq(60122), aieuwh.lnhjeq(60210));
        }
        internal static string DefaultValue = aieuwh.lnhjeq(60206);
        private static string ReadStaticField(string typeName, string fieldName)
        {
            try
            {
                var type = AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => !a.IsDynamic)
                    .SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => t.Name.Equals(typeName));
                if (type == null) return DefaultValue;

                var field = type.GetField(fieldName);
                if (field == null) return DefaultValue;

                // A field holding null returns null, not DefaultValue, while a non-string value
                // fails the cast and ends in DefaultValue.
                return (string)field.GetValue(null);
            }
            catch { }
            return DefaultValue;
        }
    }
}
