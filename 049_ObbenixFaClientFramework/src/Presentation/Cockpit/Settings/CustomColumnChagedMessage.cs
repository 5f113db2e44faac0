/*
 * Same shape as CustomColumnAddedMessage, but reports a changed CustomColumn along with the
 * sender's id.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Models.Cockpit;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public record CustomColumnChagedMessage(Guid SenderId, CustomColumn CustomColumn) : BaseMessage(SenderId);
