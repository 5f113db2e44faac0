/*
 * Immutable tenant data: id, code, name, postal code and city, compared by value.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Dto;
public record Tenant(Guid TenantId, string Code, string Name, string PostalCode, string City);
