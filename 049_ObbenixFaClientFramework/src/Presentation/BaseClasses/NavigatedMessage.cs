using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

/// <summary>
/// Message carrying a navigated view model, with BaseMessage receiving that model's ViewModelId.
/// </summary>
public record NavigatedMessage(NavigatedViewModel vm) : BaseMessage(vm.ViewModelId);
