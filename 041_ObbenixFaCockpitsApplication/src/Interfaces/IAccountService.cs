/*
 * Contract that fetches all accounts of a tenant as one AccountInfo.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public interface IAccountService
{
    Task<AccountInfo> GetAll(Guid tenantId, CancellationToken cancellationToken);
}
