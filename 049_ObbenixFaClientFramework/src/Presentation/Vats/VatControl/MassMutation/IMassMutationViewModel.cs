/*
 * Declares the one operation every bulk edit offers: applying its change to the given posting ids.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl.MassMutation
{
    public interface IMassMutationViewModel
    {
        Task Mutate(Guid[] postingIds, CancellationToken cancellationToken);
    }
}
