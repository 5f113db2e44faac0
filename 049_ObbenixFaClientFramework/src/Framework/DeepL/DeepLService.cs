/*
 * Overwrites the other language variants of a LocalizedString by translating its text in the
 * chosen source language through the DeepL API into the rest of en, de, fr and it. The key and
 * source language are kept in static fields, so a new instance starts with the last values used in
 * the process. Errors, an empty key and a ten-second timeout are reported through ErrorMessage
 * rather than thrown.
 */
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading;
using DeepL;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Framework.DeepL;

public class DeepLService : ViewModel
{
	private Translator? _translator;
	private static string[] TargetLanguages = new[] { "en", "de", "fr", "it" };

	/// <summary>
	/// Shared by all instances and updated whenever AuthKey changes.
	/// </summary>
	public static string SavedAuthKey = string.Empty;
	public static string SavedSourceLanguage = "en";

	[Reactive]
	public string ErrorMessage { get; set; } = string.Empty;

	[Reactive]
	public string AuthKey { get; set; }

	[Reactive]
	public string SourceLanguage { get; set; }

	public DeepLService()
	{
		LocalizedString = "";
		ErrorMessage = string.Empty;
		AuthKey = SavedAuthKey;
		SourceLanguage = SavedSourceLanguage;
		this.WhenAnyValue(x => x.AuthKey)
			.Subscribe(key => SavedAuthKey = key)
			.DisposeWith(Disposables);
		InitCommand = ReactiveCommand.Create<string>(languageCode => SourceLanguage = SavedSourceLanguage = languageCode);
		TranslateCommand = ReactiveCommand.CreateFromTask(TranslateTask).HandleExceptions(this);
	}

	public override void Dispose()
	{
		base.Dispose();
		_translator?.Dispose();
		_translator = null;
	}

	public ReactiveCommand<string, Unit> InitCommand { get; }

	public ReactiveCommand<Unit, Unit> TranslateCommand { get; }

	public LocalizedString LocalizedString { get; }

	private async Task<Unit> TranslateTask()
	{
		string sourceText = "";
		// A language outside the four leaves sourceText empty, so the task only clears
		// ErrorMessage.
		switch (SourceLanguage)
		{
			case "en":
				sourceText = LocalizedString.En;
				break;
			case "de":
				sourceText = LocalizedString.De;
				break;
			case "fr":
				sourceText = LocalizedString.Fr;
				break;
			case "it":
				sourceText = LocalizedString.It;
				break;
		}

		ErrorMessage = string.Empty;

		if (!string.IsNullOrEmpty(sourceText))
		{
			if (string.IsNullOrEmpty(AuthKey))
			{
				ErrorMessage = ReportingLocalization.DeepL_Auth_Key_is_empty;
			}
			else
			{
				try
				{
					// Created once and reused; it is disposed and cleared on any failure so the
					// next run builds a new one.
					_translator ??= new Translator(AuthKey);
					List<Action> callbacks = new();
					// Select is lazy: requests start and callbacks are registered only when
					// Task.WhenAll enumerates it. With source de, the targets are en, fr and it,
					// with en requested as en-US.
					var tasks = TargetLanguages.Where(x => x != SourceLanguage).ToArray()
						.Select(x =>
						{
							var task = _translator.TranslateTextAsync(sourceText, SourceLanguage, x == "en"
							                                                                      ? "en-US"
							                                                                      : x);
							callbacks.Add(() =>
							{
								switch (x)
								{
									case "en":
										LocalizedString.En = task.Result.Text;
										break;
									case "de":
										LocalizedString.De = task.Result.Text;
										break;
									case "fr":
										LocalizedString.Fr = task.Result.Text;
										break;
									case "it":
										LocalizedString.It = task.Result.Text;
										break;
								}
							});
							return task;
						});
					var waitTask = Task.Delay(TimeSpan.FromSeconds(10), CancellationToken);
					// Results are written only after all requests finish in time. If one fails,
					// WhenAll completes faulted without throwing here, and reading its Result in
					// the callback throws, which lands in the catch below.
					await Task.WhenAny(Task.WhenAll(tasks), waitTask);
					if (CancellationToken.IsCancellationRequested)
					{
						return Unit.Default;
					}

					if (waitTask.IsCompleted)
					{
						ErrorMessage = ReportingLocalization.DeepL_timeout_expired;
						return Unit.Default;
					}

					foreach (var callback in callbacks)
					{
						callback?.Invoke();
					}
				}
				catch (Exception e)
				{
					ErrorMessage = e.GetBaseException().Message;
					_translator?.Dispose();
					_translator = null;
					return Unit.Default;
				}
			}
		}

		return Unit.Default;
	}
}
