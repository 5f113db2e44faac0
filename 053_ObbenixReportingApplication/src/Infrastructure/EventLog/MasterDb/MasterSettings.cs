/*
 * Row holding the master database id; MasterDbIdProvider creates it with Id 1.
 */
namespace Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

public record MasterSettings(int Id, Guid MasterDbId, DateTime CreatedAtUtc);
