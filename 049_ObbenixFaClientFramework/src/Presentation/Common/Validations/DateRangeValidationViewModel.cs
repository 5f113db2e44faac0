/*
 * Validator that stays valid while the watched from date is not after the watched to date, and is
 * re-evaluated whenever either property changes.
 */
using System;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

public class DateRangeValidationViewModel<TViewModel> : ValidationViewModel
    where TViewModel : ViewModelBase
{
    public DateRangeValidationViewModel(TViewModel viewModel,
        System.Linq.Expressions.Expression<Func<TViewModel, DateTime>> fromProperty,
        System.Linq.Expressions.Expression<Func<TViewModel, DateTime>> toProperty) :
        base(
            CommonLocalization.ValidationDateFromShouldBeLess,
            isValidObservable: viewModel.WhenAnyValue(fromProperty, toProperty,
                (from, to) => from <= to)
        )
    {
        // Passes this validator to DisposeWith together with the watched view model, so its
        // disposal follows that view model's.
        this.DisposeWith(viewModel);
    }
}
