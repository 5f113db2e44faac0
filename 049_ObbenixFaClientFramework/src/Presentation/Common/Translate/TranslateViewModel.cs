/*
 * Edits one text in four languages (De, En, Fr, It) through a working copy held by the DeepL
 * service object. Each activation loads the dialog's LocalizedString into that working copy; OK
 * copies the edits back and closes, and Cancel closes without copying. One validation view model
 * per language checks the working copy, optionally against passed existing names, and OK is
 * enabled only while all of them report valid. BindModel and BindString keep LocalizedString in
 * sync both ways with a report option's JSON or another LocalizedString, and each call replaces
 * the previous binding.
 */
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.DeepL;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Translate;

public class TranslateViewModel : DialogViewModel
{
    private bool                              _isRequired;
    private IReadOnlyList<LocalizedString>    _uniquenessNames;
    /// <summary>
    /// Holds the subscriptions of the latest BindModel or BindString call, so rebinding can dispose
    /// them as one group.
    /// </summary>
    private CompositeDisposable               subscription;

    public void ConfigureRequired()
    {
        _isRequired = true;
        // Rebuilds all four validators, because the ones made in the constructor without a names
        // list are always-valid placeholders.
        RebuildValidation();
    }

    public void ConfigureUniqueness(IReadOnlyList<LocalizedString> existingNames)
    {
        // A null list is ignored and any earlier list is kept, so uniqueness cannot be switched
        // off this way.
        if (existingNames is null) return;
        _uniquenessNames = existingNames;
        RebuildValidation();
    }

    private void RebuildValidation()
    {
        // This must be set before BuildValidation runs, because CreateValidationViewModel returns
        // an always-valid placeholder whenever WithValidation is false.
        WithValidation = _isRequired || _uniquenessNames is not null;

        // Assigning the reactive properties makes canOk switch to the new instances' IsValid
        // streams.
        ValidationDe = BuildValidation(x => x.De, _uniquenessNames?.Select(x => x.De).ToArray());
        ValidationEn = BuildValidation(x => x.En, _uniquenessNames?.Select(x => x.En).ToArray());
        ValidationFr = BuildValidation(x => x.Fr, _uniquenessNames?.Select(x => x.Fr).ToArray());
        ValidationIt = BuildValidation(x => x.It, _uniquenessNames?.Select(x => x.It).ToArray());

        ValidationDe.EnsureValidationSubscribed();
        ValidationEn.EnsureValidationSubscribed();
        ValidationFr.EnsureValidationSubscribed();
        ValidationIt.EnsureValidationSubscribed();
    }

    private ValidationViewModel BuildValidation(Expression<Func<LocalizedString, string>> vmProperty,
        IReadOnlyList<string> existingNames)
    {
        // A null list selects the overload without existing names, so only the non-uniqueness
        // checks are built.
        return (existingNames is not null
                ? CreateValidationViewModel(vmProperty, existingNames)
                : CreateValidationViewModel(vmProperty))
            .DisposeWith(Disposables);
    }

    public ReactiveCommand<Unit, Unit>                 TranslateCommand { get; }
    public override ReactiveCommand<Unit, bool>        OkCommand { get; }
    public override ReactiveCommand<Unit, bool>        CancelCommand { get; }

    [Reactive] public virtual bool            WithValidation { get; protected set; }
    public                   TranslateEditorMode EditorMode { get; set; }

    [Reactive] public ValidationViewModel ValidationDe { get; protected set; }
    [Reactive] public ValidationViewModel ValidationEn { get; protected set; }
    [Reactive] public ValidationViewModel ValidationFr { get; protected set; }
    [Reactive] public ValidationViewModel ValidationIt { get; protected set; }
    public                   int              MaxTextLength { get; set; } = 100;
    public DeepLService     DeepLService { get; } = new DeepLService();
    public LocalizedString  LocalizedString { get; } = "";
    public TranslateViewModel(
        Action<TranslateViewModel> translateAction,
        IReadOnlyList<LocalizedString> existingNames = null)
    {
        DeepLService.DisposeWith(Disposables);

        // ── 1 ▪ validieren, falls Namen übergeben wurden ──────────────────────
        WithValidation = existingNames is not null;
        // Kept so that a later ConfigureRequired rebuilds the validators with the same names.
        _uniquenessNames = existingNames;

        if (existingNames is not null)
        {
            ValidationDe = CreateValidationViewModel(
                x => x.De,
                [..existingNames.Select(x => x.De)]
            ).DisposeWith(Disposables);

            ValidationEn = CreateValidationViewModel(
                x => x.En,
                [..existingNames.Select(x => x.En)]
            ).DisposeWith(Disposables);

            ValidationFr = CreateValidationViewModel(
                x => x.Fr,
                [..existingNames.Select(x => x.Fr)]
            ).DisposeWith(Disposables);

            ValidationIt = CreateValidationViewModel(
                x => x.It,
                [..existingNames.Select(x => x.It)]
            ).DisposeWith(Disposables);
        }
        else
        {
            ValidationDe = CreateValidationViewModel(x => x.De).DisposeWith(Disposables);
            ValidationEn = CreateValidationViewModel(x => x.En).DisposeWith(Disposables);
            ValidationFr = CreateValidationViewModel(x => x.Fr).DisposeWith(Disposables);
            ValidationIt = CreateValidationViewModel(x => x.It).DisposeWith(Disposables);
        }

        // The body is empty; the caller's action runs on each execution through the subscription
        // below and receives this view model.
        TranslateCommand = ReactiveCommand.Create(() =>
        {
        });
        TranslateCommand.Subscribe(_ => translateAction(this));

        // Recomputes whenever WithValidation or any validator instance changes, and Switch drops
        // the previous inner combination. With validation on and the Fr validator's IsValid false,
        // this yields false until Fr becomes valid.
        var canOk = this
            .WhenAnyValue(
                x => x.WithValidation,
                x => x.ValidationDe,
                x => x.ValidationEn,
                x => x.ValidationFr,
                x => x.ValidationIt)
            .Select(t =>
            {
                var (withVal, de, en, fr, it) = t;
                // With validation off, OK is always enabled, whatever the validators report.
                if (!withVal) return Observable.Return(true);
                // A missing validator counts as valid, so it never blocks OK.
                var d = de  is null ? Observable.Return(true) : de.WhenAnyValue(x => x.IsValid);
                var e = en  is null ? Observable.Return(true) : en.WhenAnyValue(x => x.IsValid);
                var f = fr  is null ? Observable.Return(true) : fr.WhenAnyValue(x => x.IsValid);
                var i = it  is null ? Observable.Return(true) : it.WhenAnyValue(x => x.IsValid);

                return d.CombineLatest(e, f, i,
                               (A, B, C, D) => A && B && C && D);
            })
            .Switch();

        OkCommand = ReactiveCommand.Create(() =>
        {
            // Edits reach LocalizedString only here, so a cancelled dialog leaves it unchanged.
            LocalizedString.CopyFrom(DeepLService.LocalizedString);
            this.CloseViewModelOk();
            return true;
        }, canOk);

        CancelCommand = ReactiveCommand.Create(() =>
        {
            this.CloseViewModelCancel();
            return true;
        });
    }

    protected virtual ValidationViewModel CreateValidationViewModel(Expression<Func<LocalizedString, string>> vmProperty)
    {
        var viewModel = DeepLService.LocalizedString;
        // When the constructor gets no names, WithValidation is still false here, so all four
        // validators start as placeholders that are always valid.
        if (!WithValidation) return new ValidationViewModel("Error", Observable.Return(true));
        return new LocalizedStringValidationViewModel(viewModel, vmProperty);
    }

    protected virtual ValidationViewModel CreateValidationViewModel(Expression<Func<LocalizedString, string>> vmProperty,
        IReadOnlyList<string> existingNames)
    {
        var viewModel = DeepLService.LocalizedString;
        if (!WithValidation) return new ValidationViewModel("Error", Observable.Return(true));
        return new LocalizedStringValidationViewModel(viewModel, vmProperty, existingNames);
    }


    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);
        // Clears the previous error and reloads the working copy on every activation, which
        // discards edits from a cancelled session.
        DeepLService.ErrorMessage = "";
        DeepLService.LocalizedString.CopyFrom(LocalizedString);
    }

    /// <summary>
    /// Bindet eine Optionseigenschaft (JSON) des ReportOptions-ViewModels
    /// in beide Richtungen an den LocalizedString dieses Dialogs.
    /// </summary>
    public void BindModel<TVM>(TVM viewModel, string propName, CompositeDisposable disposables)
        where TVM : BaseReportOptionsViewModel
    {
        // Disposes any earlier binding before the two directions below are wired up.
        subscription = Subscribe(disposables);

        // 1️⃣   Changes from VM to the dialog
        viewModel
            .WhenAnyValue<string>(propName, true)
            .Subscribe(stringValue =>
            {
                var value = stringValue ?? "";

                // The comparison stops the echo from the JSON subscription below. A null value
                // never equals the serialized text, so it always resets the string from "".
                if (LocalizedString.Serialize() != stringValue) LocalizedString.Deserialize(value);
            })
            .DisposeWith(subscription);

        // 2️⃣   Changes from the dialog back to VM
        LocalizedString.JsonChanged
            .Subscribe(json =>
            {
                // The option is written only if it already exists; a missing key leaves the
                // options untouched.
                if (viewModel.Options.TryGetOption(propName, out object oldVal))
                {
                    // Writing only on a real difference avoids triggering the first subscription
                    // again with the same value.
                    if ((oldVal?.ToString() ?? "") != json) viewModel.Options[propName] = json;
                }
            })
            .DisposeWith(subscription);
    }

    public void BindString(LocalizedString locString, CompositeDisposable disposables)
    {
        subscription = Subscribe(disposables);

        // Starts from the source's current state before the two change streams take over.
        LocalizedString.CopyFrom(locString);
        // Source changes replace the whole dialog string, and dialog changes are written back as
        // JSON, so both stay equal.
        locString.JsonChanged.Subscribe(_ => LocalizedString.CopyFrom(locString)).DisposeWith(subscription);
        LocalizedString.JsonChanged.Subscribe(locString.Deserialize).DisposeWith(subscription);
    }

    private CompositeDisposable Subscribe(CompositeDisposable disposables)
    {
        // Only one binding is live at a time; the previous group stops forwarding here.
        subscription?.Dispose();
        subscription = new CompositeDisposable();
        // Also tied to the caller's disposables, so disposing them ends the binding even without
        // another rebind.
        subscription.DisposeWith(disposables);
        return subscription;
    }
}
