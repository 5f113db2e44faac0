/*
 * Holds an editable copy of a German, English, French and Italian text for a property of another
 * view model, with per-language validation and DeepL source-language selection. The edited text
 * lives in the DeepLService's LocalizedString. Bind reads the target property, snapshots it into a
 * backup, and mirrors every later change of the bound string into the edited copy. OkCommand
 * copies the edited copy back to the bound string and CloseCommand restores it from the backup.
 * CreateValidations builds one validation per language, and these are real checks only when
 * WithValidation is true.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.DeepL;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

/// <summary>
///     Localization Viewmodel
/// </summary>
public class LocalizeViewModel : ValidationViewModel
{
    /// <summary>
    /// Snapshot used by CloseCommand to restore the edited copy. Bind and each mirrored language
    /// change refresh it, so Close discards only edits made after the last sync.
    /// </summary>
    private LocalizedString _backupString;

    /// <summary>
    /// One service per view model; LocalizedString reads through it, so the text being edited is
    /// the service's own instance.
    /// </summary>
    public DeepLService DeepLService { get; } = new();

    public LocalizedString LocalizedString => DeepLService.LocalizedString;

    public string Title { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Command to run when the element is loaded
    /// </summary>
    public ReactiveCommand<Unit, Unit> InitCommand { get; }

    /// <summary>
    /// Command for closing the child window (e.g. due to a save event).
    /// </summary>
    public ReactiveCommand<Unit, Unit> OkCommand { get; }

    /// <summary>
    /// Command to close the child window
    /// </summary>
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }

    public int MaxTextLength { get; set; }

    [Obsolete] [Reactive] public bool Expanded { get; set; }

    [Reactive] public bool IsActive { get; set; }

    [Reactive] public string SourceLanguage { get; set; }

    public bool CloseOnOuterClick => false;

    /// <summary>
    /// What should be done when the ok button is pushed.
    /// </summary>
    public Func<Task> OkHandler { get; set; } = () => Task.CompletedTask;

    /// <summary>
    /// What should be done when the close button is pushed.
    /// </summary>
    public Func<Task> CloseHandler { get; set; } = () => Task.CompletedTask;

    /// <summary>
    /// Without an override this is false, so every validation built by CreateValidationViewModel is
    /// the always-passing placeholder.
    /// </summary>
    public virtual bool WithValidation { get; }

    public ValidationViewModel DeeplValidation { get; }

    public ValidationViewModel ValidationDe { get; protected set; }

    public ValidationViewModel ValidationEn { get; protected set; }

    public ValidationViewModel ValidationFr { get; protected set; }

    public ValidationViewModel ValidationIt { get; protected set; }

    /// <summary>
    /// Create the validations for the localized languages
    /// </summary>
    protected virtual void CreateValidations()
    {
        // Each lambda selects one language member and becomes the property the matching validation
        // watches.
        ValidationDe = CreateValidationViewModel(x => x.De);
        ValidationEn = CreateValidationViewModel(x => x.En);
        ValidationFr = CreateValidationViewModel(x => x.Fr);
        ValidationIt = CreateValidationViewModel(x => x.It);
    }

    private void Initialize()
    {
        CreateValidations();
    }

    /// <summary>
    /// With validation switched off, this returns a plain ValidationViewModel fed by
    /// Observable.Return(true), which emits a single true value. Otherwise it validates the chosen
    /// member of the edited LocalizedString.
    /// </summary>
    protected virtual ValidationViewModel CreateValidationViewModel(Expression<Func<LocalizedString, string>> vmProperty)
    {
        if (!WithValidation)
        {
            return new ValidationViewModel("Error", Observable.Return(true));
        }

        return new LocalizedStringValidationViewModel(LocalizedString, vmProperty);
    }

    /// <summary>
    /// Same switch as the other overload, but existingNames is also handed on to
    /// LocalizedStringValidationViewModel.
    /// </summary>
    protected virtual ValidationViewModel CreateValidationViewModel(Expression<Func<LocalizedString, string>> vmProperty, IReadOnlyList<string> existingNames)
    {
        if (!WithValidation)
        {
            return new ValidationViewModel("Error", Observable.Return(true));
        }

        return new LocalizedStringValidationViewModel(LocalizedString, vmProperty, existingNames);
    }

    /// <summary>
    ///     Displays the side settings of the localized string viewmodel / pushes the localized string viewmodel to the side
    ///     bar.
    /// </summary>
    public Task ShowSideSettings()
    {
        // Passing an argument makes this call the ShowSideSettings extension overload that takes a
        // view model, with this instance as its target.
        return this.ShowSideSettings(this);
    }

    /// <summary>
    ///     Binds the viewmodel property VMProperty of the parameter viewmodel parentViewModel to the localize viewmodel
    ///     (parameter type is localizedstring)
    /// </summary>
    public void Bind<TVM, TVMProp>(TVM viewModel, Expression<Func<TVM, TVMProp>> vmProperty,
        System.Reactive.Disposables.CompositeDisposable disposables, Action<TVMProp> callback = null)
        where TVM : ViewModelBase
        where TVMProp : LocalizedString
    {
        // Only a plain member access such as x => x.Label works, and it yields "Label". Any other
        // expression shape makes the cast null and throws here.
        var propertyName = (vmProperty.Body as MemberExpression)!.Member.Name;
        // The lookup finds public instance properties by name on the runtime type of viewModel;
        // when none matches, it throws.
        var propInfo = viewModel.GetType().GetProperty(propertyName) ?? throw new Exception("Property " + propertyName + " not found in parentViewModel");
        var bindedString = (TVMProp)propInfo?.GetValue(viewModel) ?? throw new Exception("Get value exception");

        // Snapshot taken before any edit, so an immediate Close restores the bound values.
        _backupString.CopyFrom(bindedString);
        SetParent(viewModel);

        // On Ok, the edited text is written into the bound instance itself rather than replacing
        // it, and the callback then receives that instance.
        OkCommand.Subscribe(_ =>
        {
            bindedString.CopyFrom(LocalizedString);
            callback?.Invoke(bindedString);
        }).DisposeWith(disposables);

        // Close reverts the edited copy to the last snapshot and leaves the bound string
        // untouched.
        CloseCommand.Subscribe(_ => { LocalizedString.CopyFrom(_backupString); }).DisposeWith(disposables);

        if (bindedString != null)
        {
            // WhenAnyValue emits the current value on subscribe, so this also fills the edited
            // copy at bind time. ObserveOn moves the work to the UI thread before bound properties
            // change. Refreshing the backup after each change keeps Close from undoing changes
            // made outside this editor.
            bindedString.WhenAnyValue(x => x.En).ObserveOn(RxApp.MainThreadScheduler).Subscribe(x =>
            {
                LocalizedString.En = x;
                _backupString.CopyFrom(LocalizedString);

                Title = ReportingLocalization.Translation;
                Description = LocalizedString.En;
            }).DisposeWith(disposables);

            // Same mirroring for German. Description still shows the English text.
            bindedString.WhenAnyValue(x => x.De).ObserveOn(RxApp.MainThreadScheduler).Subscribe(x =>
            {
                LocalizedString.De = x;
                _backupString.CopyFrom(LocalizedString);

                Title = ReportingLocalization.Translation;
                Description = LocalizedString.En;
            }).DisposeWith(disposables);

            // Same mirroring for French.
            bindedString.WhenAnyValue(x => x.Fr).ObserveOn(RxApp.MainThreadScheduler).Subscribe(x =>
            {
                LocalizedString.Fr = x;
                _backupString.CopyFrom(LocalizedString);

                Title = ReportingLocalization.Translation;
                Description = LocalizedString.En;
            }).DisposeWith(disposables);

            // Same mirroring for Italian.
            bindedString.WhenAnyValue(x => x.It).ObserveOn(RxApp.MainThreadScheduler).Subscribe(x =>
            {
                LocalizedString.It = x;
                _backupString.CopyFrom(LocalizedString);

                Title = ReportingLocalization.Translation;
                Description = LocalizedString.En;
            }).DisposeWith(disposables);
        }
    }

    /// <summary>
    /// Awaits the configurable CloseHandler, which by default completes at once.
    /// </summary>
    private async Task ExecuteCloseCommand()
    {
        await CloseHandler();
    }

    /// <summary>
    /// Overload taking Unit closes this view model through the CloseViewModel extension.
    /// </summary>
    private void ExecuteCloseCommand(Unit a)
    {
        this.CloseViewModel();
    }

    /// <summary>
    /// Awaits the configurable OkHandler, which by default completes at once.
    /// </summary>
    private async Task ExecuteOkCommand()
    {
        await OkHandler();
    }

    private void ExecuteOkCommand(Unit a)
    {
        this.CloseViewModel();
    }

    /// <summary>
    /// Select the deepl source language
    /// </summary>
    /// <param name="l"></param>
    private void ExecuteSelectSourceLanguage(string l)
    {
        // Sets both the current and the saved source language to the same value.
        DeepLService.SourceLanguage = l;
        DeepLService.SavedSourceLanguage = l;
    }
}
