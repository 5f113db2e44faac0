/*
 * Tracks asynchronous initialization of a validating view model. ExecInitCommand raises a pending
 * counter for each command it starts and clears Initialized when AutoInitialize is on. Each result
 * or error lowers the counter and queues CheckOnInitializated on the main thread, which calls
 * OnInitializated once nothing is pending. Activation runs the same check, so a view model that
 * has no init commands becomes initialized as soon as it is activated. Validity follows
 * Initialized.
 */
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Notifications;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Client.Framework.DI;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class InitializedViewModel : ValidationViewModel, IInitializedViewModel
{
    /// <summary>
    /// Count of init commands started but not yet finished or failed; zero means none pending.
    /// </summary>
    private int _executedCommands;
    /// <summary>
    /// Lock held while CheckOnInitializated reads _executedCommands.
    /// </summary>
    protected readonly object InitializationSyncRoot;

    /// <summary>
    /// When overridden to false, this class neither clears nor sets Initialized.
    /// </summary>
    protected virtual bool AutoInitialize => true;

    [Reactive]
    public bool Initialized { get; protected set; }
    [Reactive]
    public bool HasException { get; protected set; }

    public InitializedViewModel():base()
    {
        InitializationSyncRoot = new object();
        InitializationdMessage = string.Empty;
        ErrorMessage = $"ViewModel not Initialized";
        // The view model counts as valid only while Initialized is true.
        IsValidObservable = this.WhenAnyValue(x => x.Initialized);
    }

    [Reactive]
    public string InitializationdMessage { get; protected set; }

    [Reactive]
    public double? InitializationProgress { get; protected set; }


    public bool InlineInitializationErrors {  get; set; }
    /// <summary>
    /// Activation triggers the pending-command check.
    /// </summary>
    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        Logger.LogWarning($"{GetType().Name} OnWhenActivated");
        base.OnWhenActivated(disposables);
        CheckOnInitializated();
    }

    /// <summary>
    /// Calls OnInitializated only when the counter reads zero; the lock covers just the read, and
    /// the hook runs outside it.
    /// </summary>
    protected virtual void CheckOnInitializated()
    {
        Logger.LogInformation($"{GetType().Name} CheckOnInitializated");
        bool check = false;
        lock (InitializationSyncRoot)
        {
            if (_executedCommands == 0)
            {
                check = true;
            }
        }
        if (check)
        {
            OnInitializated();
        }
    }

    public IDisposable ExecInitCommand<T, TResult>(IReactiveCommand<T, TResult> command)
    {
        // Outside runtime mode nothing is executed and an empty disposable is returned.
        if (ServiceProviderSettings.IsRuntimeMode)
        {
            HasException = false;
            if (AutoInitialize)
            {
                Initialized = false;
            }
            _executedCommands++;
            var source = this.GetType().Name;
            IDisposable subscription = null;
            // Logs on IsExecuting changes and disposes itself on the first true value.
            subscription = command.IsExecuting.Subscribe(x =>
             {
                 if (x)
                 {
                     subscription?.Dispose();
                    
                     Logger.LogInformation($"{source} ExecInitCommand", $"End command {command}");
                 }
                 else
                 {
                     Logger.LogInformation($"{source} ExecInitCommand", $"Start command {command}");
                 }

             });
            // Each emitted result and each error lowers the counter, then queues the zero check on
            // RxApp.MainThreadScheduler.
            return command.Execute()
                   .Subscribe(x =>
                   {
                       Logger.LogInformation($"{source} ExecInitCommand", $"Subscribe {command}");
                       _executedCommands--;
                       Observable.Start(() =>
                       {
                           CheckOnInitializated();
                       }, RxApp.MainThreadScheduler);
                   }, ex =>
                   {
                       // The command's ThrownExceptions already reports the error (HandleExceptions);
                       // here only the count is settled.
                       Logger.LogInformation($"{source} ExecInitCommand", $"Error {command}");
                       _executedCommands--;
                       Observable.Start(() =>
                       {
                           CheckOnInitializated();
                       }, RxApp.MainThreadScheduler);
                   });
        }
        else
        {
            return Disposable.Empty;
        }
    }

    public void GetInitializationMessageFrom(INotificationListener notificationListener)
    {
        // The subscription is tied to the view model's Disposables.
        notificationListener.Subscribe(x =>
        {
            InitializationdMessage = x.Message;
            // Progress is StepNumber divided by StepCount, so step 3 of 4 gives 0.75. It is null
            // if either value is missing or StepCount is not positive.
            InitializationProgress = x.StepNumber is not null && x.StepCount is not null && x.StepCount>0 ? (double)x.StepNumber.Value / x.StepCount.Value: null;
        }).DisposeWith(Disposables);

    }


    protected virtual void OnInitializated()
    {
        if(AutoInitialize)
            Initialized = true;

        Logger.LogInformation($"{GetType().Name}  OnInitializated");
    }

    /// <summary>
    /// Records HasException. While InlineInitializationErrors is on and the view model is not yet
    /// Initialized, the base handler gets showErrors set to false.
    /// </summary>
    protected override void HandleException(Exception ex, bool showErrors = true)
    {
        HasException = true;
        if (InlineInitializationErrors && !Initialized)
            showErrors = false;
        base.HandleException(ex, showErrors);
    }

}
