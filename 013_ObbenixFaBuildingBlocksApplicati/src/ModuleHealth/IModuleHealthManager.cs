/*
 * Write side of module health: callers mark keys unhealthy or healthy within named categories.
 * Default methods fix the MASTER_DB, DB and TENANT categories. Those defaults can be called only
 * through an IModuleHealthManager-typed reference.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.ModuleHealth;

///<summary>
/// Provides facilities to manage module health state.
///</summary>
public interface IModuleHealthManager
{
    public void SetMasterDbUnhealthy(string key) => SetUnhealthy("MASTER_DB", key);

    public void SetMasterDbHealthy(string key) => SetHealthy("MASTER_DB", key);

    public void SetDbUnhealthy(string key) => SetUnhealthy("DB", key);

    public void SetDbHealthy(string key) => SetHealthy("DB", key);

    public void SetTenantUnhealthy(string key) => SetUnhealthy("TENANT", key);

    public void SetTenantHealthy(string key) => SetHealthy("TENANT", key);

    public void SetUnhealthy(string category, string key);

    public void SetHealthy(string category, string key);

    public void ClearCategory(string category);

    public void ClearAll();
}
