/*
 * A page shown inside a navigation frame; it cannot be closed and keeps its frame available to
 * derived pages.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common
{
    public class NavigationFramePageViewModel : NavigatedViewModel
    {
        public override bool CanClose => false;

        public NavigationFramePageViewModel(NavigationFrameViewModel vm)
        {
            NavigationFrame = vm;
        }

        protected NavigationFrameViewModel NavigationFrame { get; }
    }
}
