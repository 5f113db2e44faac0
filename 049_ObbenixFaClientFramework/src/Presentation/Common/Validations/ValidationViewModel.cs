/*
 * Base validator that exposes IsValid and an ErrorMessage, where IsValid is the AND of the
 * validator's own bool stream and every child validator's IsValid. Constructors first install an
 * always-true placeholder, then a helper over the given stream. On activation, or on
 * EnsureValidationSubscribed, the helper is rebuilt to include children, and each child is
 * resubscribed first.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

public class ValidationViewModel : ViewModel
{
    protected ObservableAsPropertyHelper<bool>
        _validHelper;

    public bool IsValid => _validHelper.Value;
    [Reactive] public string ErrorMessage { get; set; }
    protected IObservable<bool> IsValidObservable { get; set; }
    public virtual bool IsAutoValidation { get; set; } = true;

    protected ValidationViewModel()
    {
        ErrorMessage = string.Empty;
        IsValidObservable = Observable.Return(true);
        // Placeholder so IsValid reads true before any real stream is attached.
        _validHelper = Observable.Return(true).ToProperty(this, x => x.IsValid).DisposeWith(_disposables);
    }

    public ValidationViewModel(string errorMessage, IObservable<bool> isValidObservable) : this()
    {
        ErrorMessage = errorMessage;
        IsValidObservable = isValidObservable;
        _validHelper = IsValidObservable.ToProperty(this, x => x.IsValid).DisposeWith(_disposables);
    }

    public ValidationViewModel(string errorMessage, Func<ValidationViewModel, IObservable<bool>> funcIsValid) : this()
    {
        ErrorMessage = errorMessage;
        IsValidObservable = funcIsValid(this);
        _validHelper = IsValidObservable.ToProperty(this, x => x.IsValid).DisposeWith(_disposables);
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        SubscribeValidation();
    }

    protected void SubscribeValidation()
    {
        // Drops the previous helper before creating a new one, so repeated calls do not leave two
        // subscriptions feeding IsValid.
        _validHelper?.Dispose();
        _validHelper = WhenIsValidViewModel().ToProperty(this, x => x.IsValid).DisposeWith(_disposables);
    }

    public void EnsureValidationSubscribed()
    {
        SubscribeValidation();
    }

    protected virtual IObservable<bool> WhenIsValidViewModel()
    {
        // CombineLatest waits until every source has emitted once; for example, two valid children
        // and an own stream giving false yield false.
        return Observable.CombineLatest(
            this.GetChieldViewModels().ToArray().Select(vm =>
            {
                vm.SubscribeValidation();
                return vm.WhenAnyValue(x => x.IsValid);
            }).Append(IsValidObservable).ToList(), x => x.All(i => i)
        );
    }
}
