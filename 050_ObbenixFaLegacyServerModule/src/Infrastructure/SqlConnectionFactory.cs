/*
 * Opens SQL Server connections on request and tracks each one, so disposing the factory disposes
 * every connection it handed out, whether or not the caller closed it.
 */
using Microsoft.Data.SqlClient;
using System.Data;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal sealed class SqlConnectionFactory : ISqlConnectionFactory, IDisposable
{
    private readonly IList<IDbConnection> _createdConnections = [];

    public IDbConnection CreateConnection(string connectionString)
    {
        var connection = new SqlConnection(connectionString);
        // Connections are returned already open, so callers must not call Open again.
        connection.Open();
        _createdConnections.Add(connection);
        return connection;
    }

    public void Dispose()
    {
        foreach (var connection in _createdConnections)
        {
            connection?.Dispose();
        }
    }
}
