/*
 * Dialog outcome: the OK flag plus the same view model that was shown.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

public record DialogResult<TVM>(bool Ok, TVM ViewModel);
