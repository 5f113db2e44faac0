/*
 * Message record carrying just the sender's Guid, handed to BaseMessage, with no other payload.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public record CostCenterCockpitSettingsChangedMessage(Guid SenderId) : BaseMessage(SenderId);
