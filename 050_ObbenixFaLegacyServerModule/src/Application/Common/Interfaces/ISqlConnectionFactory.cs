namespace Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

/// <summary>
/// Opens ADO.NET connections to a tenant's database; the factory owns and disposes them.
/// </summary>
public interface ISqlConnectionFactory
{
    /// <summary>
    /// Returns a connection that is already open.
    /// </summary>
    IDbConnection CreateConnection(string connectionString);
}
