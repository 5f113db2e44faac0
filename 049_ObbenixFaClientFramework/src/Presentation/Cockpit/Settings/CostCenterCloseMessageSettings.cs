/*
 * Message record whose only data is the sender's Guid, passed on to BaseMessage.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public record CostCenterCloseMessageSettings(Guid SenderId) : BaseMessage(SenderId);
