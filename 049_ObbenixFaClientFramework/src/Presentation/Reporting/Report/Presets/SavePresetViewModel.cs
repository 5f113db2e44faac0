/*
 * Dialog view model that stores a set of report values as a new preset or over an existing one.
 * The typed name picks the target: each non-empty name is matched against the existing preset
 * names and gives that preset's id, or Guid.Empty when none matches. OkCommand loads the values
 * from the service if none were passed in. It then creates a preset or saves over the matched one,
 * and sends an added or changed message. Ok yields true and Cancel yields false.
 */
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;

public class SavePresetViewModel : ViewModel, IDialogViewModel
{
    /// <summary>
    /// Target preset id; Guid.Empty means OK creates a new preset.
    /// </summary>
    private Guid _presetId;
    
    public ReportPresetModel[] Presets { get; }
    public string[] PresetNames { get; }

    [Reactive]
    public LocalizedString PresetName { get; set; }

    [Reactive]
    public string FormTitle { get; set; }

    public ReactiveUI.ReactiveCommand<Unit, bool> OkCommand { get; }
    public ReactiveUI.ReactiveCommand<Unit, bool> CancelCommand { get; }

    private IReportPresetService ReportPresetService => this.GetRequiredService<IReportPresetService>();

    public SavePresetViewModel(Guid presetId, LocalizedString newPresetName, Guid reportId, ReportPresetModel[] presets, IDictionary<string, object>? values = null, string? formTitle = null)
    {
        _presetId = presetId;
        FormTitle = formTitle ?? ReportingLocalization.SavePreset;
        Presets = presets;
        // Display texts of the existing presets, in the same order as Presets.
        PresetNames = Presets.Select(x => x.Name.Text).ToArray() ?? Array.Empty<string>();

        PresetName = newPresetName;

        OkCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            // Captured once so the stored name and the message agree across the awaits below.
            var locName = PresetName;

            // Assigning the captured parameter keeps fetched values for later runs of OK.
            if (values == null)
            {
                // Uses the constructor's presetId, not _presetId, so the values come from the
                // preset the dialog was opened for.
                var result = presetId == Guid.Empty
                    ? await ReportPresetService.GetDefaultPresetValueDictionary(reportId, Context.CurrentFiscalYear.DateFrom, CancellationToken)
                    : await ReportPresetService.GetPresetValueDictionary(presetId, Context.CurrentFiscalYear.DateFrom, CancellationToken);
                values = result.Values;
            }

            // _presetId may differ from presetId: a dialog opened for a new preset whose name is
            // typed as an existing "Q1" overwrites Q1.
            if (_presetId == Guid.Empty)
            {
                var newPresetId = Guid.NewGuid();
                await ReportPresetService.CreateReportPreset(reportId, Context.CurrentFiscalYear.DateFrom, new Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto.CreateReportPresetDto(newPresetId, new LocalizedStringDto(locName.De, locName.En, locName.Fr, locName.It), values), CancellationToken);
                // Kept so another OK without a name change saves instead of creating a second
                // preset.
                _presetId = newPresetId;
                SendMessage(new ReportPresetAddedMessage(ViewModelId, new ReportPresetModel(_presetId, locName, false)));
            }
            else
            {
                await ReportPresetService.SavePresetValue(reportId, _presetId, Context.CurrentFiscalYear.DateFrom, values, CancellationToken);
                SendMessage(new ReportPresetChangedMessage(ViewModelId, new ReportPresetModel(_presetId, locName, false)));
            }

            return true;
        }).HandleExceptions(this, true, true);
        CancelCommand = ReactiveCommand.Create(() => false);

        // WhenAnyValue emits the current value on subscribe, so the initial name is matched at
        // construction. Empty names leave the previous id unchanged.
        this
            .WhenAnyValue(x => x.PresetName)
            .Where(presetName => !presetName.IsEmpty)
            .Subscribe((presetName) =>
            {
                // The culture-aware, case-sensitive match takes the first of any duplicate names.
                // No match resets the id to Guid.Empty.
                _presetId = Presets.FirstOrDefault(x => string.Equals(x.Name.Text, presetName.Text, StringComparison.CurrentCulture))?.Id ?? Guid.Empty;
            });
    }
}
