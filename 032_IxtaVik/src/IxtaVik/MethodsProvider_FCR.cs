// The methods that the formulas of the financial reports (financial ratios, cash flow) call: one
// per amount column of the monthly balances of the chart's items (balance, balanceCF, average, ...).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace IxtaVik
{
    /// <summary>
    /// Offers each decimal column of the balances table whose name can be written in a formula
    /// (balance, balanceCF, average, average2, difference) as a method: balance('1020', 1021) adds
    /// the balances of the items with these codes. An item listed twice in the table (an account
    /// that the chart shows in two places) counts once. The variables are the codes of the table.
    /// </summary>
    public class MethodsProvider_FCR : IMethodsProvider
    {
        private readonly List<IMethod> methods = new List<IMethod>();
        private readonly List<object> variables = new List<object>();

        public MethodsProvider_FCR(DataTable balances)
        {
            // The first row of a code is the one read.
            Dictionary<string, DataRow> rowsByCode = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in balances.Rows)
            {
                string code = System.Convert.ToString(row["code"], CultureInfo.InvariantCulture).Trim();
                if (code.Length > 0 && !rowsByCode.ContainsKey(code))
                {
                    rowsByCode.Add(code, row);
                    variables.Add(code);
                }
            }
            foreach (DataColumn column in balances.Columns)
            {
                if (column.DataType == typeof(decimal) && IsName(column.ColumnName))
                    methods.Add(new ColumnSumMethod(column.ColumnName, rowsByCode, variables));
            }
        }

        public IMethod[] GetMethods() => methods.ToArray();

        public List<object> Variables => variables;

        public void Dispose()
        {
            methods.Clear();
            variables.Clear();
        }

        private static bool IsName(string name)
        {
            if (name.Length == 0 || !(char.IsLetter(name[0]) || name[0] == '_'))
                return false;
            foreach (char c in name)
                if (!(char.IsLetterOrDigit(c) || c == '_'))
                    return false;
            return true;
        }

        /// <summary>The sum of one column over the items whose codes are the arguments.</summary>
        private sealed class ColumnSumMethod : IMethod
        {
            private readonly Dictionary<string, DataRow> rowsByCode;

            public ColumnSumMethod(string name, Dictionary<string, DataRow> rowsByCode, List<object> codes)
            {
                Name = name;
                this.rowsByCode = rowsByCode;
                Variables = codes;
            }

            public List<object> Variables { get; }

            public string Name { get; }

            public object Execute(params object[] parameters)
            {
                if (parameters.Length == 0)
                    throw new ArgumentException("an account code is expected");
                decimal sum = 0m;
                foreach (object parameter in parameters)
                {
                    string code = System.Convert.ToString(parameter, CultureInfo.InvariantCulture).Trim();
                    DataRow row;
                    if (!rowsByCode.TryGetValue(code, out row))
                        throw new ArgumentException(string.Format("unknown account '{0}'", code));
                    if (!(row[Name] is DBNull))
                        sum += (decimal)row[Name];
                }
                return sum;
            }
        }
    }
}
