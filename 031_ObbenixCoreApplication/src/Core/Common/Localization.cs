namespace Obbenix.Core.Common.Localization
{
    /// <summary>
    /// Looks up the text of a localization id (e.g. "ID_CANT_FIND_ACCOUNT") in the session's language.
    /// The legacy server hands in its localizer.
    /// </summary>
    public interface ITextLocalizer
    {
        string Localize(string id, string defaultText = null);
    }
}
