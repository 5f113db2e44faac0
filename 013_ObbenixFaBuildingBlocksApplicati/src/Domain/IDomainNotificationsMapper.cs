/*
 * Contract for two-way lookup between notification names and types.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

public interface IDomainNotificationsMapper
{
    string GetName(Type type);

    Type GetType(string name);
}
