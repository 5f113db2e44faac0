/*
 * ReactiveUI-activatable view model; Mutate works asynchronously on an array of posting ids.
 */
using ReactiveUI;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation
{
    public interface IMassMutationViewModel : IActivatableViewModel
    {
        Task Mutate(Guid[] postingIds, CancellationToken cancellationToken);
    }
}
