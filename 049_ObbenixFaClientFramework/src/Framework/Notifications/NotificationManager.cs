/*
 * Sends notification messages through one static subject, so every instance shares the same
 * subscribers, and an observer only receives messages sent after it subscribes.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace Obbenix.Fa.Client.Framework.Framework.Notifications;

internal class NotificationManager : INotificationManager
{
    private static readonly Subject<NotificationMessage> _subject = new();

    public void Send(NotificationMessage message)
    {
        _subject.OnNext(message);
    }

    public IDisposable Subscribe(IObserver<NotificationMessage> observer)
    {
        return _subject.Subscribe(observer);
    }
}
