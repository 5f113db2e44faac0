/*
 * Defines the asynchronous contract for fetching one tenant's legacy VAT reports.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.Vats.Migrations;

public interface ILegacyVatReportSource
{
    Task<IReadOnlyList<VatReport>> GetLegacyVatReports(Guid tenantId, CancellationToken cancellationToken);
}
