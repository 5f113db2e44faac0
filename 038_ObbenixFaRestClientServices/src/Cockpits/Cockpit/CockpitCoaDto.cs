/*
 * Records pairing an array of tenant ids with lists of codes; the second record also carries cost
 * center codes.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record CockpitCoaDto(Guid[] TenantIds, IList<string> Codes);

public record CockpitCostCenterDto(Guid[] TenantIds, IList<string> AccountCodes, IList<string> CostCenterCodes);
