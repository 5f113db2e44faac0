/*
 * Marks a command with the Guid of the tenant it targets.
 */
namespace Obbenix.Reporting.Application.Contracts;

public interface ITenantCommand {
	Guid TenantId { get; }
}
