/*
 * Navigation with history: go to a view model, go back, or clear the history; CanNavigateBack
 * publishes whether going back is possible.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Navigations;

public interface INavigationService : IDisposable
{
    void NavigateTo(NavigatableViewModel vm);

    void ResetHistory();

    void Back();

    IObservable<bool> CanNavigateBack { get; }
}
