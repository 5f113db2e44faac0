/*
 * Holds the state of a picker for VAT control checks: the available checks, the chosen subset and
 * a short subtitle. Two subscriptions set up in the constructor work as a chain: a change to
 * AvailableChecks rewrites SelectedChecks, and each change to SelectedChecks recomputes Subtitle.
 * Both subscriptions are added to the base class's Disposables.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl
{
    public class VatChecksSelectionViewModel : ViewModel
    {
        /// <summary>
        /// Stays false until the first non-empty list of available checks arrives; that list
        /// selects everything, and later lists only trim the selection.
        /// </summary>
        private bool _initiAlized;

        [Reactive]
        public VatControlMessageDefinition[] SelectedChecks { get; set; }
        [Reactive]
        public VatControlMessageDefinition[] AvailableChecks { get; set; }

        public ReactiveCommand<Unit, Unit> ApplyCommand { get; }
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }

        [Reactive]
        public string Subtitle { get; private set; }

        internal VatChecksSelectionViewModel(VatControlMessageDefinition[] availableMessages, VatControlMessageDefinition[] selectedChecks = null)
        {
            if (selectedChecks != null)
            {
                SelectedChecks = selectedChecks.ToArray();
            }

            AvailableChecks = availableMessages;

            Subtitle = string.Empty;

            // WhenAnyValue emits the current value at once, so this also runs during construction;
            // with a non-empty list, any selection passed in is then replaced by all available
            // checks.
            this.WhenAnyValue(x => x.AvailableChecks).Subscribe(x =>
            {
                if (AvailableChecks.Any())
                {
                    if (_initiAlized)
                    {
                        // Keeps only selected checks whose Message appears in the new list, e.g.
                        // selected A,B with new list B,C leaves B; a null selection becomes empty.
                        SelectedChecks = SelectedChecks?
                        .Where(selectedCheck => x?.Any(availableCheck => availableCheck.Message == selectedCheck.Message) == true)
                        .ToArray() ?? [];
                    }
                    else
                    {
                        SelectedChecks = AvailableChecks;
                        _initiAlized = true;
                    }
                }
            })
            .DisposeWith(Disposables);


            this.WhenAnyValue(x => x.SelectedChecks).Subscribe(x =>
            {
                var availableChecksCount = AvailableChecks?.Length ?? 0;
                // A null selection counts as everything selected.
                var selectedChecksCount = SelectedChecks?.Length ?? availableChecksCount;

                // Example: 5 available and 3 selected gives "3", while 5 of 5 gives the All label;
                // 0 available with 0 selected also gives All, because this test comes before the
                // zero check.
                if (selectedChecksCount >= availableChecksCount)
                {
                    Subtitle = VatLocalization.VatControl_ChecksPills_All;

                    return;
                }

                if (selectedChecksCount == 0)
                {
                    Subtitle = VatLocalization.VatControl_ChecksPills_None;

                    return;
                }

                Subtitle = selectedChecksCount.ToString();
            })
            .DisposeWith(Disposables);

            // Both commands run an empty action, so any effect comes from whatever subscribes to
            // them.
            ApplyCommand = ReactiveCommand.Create(() => { });
            CloseCommand = ReactiveCommand.Create(() => { });
        }
    }
}
