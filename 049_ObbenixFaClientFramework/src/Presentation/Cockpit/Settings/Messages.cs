/*
 * Declares three cockpit category message records that pass the sender's Guid to BaseMessage; the
 * changed and added messages also carry the affected category.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Models.Cockpit;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public record CockpitCategoryChangedMessage(Guid SenderId, CockpitCategory Category) : BaseMessage(SenderId);
public record CockpitCategoryAddedMessage(Guid SenderId, CockpitCategory Category) : BaseMessage(SenderId);
/// <summary>
/// The close message carries no category, only the sender id.
/// </summary>
public record CockpitCategoryCloseMessage(Guid SenderId) : BaseMessage(SenderId);
