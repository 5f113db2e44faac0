/*
 * Exposes a SignalR hub connection as Rx streams of notifications and error notifications, keeping
 * only those whose tenant matches the value returned by the supplied callback. The constructor
 * registers the hub handlers, the optional error handler and the tenant-change subscription, then
 * starts the connection in the background. After each successful start or reconnect, the hub is
 * told the current tenant before Connected emits. Handlers and subscriptions are collected in one
 * CompositeDisposable, which DisposeAsync releases before disposing the connection.
 */
using Microsoft.AspNetCore.SignalR.Client;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Disposables.Fluent;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;

namespace Obbenix.Fa.Rest.Client.Services;

internal class HubClient<T> : INotificationClient<T>, IAsyncDisposable where T : Notification
{
    private HubConnection? _connection;
    private Subject<T>? _notificationsStream;
    private ReplaySubject<Unit>? _connected;
    private Subject<ErrorNotification>? _errorNotificationsStream;
    private readonly Func<Guid?> _getCurrentTenantId;
    private readonly CompositeDisposable _disposables = [];
    
    public HubClient(Func<Guid?> getCurrentTenantId, IObservable<Guid?>? tenantChanges, HubConnection connection, Func<ErrorNotification, CancellationToken, Task>? _errorHandler, CancellationToken cancellationToken)
    {
        _getCurrentTenantId = getCurrentTenantId; 
        _connection = connection;
        _notificationsStream = new();
        // A replay buffer of one lets subscribers that arrive late to Connected still receive the
        // most recent connection event.
        _connected = new(1);
        _connection.On<T>("ReceiveNotification", (notification) =>
        {
            var currentTenant = _getCurrentTenantId();
            // Messages for any other tenant are dropped, as are all messages while the callback
            // returns null, because a Guid never equals a null Guid?.
            if(notification.TenantId == currentTenant)
            {
                _notificationsStream.OnNext(notification);
            }            
        }).DisposeWith(_disposables);
        _errorNotificationsStream = new();
        _connection.On<ErrorNotification>("ReceiveErrorNotification", (errorNotification) => 
        {
            var currentTenant = _getCurrentTenantId();
            
            if (errorNotification.TenantId == currentTenant)
            {
                _errorNotificationsStream.OnNext(errorNotification);
            }            
        }).DisposeWith(_disposables);
        if (_errorHandler is not null)
        {
            // Each error is handed to the async handler without being awaited by the stream, so
            // several handlers can run at once.
            ErrorNotificationsStream.Subscribe(async (error) =>
             {
                 await _errorHandler(error, cancellationToken);
             }).DisposeWith(_disposables);
        }

        if (tenantChanges is not null)
        {
            // Null tenant values are skipped, so clearing the tenant sends nothing to the hub.
            _ = tenantChanges.Where(tenantId => tenantId is not null).Subscribe(async (tenantId) =>
            {
                await SwitchTenant(tenantId.Value, cancellationToken);
            }).DisposeWith(_disposables);
        }
        // After an automatic reconnect, the current tenant is sent again before Connected emits.
        _connection.Reconnected += async (_) => 
        {
            await OnConnected(cancellationToken);
        };
        
        // Starting runs in the background so the constructor does not wait; any failure or
        // cancellation is swallowed, and Connected then does not emit for this attempt.
        _ = Task.Factory.StartNew(async () =>
        {
            try
            {
                await _connection.StartAsync(cancellationToken);
                await OnConnected(cancellationToken);
            }
            catch
            {
            }
        }, cancellationToken);
    }



    #region INotificationClient

    public IObservable<T> NotificationsStream => _notificationsStream!.AsObservable();
    public IObservable<Unit> Connected => _connected!.AsObservable();
    public IObservable<ErrorNotification> ErrorNotificationsStream => _errorNotificationsStream!.AsObservable();

    private async Task OnConnected(CancellationToken cancellationToken)
    {
        await SwitchToCurrentTenant(cancellationToken);
        _connected!.OnNext(Unit.Default);
    }

    private async Task SwitchTenant(Guid tenantId, CancellationToken cancellationToken) 
    {
        // Switches requested while not connected are skipped; OnConnected sends the current tenant
        // once the connection is up.
        if (_connection!.State == HubConnectionState.Connected)
        {
            await _connection.InvokeAsync("SwitchTenant", tenantId, cancellationToken);
        }
    }

    private async Task SwitchToCurrentTenant(CancellationToken cancellationToken) 
    {
        var tenantId = _getCurrentTenantId();
        if (tenantId is not null)
        {
            await SwitchTenant(tenantId.Value, cancellationToken);
        }
    }

    
    #endregion

    public async ValueTask DisposeAsync()
    {
        // Subscriptions and hub handlers are released first, then the connection itself.
        _disposables.Dispose();
        await _connection!.DisposeAsync();
    }
}
