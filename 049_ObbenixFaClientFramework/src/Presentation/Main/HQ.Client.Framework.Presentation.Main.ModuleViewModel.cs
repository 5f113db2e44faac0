/*
 * Base view model that gives module screens a back command bound to the container's navigation
 * service.
 */
using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Navigations;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Main
{
    /// <summary>
    /// Base viewmodel for Mode based modules.
    /// </summary>
    public class ModuleViewModel : ViewModel
    {
        public INavigationService NavigationService => this.GetRequiredService<INavigationService>();

        public ReactiveCommand<Unit, Unit> NavigateToPreviousCommand { get; }

        public ModuleViewModel()
        {
            // Resolves the service during construction, so it must be registered first; the
            // command is enabled only while CanNavigateBack reports true.
            NavigateToPreviousCommand = ReactiveCommand.Create(NavigationService.Back, NavigationService.CanNavigateBack).HandleExceptions(this);
        }
    }
}
