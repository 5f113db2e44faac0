/*
 * Keeps one process-wide list of notifications behind static methods that forward to a single
 * private instance. That instance implements INotificationService explicitly. Notify appends to
 * the list before raising NotificationReceived, so handlers already find the new entry in
 * GetNotifications. Clear empties the list and then raises NotificationCleared. GetNotifications
 * returns a copied array, so callers cannot change the stored list.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik.Features.Notifications;

public class NotificationService : INotificationService
{
    public static event Action<Notification> NotificationReceived;
    public static event Action NotificationCleared;

    private static readonly INotificationService Instance = new NotificationService();

    private static readonly List<Notification> _notifications = [];

    public static void Notify(string message, NotificationStatus status = NotificationStatus.Information)
    {
        // This shortcut leaves Caption and Color null, and the timestamp comes from the
        // Notification property initializer.
        Notify(new Notification() { Message = message, Status = status });
    }

    public static void Notify(Notification notification)
    {
        Instance.Inform(notification);
    }

    public static Notification[] GetNotifications()
    {
        return Instance.GetNotifications();
    }

    public static void Clear()
    {
        _notifications.Clear();
        NotificationCleared?.Invoke();
    }


    void INotificationService.Inform(Notification notification)
    {
        _notifications.Add(notification);
        NotificationReceived?.Invoke(notification);
    }

    Notification[] INotificationService.GetNotifications()
    {
        return [.. _notifications];
    }
}
