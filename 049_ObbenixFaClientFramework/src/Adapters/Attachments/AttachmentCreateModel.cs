/*
 * Positional record carrying an attachment's id, title, subtitle, description and category, with
 * init-only properties.
 */
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
namespace Obbenix.Fa.Client.Framework.Adapters.Attachments
{
    public record AttachmentCreateModel(Guid Id, string Title, string SubTitle, string Description, string Category);
}
