/*
 * Carries the export selection and file format chosen when the export view's OK command runs.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;

public record PostingsExportChangedMessage(Guid SenderId, string Selection, string Format) : BaseMessage(SenderId);
