/*
 * Builds the browse and template attachment options for an attachment and keeps the list current.
 * The constructor mirrors the edit permission into CanEdit, then rebuilds both options each time
 * FileDialog is set to a non-null value, disposing the previous options' subscriptions first.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using ReactiveUI.Fody.Helpers;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.Framework;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills.Templates;
namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Attachments.Pills
{
	public class AttachmentOptionsCollectionViewModel : ViewModel
	{
		private CompositeDisposable? _optionsDisposables;

		[Reactive]
		public IFileDialogService? FileDialog { get; set; }

		[Reactive]
		public IReadOnlyList<IAttachmentOption> Options { get; private set; } = [];

		[Reactive]
		public bool CanEdit { get; private set; }

		public AttachmentOptionsCollectionViewModel(AttachmentConfigureViewModel parent, AttachmentItemViewModel attachmentItemViewModel)
		{
			ObservableHasPermissionFor("reporting.attachments.edit")
				.Subscribe(canEdit => CanEdit = canEdit)
				.DisposeWith(Disposables);

			this.WhenAnyValue(x => x.FileDialog)
				.WhereNotNull()
				.Subscribe(x =>
				{
					// Stops the old options' SubTitle subscriptions so replaced view models no
					// longer overwrite Options.
					_optionsDisposables?.Dispose();
					_optionsDisposables = new CompositeDisposable().DisposeWith(Disposables);

					// CanEdit is read only when the options are built, so later permission changes
					// do not rebuild them.
					var options = x == null
							? []
							: new IAttachmentOption[]
							{
								this.CreateViewModel(() => new AttachmentBrowseOptionViewModel(attachmentItemViewModel, x, parent.IsComposeMode || !CanEdit), true),
								this.CreateViewModel(() => new AttachmentTemplateOptionViewModel(parent, attachmentItemViewModel, !CanEdit), true),
							};
					// Assigning a new array copy on each SubTitle change makes Options report a
					// change.
					foreach (var option in options)
						option
							.WhenAnyValue(x => x.SubTitle)
							.Subscribe(_ => Options = [.. options]).DisposeWith(_optionsDisposables!);

					Options = options;
				})
				.DisposeWith(Disposables);
		}
	}
}
