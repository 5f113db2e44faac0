using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IxtaVik
{
    /// <summary>
    /// The SQL names of the fields and operators that the server's database manager builds its
    /// statements from. A stored field is "[Table].[name]"; a computed field (a TzField with a
    /// criteria, or a TzSQLQuery) is its SQL with [%Table%] put to the table it is read on; a
    /// reference (TzReference) follows its local field by a LEFT JOIN to the table of the field it
    /// reads, through the local field's TzJoin or else the joined table's key, and may wrap what
    /// it reads in a template ("IsNull(&lt;?&gt;, -1)"). The "?" marks left in a name are the
    /// field's parameters (GetParameters), in order.
    /// </summary>
    public static partial class TzAttributProvider
    {
        private const string TemplateMark = "<?>";

        private sealed class SqlName
        {
            public string Expression;
            public bool IsStored;
            public readonly List<TzJoinString> Joins = new List<TzJoinString>();
            public readonly ArrayList Parameters = new ArrayList();
        }

        /// <summary>The name of a field as written in a table (no table, no brackets), or the SQL text of an operator.</summary>
        public static string GetName(Enum value)
        {
            if (value is TzSQLOperator op)
                return GetName(op);
            return GetAttribute<TzFieldAttribute>(value)?.Name ?? GetAttribute<TzReferenceAttribute>(value)?.Name ?? FirstName(value);
        }

        // A member without a field attribute is named as the first member of its value is
        // declared (ToString may give any other spelling of the value).
        private static string FirstName(Enum value)
        {
            return value.GetType().GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => value.Equals(f.GetValue(null)))?.Name ?? value.ToString();
        }

        /// <summary>The SQL text of an operator; the server adds the value (or the list) after it.</summary>
        public static string GetName(TzSQLOperator op)
        {
            switch (op)
            {
                case TzSQLOperator.EQUAL: return "=";
                case TzSQLOperator.NOT_EQUAL: return "<>";
                case TzSQLOperator.MORE: return ">";
                case TzSQLOperator.MORE_EQUAL: return ">=";
                case TzSQLOperator.LESS: return "<";
                case TzSQLOperator.LESS_EQUAL: return "<=";
                case TzSQLOperator.IN: return "IN";
                case TzSQLOperator.NOT_IN: return "NOT IN";
                case TzSQLOperator.LIKE:
                case TzSQLOperator.LIKE_CS:
                case TzSQLOperator.LIKE_NO_ESCAPE:
                case TzSQLOperator.LIKE_NO_ESCAPE_CS:
                case TzSQLOperator.IS_START_WITH:
                case TzSQLOperator.IS_END_WITH:
                    return "LIKE";
                case TzSQLOperator.IS_ZERO: return "= 0";
                case TzSQLOperator.NOT_NULL: return "IS NOT NULL";
                default: throw new ArgumentOutOfRangeException(nameof(op), op, null);
            }
        }

        /// <summary>The column name a field is read back under: "[name]".</summary>
        public static string GetShortName(Enum value) => "[" + GetName(value) + "]";

        /// <summary>The SQL expression of a field, as criteria, order and groups use it.</summary>
        public static string GetFullName(Enum value) => Resolve(value).Expression;

        /// <summary>A field as it is selected (and written): a stored field by its full name, any other with " AS [name]".</summary>
        public static string GetLongName(Enum value)
        {
            SqlName name = Resolve(value);
            return name.IsStored ? name.Expression : name.Expression + " AS " + GetShortName(value);
        }

        /// <summary>The joins that the field's full name needs, outermost first.</summary>
        public static IEnumerable<TzJoinString> GetJoinStrings(Enum value) => Resolve(value).Joins;

        /// <summary>The TzFieldParam values that fill the "?" marks of the field's full name, in order.</summary>
        public static ArrayList GetParameters(Enum value) => new ArrayList(Resolve(value).Parameters);

        private static SqlName Resolve(Enum value)
        {
            var name = new SqlName();
            name.Expression = Resolve(value, TableNameOf(value), name);
            return name;
        }

        private static string TableNameOf(Enum field)
        {
            TzTable? table = GetSetupTable(field.GetType());
            return table == null ? null : TzTableProvider.Instance.GetTableName(table.Value);
        }

        /// <summary>The expression of a field read on the table that is named alias in the statement.</summary>
        private static string Resolve(Enum field, string alias, SqlName name)
        {
            TzFieldAttribute fieldAttribute = GetAttribute<TzFieldAttribute>(field);
            if (fieldAttribute != null && fieldAttribute.IsCriteria)
                return Query(fieldAttribute.Criteria, field, alias, name);

            TzReferenceAttribute reference = GetAttribute<TzReferenceAttribute>(field);
            if (reference != null)
                return Reference(reference, alias, name);

            if (GetAttribute<TzSQLQueryAttribute>(field) != null)
                return Query(field, field, alias, name);

            name.IsStored = true;
            return "[" + alias + "].[" + GetName(field) + "]";
        }

        private static string Query(Enum query, Enum field, string alias, SqlName name)
        {
            TzSQLQueryAttribute sql = GetAttribute<TzSQLQueryAttribute>(query)
                ?? throw new InvalidOperationException("No SQL for the computed field " + field.GetType().Name + "." + field);
            name.IsStored = false;
            name.Parameters.AddRange(sql.Parameters);
            string table = TableNameOf(field);
            string text = sql.Query;
            if (table != null)
                text = text.Replace("[%" + table + "%]", "[" + alias + "]");
            // A table of another name in the text is read under its own name.
            int start;
            while ((start = text.IndexOf("[%", StringComparison.Ordinal)) >= 0)
            {
                int end = text.IndexOf("%]", start + 2, StringComparison.Ordinal);
                if (end < 0)
                    break;
                text = text.Substring(0, start) + "[" + text.Substring(start + 2, end - start - 2) + "]" + text.Substring(end + 2);
            }
            return "(" + text + ")";
        }

        private static string Reference(TzReferenceAttribute reference, string alias, SqlName name)
        {
            Enum local = reference.LocalField;
            Enum target = reference.ReferenceField;

            string left = Resolve(local, alias, name);

            TzTable? targetTable = GetSetupTable(target.GetType());
            if (targetTable == null)
                throw new InvalidOperationException("The referenced field " + target.GetType().Name + "." + target + " belongs to no table");
            string tableName = TzTableProvider.Instance.GetTableName(targetTable.Value);

            // The joined table's field: the local field's join into that table, else its key.
            TzJoinAttribute join = GetAttribute<TzJoinAttribute>(local);
            Enum joinField = join?.JoinFields.FirstOrDefault(f => GetSetupTable(f.GetType()) == targetTable)
                ?? GetAttribute<TzTableSettingsAttribute>(targetTable.Value)?.KeyEnum
                ?? throw new InvalidOperationException("No field to join " + tableName + " on");
            string joinAlias = join != null && join.JoinFields.Contains(joinField) && !string.IsNullOrEmpty(join.TableAlias) ? join.TableAlias : tableName;
            if (alias != TableNameOf(local))
                joinAlias = alias + "_" + joinAlias;

            string right = "[" + joinAlias + "].[" + GetName(joinField) + "]";
            if (!name.Joins.Any(j => j.LeftField == left && j.RightField == right))
                name.Joins.Add(new TzJoinString(tableName, joinAlias, left, right));

            string value = Resolve(target, joinAlias, name);
            name.IsStored = false;

            string template = reference.TableAlias;
            return template != null && template.Contains(TemplateMark) ? template.Replace(TemplateMark, value) : value;
        }

        /// <summary>
        /// The attribute of a command. The commands carry no attribute of their own here, so a
        /// command gets the attribute's defaults, as one declared without it would.
        /// </summary>
        public static TzCommandAttribute GetCommandAttribute(TzCommand command)
        {
            return GetAttribute<TzCommandAttribute>(command) ?? new TzCommandAttribute(command);
        }
    }
}
