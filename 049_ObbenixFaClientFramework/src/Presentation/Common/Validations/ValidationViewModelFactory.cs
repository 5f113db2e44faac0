using Obbenix.Fa.Client.Framework.Presentation.Common.FormsViewModels;

namespace Obbenix.Fa.Client.Framework.Presentation.Common.Validations;

/// <summary>
/// Builds the validation of a properties blade: its localized title must not be empty.
/// </summary>
public static class ValidationViewModelFactory
{
    public static ValidationViewModel CreateFor(BaseBladeContentViewModel viewModel) =>
        new LocalizedStringValidationViewModel(viewModel.LocalizedTitle!);
}
