/*
 * Drains the reporting schema's outbox. It reads every row with no processed date, oldest first,
 * and turns each into a domain event notification. The mapper resolves each row's Type string to a
 * type, and the row's Data JSON is deserialized into that type. Each notification is published
 * through the mediator, and the row is then deleted. Rows are handled one at a time on one
 * connection, so if publishing throws, that row and all later rows stay in the table for the next
 * run.
 */
using Dapper;
using MediatR;
using System.Text.Json;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Outbox;

/// <summary>
/// Row shape for the query below; Dapper fills it by the column aliases Id, Type and Data.
/// </summary>
public record OutboxMessageDto(Guid Id, string Type, string Data);

/// <summary>
/// Sent by OutboxProcessor to deliver the master database's pending outbox messages.
/// </summary>
public record ProcessOutboxCommand : CommandBase;



internal sealed class ProcessOutboxCommandHandler 
    : IRequestHandler<ProcessOutboxCommand, Unit>
{
    private readonly IMediator _mediator;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly IDomainNotificationsMapper _domainNotificationsMapper;

    public ProcessOutboxCommandHandler(
        IMediator mediator,
        ISqlConnectionFactory sqlConnectionFactory,
        IDomainNotificationsMapper domainNotificationsMapper
    )
    {
        _mediator = mediator;
        _sqlConnectionFactory = sqlConnectionFactory;
        _domainNotificationsMapper = domainNotificationsMapper;
    }

    public async Task<Unit> Handle(
        ProcessOutboxCommand command, 
        CancellationToken cancellationToken)
    {
        const string sql = 
            """
            SELECT 
                [OutboxMessages].[Id] AS [Id], 
                [OutboxMessages].[Type] AS [Type], 
                [OutboxMessages].[Data] AS [Data] 
            FROM [reporting].[OutboxMessages] AS [OutboxMessages] 
            WHERE [OutboxMessages].[ProcessedDate] IS NULL
            ORDER BY [OutboxMessages].[OccurredOn]
            """;

        var connection = _sqlConnectionFactory.GetOpenConnection();

        // Materialized up front, so the loop works on a fixed snapshot; rows added during the run
        // wait for the next one.
        var messages = (await connection.QueryAsync<OutboxMessageDto>(sql)).ToList();

        if (messages.Count > 0)
        {
            foreach (var message in messages)
            {
                // The Type column names the notification type; Data holds that notification
                // serialized as JSON.
                var domainEventType = _domainNotificationsMapper.GetType(message.Type);

                var domainEventNotification = JsonSerializer
                    .Deserialize(message.Data, domainEventType)! as IDomainEventNotification;

                // Publishing comes before the delete, so a notification whose handlers throw keeps
                // its row for a retry.
                await _mediator.Publish(domainEventNotification!, cancellationToken);

                // Handled rows are removed rather than stamped, so each message is published only
                // once after a successful run.
                const string deleteSql = """
                    DELETE [reporting].[OutboxMessages] 
                    WHERE [Id] = @Id
                    """;

                await connection.ExecuteAsync(deleteSql, new
                {
                    ProcessedDate = DateTime.UtcNow,
                    message.Id
                });
            }
        }
        return Unit.Value;
    }
}
