/*
 * Exposes the caller's user, app, tenant, roles and language name. Default members derive the
 * language and culture from that name, admin status from the roles, and web-app status from the
 * app id.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Fa.BuildingBlocks.Application.Interfaces;

public interface IExecutionContextAccessor
{
    string UserId { get; }
    string AppId { get; }
    Guid TenantId { get; }
    string[] Roles { get; }
    bool IsTenantContext { get; }
    string LocalizationLanguageName { get; }
    LocalizationLanguage LocalizationLanguage => LocalizationLanguage.Of(LocalizationLanguageName);
    System.Globalization.CultureInfo CurrentCulture => LocalizationLanguage.CultureInfo;
    bool IsAdmin => Roles.Contains("Administrator");
    bool IsWebApp => AppId == "obbenix-web";
}
