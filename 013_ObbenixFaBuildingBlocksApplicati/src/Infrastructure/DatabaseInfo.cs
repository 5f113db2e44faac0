/*
 * Availability tracker for one database that also carries its id and connection string, logging
 * under "DB - " followed by the id.
 */
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

internal sealed class DatabaseInfo : AvailabilityTracker, IDatabaseInfo
{
    public string Id { get; }
    public string ConnectionString { get; }

    public DatabaseInfo(string id, string connectionString, ILogger logger) : base($"DB - {id}", logger)
    {
        Id = id;
        ConnectionString = connectionString;
    }
}
