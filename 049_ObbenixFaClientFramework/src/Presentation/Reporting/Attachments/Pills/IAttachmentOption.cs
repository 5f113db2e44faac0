/*
 * Shared members of attachment options: a title, a subtitle and a disabled flag.
 */
using ReactiveUI;
using System.Reactive;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills;

public interface IAttachmentOption
{
    string Title { get; }

    string SubTitle { get; }

    bool IsDisabled { get; }
}
