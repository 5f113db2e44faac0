using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Context;
using Obbenix.Fa.Client.Framework.Framework.Navigations;

namespace Obbenix.Fa.Client.Framework.Framework
{
    /// <summary>
    /// A sub-mode of an application mode: its name and the factory of the view model it opens,
    /// which gets the current application context.
    /// </summary>
    public class AppSubModeType
    {
        private readonly Func<IApplicationContext, NavigatableViewModel> _createViewModel;

        public AppSubModeType(string name, Func<IApplicationContext, NavigatableViewModel> createViewModel)
        {
            Name = name;
            _createViewModel = createViewModel;
        }

        public string Name { get; }

        public NavigatableViewModel CreateViewModel() =>
            _createViewModel(this.GetRequiredService<ICurrentContextAcessor>().AppContext);
    }
}
