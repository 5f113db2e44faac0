/*
 * Hands out one open SQL Server connection per factory instance for the tenant of the current
 * execution context. The same connection is reused for as long as it stays open.
 */
using Microsoft.Data.SqlClient;
using System.Data;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence
{
    public class SqlConnectionFactory : ISqlConnectionFactory, IDisposable
    {
        private readonly ITenantDbRegistry _tenantDbRegistry;
        private readonly IExecutionContextAccessor _executionContextAccessor;

        public SqlConnectionFactory(
            ITenantDbRegistry tenantDbRegistry,
            IExecutionContextAccessor executionContextAccessor)
        {
            _tenantDbRegistry = tenantDbRegistry;
            _executionContextAccessor = executionContextAccessor;
        }

        private SqlConnection? _connection;

        public SqlConnection GetOpenConnection()
        {
            // A cached connection that is closed, broken or disposed by a caller is replaced by a
            // new one. The tenant is read again only at that point, so while the cached connection
            // stays open a change of tenant is not picked up.
            if (_connection is null || _connection.State != System.Data.ConnectionState.Open)
            {
                var conn = _tenantDbRegistry.GetTenantRegistration(_executionContextAccessor.TenantId).DbInfo.ConnectionString;

                var connection = new SqlConnection(conn);
                _connection = connection;
                _connection.Open();
            }

            return _connection;
        }

        public void Dispose()
        {
            if (_connection is not null && _connection.State == System.Data.ConnectionState.Open)
                _connection.Dispose();
        }
    }
}
