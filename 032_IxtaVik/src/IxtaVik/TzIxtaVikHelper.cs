using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace IxtaVik
{
    /// <summary>
    /// Helpers of the settings classes: protecting secrets through the runtime platform, copying
    /// and comparing settings objects, and small string, reflection and wait-handle extensions.
    /// </summary>
    public static partial class TzIxtaVikHelper
    {
        /// <summary>Protects the text (UTF-8) with the platform's data protection, the salt as entropy.</summary>
        public static byte[] ProtectSB(string value, byte[] Salt, Scope scope = Scope.CurrentUser)
        {
            if (value == null)
                return null;
            return ServiceLocator.RuntimePlatform.ProtectBytes(Encoding.UTF8.GetBytes(value), Salt, scope);
        }

        /// <summary>Reverses ProtectSB; no data gives an empty text.</summary>
        public static string UnprotectBS(byte[] data, byte[] Salt, Scope scope = Scope.CurrentUser)
        {
            if (data == null || data.Length == 0)
                return string.Empty;
            byte[] bytes = ServiceLocator.RuntimePlatform.UnprotectBytes(data, Salt, scope);
            return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
        }

        /// <summary>Compares ignoring case; trim compares the texts without leading and trailing blanks.</summary>
        public static bool EqualNoCase(this string a, string b, bool trim = false) => string.Equals(trim ? a?.Trim() : a, trim ? b?.Trim() : b, StringComparison.OrdinalIgnoreCase);

        public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>The text with the ending appended unless it already ends with it (e.g. a base address and "/").</summary>
        public static string BeSureEndsWith(string value, string ending) => value != null && value.EndsWith(ending, StringComparison.Ordinal) ? value : value + ending;

        /// <summary>Whether the server answered the query without error.</summary>
        public static bool OK(this TzQuery query) => query.Result == TzCommandError.NoError;

        /// <summary>The text for a quoted SQL string literal: each quote doubled.</summary>
        public static string SQLString(string value) => (value ?? string.Empty).Replace("'", "''");

        /// <summary>The value of the column as an int; DBNull or a missing column give 0.</summary>
        public static int IntValue(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] is DBNull)
                return 0;
            return Convert.ToInt32(row[column]);
        }

        /// <summary>Copies the public instance fields of source to target (of the same or a derived type); withNulls copies null values too.</summary>
        public static void CopyFieldsTo(object source, object target, bool withNulls = true)
        {
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.IsInitOnly || !field.DeclaringType.IsInstanceOfType(target))
                    continue;
                object value = field.GetValue(source);
                if (value != null || withNulls)
                    field.SetValue(target, value);
            }
        }

        /// <summary>Copies the public read-write instance properties of source to target.</summary>
        public static void CopyPropertiesTo(object source, object target)
        {
            foreach (PropertyInfo property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && property.DeclaringType.IsInstanceOfType(target))
                    property.SetValue(target, property.GetValue(source, null), null);
        }

        /// <summary>Whether the public readable properties of both objects are equal, leaving out the named ones.</summary>
        public static bool CompareProperties(object a, object b, IEnumerable<string> ignore)
        {
            if (a == null || b == null)
                return a == b;
            var ignored = new HashSet<string>(ignore ?? Enumerable.Empty<string>());
            foreach (PropertyInfo property in a.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0 || ignored.Contains(property.Name) || !property.DeclaringType.IsInstanceOfType(b))
                    continue;
                if (!Equals(property.GetValue(a, null), property.GetValue(b, null)))
                    return false;
            }
            return true;
        }

        /// <summary>The fields of the type and of its base types.</summary>
        public static IEnumerable<FieldInfo> GetAllFields(this TypeInfo type)
        {
            for (Type t = type.AsType(); t != null; t = t.BaseType)
                foreach (FieldInfo field in t.GetTypeInfo().DeclaredFields)
                    yield return field;
        }

        /// <summary>A task that completes with the data once the event is set.</summary>
        public static Task<T> AsTask<T>(this WaitHandle handle, T data)
        {
            var completion = new TaskCompletionSource<T>();
            ThreadPool.RegisterWaitForSingleObject(handle, (state, timedOut) => completion.TrySetResult(data), null, Timeout.Infinite, true);
            return completion.Task;
        }

        /// <summary>Applies the attributes to the member that the expression names (m => m.Member).</summary>
        public static void Add<T>(this XmlAttributeOverrides overrides, Expression<Func<T, object>> member, XmlAttributes attributes)
        {
            Expression body = member.Body is UnaryExpression unary ? unary.Operand : member.Body;
            overrides.Add(typeof(T), ((MemberExpression)body).Member.Name, attributes);
        }
    }

    /// <summary>A StringWriter that declares UTF-8 as its encoding, so the XML written says so.</summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}
