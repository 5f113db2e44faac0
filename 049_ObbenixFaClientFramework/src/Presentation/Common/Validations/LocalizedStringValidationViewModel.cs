/*
 * Validators over a LocalizedString's text. Two report an empty-text error unless the watched
 * string is non-blank, and one reports a duplicate-name error when the name is blank or matches an
 * existing name. Each maps property changes straight into a validity stream handed to
 * ValidationViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

public class LocalizedStringValidationViewModel : ValidationViewModel
{
    public LocalizedStringValidationViewModel(LocalizedString vm) : base(
        CommonLocalization.ValidationTextShouldNotBeEmpty,
        vm.WhenAnyValue(x => x.Text).Select(x => !x.IsTrulyNullOrWhiteSpace()))
    {
    }

    /// <summary>
    /// Same rule as above, but watching a caller-chosen string property instead of Text.
    /// </summary>
    public LocalizedStringValidationViewModel(LocalizedString vm,
        Expression<Func<LocalizedString, string>> vmProperty) : base(
        CommonLocalization.ValidationTextShouldNotBeEmpty,
        vm.WhenAnyValue(vmProperty).Select(x => !x.IsTrulyNullOrWhiteSpace()))
    {
    }

    public LocalizedStringValidationViewModel(
        LocalizedString vm,
        Expression<Func<LocalizedString, string>> vmProperty,
        IReadOnlyList<string> existingNames) : base(
        CommonLocalization.ThisNameAllreadyExists,
        parentValidationVm =>
            vm.WhenAnyValue(vmProperty).Select(name =>
            {
                if (StringExtentions.IsTrulyNullOrWhiteSpace(name))
                {
                    return false;
                }

                // Matching ignores case, so with existing names ["Report"], "report" is invalid
                // and "Reports" is valid.
                return !existingNames.Any(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
            })
    )
    {
    }
}
