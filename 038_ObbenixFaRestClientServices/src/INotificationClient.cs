/*
 * Declares an async-disposable client that exposes typed notifications and a Connected stream of
 * Unit values as Rx observables; T must derive from Notification.
 */
using System;
using Microsoft.AspNetCore.SignalR.Client;
using System.Reactive;
using System.Reactive.Linq;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services;

public interface INotificationClient<T> : System.IAsyncDisposable where T : Notification
{
    IObservable<T> NotificationsStream { get; }
    IObservable<Unit> Connected { get; }
}
