/*
 * Loads the read-only list of accounts for one tenant, selected by its Guid tenant id, with
 * cancellation support.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

public interface IAccountFinder
{
    public Task<IReadOnlyList<Account>> GetAccounts(Guid tenantId, CancellationToken cancellationToken);
}
