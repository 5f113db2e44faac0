/*
 * Abstract base for blade content, whose subclasses must supply the OK, close and refresh
 * commands.
 */
using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;

public abstract class BaseBladeContentViewModel : InitializedViewModel
{
    /// <summary>
    /// Null by default, which leaves the hosting blade's own title untouched.
    /// </summary>
    public virtual LocalizedString? LocalizedTitle { get => null; }
    public virtual ValidationViewModel? Validation { get; protected set; }
    public abstract ReactiveCommand<Unit, Unit> OkCommand { get; }
    public abstract ReactiveCommand<Unit, Unit> CloseCommand { get; }
    public abstract ReactiveCommand<Unit, Unit> RefreshCommand { get; }
}
