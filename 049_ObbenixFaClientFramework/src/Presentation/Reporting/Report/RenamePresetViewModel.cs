/*
 * Lets the user rename a report preset in every supported language and rejects a name already used
 * by another preset. The constructor finds the preset, seeds the editable name from it, and wires
 * one validator per language into a combined validation model. The OK command can run only while
 * the view model is valid. It fetches the preset's values as a check, renames the preset through
 * the report preset service, and broadcasts the updated preset so other view models can refresh.
 * Cancel simply returns false.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report
{
    public class RenamePresetViewModel : ValidationViewModel, IDialogViewModel, IActivatableViewModel
    {
        public ReactiveCommand<Unit, bool> OkCommand { get; }

        public ReactiveCommand<Unit, bool> CancelCommand { get; }

        public ReportPresetModel[] Presets { get; }

        [Reactive] public LocalizedString PresetName { get; set; }

        public ValidationViewModel ValidationViewModel { get; }

        public RenamePresetViewModel(Guid presetId, Guid reportId, ReportPresetModel[] presets)
        {
            // First throws if no preset has presetId, so the id must be among the given presets.
            var preset = presets.First(x => x.Id == presetId);

            // Leaving out the renamed preset keeps its own current name from counting as a
            // duplicate.
            Presets = presets.Where(x => x.Id != presetId).ToArray();
            
            PresetName = LocalizedString.CreateFrom(preset.Name);
            
            // Each array holds the other presets' names in one language and becomes that
            // language's list of forbidden names.
            var deNames = Presets.Select(x => x.Name.De).ToArray();
            var enNames = Presets.Select(x => x.Name.En).ToArray();
            var frNames = Presets.Select(x => x.Name.Fr).ToArray();
            var itNames = Presets.Select(x => x.Name.It).ToArray();

            // Each validator gets the edited name, a selector for one language and that language's
            // taken names.
            var vDe = new LocalizedStringValidationViewModel(PresetName, x => x.De, deNames);
            var vEn = new LocalizedStringValidationViewModel(PresetName, x => x.En, enNames);
            var vFr = new LocalizedStringValidationViewModel(PresetName, x => x.Fr, frNames);
            var vIt = new LocalizedStringValidationViewModel(PresetName, x => x.It, itNames);


           // The factory subscribes all four validators, then reports valid only while every
           // language is valid, so one clashing translation blocks the whole rename.
           ValidationViewModel = new ValidationViewModel(CommonLocalization.ThisNameAllreadyExists,
               parentVm =>
               {
                   vDe.EnsureValidationSubscribed();
                   vEn.EnsureValidationSubscribed();
                   vFr.EnsureValidationSubscribed();
                   vIt.EnsureValidationSubscribed();

                   return Observable.CombineLatest(
                       vDe.WhenAnyValue(x => x.IsValid),
                       vEn.WhenAnyValue(x => x.IsValid),
                       vFr.WhenAnyValue(x => x.IsValid),
                       vIt.WhenAnyValue(x => x.IsValid),
                       (de, en, fr, it) => de && en && fr && it);
               });

            // The command result is true after a successful rename, and Cancel returns false, so
            // callers can tell the two outcomes apart.
            OkCommand = ReactiveCommand.CreateFromTask(async () =>
                    {
                        var reportOptionService = this.GetRequiredService<IReportPresetService>();

                        // The values are fetched for the start date of the current fiscal year;
                        // only whether a response came back is used here.
                        var result = await reportOptionService.GetPresetValueDictionary(presetId, Context.CurrentFiscalYear.DateFrom, CancellationToken);

                        // A null response ends the command with an exception before any rename is
                        // sent.
                        if (result is null)
                        {
                            ArgumentNullException.ThrowIfNull(result, "response");
                        }

                        // A LocalizedString built from the edited name is converted to a DTO for
                        // the rename request.
                        var presetName = LocalizedString.CreateFrom(PresetName);

                        await reportOptionService.RenameReportPreset(reportId, presetId, presetName.ToDto(), CancellationToken);


                        var preset = new ReportPresetModel(presetId, PresetName, false);

                        // The message carries this view model's id along with the renamed preset.
                        this.SendMessage(new ReportPresetChangedMessage(ViewModelId, preset));

                        return true;
                    }, this.WhenAnyValue(x => x.IsValid))
                .HandleExceptions(this, true, true);

            CancelCommand = ReactiveCommand.Create(() => false);
        }
    }
}
