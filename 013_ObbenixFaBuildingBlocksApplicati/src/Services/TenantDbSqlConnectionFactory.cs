/*
 * Hands out SQL Server connections. GetOpenConnection keeps one open connection per instance for
 * the current tenant's database. CreateConnection builds a new, unopened connection for a database
 * id, and the caller must open and dispose it.
 */
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Services;

internal class TenantDbSqlConnectionFactory(
    ITenantDbRegistry tenantDbRegistry,
    IExecutionContextAccessor executionContextAccessor
) : ITenantDbSqlConnectionFactory, IDisposable
{
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;
    private readonly IExecutionContextAccessor _executionContextAccessor = executionContextAccessor;
    private IDbConnection _connection;

    public IDbConnection GetOpenConnection()
    {
        // A connection that is not open is replaced by a new one rather than reopened. The tenant
        // is read at that moment, so a replacement follows the context's current TenantId.
        if (_connection is null || _connection.State != ConnectionState.Open)
        {
            var tenantConnectionString = _tenantDbRegistry
                    .GetTenantRegistration(_executionContextAccessor.TenantId)
                .DbInfo
                .ConnectionString;

            _connection = new SqlConnection(tenantConnectionString);
            _connection.Open();
        }
        return _connection;
    }

    public void Dispose()
    {
        // Only a connection that is still open is disposed here.
        if(_connection is not null && _connection.State == ConnectionState.Open)
        {
            _connection.Dispose();
        }
    }

    public IDbConnection CreateConnection(string databaseId)
    {
        // First throws InvalidOperationException when no registered database has this id.
        var connectionString = _tenantDbRegistry.GetAllDbInfos().First(x => x.Id == databaseId).ConnectionString;
        return new SqlConnection(connectionString);
    }
}
