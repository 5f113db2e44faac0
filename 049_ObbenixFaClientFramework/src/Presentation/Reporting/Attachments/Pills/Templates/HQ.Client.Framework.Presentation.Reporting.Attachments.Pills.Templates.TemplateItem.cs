/*
 * Template entry offered for selection; as a record, it compares by value.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills.Templates
{
    public record TemplateItem(Guid Id,
        string Title,
        string SubTitle,
        string Description)
    {
        /// <summary>
        /// Builds a new "None" item on each access.
        /// </summary>
        public static TemplateItem Default => new TemplateItem(Guid.Empty, "None", string.Empty, string.Empty);
    }
}
