/*
 * Message reporting an added CustomColumn; SenderId is passed on to the BaseMessage base.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Models.Cockpit;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public record CustomColumnAddedMessage(Guid SenderId, CustomColumn CustomColumn) : BaseMessage(SenderId);
