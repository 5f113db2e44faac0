/*
 * Supplies a report source that returns an already-completed task holding an empty list, ignoring
 * the tenant id and cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Vats.Migrations
{
    public class NullLegacyVatReportSource : ILegacyVatReportSource
    {
        /// <summary>
        /// The private constructor makes Create the only way to get an instance.
        /// </summary>
        private NullLegacyVatReportSource()
        {
        }
        
        public static ILegacyVatReportSource Create()
        {
            return new NullLegacyVatReportSource();
        }

        public Task<IReadOnlyList<VatReport>> GetLegacyVatReports(Guid tenantId, CancellationToken cancellationToken)
        {
            return Task.FromResult<IReadOnlyList<VatReport>>(Array.Empty<VatReport>());
        }
    }
}
