/*
 * Record naming one tenant, a master id and a list of account ids.
 */
using System;
using System.Collections.Generic;

namespace Obbenix.Fa.Rest.Client.Services.Cockpits.Cockpit;

public record CockpitRequestDto(Guid TenantId, int CoaMasterId, IList<int> AccountIds);
