/*
 * Extends the reactive view-model base with culture tracking, a resettable cancellation token and
 * optional reactions to tenant and fiscal-year switches on the application context. The
 * constructor sends context observables through a 100 ms throttle onto the main-thread scheduler
 * and into SubscribeWeakly, so those subscriptions do not keep the instance alive, and adds each
 * to Disposables. LocalizationCode drives CurrentCulture, and once the model is activated, each
 * later culture change calls Refresh. SafeExecute passes failures to the base HandleException and
 * returns a fallback value.
 */
using System.Globalization;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Framework.Context;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class ViewModel : ViewModelBase
{
    private Tenant _currentTenant = Tenant.None;
    private FiscalYear _currentFiscalYear = FiscalYear.None;
    /// <summary>
    /// Replaced by Cancel: the old source is cancelled and disposed, then CreateCancellationToken
    /// sets a new one, so a CancellationToken read before a Cancel stays cancelled afterwards.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource = null!;
    protected bool _isRefreshNeeded;

    /// <summary>
    /// The copy methods share these entries between view models; they overwrite entries with the
    /// same key and never remove keys.
    /// </summary>
    public Dictionary<string, object> ViewsSharedObjects { get; } = [];
    public CancellationToken CancellationToken { get; private set; }

    [Reactive]
    public string LocalizationCode { get; set; } = string.Empty;

    private ObservableAsPropertyHelper<CultureInfo> _currentCulture = null!;
    public CultureInfo CurrentCulture => _currentCulture.Value;

    protected CultureInfo CultureInfo => CultureInfo.GetCultureInfo(LocalizationLanguage.RegionalCode);
    protected LocalizationLanguage LocalizationLanguage => LocalizationLanguage.FromCode(LocalizationCode);

    /// <summary>
    /// Read in the ViewModel constructor, which runs before a derived constructor body, so
    /// overrides must return a value that does not depend on fields set there.
    /// </summary>
    protected virtual bool IsSubscribeToTenantChanging => false;
    protected virtual bool IsSubscribeToFiscalYearChanging => false;

    public ViewModel()
    {
        CreateCancellationToken();
        LocalizationCode = Context.CurrentLocalization.Code;

        // Only the notification matters, since OnLocalize reads the new localization from Context
        // itself; the throttle collapses changes within 100 ms into one call.
        SubscribeWeakly(Context.WhenAnyValue(x => x.CurrentLocalization)
            .Throttle(TimeSpan.FromMilliseconds(100))
            .ObserveOn(RxApp.MainThreadScheduler)
            .Select(_ => Unit.Default),
                static (vm, _) => vm.OnLocalize())
            .DisposeWith(Disposables);

        if (IsSubscribeToFiscalYearChanging)
            SubscribeToFiscalYearChanging(Disposables);

        if (IsSubscribeToTenantChanging)
            SubscribeToTenantChanging(Disposables);

        // WhenAnyValue emits the current code at once, so CurrentCulture follows LocalizationCode
        // from the start; the context's culture is only the initial value given to ToProperty.
        _currentCulture = this.WhenAnyValue(x => x.LocalizationCode)
            .WhereNotNull()
            .Select(LocalizationLanguage.FromCode)
            .Select(x => x.RegionalCode)
            .Select(CultureInfo.GetCultureInfo)
            .ToProperty(this, x => x.CurrentCulture, CultureInfo.GetCultureInfo(Context.CurrentLocalization.RegionalCode))
            .DisposeWith(Disposables);
    }

    protected IDisposable SubscribeToFiscalYearChanging(CompositeDisposable disposables)
    {
        // Baseline for the Id comparison below, so a throttled emission with the same Id,
        // including the first one WhenAnyValue produces, calls no handler.
        _currentFiscalYear = Context.CurrentFiscalYear;

        return SubscribeWeakly(Context.WhenAnyValue(x => x.CurrentFiscalYear)
            .Throttle(TimeSpan.FromMilliseconds(100))
            .ObserveOn(RxApp.MainThreadScheduler),
                static (vm, x) => {
                // Years are compared by Id only, so a different object with the same Id calls
                // nothing; the stored year is updated after the handler returns.
                if (vm._currentFiscalYear.Id != x.Id)
                {
                    vm.OnFiscalYearChanging(x);
                    vm._currentFiscalYear = x;
                }
            })
            .DisposeWith(disposables);
    }

    protected IDisposable SubscribeToTenantChanging(CompositeDisposable disposables)
    {
        _currentTenant = Context.CurrentTenant;

        return SubscribeWeakly(Context.WhenAnyValue(x => x.CurrentTenant)
            .Throttle(TimeSpan.FromMilliseconds(100))
            .ObserveOn(RxApp.MainThreadScheduler),
                static (vm, x) => {
                // Same Id-based rule as the fiscal-year path: only a tenant with a new Id reaches
                // OnTenantChanging.
                if (vm._currentTenant.Id != x.Id)
                {
                    vm.OnTenantChanging(x);
                    vm._currentTenant = x;
                }
            })
            .DisposeWith(disposables);
    }

    /// <summary>
    /// Callers pass static lambdas that receive the view model as a parameter, so the subscription
    /// holds only a weak reference; once the instance is collected, the next emission disposes the
    /// subscription instead of calling onNext.
    /// </summary>
    private IDisposable SubscribeWeakly<T>(IObservable<T> source, Action<ViewModel, T> onNext)
    {
        var thisRef = new WeakReference<ViewModel>(this);
        // SingleAssignmentDisposable lets the callback dispose its own subscription, even though
        // Subscribe returns that subscription only after the callback is created.
        var subscription = new SingleAssignmentDisposable();
        subscription.Disposable = source.Subscribe(value =>
        {
            if (thisRef.TryGetTarget(out var vm))
                onNext(vm, value);
            else
                subscription.Dispose();
        });
        return subscription;
    }

    /// <summary>
    /// Each call ends the current token and, unless the model is disposed, issues a fresh one, so
    /// work started after Cancel gets an uncancelled token.
    /// </summary>
    public void Cancel()
    {
        if (_cancellationTokenSource is not null)
        {
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource.Dispose();
            _cancellationTokenSource = null!;
        }
        if (!IsDisposed)
            CreateCancellationToken();
    }

    public override void Dispose()
    {
        Cancel();
        base.Dispose();
    }

    public void CopyViewsSharedObjectsFrom(ViewModel source)
    {
        foreach (var sharedObject in source.ViewsSharedObjects)
            ViewsSharedObjects[sharedObject.Key] = sharedObject.Value;
    }

    public void CopyViewsSharedObjectsTo(ViewModel target)
    {
        foreach (var sharedObject in ViewsSharedObjects)
            target.ViewsSharedObjects[sharedObject.Key] = sharedObject.Value;
    }

    private void CreateCancellationToken()
    {
        _cancellationTokenSource = new CancellationTokenSource();
        CancellationToken = _cancellationTokenSource.Token;
    }

    protected virtual void OnLocalize()
    {
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // On deactivation this runs Cancel, which ends any work tied to the current token.
        Disposable.Create(Cancel).DisposeWith(disposables);

        base.OnWhenActivated(disposables);

        // Skip(1) drops the value WhenAnyValue emits on subscription, so Refresh runs only on
        // later culture changes.
        this.WhenAnyValue(x => x.CurrentCulture)
            .Skip(1)
            .WhereNotNull()
            .Subscribe(_ =>
            {
                Refresh();
            })
            .DisposeWith(disposables);
    }

    protected void SafeExecute(Action action) => SafeExecute(() => { action.Invoke(); return Unit.Default; });

    /// <summary>
    /// On failure the exception goes to HandleException, then defaultValueFunc or default(T) is
    /// returned; for example, SafeExecute(() =&gt; int.Parse("x"), () =&gt; -1) returns -1 after
    /// the error is handled.
    /// </summary>
    protected T? SafeExecute<T>(Func<T> func, Func<T?>? defaultValueFunc = null)
    {
        try
        {
            return func();
        }
        catch (Exception ex)
        {
            HandleException(ex);
            return (defaultValueFunc ?? (() => default(T)))();
        }
    }

    public virtual void Refresh()
    {
    }

    protected virtual void OnTenantChanging(Tenant tenant)
    {
    }

    protected virtual void OnFiscalYearChanging(FiscalYear fiscalYear)
    {
    }
}
