/*
 * Contract for getting an open tenant database connection or creating one by database id.
 */
using System.Data;

namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface ITenantDbSqlConnectionFactory
{
    IDbConnection GetOpenConnection();

    IDbConnection CreateConnection(string DbId);
}
