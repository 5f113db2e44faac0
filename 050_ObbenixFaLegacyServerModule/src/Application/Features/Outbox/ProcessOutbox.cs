/*
 * Drains the outbox of one tenant database. For the database whose id matches DbId, it reads rows
 * whose processedDate still holds the SQL Server datetime minimum, oldest occurredOn first. For
 * each row it maps the stored type name to a CLR type, deserializes the JSON payload into a domain
 * event notification, publishes it through MediatR and then deletes the row. Rows whose type
 * cannot be mapped or whose payload does not deserialize are logged and left untouched, so the
 * next run reads them again.
 */
using Dapper;
using MediatR;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using System.Data.SqlTypes;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Outbox;

public record class ProcessOutboxCommand(string DbId) : Obbenix.Fa.LegacyServer.Module.Application.Contracts.CommandBase<Unit>;

public record OutboxMessageDto(Guid Id, string Type, string Data);

internal sealed class ProcessOutboxCommandHandler : IRequestHandler<ProcessOutboxCommand, Unit>
{
    private readonly IMediator _mediator;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly IDomainNotificationsMapper _domainNotificationsMapper;
    private readonly ILogger _logger;

    public ProcessOutboxCommandHandler(IMediator mediator, ISqlConnectionFactory sqlConnectionFactory, IDomainNotificationsMapper domainNotificationsMapper, ITenantDbRegistry tenantDbRegistry, ILogger logger)
    {
        _mediator = mediator;
        _sqlConnectionFactory = sqlConnectionFactory;
        _domainNotificationsMapper = domainNotificationsMapper;
        _tenantDbRegistry = tenantDbRegistry;
        _logger = logger;
    }

    public async Task<Unit> Handle(ProcessOutboxCommand command, CancellationToken cancellationToken)
    {
        // Resolve the connection string from the DbId
        var dbInfo = _tenantDbRegistry.GetAllDbInfos().First(x => x.Id == command.DbId);
        // First throws InvalidOperationException when no registered database has this DbId, so an
        // unknown id ends the command before any connection is opened.
        var connectionString = dbInfo.ConnectionString;
        using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        var sqlMessages = await connection.QueryAsync<OutboxMessageDto>(@$"SELECT 
    [Outbox].[outboxId] AS [Id], 
    [Outbox].[type] AS [Type], 
    [Outbox].[data] AS [Data] 
FROM [dbo].[Outbox] AS [Outbox] 
LEFT JOIN [dbo].Client ON clientId = clientFID
WHERE [Outbox].[processedDate] = @minProcessedDate
ORDER BY [Outbox].[occurredOn]", new { minProcessedDate = SqlDateTime.MinValue.Value });

        // The results are materialized once so the loop and the Count check share one list.
        var messages = sqlMessages.AsList();

        if (messages.Count > 0)
        {
            foreach (var message in messages)
            {
                Type? type = _domainNotificationsMapper.GetType(message.Type);
                if (type is null)
                {
                    _logger.LogError("Can't map message of type: " + message.Type);
                    continue;
                }
                IDomainEventNotification? @event;
                // Both a JsonException and a payload whose type does not implement
                // IDomainEventNotification end up as null and are handled by the check below.
                try { @event = JsonSerializer.Deserialize(message.Data, type!) as IDomainEventNotification; }
                catch (JsonException) { @event = null; }
                if (@event is null)
                {
                    _logger.LogError($"Can't deserialize message {message.Data} of type: {type}");
                    continue;
                }
                // Publishing comes before the delete. If Publish throws, the row stays, the loop
                // stops and later rows wait for the next run. A failure between publish and delete
                // makes the same event publish again, so handlers may see duplicates.
                await _mediator.Publish(@event, cancellationToken);
                await connection.ExecuteAsync(@"DELETE [dbo].[Outbox] 
WHERE [outboxId] = @Id", new { ProcessedDate = DateTime.UtcNow, Id = message.Id });
            }
        }

        return Unit.Value;
    }
}
