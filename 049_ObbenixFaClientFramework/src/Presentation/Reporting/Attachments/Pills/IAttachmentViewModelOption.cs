/*
 * Attachment option that supplies a view model to show, plus an OK command that takes no input and
 * returns no value.
 */
using ReactiveUI;
using System.Reactive;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills;

public interface IAttachmentViewModelOption : IAttachmentOption
{
    ViewModel GetViewModel();
    ReactiveCommand<Unit, Unit> OkCommand { get; }
}
