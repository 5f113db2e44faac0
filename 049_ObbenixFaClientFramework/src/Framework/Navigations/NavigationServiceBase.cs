/*
 * Keeps a history list of navigated view models, while subclasses do the actual display through
 * ShowViewModel and ResetViewModel. After each navigation, CanNavigateBack emits whether more than
 * one entry remains; ResetHistory clears the list and emits false. Because this is a plain
 * Subject, a late subscriber gets nothing until the next navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Navigations;

public abstract class NavigationServiceBase : INavigationService
{
    private Subject<bool> _navigateBackSubject = new();
    private readonly IList<NavigatableViewModel> _viewHistory = new List<NavigatableViewModel>();

    public IObservable<bool> CanNavigateBack => _navigateBackSubject;

    public void Back()
    {
        // With one entry or none, Back does nothing, so the first view is never popped.
        if (_viewHistory.Count > 1)
        {
            var current = _viewHistory[^1];
            _viewHistory.RemoveAt(_viewHistory.Count - 1);
            OnNavigate(_viewHistory.Last());

            // The same instance can be pushed more than once, for example A, B, A; popping the top
            // A does not dispose it because A still sits below.
            if (!_viewHistory.Contains(current))
            {
                current.Dispose();
            }
        }
    }

    public void NavigateTo(NavigatableViewModel vm)
    {
        _viewHistory.Add(vm);
        OnNavigate(_viewHistory.Last());
    }

    public void ResetHistory()
    {
        _viewHistory.Clear();
        ResetViewModel();
        _navigateBackSubject.OnNext(false);
    }

    private void OnNavigate(NavigatableViewModel vm)
    {
        vm.OnBeforeNavigated();
        ShowViewModel(vm);
        vm.OnAfterNavigated();

        _navigateBackSubject.OnNext(_viewHistory.Count > 1);
    }

    protected abstract void ShowViewModel(NavigatableViewModel viewModel);

    protected abstract void ResetViewModel();

    public virtual void Dispose()
    {
    }
}
