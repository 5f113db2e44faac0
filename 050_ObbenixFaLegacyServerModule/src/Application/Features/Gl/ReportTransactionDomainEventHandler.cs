/*
 * Forwards four report-transaction domain notifications to the event bus as integration events.
 * Each handler builds its event from the notification's DomainEvent and gives it a new Guid as the
 * event ID. It copies the occurrence date, tenant and report, then returns the bus's Publish task
 * with the cancellation token for the MediatR caller to await.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.EventBus;
using Obbenix.Fa.LegacyServer.IntegrationEvents;
using JalraRex.Action.Transaction.DomainEvents;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;
/// <summary>
/// Created events also carry the transaction ID.
/// </summary>
internal sealed class ReportTransactionCreatedNotificationHandler : INotificationHandler<ReportTransactionCreatedNotification>
{
  /// <summary>
  /// The bus is injected and used only inside Handle.
  /// </summary>
  private IEventsBus _eventBus;

  public ReportTransactionCreatedNotificationHandler(
    IEventsBus eventBus)
  {
    _eventBus = eventBus;
  }
  public Task Handle(ReportTransactionCreatedNotification notification, CancellationToken cancellationToken)
  {
    return _eventBus.Publish(
      new ReportTransactionCreatedIntegrationEvent(
      Guid.NewGuid(),
      notification.DomainEvent.DateOccurred,
      notification.DomainEvent.TenantId,
      notification.DomainEvent.ReportId,
      notification.DomainEvent.TransactionId),
      cancellationToken);
  }
}

/// <summary>
/// Deleted events carry the transaction ID and also EmittedBy, which no other handler here passes
/// on.
/// </summary>
internal sealed class ReportTransactionDeletedNotificationHandler : INotificationHandler<ReportTransactionDeletedNotification>
{
  private IEventsBus _eventBus;

  public ReportTransactionDeletedNotificationHandler(
    IEventsBus eventBus)
  {
    _eventBus = eventBus;
  }
  public Task Handle(ReportTransactionDeletedNotification notification, CancellationToken cancellationToken)
  {
    return _eventBus.Publish(new ReportTransactionDeletedIntegrationEvent(
      Guid.NewGuid(),
      notification.DomainEvent.DateOccurred,
      notification.DomainEvent.TenantId,
      notification.DomainEvent.ReportId,
      notification.DomainEvent.TransactionId,
      notification.DomainEvent.EmittedBy), cancellationToken);
  }
}

/// <summary>
/// Paid events carry no transaction ID, only date, tenant and report.
/// </summary>
internal sealed class ReportTransactionPaidNotificationHandler : INotificationHandler<ReportTransactionPaidNotification>
{
  private IEventsBus _eventBus;

  public ReportTransactionPaidNotificationHandler(
    IEventsBus eventBus)
  {
    _eventBus = eventBus;
  }
  public Task Handle(ReportTransactionPaidNotification notification, CancellationToken cancellationToken)
  {
    return _eventBus.Publish(new ReportTransactionPaidIntegrationEvent(
      Guid.NewGuid(),
      notification.DomainEvent.DateOccurred,
      notification.DomainEvent.TenantId,
      notification.DomainEvent.ReportId), cancellationToken);
  }
}

/// <summary>
/// Mirrors the paid handler for the unpaid notification, with the same four event fields.
/// </summary>
internal sealed class ReportTransactionUnpaidNotificationHandler : INotificationHandler<ReportTransactionUnpaidNotification>
{
  private IEventsBus _eventBus;

  public ReportTransactionUnpaidNotificationHandler(
    IEventsBus eventBus)
  {
    _eventBus = eventBus;
  }
  public Task Handle(ReportTransactionUnpaidNotification notification, CancellationToken cancellationToken)
  {
    return _eventBus.Publish(new ReportTransactionUnpaidIntegrationEvent(
      Guid.NewGuid(),
      notification.DomainEvent.DateOccurred,
      notification.DomainEvent.TenantId,
      notification.DomainEvent.ReportId), cancellationToken);
  }
}
