/*
 * Converts between the database descriptor and a SQL Server connection string in both directions.
 */
using Microsoft.Data.SqlClient;

using IxtaVik;

namespace JalraRex.Utils.Helpers
{
    public static class ObbenixDbExtensions
    {
        /// <summary>
        /// Uses Windows integrated security when SSPI is set, otherwise the login and password.
        /// Pool size, retries and pooling come from the server settings, and MARS is always
        /// enabled.
        /// </summary>
        public static string BuildSqlConnectionString(this ObbenixDB db, IServerSettings serverSettings)
        {
            SqlConnectionStringBuilder sqlCnn = new()
            {
                ApplicationName = "OBBENIX Server",
                DataSource = db.Instance
            };

            if (db.SSPI)
                sqlCnn.IntegratedSecurity = true;
            else
            {
                sqlCnn.UserID = db.Login;
                sqlCnn.Password = db.Password;
            }

            sqlCnn.InitialCatalog = db.Database;

            sqlCnn.MaxPoolSize = serverSettings.SqlMaxPoolSize;
            sqlCnn.ConnectRetryCount = serverSettings.SqlConnectRetryCount;
            sqlCnn.ConnectRetryInterval = serverSettings.SqlConnectRetryInterval;
            sqlCnn.Pooling = serverSettings.SqlPooling;
            sqlCnn.MultipleActiveResultSets = true;

            return sqlCnn.ConnectionString;
        }

        /// <summary>
        /// Parses the string into instance, credentials and catalog. SSPI is only ever set to true
        /// here, and with integrated security the stored login and password are left as they were.
        /// Returns the builder's normalized string.
        /// </summary>
        public static string ApplySqlConnectionString(this ObbenixDB db, string connectionString)
        {
            SqlConnectionStringBuilder sqlCnn = new()
            {
                ConnectionString = connectionString
            };
            db.Instance = sqlCnn.DataSource;
            if (sqlCnn.IntegratedSecurity)
                db.SSPI = true;
            else
            {
                db.Login = sqlCnn.UserID;
                db.Password = sqlCnn.Password;
            }

            db.Database = sqlCnn.InitialCatalog;

            return sqlCnn.ConnectionString;
        }
    }

}
