using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Navigations;

/// <summary>
/// Defines the navigation page service. Specified by concrete implementation.
/// </summary>
public interface INavigationPageService
{
    /// <summary>
    /// Navigates to the specified navigated view model.
    /// </summary>
    /// <param name="viewModel">The navigated view model.</param>
    void NavigateTo(NavigatedViewModel viewModel);
}
