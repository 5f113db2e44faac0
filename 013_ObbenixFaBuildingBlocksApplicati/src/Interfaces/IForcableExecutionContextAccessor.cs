/*
 * Execution-context accessor whose tenant, user and localization can be overridden. Each Force
 * method returns an accessor, so calls can be chained.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface IForcableExecutionContextAccessor : IExecutionContextAccessor
{
    IForcableExecutionContextAccessor ForceCurrentTenant(Guid tenantId);
    IForcableExecutionContextAccessor ForceCurrentUser(string userId);
    IForcableExecutionContextAccessor ForceLocalization(string languageName);
}
