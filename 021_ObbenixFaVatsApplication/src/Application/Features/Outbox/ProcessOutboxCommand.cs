using System.Text.Json;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Common.Contracts;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

namespace Obbenix.Fa.Vats.Application.Application.Features.Outbox;

/// <summary>
/// Sent by OutboxProcessor, once per tenant database, to deliver that database's pending outbox
/// messages. It runs outside any tenant context, so it is an initialization command.
/// </summary>
public record ProcessOutboxCommand(string DbId) : IRequest<Unit>, IInitializationCommand;

/// <summary>
/// Reads the unprocessed rows of one database oldest first, publishes each as a domain
/// notification, then deletes the row, so a row is removed only after its handlers finish.
/// </summary>
internal sealed class ProcessOutboxCommandHandler : IRequestHandler<ProcessOutboxCommand, Unit>
{
    private readonly IMediator _mediator;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly IDomainNotificationsMapper _domainNotificationsMapper;
    private readonly ILogger _logger;

    public ProcessOutboxCommandHandler(IMediator mediator, ITenantDbRegistry tenantDbRegistry,
        IDomainNotificationsMapper domainNotificationsMapper, ILogger logger)
    {
        _mediator = mediator;
        _tenantDbRegistry = tenantDbRegistry;
        _domainNotificationsMapper = domainNotificationsMapper;
        _logger = logger;
    }

    public async Task<Unit> Handle(ProcessOutboxCommand command, CancellationToken cancellationToken)
    {
        var dbInfo = _tenantDbRegistry.GetAllDbInfos().First(x => x.Id == command.DbId);
        using var context = VatDbContextFactory.Create(dbInfo.ConnectionString)!;

        var messages = await context.OutboxMessages
            .Where(x => x.ProcessedDate == null)
            .OrderBy(x => x.OccurredOn)
            .ToListAsync(cancellationToken);

        foreach (var message in messages)
        {
            // Rows that can't be mapped or read are logged and left for a later pass.
            var type = _domainNotificationsMapper.GetType(message.Type);
            if (type is null || JsonSerializer.Deserialize(message.Data, type) is not IDomainEventNotification notification)
            {
                _logger.LogError("[VAT] Can't read outbox message {Id} of type {Type}", message.Id, message.Type);
                continue;
            }

            await _mediator.Publish(notification, cancellationToken);

            context.OutboxMessages.Remove(message);
            await context.SaveChangesAsync(cancellationToken);
        }

        return Unit.Value;
    }
}
