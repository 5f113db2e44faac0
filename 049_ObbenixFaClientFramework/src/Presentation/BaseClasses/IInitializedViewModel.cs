using System.Reactive.Disposables;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

/// <summary>
/// Represents a interface for the <see cref="InitializedViewModel"/>.
/// </summary>
public interface IInitializedViewModel
{
    /// <summary>
    /// Returns the information if the view model is disposed.
    /// </summary>
    bool IsDisposed { get; }

    /// <summary>
    /// Returns the information if the view model is initialized.
    /// </summary>
    bool Initialized { get; }

    /// <summary>
    /// Returns the information if the view model was initialized with an expection.
    /// </summary>
    bool HasException { get; }

    /// <summary>
    /// Returns the initialization message.
    /// </summary>
    string InitializationdMessage { get; }

    /// <summary>
    /// Returns the initialization progress.
    /// </summary>
    double? InitializationProgress { get; }

    /// <summary>
    /// Defines if the initialization errors are shown inline in the main view.
    /// </summary>
    bool InlineInitializationErrors { get; set; }

    /// <summary>
    /// Defines the collection of disposables.
    /// </summary>
    CompositeDisposable Disposables { get; }
}
