/*
 * Holds the date range chosen in the cost-center cockpit options. On construction it creates one
 * period hot option and takes DateFrom and DateUntil from that option's starting dates. OkCommand
 * first publishes the current range in a HotOptionsChangedMessage tagged with this view model's
 * id. It then sends a CloseMessage addressed to the parent model's id, so listeners get the new
 * range before the close request.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Base;

using System;
using System.Collections.Generic;
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions.Periods;
using Obbenix.Fa.Client.Framework.Common.Model;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Cockpit.HotOptions;

public class CostCenterOptionsViewModel : ViewModel
{
    [Reactive]
    public DateTime DateFrom { get; set; }

    [Reactive]
    public DateTime DateUntil { get; set; }

    [Reactive]
    public AccountTreeItemModel[] SelectedAccounts { get; set; }

    [Reactive]
    public Guid? CockpitId { get; set; }

    public ReactiveCommand<Unit, Unit> OkCommand { get; }

    public string ApplyOptionMessageContract { get; set; }

    public List<HotOptionViewModel> HotOptions { get; set; }

    public CostCenterOptionsViewModel()
    {
        // Exceptions thrown inside the command are handed to HandleExceptions, with this view
        // model passed in.
        OkCommand = ReactiveCommand
                    .CreateFromTask(async () =>
                    {
                        SendMessage(new HotOptionsChangedMessage(this.ViewModelId, DateFrom, DateUntil));
                        SendMessage(new CloseMessage(this.ParentModel.ViewModelId));
                        return;
                    })
                    .HandleExceptions(this, true, true);

        // The period option gets this view model, and its dates are read only here, right after it
        // is built.
        var period = new CostCenterPeriodHotOptionsViewModel("Period", this);

        DateFrom = period.DateFrom;
        DateUntil = period.DateUntil;

        HotOptions =
        [
            period,
        ];
    }
}
