// The formula engine for the formula columns of the chart-of-accounts grid and of the multi-amount
// reports: a formula reckons with the other amounts of the same row, named by their columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace IxtaVik
{
    /// <summary>
    /// Evaluates a formula over one row: every numeric column of the row is a name of the formula
    /// ("amount1 - amount2", "(balance - prevBalance) / prevBalance * 100"); an empty cell counts 0.
    /// </summary>
    public class TzScriptManagerPolish_CoaAmount : TzScriptManagerPolish
    {
        /// <summary>
        /// The value of the formula for the row; 0 when the formula is wrong or cannot be computed,
        /// and then the error text is set (string.Empty on success).
        /// </summary>
        public decimal GetAmount(DataRow row, string formula, ref string error)
        {
            MethodsProvider?.Dispose();
            MethodsProvider = new RowMethodsProvider(row);
            object result = Execute(formula, ref error);
            return result == null ? 0m : (decimal)result;
        }

        /// <summary>The numeric columns of one row, each a method without arguments.</summary>
        private sealed class RowMethodsProvider : IMethodsProvider
        {
            private readonly List<IMethod> methods = new List<IMethod>();
            private readonly List<object> variables = new List<object>();

            public RowMethodsProvider(DataRow row)
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (IsNumeric(column.DataType))
                    {
                        methods.Add(new CellMethod(row, column.ColumnName));
                        variables.Add(column.ColumnName);
                    }
                }
            }

            public IMethod[] GetMethods() => methods.ToArray();

            public List<object> Variables => variables;

            public void Dispose()
            {
                methods.Clear();
                variables.Clear();
            }

            private static bool IsNumeric(Type type) =>
                type == typeof(decimal) || type == typeof(int) || type == typeof(long) || type == typeof(short) ||
                type == typeof(double) || type == typeof(float);
        }

        private sealed class CellMethod : IMethod
        {
            private readonly DataRow row;

            public CellMethod(DataRow row, string name)
            {
                this.row = row;
                Name = name;
                Variables = new List<object> { name };
            }

            public List<object> Variables { get; }

            public string Name { get; }

            public object Execute(params object[] parameters)
            {
                if (parameters.Length > 0)
                    throw new ArgumentException("the column takes no arguments");
                object value = row[Name];
                return value is DBNull ? 0m : System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
