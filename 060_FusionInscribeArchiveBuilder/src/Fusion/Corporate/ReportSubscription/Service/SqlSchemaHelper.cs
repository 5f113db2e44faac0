using System;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;

namespace Fusion.Corporate.ReportSubscription.Service
{
    public static class SqlSchemaHelper
    {
        /// <summary>
        /// Returns a collection of tables of the V1 schema.  This excludes the V1_ArchiveUpdate table.
        /// </summary>
        public static string[] GetV1Tables(SqlConnection connection)
        {
            // Column 2 is TABLE_NAME; "V1" matches case-sensitively anywhere in the name, and the
            // connection must already be open.
            return connection.GetSchema("Tables").AsEnumerable().Where(m =>
                m[2].ToString().Contains("V1") && m[2].ToString() != "V1_ArchiveUpdate").Select(s => s[2].ToString())
                .ToArray();
        }
    }
}
