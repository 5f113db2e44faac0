/*
 * Provides the base view-model lifetime for the ReactiveUI client: service lookups for logging,
 * tokens and the application context, activation flags, parent linking, command error handling,
 * permission checks and disposal. Setting ParentModel subscribes to the parent's MessageContract,
 * copying it onto this model, and to the parent's activation, which calls OnWhenParentActivated
 * with a disposable set that lives until the parent deactivates. Subscriptions are gathered in
 * _disposables and released by Dispose, which also removes a message contract this model does not
 * share with its parent. HandleException logs, filters and shows failures in an error dialog.
 */
using System.Net;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Rest.Client.Services.Authentication;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class ViewModelBase : ReactiveObject, IActivatableViewModel, IDisposable
{
    /// <summary>
    /// Shared instance used only to run HandleException for callers that have no view model;
    /// creating it runs the constructor once.
    /// </summary>
    private static readonly ViewModelBase Instance = new();

    public EventHandler? OnDisposed;

    public static void DefaultHandleException(Exception ex, bool showErrors = true)
    {
        Instance.HandleException(ex, showErrors);
    }

    #region Properties
    /// <summary>
    /// Falls back to a null logger when no ILogger is registered, so logging calls need no null
    /// check.
    /// </summary>
    public ILogger Logger => this.GetService<ILogger>() ?? Microsoft.Extensions.Logging.Abstractions.NullLogger.Instance;

    [Reactive]
    public bool IsModelActivated { get; private set; }

    [Reactive]
    public bool IsParentModelActivated { get; private set; }

    protected ITokenService TokenService 
    {
        get 
        {
            // Outside runtime mode no registration is required, and a new FakeTokenService is
            // created on each read.
            if (ServiceProviderSettings.IsRuntimeMode)
                return this.GetRequiredService<ITokenService>();
            else
                return new FakeTokenService();
        }
    }

    public IApplicationContext Context 
    {
        get 
        {
            // Runtime mode requires the accessor; otherwise a missing one yields a new
            // ApplicationContext on every read, so state set on it is not kept between reads.
            if (ServiceProviderSettings.IsRuntimeMode)
                return this.GetRequiredService<ICurrentContextAcessor>().AppContext;
            else
                return this.GetService<ICurrentContextAcessor>()?.AppContext ?? new ApplicationContext();
        }
    }
    
    public bool AutoDisposed { get; set; } = true;

    public bool IsAdmin => TokenService.IsAdministrator;

    public Guid ViewModelId { get; set; }

    public CompositeDisposable Disposables => _disposables;

    protected readonly CompositeDisposable _disposables = new();

    public ViewModelActivator Activator { get; }

    [Reactive]
    public ViewModelBase? ParentModel { get; set; }

    [Reactive]
    public string? MessageContract { get; set; }

    [Reactive]
    public bool IsDisposed { get; set; } = false;

    /// <summary>
    /// Counts MessageContract updates from parents over the model's whole life; it is not reset
    /// when the parent changes.
    /// </summary>
    private int _messsageContractSubscriptionCount = 0;

    /// <summary>
    /// Holds subscriptions to the current parent only; it is replaced whenever ParentModel changes
    /// and disposed in OnDisposing.
    /// </summary>
    private CompositeDisposable _parentSubscription = new();

    #endregion Properties
    
    #region Constructors
    public ViewModelBase()
    {
        ViewModelId = Guid.NewGuid();

        Activator = new ViewModelActivator();

        this.WhenAnyValue(x => x.ParentModel)
            .WhereNotNull()
            .DistinctUntilChanged()
            .Subscribe(parentModel =>
            {
                // Dropping the previous parent's subscriptions first means only one parent feeds
                // MessageContract and activation at a time.
                _parentSubscription?.Dispose();
                _parentSubscription = new CompositeDisposable();

                // WhenAnyValue emits the parent's current contract immediately, so a child takes
                // the parent's contract as soon as it is attached.
                parentModel.WhenAnyValue(x => x.MessageContract)
                    .Subscribe(mc => OnMessageContractChanged(mc, _parentSubscription))
                    .DisposeWith(_parentSubscription);

                // Assigning a new disposable to the SerialDisposable disposes the previous one, so
                // each parent activation cleans up what the last one set up; deactivation assigns
                // null to the same effect.
                SerialDisposable parentActivation = new SerialDisposable().DisposeWith(_parentSubscription);

                parentModel.Activator.Activated
                    .Subscribe(_ =>
                    {
                        var disposable = new CompositeDisposable();
                        parentActivation.Disposable = disposable;
                        OnWhenParentActivated(disposable);
                    })
                    .DisposeWith(_parentSubscription);

                parentModel.Activator.Deactivated
                    .Subscribe(_ => parentActivation.Disposable = null)
                    .DisposeWith(_parentSubscription);
            })
            .DisposeWith(_disposables);

        // OnWhenActivated runs on each activation through the Activator, with that activation's
        // disposables.
        this.WhenActivated(OnWhenActivated);
    }
    #endregion Constructors
    
    #region Methods
    public virtual ViewModelBase SetParent(ViewModelBase parent)
    {
        ParentModel = parent;
        return this;
    }

    /// <summary>
    /// For models that no view activates: runs the activation hook with _disposables, so whatever
    /// it registers lasts until Dispose, and runs the parent hook only if the parent is already
    /// activated.
    /// </summary>
    public void ActivateModel()
    {
        OnWhenActivated(_disposables);

        if (ParentModel is not null && ParentModel.IsModelActivated)
            OnWhenParentActivated(_disposables);
    }

    protected virtual void OnMessageContractChanged(string? newMessageContract, CompositeDisposable disposable)
    {
        // WhenAnyValue's initial emission counts too; for example, a parent contract that is set
        // and then changed twice gives counts 1, 2 and 3, with a warning at 3.
        _messsageContractSubscriptionCount++;
        MessageContract = newMessageContract;
        if (_messsageContractSubscriptionCount > 2)
            Logger.LogWarning("MessageContract changed {Count} times for {ViewModelName}", _messsageContractSubscriptionCount, GetType().Name);
    }

    protected virtual void OnWhenActivated(CompositeDisposable disposable)
    {
        IsModelActivated = true;
    }

    protected virtual void OnWhenParentActivated(CompositeDisposable disposable)
    {
        IsParentModelActivated = true;
    }

    public virtual void Dispose()
    {
        // Repeated calls return here, so teardown runs only once.
        if (IsDisposed)
            return;

        // Parent subscriptions are dropped before _disposables, so no parent notification reaches
        // a model that is being torn down.
        OnDisposing();

        IsDisposed = true;

        _disposables.Dispose();

        OnWhenDisposed();

        // The contract is removed only when this model owns it, meaning it has no parent or its
        // contract differs from the parent's; an inherited contract is left for the parent to
        // remove.
        if (!string.IsNullOrEmpty(MessageContract))
            //Cleanup MessageBus. messageContract that is bound to parent, is removed by parent instead 
            if (ParentModel is null || ParentModel.MessageContract != MessageContract)
                MessageBusContractCleaner.RemoveContract(MessageContract); //Cleanup MessageBus

        OnDisposed?.Invoke(this, EventArgs.Empty);
    }
    protected virtual void OnDisposing()
    {
        _parentSubscription?.Dispose();
        _parentSubscription = null!;
    }

    protected virtual void OnWhenDisposed()
    {
    }

    /// <summary>
    /// Takes ownership of the command, which is disposed with this model; subscribing to
    /// ThrownExceptions sends command errors to HandleException instead of ReactiveUI's default
    /// handler.
    /// </summary>
    public void HandleExceptions<TParam, TResult>(ReactiveCommand<TParam, TResult> cmd, bool showErrors = true, bool trackBusy = true)
    {
        cmd.DisposeWith(_disposables);

        if (trackBusy)
            cmd.IsExecuting.Subscribe((isExecuting) => OnCommandExecuting(cmd, isExecuting)).DisposeWith(_disposables);

        cmd.ThrownExceptions.Subscribe(ex => HandleException(ex, showErrors)).DisposeWith(_disposables);

    }

    /// <summary>
    /// Logs the start and end of each execution, but only in debug mode.
    /// </summary>
    protected virtual void OnCommandExecuting(IReactiveCommand cmd, bool isExecuting)
    {
        if (isExecuting)
        {
            if(Context.IsDebugMode)
                Logger.LogInformation($"{GetType().Name} Command {cmd.GetType().Name} is executing");
        }
        else
        {
            if (Context.IsDebugMode)
                Logger.LogInformation($"{GetType().Name} Command {cmd.GetType().Name} finished executing");
        }
    }

    protected virtual void HandleException(Exception ex, bool showErrors = true)
    {
        // Every exception is logged first; cancellations, calls with showErrors false and disposed
        // models stop here without a dialog.
        Logger.LogInformation($"{GetType().Name} HandleException {ex}");

        if (ex is OperationCanceledException)
            return;

        if (!showErrors)
            return;

        if (IsDisposed)
            return;

        string message = ex.Message;

        // A 403 response outside debug mode shows the localized permission message instead of the
        // raw exception text; other errors show ex.Message.
        if (ex is HttpRequestException hex)
            if (hex.StatusCode == HttpStatusCode.Forbidden)
                if (Context.IsDebugMode == false)
                    message = CommonLocalization.PermissionDenied_ContactAdministrator;

        Logger.LogError(ex.Message, []);

        // Requires an IDialogService registration, and a new dialog model is created for each
        // error shown.
        var dialog = new CustomDialogViewModel(this.GetRequiredService<IDialogService>());
        dialog.Show("", CommonLocalization.Error, message, CommonLocalization.DefaultOkButtonCaption, CommonLocalization.DefaultOkButtonCaption, string.Empty, true, false, 420);
    }

    /// <summary>
    /// Re-evaluates HasPermissionFor each time the Context.Permissions chain reports a change.
    /// </summary>
    protected IObservable<bool> ObservableHasPermissionFor(string permission)
    {
        return this.WhenAnyValue(x => x.Context.Permissions)
            .Select(permissions => HasPermissionFor(permissions, permission));
    }

    public bool HasPermissionFor(string permission)
    {
        return HasPermissionFor(Context.Permissions, permission);
    }

    public bool HasPermissionFor(PermissionKey[] permissions, string permission)
    {
        // An empty permission name always grants access; otherwise a key whose Name equals the
        // string exactly must be present, compared as ordinal, case-sensitive string equality.
        return permission == string.Empty || permissions.Any(p => p.Name == permission);
    }
    /// <summary>
    /// Sends a message on this view model's message contract.
    /// </summary>
    protected void SendMessage<T>(T message) where T : Framework.Messages.BaseMessage => ViewModelBaseExtention.SendMessage(this, message);

    /// <summary>
    /// Creates a child view model with this one as its parent; an owned child is disposed with it.
    /// </summary>
    protected T CreateViewModel<T>(Func<T> vmFactory, bool owner = true) where T : ViewModelBase =>
        ViewModelBaseExtention.CreateViewModel(this, vmFactory, owner);

    /// <summary>
    /// Shows a settings view model as a modal dialog; completes with whether it was confirmed.
    /// </summary>
    protected Task<bool> ShowModalSettings(ViewModelBase vmSettings) => ViewModelBaseExtention.ShowModalSettings(this, vmSettings);

    /// <summary>
    /// A command that asks the host to close this view model's window.
    /// </summary>
    protected ReactiveCommand<Unit, Unit> CreateCloseCommand() =>
        ReactiveCommand.Create(() => SendMessage(new Framework.Messages.CloseMessage(ViewModelId)));
    #endregion Methods
}
