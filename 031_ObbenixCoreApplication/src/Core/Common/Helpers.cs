using System.Data;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;

namespace Obbenix.Core.Common.Helpers
{
    public static class TemplateHelper
    {
        /// <summary>
        /// A template for a file that has none yet: each posting field is mapped to the column of the
        /// first table whose name equals it (ignoring case); data starts in the first row.
        /// </summary>
        public static Template CreateDefaultTemplateMapping(DataSet ds)
        {
            var template = new Template();
            if (ds.Tables.Count == 0)
                return template;

            foreach (DataColumn column in ds.Tables[0].Columns)
            {
                foreach (var field in Template.Fields)
                {
                    if (string.Equals(column.ColumnName, field, System.StringComparison.OrdinalIgnoreCase))
                        template.Columns[field] = column.ColumnName;
                }
            }

            return template;
        }
    }
}

namespace Obbenix.Core.Common.CamtParser.Constants
{
    /// <summary>Values of the camt (ISO 20022) XML that the parser tests for.</summary>
    public static class CamtCodes
    {
        public const string Debit = "DBIT";
        public const string Credit = "CRDT";
        public const string OpeningBooked = "OPBD";
        public const string ClosingBooked = "CLBD";
        public const string PreviouslyClosedBooked = "PRCD";
    }
}
