/*
 * Navigation message that may carry a view model, handed out at most once.
 */
using System;
using System.Threading;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Navigation;

public record NavigationMessage(Guid SenderId) : BaseMessage(SenderId)
{
    #region IViewModel

    private NavigatedViewModel? _viewModel;
    #endregion
    public NavigationMessage(Guid senderId, NavigatedViewModel viewModel)
        : this(senderId)
    {
        _viewModel = viewModel;
    }
    public NavigatedViewModel? GetViewModel()
    {
        // Swaps the field to null atomically, so the first caller gets the view model and every
        // later call gets null.
        return Interlocked.Exchange(ref _viewModel, null);
    }
}
