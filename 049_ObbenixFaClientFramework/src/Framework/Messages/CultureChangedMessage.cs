namespace Obbenix.Fa.Client.Framework.Framework.Messages;

/// <summary>
/// Tells the open screens that the user's language changed, so they reload their localized texts.
/// </summary>
public record CultureChangedMessage(Guid SenderId) : BaseMessage(SenderId);
