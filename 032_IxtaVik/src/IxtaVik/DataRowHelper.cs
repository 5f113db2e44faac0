/*
 * Extension methods that read and write DataRow cells by column name, or by an enum value whose
 * name is used as the column name. The safe readers return a default for a missing row, a missing
 * column or a DBNull cell, while the plain readers cast the cell directly.
 */
using System;
using System.Data;

namespace IxtaVik
{
    public static class DataRowHelper
    {
        /// <summary>
        /// Returns defValue for a null row, a missing column or a DBNull cell; otherwise it casts
        /// as GetValue does, so a type mismatch still throws.
        /// </summary>
        public static T GetSafeValue<T>(this DataRow row, string columnName, T defValue = default(T))
        {
            if (row != null &&
                row.Table.Columns.Contains(columnName) &&
                !row.IsNull(columnName))
            {
                return GetValue<T>(row, columnName);
            }
            return defValue;
        }

        public static T GetValue<T>(this DataRow row, string columnName)
        {
            // This is an unboxing cast, so the stored type must match T exactly: an int cell read
            // as long throws InvalidCastException, and so does a DBNull cell.
            return (T)row[columnName];
        }

        public static T GetSafeValue<T>(this DataRow row, Enum columnEnum, T defValue = default(T))
        {
            
            // Interpolation turns the enum member into its name, which becomes the column name; a
            // member Amount reads column "Amount".
            return GetSafeValue<T>(row, $"{columnEnum}", defValue);
        }

        public static T GetValue<T>(this DataRow row, Enum columnEnum)
        {
            return GetValue<T>(row, $"{columnEnum}");
        }

        public static void SetValue<T>(this DataRow row, string columnName, T value = default(T))
        {
            if (row == null)
                throw new ArgumentNullException("row");

            if (string.IsNullOrEmpty(columnName))
                throw new ArgumentException($"'{nameof(columnName)}' cannot be null or empty.",nameof(columnName));

            // Writes only to a column that exists. DBNull cells are
            // written like any other.
            if (row.Table.Columns.Contains(columnName))
            {
                // A null value is stored as DBNull.Value, and a value of any other type is boxed
                // as object.
                row[columnName] = value ?? (object)DBNull.Value;
            }
        }
    }
}
