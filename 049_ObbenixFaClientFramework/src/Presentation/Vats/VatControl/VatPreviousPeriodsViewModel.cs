/*
 * Presents two choices for how previous VAT periods are treated and turns the choice into a
 * three-state flag and one summary pill. Changing SelectedId runs OnSelectedIdChanged, which sets
 * SubtractPreviousVatReports and then rebuilds Pills through RefreshPills. ApplyCommand and
 * CloseCommand do nothing themselves, so any effect comes from whoever observes them. RequestClose
 * raises CloseRequested.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Framework.Presentation.Common.Controls.Pills;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;

public class VatPreviousPeriodsViewModel : ViewModel
{
    [Reactive]
    public ObservableCollection<ItemViewModel> Items { get; private set; } = null!;

    [Reactive]
    public int? SelectedId { get; set; }

    [Reactive]
    public bool? SubtractPreviousVatReports { get; private set; }

    [Reactive]
    public PillData[] Pills { get; private set; } = null!;

    public VatPreviousPeriodsViewModel()
    {
        Items = new ObservableCollection<ItemViewModel>();

        ApplyCommand = ReactiveCommand.Create(() => { });
        CloseCommand = ReactiveCommand.Create(() => { });

        // WhenAnyValue emits the current value when subscribed. So OnSelectedIdChanged runs once
        // here with null, which leaves the flag null and builds the first pill with IsLocked still
        // false.
        this.WhenAnyValue(x => x.SelectedId)
            .Subscribe(OnSelectedIdChanged)
            .DisposeWith(_disposables);

        Items.Clear();
        // Ids 1 and 2 are the exact values matched in RefreshPills and OnSelectedIdChanged. Both
        // items sit under parent 0 and can be checked.
        Items.Add(
            new ItemViewModel
            {
                Id = 1,
                ParentId = 0,
                Name = VatLocalization.VatReport_PreviousPeriods_Deducted,
                IsCheckable = true,
            }
        );
        Items.Add(
            new ItemViewModel
            {
                Id = 2,
                ParentId = 0,
                Name = VatLocalization.VatReport_PreviousPeriods_NotConsidered,
                IsCheckable = true,
            }
        );
    }

    public void RefreshPills()
    {
        // Picks the pill's detail text from the selection. No selection, or any id other than 1 or
        // 2, gives null.
        var subSubType = SelectedId switch
        {
            1 => VatLocalization.VatReport_PreviousPeriods_Deducted,
            2 => VatLocalization.VatReport_PreviousPeriods_NotConsidered,
            _ => null,
        };

        // Pills is replaced as a whole array, so the reactive setter notifies bindings. IsLocked
        // is read only at this point, so a later change to it shows only after the next refresh.
        Pills =
        [
            new PillData(
                VatLocalization.VatReport_PreviousPeriods_Label,
                VatLocalization.VatReport_PreviousPeriods_Label,
                subSubType,
                VatLocalization.VatReport_PreviousPeriods_Label,
                false,
                IsLocked
            ),
        ];
    }

    public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ApplyCommand { get; }

    public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> CloseCommand { get; }
    public bool IsLocked { get; set; }

    public event EventHandler? CloseRequested;

    public void RequestClose()
    {
        CloseRequested?.Invoke(this, EventArgs.Empty);
    }

    private void OnSelectedIdChanged(int? id)
    {
        // Id 1 maps to true, meaning subtract previous reports. Id 2 maps to false, and null or
        // any other id maps to null.
        SubtractPreviousVatReports = id switch
        {
            1 => true,
            2 => false,
            _ => null,
        };
        RefreshPills();
    }
}
