/*
 * Turns a LocalizedStringDto into display text: it builds a LocalizedStringViewModel from it,
 * returns that model's ToString, then disposes the model.
 */
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Client.Framework.Framework.Helpers;
public static class LocalizedStringDtoExtentions
{
    public static string GetLocalizedName(this LocalizedStringDto dto)
    {
        using LocalizedStringViewModel vm = LocalizedStringViewModel.CreateFromDto(dto);
        return vm.ToString();
    }
}
