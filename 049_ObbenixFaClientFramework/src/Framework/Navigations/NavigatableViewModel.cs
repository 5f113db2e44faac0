/*
 * A base view model for screens shown by the navigation service, which is looked up from the
 * service provider each time the property is read. Its back command calls the service's Back, is
 * enabled by the service's CanNavigateBack stream, and routes its exceptions through
 * HandleExceptions. OnClosing passes closing args on to DocumentClosing subscribers, and Refresh
 * runs after navigation only when _isRefreshNeeded is set.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Navigations;

public abstract class NavigatableViewModel : InitializedViewModel
{
    private readonly Subject<DocumentClosingEventArgs> _documentClosingObservable = new();

    public NavigatableViewModel()
    {
        NavigateToPreviousCommand =
            ReactiveCommand
                .Create(NavigationService.Back, NavigationService.CanNavigateBack)
                .HandleExceptions(this);

        // GetCaption is abstract and is called from this base constructor, so values assigned in a
        // derived constructor body are not yet set here; OnLocalize recomputes the caption later.
        Caption = GetCaption();
    }

    protected abstract string GetCaption();

    protected override void OnLocalize()
    {
        Caption = GetCaption();
    }

    public INavigationService NavigationService => this.GetRequiredService<INavigationService>();

    public IObservable<DocumentClosingEventArgs> DocumentClosing => _documentClosingObservable;

    [Reactive]
    public string Caption { get; private set; }

    public ReactiveCommand<Unit, Unit> NavigateToPreviousCommand { get; }

    public virtual void OnSave(Action callback)
    {
        callback?.Invoke();
    }

    public virtual void OnClosing(DocumentClosingEventArgs args)
    {
        _documentClosingObservable.OnNext(args);
    }

    public virtual void OnClose()
    {
    }

    public virtual void OnBeforeNavigated()
    {
    }

    public virtual void OnAfterNavigated()
    {
        if (_isRefreshNeeded) Refresh();
    }
}
