/*
 * Loads a report's options into a dynamic key/value store, lets the user edit them, and saves them
 * to a report job item or to the report's default preset. Configure must supply the report before
 * loading or saving. Activation then runs LoadCommand, and ApplyOptionValues publishes the result
 * as ReportOptionData. A subscription on that property merges the values into Options, runs the
 * OnLoadOptions hook and rebuilds the hot options. Each apply also posts ApplyOptionsRequested on
 * the message bus and keeps the applied values, so RestoreValues can roll back unsaved edits.
 */
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime;
using DynamicData;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.DataViews;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Printing;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.HotOptions;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.OptionsOverivew;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportJobs;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;

/// <summary>
/// Subclasses customise it through the virtual hooks OnCofigure, OnLoadOptions, OnSaveOptions,
/// OnSaveOptionsAsync and OnCreateStaticHotOptions.
/// </summary>
public class BaseReportOptionsViewModel : InitializedViewModel
{
	/// <summary>
	/// Fires once for every MergeFromDictionary call, so listeners can redraw a preview after
	/// option values change.
	/// </summary>
	private readonly Subject<Unit> _previewRefreshRequested = new();

	public BaseReportOptionsViewModel()
	{
		Logger.LogInformation("{Method}.CTOR {Name}", nameof(BaseReportOptionsViewModel), GetType().Name);
		Options = new DynamicOptionsViewModel();
		CommonOptions = BuildCommonOptions();

		// Seeds these keys with defaults so they exist before any loaded values are merged in.
		Options["footer"] = string.Empty;
		Options["dataViewFID"] = Guid.Empty;

		// OK and Apply are enabled only while IsValid is true.
		var canProcess = this.WhenAnyValue(x => x.IsValid);
		OkCommand = ReactiveCommand.CreateFromTask(async() => await SaveOptions(false), canProcess)
		   .HandleExceptions(this);
		ApplyCommand = ReactiveCommand.CreateFromTask(async() => await SaveOptions(true), canProcess)
		   .HandleExceptions(this);

		// Reads from the report-job endpoint when the report is a job, otherwise from the report's
		// preset. It keeps the localized name for later ApplyOptionValues calls, and it applies
		// with refresh only when the report auto-refreshes, never with preview.
		LoadCommand = ReactiveCommand.CreateFromTask(async() =>
		{
			IsLoaded = false;
			Logger.LogInformation("{Method}.Begin {Name}", nameof(LoadCommand), GetType().Name);
			var response = Report?.IsForReportJob == true
				? await ReportHelperService.GetReportJobOptionData(
					Report?.Title ?? string.Empty,
					Report?.Id ?? Guid.Empty,
					ReportOptionsId,
					CancellationToken)
				: await ReportHelperService.GetReportOptionData(
					Report?.Title ?? string.Empty,
					Report?.Id ?? Guid.Empty,
					ReportOptionsId,
					CancellationToken);
			// A missing response or options block throws here, and HandleExceptions catches it, so
			// ReportOptionData keeps its old value.
			ArgumentNullException.ThrowIfNull(response);
			ArgumentNullException.ThrowIfNull(response.ReportOptions);
			_reportLocName = response.ReportOptions.Name;
			ApplyOptionValues(response.ReportOptions.Values, Report?.AutoRefresh == true, false);
			Logger.LogInformation("{Method}.End {Name}", nameof(LoadCommand), GetType().Name);
			return response;
		}).HandleExceptions(this);

		// Re-applies the current editor values without saving them, always asking for a refresh
		// and no preview.
		RefreshCommand = ReactiveCommand.Create(() =>
			{
				IsLoaded = false;
				var dict = GetOptionValues();
				ApplyOptionValues(dict, true, false);
			}
		).HandleExceptions(this);

		// Runs on every new ReportOptionData. The hot options are rebuilt after OnLoadOptions so
		// they see state the subclass has just loaded, and the previous collection is disposed
		// first.
		this.WhenAnyValue(x => x.ReportOptionData)
		   .WhereNotNull()
		   .Subscribe(x =>
			{
				MergeFromDictionary(x.ReportOptions.Values);
				OnLoadOptions();
				HotOptionsViewModel?.Dispose();
				HotOptionsViewModel = this.CreateViewModel(() => new HotOptions.HotOptionsCollectionViewModel(this));
				IsLoaded = true;
			});

		// Keeps the customPeriod option and the CustomPeriod property in step in both directions.
		this.WhenAnyValue<bool>(CUSTOM_PERIOD_OPTION_NAME)
		   .Subscribe(x => { CustomPeriod = x; });

		this.WhenAnyValue(x => x.CustomPeriod)
		   .Subscribe(x => { Options[CUSTOM_PERIOD_OPTION_NAME] = x; });
	}

	public const string CUSTOM_PERIOD_OPTION_NAME = "customPeriod";

	private LocalizedStringDto _reportLocName;
	private IDictionary<string, object>? _backupValues;

	/// <summary>
	/// The report type id selects the subclass, which is configured before it is returned.
	/// </summary>
	public static BaseReportOptionsViewModel CreateFrom(ReportItemViewModel report, Guid? optionId, bool autoDispose = true, string? messageContract = null)
	{
		var result = ReportType.FromId(report.ReportType)
			.CreateOptions(x => { x.Configure(report, optionId, messageContract); });
		result.AutoDisposed = autoDispose;

		return result;
	}

	private ReportHelperService ReportHelperService => this.GetRequiredService<ReportHelperService>();

	public IObservable<Unit> PreviewRefreshRequested => _previewRefreshRequested.AsObservable();

	[Reactive]
	public bool IsLoaded { get; private set; }

	public bool IsMissing { get; set; }

	public ReportItemViewModel? Report { get; private set; }

	public virtual bool CanSavePreset => true;

	public virtual DataViewTypes.DataViewType DataViewType => DataViewTypes.DataViewType.NONE;

	public DynamicOptionsViewModel Options { get; }

	public ReactiveCommand<Unit, Unit> OkCommand { get; }
	public ReactiveCommand<Unit, Unit> ApplyCommand { get; }
	public ReactiveCommand<Unit, ReportOptionData> LoadCommand { get; }
	public ReactiveCommand<Unit, Unit> RefreshCommand { get; }

	public Guid? ReportOptionsId { get; private set; }
	public string? ApplyOptionMessageContract { get; set; }

	[Reactive]
	public HotOptionsCollectionViewModel? HotOptionsViewModel { get; private set; }

	[Reactive]
	public ReportOptionData? ReportOptionData { get; private set; }

	public virtual bool HasOptions => true;

	public IEnumerable<CommonOption> CommonOptions { get; }

	[Reactive]
	public bool CustomPeriod { get; set; }

	/// <summary>
	/// OK passes false and Apply passes true. Without a report nothing is saved or applied.
	/// </summary>
	public async Task SaveOptions(bool withPreview)
	{
		if (Report == null)
		{
			return;
		}

		IsLoaded = false;

		var values = GetOptionValues();

		// Job options are saved under ReportOptionsId, or Guid.Empty when none was given.
		// Otherwise the report's default preset is saved, keyed by report id. Both are dated at
		// the start of the current fiscal year.
		if (Report.IsForReportJob)
		{
			await this.GetRequiredService<IReportJobService>()
				.SaveReportJobItemPresetValue(
					ReportOptionsId ?? Guid.Empty,
					Context.CurrentFiscalYear.DateFrom,
					values,
					CancellationToken);
		}
		else
		{
			await this.GetRequiredService<IReportPresetService>()
				.SaveDefaultPresetValue(
					Report.Id,
					Context.CurrentFiscalYear.DateFrom,
					values,
					CancellationToken);
		}

		// The async hook runs after the values are persisted and before they are re-applied.
		await OnSaveOptionsAsync(CancellationToken);

		ApplyOptionValues(values, Report.AutoRefresh, withPreview);
	}

	/// <summary>
	/// Stores the values as the restore point. Assigning a new ReportOptionData triggers the merge
	/// subscription in the constructor, and the message is then sent under
	/// ApplyOptionMessageContract.
	/// </summary>
	public void ApplyOptionValues(IDictionary<string, object> values, bool refresh, bool preview)
	{
		_backupValues = values;
		ReportOptionData = new ReportOptionData(
			Report.Title, Report.Id, new ReportPresetDto(_reportLocName, values));

		MessageBus.Current.SendMessage(new ApplyOptionsRequested(this, refresh, preview), ApplyOptionMessageContract);
	}

	public IDictionary<string, object> GetOptionValues()
	{
		// Lets subclasses write their own state into Options before the snapshot is taken.
		OnSaveOptions();
		return Options.ToDictionary();
	}

	protected virtual IEnumerable<CommonOption> BuildCommonOptions()
	{
		return [
			SetCommonOption(
				CommonOption.withFrames, true),
			SetCommonOption(
				CommonOption.printCurrentDate, true)
		];
	}

	protected void RequestPreviewRefresh()
	{
		_previewRefreshRequested.OnNext(Unit.Default);
	}

	protected virtual void OnLoadOptions()
	{
		// To override
	}

	protected virtual void OnSaveOptions()
	{
		// To override
	}

	protected virtual Task OnSaveOptionsAsync(CancellationToken cancellationToken)
	{
		// To override
		return Task.CompletedTask;
	}

	public BaseReportOptionsViewModel Configure(
		ReportItemViewModel report, Guid? reportOptionId, string? applyOptionMessageContract)
	{
		Report = report;
		ReportOptionsId = reportOptionId;
		ApplyOptionMessageContract = applyOptionMessageContract;

		OnCofigure();
		return this;
	}

	public virtual IEnumerable<ReportOptionPreviewItem> GetReportOptionFilteringPreviewItems() => [];

	/// <summary>
	/// The option key is taken from the Name attribute of the CommonOption value, so withFrames
	/// seeds its named key with true.
	/// </summary>
	protected CommonOption SetCommonOption(CommonOption option, bool value)
	{
		var name = option.GetAttribute<NameAttribute>().Name;
		Options[name] = value;
		return option;
	}

	protected virtual void OnCofigure()
	{
		// To override
	}

	protected override void OnWhenParentActivated(CompositeDisposable disposable)
	{
		base.OnWhenParentActivated(disposable);
		// A missing report skips loading entirely.
		if (IsMissing)
		{
			return;
		}

		this.ExecInitCommand(LoadCommand).DisposeWith(Disposables);
	}

	/// <summary>
	/// Lists the subclass's static hot options, with the report-language option appended last when
	/// HasReportLanguageOption is true.
	/// </summary>
	internal IReadOnlyList<BaseHotOptionViewModel> CreateStaticHotOptions()
	{
		if (HasReportLanguageOption)
		{
			return [.. OnCreateStaticHotOptions(), new HotOptions.Options.Languages.ReportLanguageHotOptionViewModel(this)];
		}
		else
		{
			return [.. OnCreateStaticHotOptions()];
		}
	}

	protected virtual bool HasReportLanguageOption => true;

	protected virtual IReadOnlyList<BaseHotOptionViewModel> OnCreateStaticHotOptions()
	{
		return [];
	}

	protected virtual void OnRestoreValues(IDictionary<string, object> values)
	{
		// Drops any current key that the restore point lacks, then merges the restore point back,
		// so the options end up holding the saved keys.
		foreach (var key in ToDictionary().Keys)
		{
			if (!values.ContainsKey(key))
			{
				Options.RemoveOption(key);
			}
		}

		MergeFromDictionary(values);
	}

	public virtual void MergeFromDictionary(IDictionary<string, object> values)
	{
		Options.MergeFromDictionary(values);
		RequestPreviewRefresh();
	}

	/// <summary>
	/// Rolls back only when a restore point exists, the model is not disposed and the values
	/// differ. SequenceEqual compares key/value pairs in enumeration order. OnLoadOptions runs
	/// either way.
	/// </summary>
	public void RestoreValues()
	{
		if (_backupValues != null &&
		    !IsDisposed &&
		    !ToDictionary().SequenceEqual(_backupValues))
		{
			OnRestoreValues(_backupValues);
		}

		OnLoadOptions();
	}

	/// <summary>
	/// Watches one option by key through the dynamic options store, rather than a typed property.
	/// </summary>
	public IObservable<T> WhenAnyValue<T>(string propertyName, bool initPublish = false)
	{
		return Options.WhenAnyValue<T>(propertyName, initPublish);
	}

	public virtual IDictionary<string, object?> ToDictionary()
	{
		return Options.ToDictionary();
	}
}

/// <summary>
/// Carries the options model plus the refresh and preview flags of one apply. The message id is
/// always Guid.Empty.
/// </summary>
public record ApplyOptionsRequested(BaseReportOptionsViewModel Options, bool Refresh, bool WithPreview) : BaseMessage(Guid.Empty);
