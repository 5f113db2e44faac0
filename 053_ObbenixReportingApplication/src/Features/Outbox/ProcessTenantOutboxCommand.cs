/*
 * Drains one tenant's outbox in that tenant's own database. The registry supplies the tenant's
 * database registration, and a connection is created for its id. Rows of the tenant_reporting
 * outbox that have no processed date and belong to the tenant are read oldest first. Each row's
 * Type is mapped to a notification type, and its Data JSON is deserialized and published through
 * the mediator before the row is deleted. A throwing handler stops the loop and leaves that row
 * and later ones queued, and the connection is disposed in every case.
 */
using Dapper;
using MediatR;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Outbox;

public record TenantOutboxMessageDto(
    Guid Id,
    string Type,
    string Data);

/// <summary>
/// Names the tenant whose outbox is drained; the id selects both the database and the rows within
/// it.
/// </summary>
public record ProcessTenantsOutboxCommand(Guid TenantId) : TenantCommandBase(TenantId)
{
}

internal sealed class ProcessTenantOutboxCommandHandler
    : IRequestHandler<ProcessTenantsOutboxCommand, Unit>
{
    private readonly IMediator _mediator;
    private readonly ITenantDbSqlConnectionFactory _sqlConnectionFactory;
    private readonly IDomainNotificationsMapper _domainNotificationsMapper;
    private readonly ITenantDbRegistry _tenantDbRegistry;

    public ProcessTenantOutboxCommandHandler(
        IMediator mediator,
        ITenantDbSqlConnectionFactory sqlConnectionFactory,
        IDomainNotificationsMapper domainNotificationsMapper,
        ITenantDbRegistry tenantDbRegistry
    )
    {
        _mediator = mediator;
        _sqlConnectionFactory = sqlConnectionFactory;
        _domainNotificationsMapper = domainNotificationsMapper;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(
        ProcessTenantsOutboxCommand command,
        CancellationToken cancellationToken)
    {
        // Only DbInfo is used here; its Id picks which database the connection targets.
        var databaseRegistration = _tenantDbRegistry.GetTenantRegistration(command.TenantId).DbInfo;

        // This method creates and owns the connection, so the finally block below disposes it on
        // success and on failure.
        var connection = _sqlConnectionFactory.CreateConnection(databaseRegistration.Id);

        try {
            const string sql =
            """
            SELECT 
                [OutboxMessages].[Id] AS [Id], 
                [OutboxMessages].[Type] AS [Type], 
                [OutboxMessages].[Data] AS [Data] 
            FROM [tenant_reporting].[OutboxMessages] AS [OutboxMessages]
            WHERE [OutboxMessages].[ProcessedDate] IS NULL AND [OutboxMessages].[ExternalTenantId] = @tenantId
            ORDER BY [OutboxMessages].[OccurredOn]
            """;

            // The ExternalTenantId filter keeps rows of other tenants stored in the same database
            // out of this run.
            var messages = (await connection.QueryAsync<TenantOutboxMessageDto>(
                sql, new { tenantId = command.TenantId })).AsList();

            if(messages.Count > 0) 
            {
                foreach(var message in messages) 
                {
                    var domainEventType = _domainNotificationsMapper.GetType(message.Type);

                    var domainEventNotification = JsonSerializer
                        .Deserialize(message.Data, domainEventType)! as IDomainEventNotification;

                    // Publishing comes before the delete, so a notification whose handlers throw
                    // keeps its row for the next run.
                    await _mediator.Publish(domainEventNotification!, cancellationToken);

                    const string deleteSql = """
                    DELETE [tenant_reporting].[OutboxMessages] 
                    WHERE [Id] = @Id
                    """;

                    // Removes the row only after Publish has returned, so it is not delivered
                    // again.
                    await connection.ExecuteAsync(deleteSql, new
                    {
                        ProcessedDate = DateTime.UtcNow,
                        message.Id
                    });
                }
            }

            return Unit.Value;
        }
        finally {
            connection?.Dispose();
        }
    }
}
