/*
 * Backs a date-range picker. It holds a From/To selection and Min/Max bounds, checks that From is
 * not after To, and reports Apply and Cancel as events so the owner decides what to do with the
 * chosen range.
 */
using System.Linq.Expressions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

public class CustomDateRangeViewModel : ViewModel
{
    private DateOnly dateFrom;
    private DateOnly dateTo;
    private DateOnly minDate;
    private DateOnly maxDate;

    public event EventHandler? ApplyClicked;
    public event EventHandler? CancelClicked;

    public DateOnly DateFrom
    {
        get => dateFrom;
        set => this.RaiseAndSetIfChanged(ref dateFrom, value);
    }

    public DateOnly DateTo
    {
        get => dateTo;
        set => this.RaiseAndSetIfChanged(ref dateTo, value);
    }

    public DateOnly MinDate
    {
        get => minDate;
        set => this.RaiseAndSetIfChanged(ref minDate, value);
    }

    public DateOnly MaxDate
    {
        get => maxDate;
        set => this.RaiseAndSetIfChanged(ref maxDate, value);
    }

    public ValidationViewModel DateRangeValidation { get; protected set; }

    /// <summary>
    /// Starts on a one-day range of today, with bounds as wide as DateTime allows, so any date can
    /// be picked until a caller narrows MinDate or MaxDate.
    /// </summary>
    public CustomDateRangeViewModel()
    {
        DateFrom = DateOnly.FromDateTime(DateTime.Today);
        DateTo = DateOnly.FromDateTime(DateTime.Today);
        MinDate = DateOnly.FromDateTime(DateTime.MinValue);
        MaxDate = DateOnly.FromDateTime(DateTime.MaxValue);

        // Re-evaluates whenever either date changes. Equal dates count as valid, so the starting
        // today-to-today range passes, while From on the 10th with To on the 9th fails and shows
        // the localized message.
        var selectionValid = this
            .WhenAnyValue(x => x.DateFrom, x => x.DateTo, (from, to) => from <= to);

        DateRangeValidation = new ValidationViewModel(CommonLocalization.ValidationDateFromShouldBeLess, selectionValid);
    }

    /// <summary>
    /// Carries no payload, so listeners read DateFrom and DateTo from the sender. Nothing happens
    /// when no handler is attached.
    /// </summary>
    public void NotifyApply()
    {
        ApplyClicked?.Invoke(this, EventArgs.Empty);
    }

    public void NotifyCancel()
    {
        CancelClicked?.Invoke(this, EventArgs.Empty);
    }
}
