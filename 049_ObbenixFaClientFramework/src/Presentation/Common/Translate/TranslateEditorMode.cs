namespace Obbenix.Fa.Client.Framework.Presentation.Common.Translate;

/// <summary>
/// Defines the translate editor mode.
/// </summary>
public enum TranslateEditorMode
{
    /// <summary>
    /// TextEdit is 0 and is the default.
    /// </summary>
    TextEdit,
    MemoEdit,
}
