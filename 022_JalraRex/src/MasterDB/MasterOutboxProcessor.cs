/*
 * Publishes pending master outbox messages in the background, oldest first. Each message is
 * deserialized as a user-group-deleted integration event, published, then removed. Calls to
 * Process made during a run queue one more pass instead of starting another.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;


namespace JalraRex.MasterDB;

public class MasterOutboxProcessor(IServiceProvider serviceProvider)
{
  private readonly IServiceProvider _serviceProvider = serviceProvider;
  private readonly SemaphoreSlim _semaphore = new(1, 1);
  private volatile bool _isExecutionQueued;
  private volatile bool _isProcessing;

  public void Process(CancellationToken cancellationToken = default)
  {
    // While a loop is active, a call only records that another pass is wanted and returns at once.
    if (_isProcessing)
    {
      _isExecutionQueued = true;
      return;
    }
    _ = Task.Run(async () => await ProcessOutboxMessages(cancellationToken));
  }

  private async Task ProcessOutboxMessages(CancellationToken cancellationToken)
  {
    do
    {
      _isProcessing = true;
      await _semaphore.WaitAsync();
      try
      {
        // Cleared before the pass, so a Process call that arrives during Execute sets it again and
        // the loop repeats.
        _isExecutionQueued = false;
        await Execute(cancellationToken);
      }
      catch (Exception ex)
      {
        ServerServiceLocator.Logger.LogError(
          ex,
          "[MasterOutbox] Error processing master outbox messages.");
      }
      finally
      {
        _ = _semaphore.Release();
      }
    }
    while (_isExecutionQueued);
    _isProcessing = false;
  }

  private async Task Execute(CancellationToken cancellationToken)
  {
    using (IServiceScope scope = _serviceProvider.CreateScope())
    using (UserAccessContext db = scope.ServiceProvider.GetRequiredService<UserAccessContext>())
    {
      List<MasterOutboxMessage> messages = await db.MasterOutbox
        .Where(m => m.ProcessedDate == null)
        .OrderBy(m => m.OccurredOn)
        .ToListAsync(cancellationToken);
      foreach (MasterOutboxMessage message in messages)
      {
        Obbenix.Fa.LegacyServer.IntegrationEvents.UserGroupDeletedIntegrationEvent? integrationEvent = System.Text.Json.JsonSerializer.Deserialize<Obbenix.Fa.LegacyServer.IntegrationEvents.UserGroupDeletedIntegrationEvent>(message.Data);
        // A payload that deserializes to null is not published but is still deleted below.
        if (integrationEvent != null)
        {
          await ServerServiceLocator.PublishIntegrationEventAsync(integrationEvent, cancellationToken);
        }
        // Each message is deleted and saved on its own, so a failure stops the pass with earlier
        // messages already gone and leaves the rest for a later pass.
        _ = db.MasterOutbox.Remove(message);
        _ = await db.SaveChangesAsync(cancellationToken);
      }
    }
  }
}
