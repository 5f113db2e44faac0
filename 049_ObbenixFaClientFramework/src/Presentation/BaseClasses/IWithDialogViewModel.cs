namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

/// <summary>
/// Defines a view model containing a <see cref="DialogViewModel" />.
/// </summary>
public interface IWithDialogViewModel
{
    /// <summary>
    /// Gets the child dialog view model.
    /// </summary>
    IDialogViewModel DialogViewModel { get; }
}
