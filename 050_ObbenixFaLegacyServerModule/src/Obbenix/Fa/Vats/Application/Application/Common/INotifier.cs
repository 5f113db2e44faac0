namespace Obbenix.Fa.Vats.Application.Application.Common;

/// <summary>
/// Sends notifications to a tenant's clients (the VAT module keeps its own, internal copy).
/// </summary>
internal interface INotifier
{
    Task SendNotification(Notification notification, CancellationToken cancellationToken);

    Task SendErrorNotification(ErrorNotification errorNotification, CancellationToken cancellationToken);
}
