/*
 * Request for all accounts of one tenant; it carries only the tenant id passed to the base.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Accounts;
public record GetAllAccountsQuery : TenantQueryBase<IReadOnlyList<AccountDto>>
{
    public GetAllAccountsQuery(Guid tenantId) : base(tenantId)
    {
    }
}
