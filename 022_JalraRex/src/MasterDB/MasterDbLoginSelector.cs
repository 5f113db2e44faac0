/*
 * Decides whether a SQL Server connection that is denied access to the master database should be
 * replaced by another configured server. Select asks a probe supplied by the caller about the
 * current server. Only on a definite denial does it probe the other servers in turn. Probe is the
 * usual probe: it runs AccessQuery against master and maps the result, or the failure, to a
 * MasterDbAccess value.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using IxtaVik;

namespace JalraRex.MasterDB
{
    internal static class MasterDbLoginSelector
    {
        private const string AccessQuery = """

            SELECT CASE
                WHEN DB_ID(@database) IS NOT NULL THEN ISNULL(HAS_DBACCESS(@database), 0)
                WHEN IS_SRVROLEMEMBER('sysadmin') = 1 OR IS_SRVROLEMEMBER('dbcreator') = 1
                     OR HAS_PERMS_BY_NAME(NULL, NULL, 'CREATE ANY DATABASE') = 1 THEN 1
                ELSE 0
            END
            """;

        public static ObbenixSQLServer Select(ObbenixSQLServer current, IEnumerable<ObbenixSQLServer> servers, Func<ObbenixSQLServer, MasterDbAccess> probe)
        {
            // Unknown is treated like Granted here. Only a clear denial starts a search, so a
            // server that merely failed to answer is never swapped out.
            if (current == null || probe(current) != MasterDbAccess.Denied)
                return null;

            // Servers with the current server's name are tried first, and OrderBy is stable, so
            // the given order holds within each group. FirstOrDefault probes lazily, stops at the
            // first Granted and returns null when none is granted.
            return servers.Where(x => !ReferenceEquals(x, current))
                .OrderBy(x => TzIxtaVikHelper.EqualNoCase(x.Name, current.Name, false) ? 0 : 1)
                .FirstOrDefault(x => probe(x) == MasterDbAccess.Granted);
        }

        public static MasterDbAccess Probe(ObbenixSQLServer server, string database)
        {
            // Each probe opens its own unpooled connection to master with a 5-second connect
            // timeout. Login and password are added only for non-SSPI servers.
            var cb = new SqlConnectionStringBuilder
            {
                ApplicationName = "OBBENIX Server",
                DataSource = server.Name,
                InitialCatalog = "master",
                IntegratedSecurity = server.SSPI,
                ConnectTimeout = 5,
                Pooling = false,
                TrustServerCertificate = false
            };
            if (!server.SSPI)
            {
                cb.UserID = server.Login;
                cb.Password = server.Password;
            }

            try
            {
                using var connection = new SqlConnection(cb.ConnectionString);
                using var command = new SqlCommand(AccessQuery, connection);
                command.Parameters.AddWithValue("@database", database);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar()) == 1 ? MasterDbAccess.Granted : MasterDbAccess.Denied;
            }
            catch (SqlException ex) when (ex.Number == 18456)
            {
                // Only SQL error number 18456 counts as a definite denial. Any other failure, such
                // as an unreachable server, yields Unknown, which Select does not act on.
                return MasterDbAccess.Denied;
            }
            catch (Exception)
            {
                return MasterDbAccess.Unknown;
            }
        }
    }
}
