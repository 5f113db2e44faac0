/*
 * Attachment option that acts through a command taking no input and yielding a bool.
 */
using ReactiveUI;
using System.Reactive;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills;

public interface IAttachmentActionOption: IAttachmentOption
{
    ReactiveCommand<Unit, bool> ActCommand { get; }
}
