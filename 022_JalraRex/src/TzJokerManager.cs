using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using IxtaVik;

namespace JalraRex
{
    /// <summary>
    /// Fills the jokers of a default text: each member of a joker enum names its token ("$1",
    /// "$2", ...) and the field it stands for (TzFieldJoker); the token is replaced by that field's
    /// value in the document's row. Tokens of fields the row lacks stay as they are.
    /// </summary>
    internal static class TzJokerManager
    {
        internal static string GetString(string text, Type jokerType, DataTable dt) =>
            dt == null || dt.Rows.Count == 0 ? text : GetString(text, jokerType, dt.Rows[0]);

        internal static string GetString(string text, Type jokerType, DataRow dr)
        {
            if (string.IsNullOrEmpty(text) || jokerType == null || dr == null)
                return text;
            // Longer tokens first, so "$12" is not taken for "$1" followed by "2".
            var jokers = jokerType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => f.GetCustomAttribute<TzFieldJokerAttribute>())
                .Where(a => a != null && !string.IsNullOrEmpty(a.Joker))
                .OrderByDescending(a => a.Joker.Length);
            foreach (TzFieldJokerAttribute joker in jokers)
            {
                string column = joker.FieldName ?? (joker.Field == null ? null : TzAttributProvider.GetName(joker.Field));
                if (column == null || !dr.Table.Columns.Contains(column) || !text.Contains(joker.Joker))
                    continue;
                text = text.Replace(joker.Joker, Format(dr[column]));
            }
            return text;
        }

        static string Format(object value)
        {
            switch (value)
            {
                case DBNull _: return string.Empty;
                case DateTime date: return date.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
                case decimal amount: return amount.ToString("0.00", CultureInfo.InvariantCulture);
                case string s: return s.Trim();
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
