/*
 * Offers one date to apply to a batch of postings and sends it with the posting ids to the
 * mass-change service in Mutate. The date starts as today, clamped into the current fiscal year.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.DI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Rest.Client.Services.Transactions;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation;

public class ChangeDateMassMutationViewModel : ViewModelBase, IMassMutationViewModel, IActivatableViewModel
{
    [Reactive]
    public DateOnly Date { get; set; }

    public ChangeDateMassMutationViewModel()
    {
        Date = DateOnly.FromDateTime(DateTime.Today);

        // Comparisons are made at midnight on both sides. If today is after the fiscal year's end,
        // the end date is used and the lower check is skipped. If today is before the year's
        // start, the start date is used instead. Otherwise today stays.
        if (Date.ToDateTime(TimeOnly.MinValue) > Context.CurrentFiscalYear.DateUntil.Date)
        {
            Date = DateOnly.FromDateTime(Context.CurrentFiscalYear.DateUntil.Date);
            return;
        }

        if (Date.ToDateTime(TimeOnly.MinValue) < Context.CurrentFiscalYear.DateFrom.Date)
        {
            Date = DateOnly.FromDateTime(Context.CurrentFiscalYear.DateFrom.Date);
        }
    }

    public async Task Mutate(Guid[] postingIds, CancellationToken cancellationToken)
    {
        // The service is resolved per call, and Date is sent as it is at that moment.
        var massChange = this.GetRequiredService<IMassChangeService>();
        await massChange.ChangeDate(postingIds, Date, cancellationToken);
    }
}
