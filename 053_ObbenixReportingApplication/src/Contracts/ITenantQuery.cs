/*
 * Query that names its target tenant by Guid and carries the requesting user id.
 */
namespace Obbenix.Reporting.Application.Contracts;

public interface ITenantQuery : IQuery {
	Guid TenantId { get; }
	string UserId { get; }
}
