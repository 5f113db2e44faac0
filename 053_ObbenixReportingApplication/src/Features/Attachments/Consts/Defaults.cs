/*
 * Exposes one fixed template GUID, readable only inside this assembly.
 */
namespace Obbenix.Reporting.Application.Features.Attachments.Consts;

internal static class Defaults
{
    public static readonly Guid DefaultTemplateId = new("2e532046-b78e-4e20-9f10-dc6c81205c03");
}
